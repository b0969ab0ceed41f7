/*
 * Paints a bordered box onto a Graphics surface over the Rectangle inherited from DrawService.
 * Draw optionally rotates the surface, then fills the background and an optional picture, then
 * strokes the edge, center, diagonal and ellipse lines chosen by the BorderFormat flags, and
 * finally overlays dark, light and focus edges. All settings are read from the shared BorderFormat
 * at draw time, so changes made between Draw calls take effect on the next call. The public static
 * line helpers take the Graphics, pen and rectangle directly and need no instance.
 */
using System;
using System.Net;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.IO;

namespace GoldPrinter.Drawing
{
	public sealed class DrawBorder : DrawService
	{
		/// <summary>
		/// Holds every color, width, dash and edge-flag setting the drawing steps read; each
		/// constructor starts it as a new default BorderFormat.
		/// </summary>
		private BorderFormat _Border;
		
		public DrawBorder()
		{
			_Border = new BorderFormat();
		}
		public DrawBorder(System.Drawing.Graphics g, Rectangle rec):base(g,rec)
		{
			_Border = new BorderFormat();
		}
		public BorderFormat Border{get{return this._Border;}set{_Border=value;}}
		/// <summary>
		/// Angle in degrees for RotateTransform, which turns about the surface's current origin,
		/// not the rectangle's center.
		/// </summary>
		private float _Rotation = 0;
		public float Rotation{get{return this._Rotation;}set{_Rotation=value;}}
		/// <summary>
		/// When true, which is the default, failures while loading or drawing the background
		/// picture are swallowed and only the fill remains.
		/// </summary>
		private bool _IgnoreBackPictureError=true;
		public bool IgnoreBackPictureError{get{return this._IgnoreBackPictureError;}set{_IgnoreBackPictureError=value;}}
		public override bool Draw()
		{
			if(this.Graphics!=null)
			{
				if(!this.Rectangle.IsEmpty)
				{
					// The rotation is reversed after drawing by the negative angle, so later
					// drawing on the same Graphics is not left rotated.
					if(_Rotation!=0)this.Graphics.RotateTransform(_Rotation);
					DrawThisBorder();
					if(_Rotation!=0)this.Graphics.RotateTransform(-_Rotation);
				}
			}
			// Returns true whether or not anything was drawn, including when Graphics is null or
			// the rectangle is empty.
			return true;
		}
		/// <summary>
		/// Order matters: the background goes first so lines stay visible on top, then the plain
		/// edges, then the dark, light and focus edges that overdraw them.
		/// </summary>
		private void DrawThisBorder()
		{   
			this.DrawBack();
			this.DrawEdgeLines();
			this.DrawLightDarkFocusBorder();
		}
		private void SetPenProperty(Pen pen)
		{
			pen.LineJoin =this._Border.BorderJoin;
			// A non-empty custom dash array takes precedence over the BorderStyle value.
			if(this._Border.CustomBorderStyle!=null && this._Border.CustomBorderStyle.Length>0)
				pen.DashPattern=this._Border.CustomBorderStyle;
			else
				pen.DashStyle=this._Border.BorderStyle;
		}
		private void DrawBack()
		{
			Color c;
			SolidBrush sb;
			if(!this._Border.BackColor.IsEmpty)
			{
				c=System.Drawing.Color.Empty;
				sb=null;
				// Transparence is a percentage: 40 gives alpha (int)(255 × 0.6) = 153 on
				// BackColor's RGB, while 0 or below keeps BackColor's own alpha.
				if(this.Border.Transparence>0)
					c=System.Drawing.Color.FromArgb((int)(255.0*(1.0-this.Border.Transparence/100.0)),this._Border.BackColor);
				else
					c=this._Border.BackColor;
				sb=new SolidBrush(c);
				// With the ellipse flag set, the fill covers only the ellipse inscribed in the
				// rectangle, matching the outline DrawEllipse strokes.
				if(BorderEdgeFlagsHelper.IsIncludedEllipse(this._Border.BordersEdge))
					this.Graphics.FillEllipse(sb,this.Rectangle);
				else
					this.Graphics.FillRectangle(sb,this.Rectangle);
				sb.Dispose();
			}
			if(this._Border.Background!=null && this._Border.Background.Trim()!="")
			{
				try
				{
					// The picture is stretched to fill the whole rectangle and disposed right
					// after it is drawn.
					Image img=GetImage(this._Border.Background);
					this.Graphics.DrawImage(img,this.Rectangle);
					img.Dispose();
					img=null;
				}
				catch(Exception e)
				{
					// The new exception's text ends with the original message.
					if(!this._IgnoreBackPictureError)
						throw new Exception("绘制背景图片出错，可能找不到找定图片文件。详细信息："+e.Message);
				}
			}
		}
		private void DrawEdgeLines()
		{         
			// Nothing is stroked when the flags say none or the width is below 1, for example 0.5.
			if(BorderEdgeFlagsHelper.IsIncludedNone(this._Border.BordersEdge) 
				|| this._Border.BorderWidth<1) return;
			Pen pen=new Pen(this._Border.BorderColor,this._Border.BorderWidth);
			SetPenProperty(pen);
			try
			{
				// With all four edges set, one DrawRectangle call replaces four separate lines;
				// the center, diagonal and ellipse flags below are drawn in either case.
				if(BorderEdgeFlagsHelper.IsIncludedLeft(this._Border.BordersEdge) 
					&& BorderEdgeFlagsHelper.IsIncludedRight(this._Border.BordersEdge) 
					&& BorderEdgeFlagsHelper.IsIncludedTop(this._Border.BordersEdge) 
					&& BorderEdgeFlagsHelper.IsIncludedBottom(this._Border.BordersEdge))
					DrawRectange(this.Graphics,pen,this.Rectangle);
				else
				{
					if(BorderEdgeFlagsHelper.IsIncludedLeft(this._Border.BordersEdge)) 
						DrawLeftLine(this.Graphics,pen,this.Rectangle);
					if(BorderEdgeFlagsHelper.IsIncludedRight(this._Border.BordersEdge)) 
						DrawRightLine(this.Graphics,pen,this.Rectangle);
					if(BorderEdgeFlagsHelper.IsIncludedTop(this._Border.BordersEdge)) 
						DrawTopLine(this.Graphics,pen,this.Rectangle);
					if(BorderEdgeFlagsHelper.IsIncludedBottom(this._Border.BordersEdge)) 
						DrawBottomLine(this.Graphics,pen,this.Rectangle);
				}
				if(BorderEdgeFlagsHelper.IsIncludedHorizontalCenter(this._Border.BordersEdge)) 
					DrawHorizontalCenterLine(this.Graphics,pen,this.Rectangle);
				if(BorderEdgeFlagsHelper.IsIncludedVerticalCenter(this._Border.BordersEdge)) 
					DrawVerticalCenterLine(this.Graphics,pen,this.Rectangle);
				if(BorderEdgeFlagsHelper.IsIncludedDiagonalDown(this._Border.BordersEdge)) 
					DrawDiagonalDownLine(this.Graphics,pen,this.Rectangle);
				if(BorderEdgeFlagsHelper.IsIncludedDiagonalUp(this._Border.BordersEdge)) 
					DrawDiagonalUpLine(this.Graphics,pen,this.Rectangle);
				if(BorderEdgeFlagsHelper.IsIncludedEllipse(this._Border.BordersEdge)) 
					DrawEllipse(this.Graphics,pen,this.Rectangle);
				pen.Dispose();
			}
			catch(Exception e)
			{
				// Any drawing error is rethrown as a plain Exception that carries the original
				// message.
				throw new Exception("经常连续多页打印时出现问题？？？"+e.Message);
			}
		}
		
		/// <summary>
		/// Runs after the edge lines, so these colors overdraw them: dark on the right and bottom,
		/// light on the left and top. Each is skipped when its color is empty or has the same Name
		/// as BorderColor.
		/// </summary>
		private void DrawLightDarkFocusBorder()
		{
			//w5 深边框
			Pen pen;
			if(!this._Border.BorderColorDark.IsEmpty)
				if(this._Border.BorderColorDark.Name!=this._Border.BorderColor.Name)
			{
				pen=new Pen(this._Border.BorderColorDark,this._Border.BorderWidth);
				SetPenProperty(pen);
				DrawRightLine(this.Graphics,pen,this.Rectangle);
				DrawBottomLine(this.Graphics,pen,this.Rectangle);
				pen.Dispose();
			}
			//w5 浅边框
			if(!this._Border.BorderColorLight.IsEmpty)
				if(this._Border.BorderColorLight.Name!=this._Border.BorderColor.Name)
			{
				pen=new Pen(this._Border.BorderColorLight,this._Border.BorderWidth);
				SetPenProperty(pen);
				DrawLeftLine(this.Graphics,pen,this.Rectangle);
				DrawTopLine(this.Graphics,pen,this.Rectangle);
				pen.Dispose();
			}
			//w5 光标框
			if(!this._Border.BorderColorFocus.IsEmpty && Border.BorderWidth>1)
			{
				// The focus outline is 1 wide, ignores the dash settings, and is drawn only when
				// the border is wider than 1, so it stays distinct within the thicker edge.
				pen=new Pen(this._Border.BorderColorFocus,1);
				DrawRectange(this.Graphics,pen,this.Rectangle);
				pen.Dispose();
				pen=null;
			}
		}
		public static void DrawRectange(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			g.DrawRectangle(pen,rec.X,rec.Y,rec.Width,rec.Height);
		}
		public static void DrawLeftLine(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			int x0=rec.Left,
				y0=rec.Top,
				y1=rec.Bottom;
			g.DrawLine(pen,x0,y0,x0,y1);
		}
		public static void DrawRightLine(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			// Right is X + Width, so X 10 and Width 100 give x = 110, the same column
			// DrawRectangle uses for its right side.
			int x0=rec.Right,
				y0=rec.Top,
				y1=rec.Bottom;
			g.DrawLine(pen,x0,y0,x0,y1);
		}
		public static void DrawTopLine(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			int x0=rec.Left,
				x1=rec.Right,
				y0=rec.Top;
			g.DrawLine(pen,x0,y0,x1,y0);
		}
		public static void DrawBottomLine(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			int x0=rec.Left,
				x1=rec.Right,
				y0=rec.Bottom;
			g.DrawLine(pen,x0,y0,x1,y0);
		}
		public static void DrawHorizontalCenterLine(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			// Height / 2 is integer division: Top 0 and Height 101 put the line at y = 50.
			int x0=rec.Left,
				x1=rec.Right,
				y0=rec.Top+rec.Height/2;
			g.DrawLine(pen,x0,y0,x1,y0);
		}
		public static void DrawVerticalCenterLine(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			int x0=rec.Left+rec.Width/2,
				y0=rec.Top,
				y1=rec.Bottom;
			g.DrawLine(pen,x0,y0,x0,y1);
		}
		public static void DrawDiagonalDownLine(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			// Runs from top-left to bottom-right; DrawDiagonalUpLine mirrors it from bottom-left
			// to top-right.
			int x0=rec.X,
				y0=rec.Y,
				x1=rec.Right,
				y1=rec.Bottom;
			g.DrawLine(pen,x0,y0,x1,y1);
		}
		public static void DrawDiagonalUpLine(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			int x0=rec.X,
				y0=rec.Bottom,
				x1=rec.Right,
				y1=rec.Top;
			g.DrawLine(pen,x0,y0,x1,y1);
		}
		public static void DrawEllipse(System.Drawing.Graphics g,Pen pen, Rectangle rec)
		{
			g.DrawEllipse(pen,rec.X,rec.Y,rec.Width,rec.Height);
		}
		

		/// <summary>
		/// Returns null for a blank name. Otherwise newlines and tabs become spaces and the ends
		/// are trimmed, an existing local path is made absolute, and WebClient.DownloadData reads
		/// the bytes, so a file path or a URL both work. The Bitmap is built from a MemoryStream
		/// over those bytes.
		/// </summary>
		private Image GetImage(string fileName)
		{
			if(fileName!=null && fileName.Trim()!="")
			{
				Bitmap bitmap=null;
				string picPath= fileName;
				picPath=fileName.Replace('\n',' ').Replace('\t',' ').Trim();
				if(System.IO.File.Exists(picPath))
					picPath=Path.GetFullPath(picPath);
				using(WebClient wc=new WebClient())
					bitmap=new Bitmap(new MemoryStream(wc.DownloadData(picPath)));
				return bitmap;
			}
			return null;
		}
	}
}
