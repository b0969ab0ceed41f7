/*
 * Lays out an XML table description as a grid of labels filled from a DataSet, drawing as many
 * data rows as fit in the Rectangle. Draw parses the XML through XmlParser.XmlTable and treats its
 * first row as a template. That template is repeated once for each data row of the first
 * DataTable, starting at StartRow. Cells are placed left to right and rows top to bottom.
 * RowsFilled and ColsFitted report what was drawn, so a later call can start where this one
 * stopped.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Data;

namespace GoldPrinter.Drawing
{
    /// <summary>
    /// Summary description for DrawXmlTable.
    /// </summary>
    public sealed class DrawXmlTable : DrawService
    {
        /// <summary>
        /// Index of the first data row to draw; rows before it are skipped.
        /// </summary>
        int _startRow = 0;

        public int StartRow
        {
            get { return _startRow; }
            set { _startRow = value; }
        }

        XmlNode _XmlTable;

        public XmlNode XmlTable
        {
            get { return _XmlTable; }
            set { _XmlTable = value; }
        }

        DataSet _DataSource;

        public DataSet DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }


        /// <summary>
        /// Count of data rows drawn by the last Draw call; StartRow plus this value is the first
        /// row not yet drawn.
        /// </summary>
        private int _RowsFilled;

        public int RowsFilled
        {
            get { return _RowsFilled; }
        }

        private int _ColsFitted;

        public int ColsFitted
        {
            get { return _ColsFitted; }
        }

        /// <summary>
        /// Constructor Function
        /// </summary>
        public DrawXmlTable()
        {
        }

        public DrawXmlTable(Graphics g, Rectangle rec)
            : base(g, rec)
        {
        }

        public DrawXmlTable(Graphics g, Rectangle rec, XmlNode xmlTable)
            : base(g, rec)
        {
            _XmlTable = xmlTable;
        }

        /// <summary>
        /// draw the table
        /// </summary>
        public override bool Draw()
        {
            #region implement table
            if (_XmlTable == null)
                return true;

            XmlParser.XmlTable xTable = new XmlParser.XmlTable(_XmlTable);
            
            xTable.Parse();

            DrawLabel drawLabel = null;
            XmlParser.XmlTableCell xmlTableCell = null;
            string cellText = "";

            // Position, spacing and size attributes are parsed as integers, so a missing or
            // non-numeric value makes Int32.Parse throw.
            int TableX = int.Parse(xTable.X);
            int TableY = int.Parse(xTable.Y);

            int TableCellSpacing = 0;
            int TableCellPadding = 0;
            TableCellSpacing = Int32.Parse(xTable.CellSpacing);
            TableCellPadding = Int32.Parse(xTable.CellPadding);

            int DefaultRowHeight = Int32.Parse(xTable.TableFormat.DefaultRowHeight);
            int DefaultColWidth = Int32.Parse(xTable.TableFormat.DefaultColWidth);
            int tableFormatTextHeight = xTable.TextFormat.GetFont().Height;

            int rowHeight = 0;
            int colWidth = 0;

            // DataSource must be set and hold at least one table, because the row count is read
            // from Tables[0].
            int DataTableRowsCount = DataSource.Tables[0].Rows.Count;
            _RowsFilled = 0;
            int ColsCount = xTable.Columns.Count;
            
            for (int j = _startRow; j < DataTableRowsCount; j++)//列表的行数。
            {
                rowHeight = Int32.Parse(xTable.Rows[0].Height);
                // Stops at the first row whose bottom would pass the rectangle's bottom; for
                // example, Y 123, height 20 and bottom 130 stop there, leaving that row for a
                // later call.
                if (TableY + rowHeight > this.Rectangle.Bottom)//放不下的行留给下一次绘制。
                    break;

                for (int k = 0; k < xTable.Rows[0].Cells.Count; k++)//列表的列数。
                {
                    xmlTableCell = xTable.Rows[0].Cells[k];
                    colWidth = Int32.Parse(xTable.Columns[k].Width);



                    #region caclute cellText

                    // Bound cells read their field for data row j, then apply the date format and
                    // after it the number format when either is given. Unbound cells show their
                    // fixed text.
                    if (xmlTableCell.DataField != null && xmlTableCell.DataField != "")
                    {
                        cellText = DataSrcDataFldHelper.GetDataText(DataSource, xmlTableCell.DataSource, xmlTableCell.DataField, j);
                        if (xmlTableCell.DateTimeFormat != "")
                            cellText = DataSrcDataFldHelper.GetDateTimeFormat(cellText, xmlTableCell.DateTimeFormat);
                        if (xmlTableCell.NumberFormat != "")
                            cellText = DataSrcDataFldHelper.GetNumberFormat(cellText, xmlTableCell.NumberFormat);
                    }
                    else
                    {
                        cellText = xmlTableCell.Text;
                    }
                    #endregion

                    #region draw

                    // Each cell gets its own label, sized to the column width and the template row
                    // height, with a copy of the cell's text format.
                    drawLabel = new DrawLabel(this.Graphics, new Rectangle(TableX, TableY, colWidth, rowHeight));
                    drawLabel.TextFormat = new TextFormat(xmlTableCell.TextFormat);
                    drawLabel.Text = cellText;

                    drawLabel.Draw();
                    #endregion

                    TableX = TableX + colWidth + TableCellSpacing;
                }

                TableX = Int32.Parse(xTable.X);

                // The next row starts below this one, plus cell spacing and border width; for
                // example, Y 100, height 20, spacing 2 and border 1 give 123.
                TableY = TableY + rowHeight + TableCellSpacing + Int32.Parse(xTable.BorderFormat.BorderWidth);
                _RowsFilled++;
            }
            // ColsFitted is the template row's cell count, whether or not any row was drawn.
            _ColsFitted = xTable.Rows[0].Cells.Count;
            #endregion
            return true;
        }
    }
}
