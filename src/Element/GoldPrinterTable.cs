/*
 * Draws a grid table element whose rows and columns split its area evenly. With no DataSource, the
 * cell texts are the template's own rows, copied in ReadXmlNodeFrom from the XmlTable that
 * ParseXmlNode builds. With a DataSource, GetDetailData makes one row per detail record from
 * StartRow up to EndRow. Each column follows the template's first row, taking a data field or a
 * fixed text. Draw then paints the border, the chosen grid lines and each cell's text, and reports
 * whether the table fits the given rectangle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Xml;
using GoldPrinter.Drawing;
using GoldPrinter.XmlParser;
namespace GoldPrinter.Element
{
    /// <summary>
    /// 表格類別
    /// </summary>
    /// <remarks>各欄平分寬度，各列平分高度；有明細資料時每筆資料一列，列高為 TableFormat.DefaultRowHeight</remarks>
    public class GoldPrinterTable : GoldPrinterElement
    {
        #region 成員變數
        /// <summary>
        /// 各儲存格的文字
        /// </summary>
        private string[,] _Data;

        /// <summary>
        /// 表格的格式
        /// </summary>
        private TableFormat _TableFormat;

        /// <summary>
        /// 模板中的表格，其第一列說明明細資料各欄顯示的內容
        /// </summary>
        private XmlTable _XmlTable;

        /// <summary>
        /// 明細資料
        /// </summary>
        private DataTable _DataSource;

        /// <summary>
        /// 明細資料的開始列
        /// </summary>
        private int _StartRow;

        /// <summary>
        /// 明細資料的結束列(不含)
        /// </summary>
        private int _EndRow;
        #endregion

        #region 屬性設定
        /// <summary>
        /// 表格的格式
        /// </summary>
        public TableFormat TableFormat
        {
            get { return this._TableFormat; }
            set { this._TableFormat = value; }
        }

        /// <summary>
        /// 明細資料
        /// </summary>
        public DataTable DataSource
        {
            get { return this._DataSource; }
            set { this._DataSource = value; }
        }

        /// <summary>
        /// 明細資料的開始列
        /// </summary>
        public int StartRow
        {
            get { return this._StartRow; }
            set { this._StartRow = value; }
        }

        /// <summary>
        /// 明細資料的結束列(不含)，不大於開始列時畫到最後一列
        /// </summary>
        public int EndRow
        {
            get { return this._EndRow; }
            set { this._EndRow = value; }
        }
        #endregion

        #region 函式成員
        /// <summary>
        /// 表格建構子
        /// </summary>
        /// <param name="data">各儲存格的文字，[列, 欄]</param>
        public GoldPrinterTable(string[,] data)
        {
            // This constructor leaves _XmlTable null. DataSource must therefore stay unset for a
            // table built this way, because GetDetailData reads the template's first row from
            // _XmlTable.
            this._Data = data;
            this._TableFormat = new TableFormat();
        }

        /// <summary>
        /// 表格建構子
        /// </summary>
        /// <param name="element">XML 節點</param>
        public GoldPrinterTable(XmlNode element)
            : base(element)
        {
        }

        /// <summary>
        /// 解析XML節點
        /// </summary>
        /// <param name="element">XML節點</param>
        /// <returns></returns>
        protected override XmlGoldPrinterElement ParseXmlNode(XmlNode element)
        {
            // Parse runs here, so the XmlTable handed on to ReadXmlNodeFrom already holds its
            // values.
            XmlTable tempXmlTable = new XmlTable(element);
            tempXmlTable.Parse();
            return tempXmlTable;
        }

        /// <summary>
        /// 自 XML 節點讀取表格資料
        /// </summary>
        /// <param name="xmlTable">XML 表格節點</param>
        protected override void ReadXmlNodeFrom(XmlGoldPrinterElement xmlTable)
        {
            // The base reads its own element values before the table reads its own.
            base.ReadXmlNodeFrom(xmlTable);
            // The argument is expected to be the XmlTable made by ParseXmlNode; with any other
            // type the cast gives null, and the next line then fails.
            this._XmlTable = xmlTable as XmlTable;
            this._TableFormat = new TableFormat(this._XmlTable.TableFormat);
            // Columns are sized from the template's Columns list. A row with more cells than that
            // throws IndexOutOfRangeException, and a row with fewer leaves its remaining entries
            // null.
            this._Data = new string[this._XmlTable.Rows.Count, this._XmlTable.Columns.Count];
            for (int i = 0; i < this._XmlTable.Rows.Count; i++)
                for (int k = 0; k < this._XmlTable.Rows[i].Cells.Count; k++)
                    this._Data[i, k] = this._XmlTable.Rows[i].Cells[k].Text;
        }

        /// <summary>
        /// 明細資料自 StartRow 至 EndRow(不含)各列的文字，各欄依模板第一列的儲存格：有 DataField 者取該欄位，否則取其文字
        /// </summary>
        private string[,] GetDetailData()
        {
            // Example with 10 detail rows and StartRow 2: EndRow 0 gives rows 2 to 9 (8 rows),
            // EndRow 5 gives 3 rows, and EndRow 20 is clamped to 10. If StartRow reaches the end,
            // Math.Max makes the row count 0.
            int endRow = this._DataSource.Rows.Count;
            if (this._EndRow > this._StartRow)
                endRow = Math.Min(this._EndRow, endRow);
            // Only the first template row defines the detail columns; any further template rows
            // are not used in this mode.
            List<XmlTableCell> cells = this._XmlTable.Rows[0].Cells;
            string[,] data = new string[Math.Max(endRow - this._StartRow, 0), cells.Count];
            for (int i = 0; i < data.GetLength(0); i++)
                for (int k = 0; k < cells.Count; k++)
                {
                    string text = cells[k].Text;
                    // A cell with a blank DataField repeats its fixed template text on every
                    // detail row.
                    if (cells[k].DataField.Trim() != "")
                    {
                        text = this._DataSource.Rows[this._StartRow + i][cells[k].DataField.Trim()].ToString();
                        // When both formats are set they run in this order, so the number format
                        // is applied to the date-formatted text. A value that does not parse
                        // throws.
                        if (cells[k].DateTimeFormat != "")
                            text = DataSrcDataFldHelper.GetDateTimeFormat(text, cells[k].DateTimeFormat);
                        if (cells[k].NumberFormat != "")
                            text = DataSrcDataFldHelper.GetNumberFormat(text, cells[k].NumberFormat);
                    }
                    data[i, k] = text;
                }
            return data;
        }

        /// <summary>
        /// 畫出表格：外框、TableFormat.GridLines 所指定的格線及各儲存格的文字
        /// </summary>
        /// <param name="g">要畫圖的 Graphics</param>
        /// <param name="rec">要畫圖的範圍</param>
        /// <returns>表格是否全在範圍之內</returns>
        public override bool Draw(Graphics g, Rectangle rec)
        {
            // Without detail data the template texts and the element's own Height are used. With
            // detail data the height becomes rows × DefaultRowHeight, for example 8 × 20 = 160,
            // whatever Height says.
            string[,] data = this._Data;
            int height = this.Height;
            if (this._DataSource != null)
            {
                data = this.GetDetailData();
                height = data.GetLength(0) * this._TableFormat.DefaultRowHeight;
            }
            // With no detail rows, rows is 0 and height is 0. The row-dependent loops then skip,
            // and only a zero-height border and vertical lines are drawn.
            int rows = data.GetLength(0);
            int cols = data.GetLength(1);
            Rectangle client = new Rectangle(this.X, this.Y, this.Width, height);

            DrawBorder tBorder = new DrawBorder(g, client);
            tBorder.Border = this._TableFormat.BorderFormat;
            tBorder.Draw();

            GridLineFlag gridLines = this._TableFormat.GridLines;
            // One pen serves every grid line and is disposed before the cell texts are drawn.
            Pen pen = this._TableFormat.CreateLinePen();
            // Row line i sits at Top + i*height/rows with integer division. For example, height
            // 100 and 3 rows put lines at 33 and 66, so the last row gets the leftover pixel.
            if (gridLines == GridLineFlag.Horizontal || gridLines == GridLineFlag.Both)
                for (int i = 1; i < rows; i++)
                    g.DrawLine(pen, client.Left, client.Top + i * height / rows, client.Right, client.Top + i * height / rows);
            if (gridLines == GridLineFlag.Vertical || gridLines == GridLineFlag.Both)
                for (int k = 1; k < cols; k++)
                    g.DrawLine(pen, client.Left + k * client.Width / cols, client.Top, client.Left + k * client.Width / cols, client.Bottom);
            pen.Dispose();

            for (int i = 0; i < rows; i++)
                for (int k = 0; k < cols; k++)
                {
                    // Cell bounds use the same formulas as the grid lines, so every cell edge lies
                    // on a drawn line and neighboring cells share edges with no gap.
                    Rectangle cell = Rectangle.FromLTRB(client.Left + k * client.Width / cols, client.Top + i * height / rows,
                        client.Left + (k + 1) * client.Width / cols, client.Top + (i + 1) * height / rows);
                    DrawLabel tDraw = new DrawLabel(g, cell, data[i, k]);
                    // Every cell shares the table's single TextFormat, so all cells use the same
                    // font, color and alignment.
                    tDraw.TextFormat = this._TableFormat.TextFormat;
                    tDraw.Draw();
                }
            // Drawing has already happened whatever this returns; the result only tells whether
            // the whole table, including any height added by detail rows, lies inside rec.
            return rec.Contains(client);
        }
        #endregion
    }
}
