/*
 * Fills a solid circle of diameter Size whose bounding square starts at Location, and reports
 * whether that square lies inside the service Rectangle.
 */
using System;
using System.Drawing;

namespace GoldPrinter.Drawing
{
	internal sealed partial class DrawDot : DrawService
	{
		#region 字段
		private Color _Color;
		private Point _Location;
		private int _Size;
		#endregion
		#region 属性
		public Color Color{get{return this._Color;}set{this._Color=value;}}
		public Point Location{get{return this._Location;}set{this._Location=value;}}
		public int Size{get{return this._Size;}set{this._Size=value;}}
		#endregion
		#region 构造函数
		public DrawDot(System.Drawing.Graphics g,Rectangle rec):base(g,rec)
		{
		}
		/// <summary>
		/// Neither constructor sets Color; it must be assigned separately.
		/// </summary>
		public DrawDot(System.Drawing.Graphics g,Rectangle rec,Point location,int size)
			:this(g,rec)
		{
			this._Location=location;
			this._Size=size;
		}
		#endregion
		public override bool Draw()
		{
			// A Size of zero or less draws nothing and counts as success.
			if(this._Size<=0) return true;
			if(this.Graphics!=null)
			{
				SolidBrush sb = new SolidBrush(this._Color);   
				Rectangle rec=new Rectangle(this._Location,new Size(this._Size,this._Size));
				this.Graphics.FillEllipse(sb,rec);
				sb.Dispose();
				sb=null;
				// Rectangle 0,0,100,100 with Location 95,95 and Size 10 reaches 105, so this
				// returns false.
				return this.Rectangle.Contains(rec);
			}
			return true;
		}

	}
}
