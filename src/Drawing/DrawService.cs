/*
 * Abstract base for drawing objects that paint into a Graphics within a target Rectangle. Both
 * values come from the two-argument constructor or are set later through the properties.
 * Subclasses supply Draw and read them back from these properties.
 */
using System;
using System.Drawing;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// 绘图服务的基类：在Graphics的指定区域内绘制
	/// </summary>
	public abstract class DrawService:IDrawService
	{
		#region 字段
		private Graphics _Graphics;
		private Rectangle _Rectangle;
		#endregion
		#region 属性
		public Graphics Graphics{get{return this._Graphics;}set{this._Graphics=value;}}
		public Rectangle Rectangle{get{return this._Rectangle;}set{this._Rectangle=value;}}
		#endregion
		#region 构造函数
		public DrawService()
		{
		}
		public DrawService(Graphics g,Rectangle rec)
		{
			this._Graphics=g;
			this._Rectangle=rec;
		}
		#endregion
		public abstract bool Draw();
	}
}
