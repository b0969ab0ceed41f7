/*
 * Reads a table node of a print template into typed parts: the spacing and padding attributes,
 * three format children, and lists of columns and rows, where each row holds a list of cells. Each
 * Parse override calls base.Parse before it reads its own values. A cell inherits from
 * XmlDataText, so cells take the text, border and data attributes that are parsed along that
 * chain.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace GoldPrinter.XmlParser
{
	/// <summary>
	/// 表格节点：CellSpacing、CellPadding，子节点TableFormat、TextFormat、BorderFormat、Columns/Column、Rows/Row
	/// </summary>
	public class XmlTable:XmlGoldPrinterElement
	{
		#region 字段
		private string _CellSpacing="";
		private string _CellPadding="";
		private XmlTableFormat _TableFormat;
		private XmlTextFormat _TextFormat;
		private XmlBorderFormat _BorderFormat;
		private List<XmlTableColumn> _Columns;
		private List<XmlTableRow> _Rows;
		#endregion
		#region 属性
		public string CellSpacing{get{return this._CellSpacing;}}
		public string CellPadding{get{return this._CellPadding;}}
		public XmlTableFormat TableFormat{get{return this._TableFormat;}}
		public XmlTextFormat TextFormat{get{return this._TextFormat;}}
		public XmlBorderFormat BorderFormat{get{return this._BorderFormat;}}
		public List<XmlTableColumn> Columns{get{return this._Columns;}}
		public List<XmlTableRow> Rows{get{return this._Rows;}}
		#endregion
		public XmlTable(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			this._CellSpacing=GetAttribute("CellSpacing");
			this._CellPadding=GetAttribute("CellPadding");
			// Each format object is built from the named child node and passed through Parsed; the
			// text and border formats below follow the same pattern.
			this._TableFormat=Parsed(new XmlTableFormat(GetChildNode("TableFormat")));
			this._TextFormat=Parsed(new XmlTextFormat(GetChildNode("TextFormat")));
			this._BorderFormat=Parsed(new XmlBorderFormat(GetChildNode("BorderFormat")));
			// ParseChildNodes gets the path and a factory lambda that turns each matched node into
			// one list item. The path names Column nodes under a Columns child, as in templates
			// written <Columns><Column/></Columns>.
			this._Columns=ParseChildNodes("Columns/Column",node=>new XmlTableColumn(node));
			this._Rows=ParseChildNodes("Rows/Row",node=>new XmlTableRow(node));
		}
	}

	/// <summary>
	/// 表格列节点：Width
	/// </summary>
	public class XmlTableColumn:XmlGoldPrinterElement
	{
		public XmlTableColumn(XmlNode xmlNode):base(xmlNode)
		{
		}
	}

	/// <summary>
	/// 表格行节点：Height，子节点Cell
	/// </summary>
	public class XmlTableRow:XmlGoldPrinterElement
	{
		private List<XmlTableCell> _Cells;
		public List<XmlTableCell> Cells{get{return this._Cells;}}
		public XmlTableRow(XmlNode xmlNode):base(xmlNode)
		{
		}
		public override void Parse()
		{
			base.Parse();
			this._Cells=ParseChildNodes("Cell",node=>new XmlTableCell(node));
		}
	}

	/// <summary>
	/// 单元格节点：Text、DataSource、DataField、DateTimeFormat、NumberFormat，子节点TextFormat
	/// </summary>
	public class XmlTableCell:XmlDataText
	{
		public XmlTableCell(XmlNode xmlNode):base(xmlNode)
		{
		}
	}
}
