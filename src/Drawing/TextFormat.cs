/*
 * Holds the font, text color and horizontal and vertical alignment used to draw text; a
 * PropertyGrid shows it as a property that can be opened. The XML constructor builds one new Font
 * from whichever of name, size and style the node gives, taking the rest from the default font. It
 * then overrides color and alignment only where the attribute is non-blank.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// 文字格式：字体、颜色、水平与垂直对齐
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class TextFormat
	{
		#region Property
		/// <summary>
		/// Starts as SystemFonts.DefaultFont, which the XML constructor below uses as the source of
		/// every font part the template leaves out.
		/// </summary>
		private Font _Font=SystemFonts.DefaultFont;
		public Font Font
		{
			get{ return _Font;}
			set{ _Font = value;}
		}

		private Color _Color=Color.Black;
		/// <summary>
		/// 文字颜色
		/// </summary>
		public Color Color
		{
			get{ return _Color;}
			set{ _Color = value;}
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
		#endregion

		#region Create
		public TextFormat()
		{
		}

		/// <summary>
		/// XML中为空的值保留默认值
		/// </summary>
		public TextFormat(XmlParser.XmlTextFormat xmlTextFormat):this()
		{
			// Example: a node giving only FontSize="12" yields the default family and style at 12
			// points, since Font(string, float, FontStyle) measures in points.
			string fontName=xmlTextFormat.FontName.Trim();
			float fontSize=_Font.Size;
			FontStyle fontStyle=_Font.Style;
			if(fontName=="")
				fontName=_Font.Name;
			if(xmlTextFormat.FontSize.Trim()!="")
				fontSize=float.Parse(xmlTextFormat.FontSize.Trim());
			// The names are read with any case, and a comma list such as "Bold, Italic" combines
			// the styles.
			if(xmlTextFormat.FontStyle.Trim()!="")
				fontStyle=(FontStyle)Enum.Parse(typeof(FontStyle),xmlTextFormat.FontStyle.Trim(),true);
			_Font=new Font(fontName,fontSize,fontStyle);

			if(xmlTextFormat.Color.Trim()!="")
				_Color=XmlParser.XmlParserBase.GetColorFrom(xmlTextFormat.Color);
			if(xmlTextFormat.Align.Trim()!="")
				_Align=(HAlignFlag)Enum.Parse(typeof(HAlignFlag),xmlTextFormat.Align.Trim(),true);
			if(xmlTextFormat.VAlign.Trim()!="")
				_VAlign=(VAlignFlag)Enum.Parse(typeof(VAlignFlag),xmlTextFormat.VAlign.Trim(),true);
		}
		#endregion
	}
}
