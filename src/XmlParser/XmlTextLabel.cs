/*
 * Parses the template nodes that carry text as a chain of subclasses. A text label reads Text and
 * its text format, a text box adds a border flag and a border format, and a data text adds the
 * data-binding attributes. Each Parse override calls base.Parse first, so a data text node is read
 * in the order element, text, border, data.
 */
using System;
using System.Xml;

namespace GoldPrinter.XmlParser
{
	/// <summary>
	/// 文字节点：Text，子节点TextFormat
	/// </summary>
	public class XmlTextLabel:XmlGoldPrinterElement
	{
		private string _Text="";
		private XmlTextFormat _TextFormat;
		public string Text{get{return this._Text;}}
		public XmlTextFormat TextFormat{get{return this._TextFormat;}}
		public XmlTextLabel(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			this._Text=GetAttribute("Text");
			this._TextFormat=Parsed(new XmlTextFormat(GetChildNode("TextFormat")));
		}
	}

	/// <summary>
	/// Adds no members of its own, so it parses exactly like XmlTextLabel and differs from it only
	/// as a type.
	/// </summary>
	public class XmlLabel:XmlTextLabel
	{
		public XmlLabel(XmlNode xmlNode):base(xmlNode)
		{
		}
	}

	/// <summary>
	/// 文本框节点：ShowBorder，子节点BorderFormat
	/// </summary>
	public class XmlTextBox:XmlTextLabel
	{
		private string _ShowBorder="";
		private XmlBorderFormat _BorderFormat;
		public string ShowBorder{get{return this._ShowBorder;}}
		public XmlBorderFormat BorderFormat{get{return this._BorderFormat;}}
		public XmlTextBox(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			this._ShowBorder=GetAttribute("ShowBorder");
			this._BorderFormat=Parsed(new XmlBorderFormat(GetChildNode("BorderFormat")));
		}
	}

	/// <summary>
	/// 数据节点(datatext、datalabel)：数据源、字段、格式及数据偏移量。没有DataSource属性时DataSource为null
	/// </summary>
	public class XmlDataText:XmlTextBox
	{
		/// <summary>
		/// Unlike the fields below, this field has no initializer, so it stays null when Parse
		/// finds no DataSource attribute.
		/// </summary>
		private string _DataSource;
		private string _DataField="";
		private string _DateTimeFormat="";
		private string _NumberFormat="";
		private string _DataOffsetX="";
		private string _DataOffsetY="";
		public string DataSource{get{return this._DataSource;}}
		public string DataField{get{return this._DataField;}}
		public string DateTimeFormat{get{return this._DateTimeFormat;}}
		public string NumberFormat{get{return this._NumberFormat;}}
		public string DataOffsetX{get{return this._DataOffsetX;}}
		public string DataOffsetY{get{return this._DataOffsetY;}}
		public XmlDataText(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			// The test is on the attribute node, not on its value. A present but empty attribute
			// such as DataSource='' is still copied, so null means only that the attribute is
			// absent.
			if(GetAttributeNode("DataSource")!=null)
				this._DataSource=GetAttribute("DataSource");
			this._DataField=GetAttribute("DataField");
			this._DateTimeFormat=GetAttribute("DateTimeFormat");
			this._NumberFormat=GetAttribute("NumberFormat");
			this._DataOffsetX=GetAttribute("DataOffsetX");
			this._DataOffsetY=GetAttribute("DataOffsetY");
		}
	}
}
