/*
 * Parsers for template element nodes. The base reads the ID, position and size attributes common
 * to elements. Each shape subclass calls base.Parse first, then reads its own attribute or builds
 * a parsed child format parser. As with the format parsers, every value stays a raw string, ""
 * when missing.
 */
using System;
using System.Xml;

namespace GoldPrinter.XmlParser
{
	/// <summary>
	/// 元素节点：ID、X、Y、Width、Height
	/// </summary>
	public class XmlGoldPrinterElement:XmlParserBase
	{
		#region 字段
		private string _ID="";
		private string _X="";
		private string _Y="";
		private string _Width="";
		private string _Height="";
		#endregion
		#region 属性
		public string ID{get{return this._ID;}}
		public string X{get{return this._X;}}
		public string Y{get{return this._Y;}}
		public string Width{get{return this._Width;}}
		public string Height{get{return this._Height;}}
		#endregion
		public XmlGoldPrinterElement(XmlNode xmlNode):base(xmlNode)
		{
		}
		/// <summary>
		/// The shape overrides here call this first; an override that skipped it would leave ID and
		/// the geometry values blank.
		/// </summary>
		public override void Parse()
		{
			this._ID=GetAttribute("ID");
			this._X=GetAttribute("X");
			this._Y=GetAttribute("Y");
			this._Width=GetAttribute("Width");
			this._Height=GetAttribute("Height");
		}
	}

	#region 图形
	/// <summary>
	/// Adds no values of its own and serves as the common base of the shape node parsers below.
	/// </summary>
	public class XmlShape:XmlGoldPrinterElement
	{
		public XmlShape(XmlNode xmlNode):base(xmlNode)
		{
		}
	}

	/// <summary>
	/// 点节点：Color
	/// </summary>
	public class XmlDot:XmlShape
	{
		private string _Color="";
		public string Color{get{return this._Color;}}
		public XmlDot(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			// Stored as raw text; it is converted with GetColorFrom only by code that uses it.
			this._Color=GetAttribute("Color");
		}
	}

	/// <summary>
	/// 线节点：子节点LineFormat
	/// </summary>
	public class XmlLine:XmlShape
	{
		private XmlLineFormat _LineFormat;
		public XmlLineFormat LineFormat{get{return this._LineFormat;}}
		public XmlLine(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			// LineFormat is never null after Parse, since a missing LineFormat child yields a
			// parser whose values are all blank.
			this._LineFormat=Parsed(new XmlLineFormat(GetChildNode("LineFormat")));
		}
	}

	/// <summary>
	/// 矩形节点：子节点BorderFormat
	/// </summary>
	public class XmlRectangle:XmlShape
	{
		private XmlBorderFormat _BorderFormat;
		public XmlBorderFormat BorderFormat{get{return this._BorderFormat;}}
		public XmlRectangle(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			// Even without a BorderFormat child, BorderFormat then produces the default outline
			// when converted.
			this._BorderFormat=Parsed(new XmlBorderFormat(GetChildNode("BorderFormat")));
		}
	}

	/// <summary>
	/// 圆节点：DotCenter，子节点BorderFormat
	/// </summary>
	public class XmlCircle:XmlShape
	{
		private string _DotCenter="";
		private XmlBorderFormat _BorderFormat;
		public string DotCenter{get{return this._DotCenter;}}
		public XmlBorderFormat BorderFormat{get{return this._BorderFormat;}}
		public XmlCircle(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			// Kept as raw text; this parser does not interpret it.
			this._DotCenter=GetAttribute("DotCenter");
			this._BorderFormat=Parsed(new XmlBorderFormat(GetChildNode("BorderFormat")));
		}
	}

	/// <summary>
	/// Reuses the circle parser unchanged, so an ellipse node is read for DotCenter and
	/// BorderFormat too.
	/// </summary>
	public class XmlEllipse:XmlCircle
	{
		public XmlEllipse(XmlNode xmlNode):base(xmlNode)
		{
		}
	}
	#endregion
}
