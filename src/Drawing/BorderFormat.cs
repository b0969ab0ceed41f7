/*
 * Holds how a box is outlined and filled: which edges get a line, and the line's color, width,
 * join and dash style. It also holds optional dark, light and focus edge colors, and a background
 * given as a color with a transparency percentage or as an image path. ExpandableObjectConverter
 * lets a PropertyGrid show it as a nested property that can be opened. The second constructor
 * fills it from a parsed XmlBorderFormat and keeps each default where the template leaves the
 * attribute blank.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// 边框格式。默认为四边一像素宽的黑色实线，无背景。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class BorderFormat
	{
		#region Property
		private Color _BorderColor=Color.Black;
		public Color BorderColor
		{
			get{ return _BorderColor;}
			set{ _BorderColor = value;}
		}

		private Color _BackColor=Color.Empty;
		public Color BackColor
		{
			get{ return _BackColor;}
			set{ _BackColor = value;}
		}

		/// <summary>
		/// The value is stored as given; nothing here limits it to 0 through 100.
		/// </summary>
		private int _Transparence=0;
		/// <summary>
		/// 背景色的透明度(百分比)
		/// </summary>
		public int Transparence
		{
			get{ return _Transparence;}
			set{ _Transparence = value;}
		}

		private string _Background;
		/// <summary>
		/// 背景图片的文件路径
		/// </summary>
		public string Background
		{
			get{ return _Background;}
			set{ _Background = value;}
		}

		/// <summary>
		/// By default only the four outer edges are drawn; the center lines, diagonals and ellipse
		/// are off until set.
		/// </summary>
		private BorderEdgeFlags _BordersEdge=BorderEdgeFlags.Left|BorderEdgeFlags.Right|BorderEdgeFlags.Top|BorderEdgeFlags.Bottom;
		public BorderEdgeFlags BordersEdge
		{
			get{ return _BordersEdge;}
			set{ _BordersEdge = value;}
		}

		private int _BorderWidth=1;
		public int BorderWidth
		{
			get{ return _BorderWidth;}
			set{ _BorderWidth = value;}
		}

		private LineJoin _BorderJoin=LineJoin.Miter;
		public LineJoin BorderJoin
		{
			get{ return _BorderJoin;}
			set{ _BorderJoin = value;}
		}

		private DashStyle _BorderStyle=DashStyle.Solid;
		public DashStyle BorderStyle
		{
			get{ return _BorderStyle;}
			set{ _BorderStyle = value;}
		}

		private float[] _CustomBorderStyle;
		public float[] CustomBorderStyle
		{
			get{ return _CustomBorderStyle;}
			set{ _CustomBorderStyle = value;}
		}

		private Color _BorderColorDark=Color.Empty;
		/// <summary>
		/// 深边框(右、下)的颜色
		/// </summary>
		public Color BorderColorDark
		{
			get{ return _BorderColorDark;}
			set{ _BorderColorDark = value;}
		}

		private Color _BorderColorLight=Color.Empty;
		/// <summary>
		/// 浅边框(左、上)的颜色
		/// </summary>
		public Color BorderColorLight
		{
			get{ return _BorderColorLight;}
			set{ _BorderColorLight = value;}
		}

		private Color _BorderColorFocus=Color.Empty;
		/// <summary>
		/// 光标框的颜色
		/// </summary>
		public Color BorderColorFocus
		{
			get{ return _BorderColorFocus;}
			set{ _BorderColorFocus = value;}
		}
		#endregion

		#region Create
		/// <summary>
		/// Leaves every field at its initializer value, which is the default the XML constructor
		/// starts from.
		/// </summary>
		public BorderFormat()
		{
		}

		/// <summary>
		/// XML中为空的值保留默认值
		/// </summary>
		public BorderFormat(XmlParser.XmlBorderFormat xmlBorderFormat):this()
		{
			// Each attribute is trimmed before the blank test, so a value made only of whitespace
			// also keeps the default. A non-blank value that does not convert makes the
			// constructor throw.
			if(xmlBorderFormat.BorderColor.Trim()!="")
				_BorderColor=XmlParser.XmlParserBase.GetColorFrom(xmlBorderFormat.BorderColor);
			if(xmlBorderFormat.BackColor.Trim()!="")
				_BackColor=XmlParser.XmlParserBase.GetColorFrom(xmlBorderFormat.BackColor);
			if(xmlBorderFormat.BorderColorDark.Trim()!="")
				_BorderColorDark=XmlParser.XmlParserBase.GetColorFrom(xmlBorderFormat.BorderColorDark);
			if(xmlBorderFormat.BorderColorLight.Trim()!="")
				_BorderColorLight=XmlParser.XmlParserBase.GetColorFrom(xmlBorderFormat.BorderColorLight);
			if(xmlBorderFormat.BorderColorFocus.Trim()!="")
				_BorderColorFocus=XmlParser.XmlParserBase.GetColorFrom(xmlBorderFormat.BorderColorFocus);
			// Parsed as a whole number, so a value such as "1.5" throws here rather than being
			// rounded.
			if(xmlBorderFormat.BorderWidth.Trim()!="")
				_BorderWidth=int.Parse(xmlBorderFormat.BorderWidth.Trim());
			// Enum.Parse ignores case and accepts a comma list, so "left, top" sets both the Left
			// and Top bits.
			if(xmlBorderFormat.BordersEdge.Trim()!="")
				_BordersEdge=(BorderEdgeFlags)Enum.Parse(typeof(BorderEdgeFlags),xmlBorderFormat.BordersEdge.Trim(),true);
			// Takes a DashStyle name such as Dash or DashDot, with any case.
			if(xmlBorderFormat.BorderStyle.Trim()!="")
				_BorderStyle=(DashStyle)Enum.Parse(typeof(DashStyle),xmlBorderFormat.BorderStyle.Trim(),true);
			if(xmlBorderFormat.Transparence.Trim()!="")
				_Transparence=int.Parse(xmlBorderFormat.Transparence.Trim());
			// Only the trimmed path is stored; the image file is not opened or checked here.
			if(xmlBorderFormat.Background.Trim()!="")
				_Background=xmlBorderFormat.Background.Trim();
		}
		#endregion
	}
}
