/*
 * Parsers for the template's text, border, line and table format nodes. Each keeps raw attribute
 * strings, which stay "" until Parse runs or when the attribute or node is missing. Turning them
 * into typed values, and keeping defaults for blanks, happens in TextFormat, BorderFormat and
 * LineFormat. The table format parser also builds and parses parsers for its BorderFormat and
 * TextFormat child nodes.
 */
using System;
using System.Drawing;
using System.Xml;
using GoldPrinter.Drawing;

namespace GoldPrinter.XmlParser
{
	/// <summary>
	/// 文字格式节点(TextFormat)：FontName、FontSize、FontStyle、Color、Align、VAlign
	/// </summary>
	public class XmlTextFormat:XmlParserBase
	{
		#region 字段
		/// <summary>
		/// Starting at "" means an unparsed or absent value reads as blank. TextFormat treats blank
		/// as "keep the default", and its Trim calls never receive null.
		/// </summary>
		private string _FontName="";
		private string _FontSize="";
		private string _FontStyle="";
		private string _Color="";
		private string _Align="";
		private string _VAlign="";
		#endregion
		#region 属性
		public string FontName{get{return this._FontName;}}
		public string FontSize{get{return this._FontSize;}}
		public string FontStyle{get{return this._FontStyle;}}
		public string Color{get{return this._Color;}}
		public string Align{get{return this._Align;}}
		public string VAlign{get{return this._VAlign;}}
		#endregion
		public XmlTextFormat(XmlNode xmlNode):base(xmlNode)
		{
		}
		/// <summary>
		/// Attribute names are matched exactly, including case, so "fontname" would not be read.
		/// </summary>
		public override void Parse()
		{
			this._FontName=GetAttribute("FontName");
			this._FontSize=GetAttribute("FontSize");
			this._FontStyle=GetAttribute("FontStyle");
			this._Color=GetAttribute("Color");
			this._Align=GetAttribute("Align");
			this._VAlign=GetAttribute("VAlign");
		}
		/// <summary>
		/// 节点所描述的字体，没有描述的部分取TextFormat的默认值
		/// </summary>
		public Font GetFont()
		{
			// Builds a temporary TextFormat to reuse its merge of XML values with defaults. Before
			// Parse every value is blank, so this returns a new font with the default font's name,
			// size and style.
			return new TextFormat(this).Font;
		}
	}

	/// <summary>
	/// 边框格式节点(BorderFormat)
	/// </summary>
	public class XmlBorderFormat:XmlParserBase
	{
		#region 字段
		private string _BorderColor="";
		private string _BackColor="";
		private string _BorderColorDark="";
		private string _BorderColorLight="";
		private string _BorderColorFocus="";
		private string _BorderWidth="";
		private string _BordersEdge="";
		private string _BorderStyle="";
		private string _Transparence="";
		private string _Background="";
		#endregion
		#region 属性
		public string BorderColor{get{return this._BorderColor;}}
		public string BackColor{get{return this._BackColor;}}
		public string BorderColorDark{get{return this._BorderColorDark;}}
		public string BorderColorLight{get{return this._BorderColorLight;}}
		public string BorderColorFocus{get{return this._BorderColorFocus;}}
		public string BorderWidth{get{return this._BorderWidth;}}
		public string BordersEdge{get{return this._BordersEdge;}}
		public string BorderStyle{get{return this._BorderStyle;}}
		public string Transparence{get{return this._Transparence;}}
		public string Background{get{return this._Background;}}
		#endregion
		public XmlBorderFormat(XmlNode xmlNode):base(xmlNode)
		{
		}
		/// <summary>
		/// Values are stored untrimmed; BorderFormat trims them when it converts them.
		/// </summary>
		public override void Parse()
		{
			this._BorderColor=GetAttribute("BorderColor");
			this._BackColor=GetAttribute("BackColor");
			this._BorderColorDark=GetAttribute("BorderColorDark");
			this._BorderColorLight=GetAttribute("BorderColorLight");
			this._BorderColorFocus=GetAttribute("BorderColorFocus");
			this._BorderWidth=GetAttribute("BorderWidth");
			this._BordersEdge=GetAttribute("BordersEdge");
			this._BorderStyle=GetAttribute("BorderStyle");
			this._Transparence=GetAttribute("Transparence");
			this._Background=GetAttribute("Background");
		}
	}

	/// <summary>
	/// 线格式节点(LineFormat)：LineColor、LineWidth、LineStyle、Align、VAlign、LineLength
	/// </summary>
	public class XmlLineFormat:XmlParserBase
	{
		#region 字段
		private string _LineColor="";
		private string _LineWidth="";
		private string _LineStyle="";
		private string _Align="";
		private string _VAlign="";
		private string _LineLength="";
		#endregion
		#region 属性
		public string LineColor{get{return this._LineColor;}}
		public string LineWidth{get{return this._LineWidth;}}
		public string LineStyle{get{return this._LineStyle;}}
		public string Align{get{return this._Align;}}
		public string VAlign{get{return this._VAlign;}}
		public string LineLength{get{return this._LineLength;}}
		#endregion
		public XmlLineFormat(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			// Stored as raw text; LineFormat's constructor parses the width as a float and the
			// length as an int.
			this._LineColor=GetAttribute("LineColor");
			this._LineWidth=GetAttribute("LineWidth");
			this._LineStyle=GetAttribute("LineStyle");
			this._Align=GetAttribute("Align");
			this._VAlign=GetAttribute("VAlign");
			this._LineLength=GetAttribute("LineLength");
		}
	}

	/// <summary>
	/// 表格格式节点(TableFormat)：GridLines、MergeFlag、DefaultRowHeight、DefaultColWidth，子节点BorderFormat、TextFormat
	/// </summary>
	public class XmlTableFormat:XmlParserBase
	{
		#region 字段
		/// <summary>
		/// Not null after Parse even without a BorderFormat child, because GetChildNode then gives
		/// null and the nested parser reads every value as "".
		/// </summary>
		private XmlBorderFormat _BorderFormat;
		private XmlTextFormat _TextFormat;
		private string _GridLines="";
		private string _MergeFlag="";
		private string _DefaultRowHeight="";
		private string _DefaultColWidth="";
		#endregion
		#region 属性
		public XmlBorderFormat BorderFormat{get{return this._BorderFormat;}}
		public XmlTextFormat TextFormat{get{return this._TextFormat;}}
		public string GridLines{get{return this._GridLines;}}
		public string MergeFlag{get{return this._MergeFlag;}}
		public string DefaultRowHeight{get{return this._DefaultRowHeight;}}
		public string DefaultColWidth{get{return this._DefaultColWidth;}}
		#endregion
		public XmlTableFormat(XmlNode xmlNode):base(xmlNode)
		{
		}
		/// <summary>
		/// Both child parsers are parsed here, so one Parse call reads the whole table format
		/// subtree.
		/// </summary>
		public override void Parse()
		{
			this._BorderFormat=Parsed(new XmlBorderFormat(GetChildNode("BorderFormat")));
			this._TextFormat=Parsed(new XmlTextFormat(GetChildNode("TextFormat")));
			// These four values stay strings here; converting them is left to whatever code reads
			// this parser.
			this._GridLines=GetAttribute("GridLines");
			this._MergeFlag=GetAttribute("MergeFlag");
			this._DefaultRowHeight=GetAttribute("DefaultRowHeight");
			this._DefaultColWidth=GetAttribute("DefaultColWidth");
		}
	}
}
