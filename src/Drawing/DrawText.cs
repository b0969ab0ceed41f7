/*
 * Draws a string inside the service rectangle using a TextFormat's font, color and alignment. The
 * StringFormat is created once in the constructor and reused by every Draw call, so Dispose must
 * be called to release it. TextFormat has to be assigned before Draw, because Draw reads it
 * directly.
 */
using System;
using System.Drawing;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// 按文字格式(字体、颜色、水平与垂直对齐)在指定区域内绘制文字
	/// </summary>
	internal sealed class DrawText:DrawService,IDisposable
	{
		#region 字段
		private string _Text;
		private TextFormat _TextFormat;
		private StringFormat _StringFormat;
		#endregion
		#region 属性
		public string Text{get{return this._Text;}set{this._Text=value;}}
		public TextFormat TextFormat{get{return this._TextFormat;}set{this._TextFormat=value;}}
		#endregion
		#region 构造函数
		public DrawText(string text)
		{
			this._Text=text;
			this._StringFormat=new StringFormat();
		}
		#endregion
		public override bool Draw()
		{
			// A missing Graphics or null text still returns true, and nothing is drawn.
			if(this.Graphics==null || this._Text==null) return true;
			// HAlignFlag、VAlignFlag与StringAlignment同样按 左(上)、中、右(下) 的次序排列
			this._StringFormat.Alignment=(StringAlignment)this._TextFormat.Align;
			this._StringFormat.LineAlignment=(StringAlignment)this._TextFormat.VAlign;
			// The brush is created on each call and disposed straight after DrawString, so no GDI
			// object is held between calls.
			SolidBrush sb=new SolidBrush(this._TextFormat.Color);
			this.Graphics.DrawString(this._Text,this._TextFormat.Font,sb,this.Rectangle,this._StringFormat);
			sb.Dispose();
			sb=null;
			return true;
		}
		public void Dispose()
		{
			this._StringFormat.Dispose();
		}
	}
}
