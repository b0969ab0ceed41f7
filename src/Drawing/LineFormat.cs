/*
 * Describes how to draw a line: the pen's color, width, and named dash style or custom dash
 * pattern. It also says where the line sits in its area, through alignment, length and a
 * center-line option. A PropertyGrid shows it as a property that can be opened. The XML
 * constructor copies only non-blank attributes over the defaults. CreatePenByProperty turns the
 * pen settings into a new Pen that the caller must dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// 线格式：颜色、宽度、风格、对齐及线长。默认为一像素宽的黑色实线。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class LineFormat
	{
		#region Property
		private Color _LineColor=Color.Black;
		public Color LineColor
		{
			get{ return _LineColor;}
			set{ _LineColor = value;}
		}

		private float _LineWidth=1;
		public float LineWidth
		{
			get{ return _LineWidth;}
			set{ _LineWidth = value;}
		}

		private DashStyle _LineStyle=DashStyle.Solid;
		public DashStyle LineStyle
		{
			get{ return _LineStyle;}
			set{ _LineStyle = value;}
		}

		private float[] _CustomLineStyle;
		public float[] CustomLineStyle
		{
			get{ return _CustomLineStyle;}
			set{ _CustomLineStyle = value;}
		}

		private HAlignFlag _Align=HAlignFlag.Left;
		public HAlignFlag Align
		{
			get{ return _Align;}
			set{ _Align = value;}
		}

		private VAlignFlag _VAlign=VAlignFlag.Top;
		public VAlignFlag VAlign
		{
			get{ return _VAlign;}
			set{ _VAlign = value;}
		}

		private int _LineLength=0;
		/// <summary>
		/// 线长，不大于0时为所在区域的宽(高)
		/// </summary>
		public int LineLength
		{
			get{ return _LineLength;}
			set{ _LineLength = value;}
		}

		private bool _BorderLine=false;
		/// <summary>
		/// 为true时线画在所在区域的中线上，否则从起点画到终点
		/// </summary>
		public bool BorderLine
		{
			get{ return _BorderLine;}
			set{ _BorderLine = value;}
		}
		#endregion

		#region Create
		public LineFormat()
		{
		}

		/// <summary>
		/// XML中为空的值保留默认值
		/// </summary>
		public LineFormat(XmlParser.XmlLineFormat xmlLineFormat):this()
		{
			// Whitespace-only attributes count as blank. CustomLineStyle and BorderLine have no
			// XML attribute here, so after this constructor they still hold their defaults.
			if(xmlLineFormat.LineColor.Trim()!="")
				_LineColor=XmlParser.XmlParserBase.GetColorFrom(xmlLineFormat.LineColor);
			// float.Parse uses the current culture, so the decimal separator the template needs
			// depends on the machine running it.
			if(xmlLineFormat.LineWidth.Trim()!="")
				_LineWidth=float.Parse(xmlLineFormat.LineWidth.Trim());
			if(xmlLineFormat.LineStyle.Trim()!="")
				_LineStyle=(DashStyle)Enum.Parse(typeof(DashStyle),xmlLineFormat.LineStyle.Trim(),true);
			// Align and VAlign take enum names with any case, such as "center".
			if(xmlLineFormat.Align.Trim()!="")
				_Align=(HAlignFlag)Enum.Parse(typeof(HAlignFlag),xmlLineFormat.Align.Trim(),true);
			if(xmlLineFormat.VAlign.Trim()!="")
				_VAlign=(VAlignFlag)Enum.Parse(typeof(VAlignFlag),xmlLineFormat.VAlign.Trim(),true);
			if(xmlLineFormat.LineLength.Trim()!="")
				_LineLength=int.Parse(xmlLineFormat.LineLength.Trim());
		}
		#endregion

		/// <summary>
		/// 返回带颜色、宽度和风格的画笔
		/// </summary>
		public Pen CreatePenByProperty()
		{
			Pen pen=new Pen(_LineColor,_LineWidth);
			// A non-empty custom pattern takes priority; setting DashPattern also switches the pen
			// to DashStyle.Custom. A null or empty array falls back to the named LineStyle.
			if(_CustomLineStyle!=null && _CustomLineStyle.Length>0)
				pen.DashPattern=_CustomLineStyle;
			else
				pen.DashStyle=_LineStyle;
			return pen;
		}

		/// <summary>
		/// Both points are ignored, so this returns the same kind of pen as the overload with no
		/// arguments.
		/// </summary>
		public Pen CreatePenByProperty(Point start,Point end)
		{
			return CreatePenByProperty();
		}
	}
}
