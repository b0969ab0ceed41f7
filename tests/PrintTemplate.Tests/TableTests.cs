/*
 * Tests table drawing at three levels. A GoldPrinterTable is drawn directly with and without grid
 * lines, and a template table bound to a detail DataTable is drawn in row ranges. DrawXmlTable
 * draws rows into a bounded area and reports how many rows and columns fit.
 */
using System;
using System.Data;
using System.Drawing;
using System.Xml;
using GoldPrinter;
using GoldPrinter.Drawing;
using GoldPrinter.Element;
using Xunit;

namespace PrintTemplate.Tests
{
	public class TableTests
	{
		static Bitmap DrawDesignerTable(GridLineFlag gridLines)
		{
			GoldPrinterTable table = new GoldPrinterTable(new string[,] { { "A", "B" }, { "C", "D" } });
			// The frame runs from (10,10) to (210,80) around two 100-wide columns and two 35-high
			// rows, so the inner grid lines sit at x=110 and y=45.
			table.SetElementInfo(10, 10, 200, 70);
			table.TableFormat.GridLines = gridLines;
			Bitmap bitmap = new Bitmap(TestHelper.Width, TestHelper.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				table.Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
			}
			return bitmap;
		}

		[Fact]
		public void TheDesignersTableDrawsFrameGridAndCells()
		{
			Bitmap bitmap = DrawDesignerTable(GridLineFlag.Both);
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 30).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(210, 30).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(60, 80).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(110, 12).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(100, 45).ToArgb());
			// Each cell interior, inset two pixels from the lines, must hold some text.
			foreach (Rectangle cell in new[] { new Rectangle(12, 12, 96, 31), new Rectangle(112, 12, 96, 31), new Rectangle(12, 47, 96, 31), new Rectangle(112, 47, 96, 31) })
				Assert.False(TestHelper.IsBlank(bitmap, cell));

			bitmap = DrawDesignerTable(GridLineFlag.None);
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 30).ToArgb());
			// Small squares at the inner line positions stay white once grid lines are off, while
			// the frame at (10,30) is still drawn.
			Assert.True(TestHelper.IsBlank(bitmap, new Rectangle(109, 11, 3, 3)));
			Assert.True(TestHelper.IsBlank(bitmap, new Rectangle(97, 44, 3, 3)));
		}

		[Fact]
		public void ADetailTableIsSplitOverSeveralDraws()
		{
			DataTable detail = new DataTable("Detail");
			detail.Columns.Add("Item");
			detail.Columns.Add("Price");
			detail.Rows.Add("Paper", "25.8");
			detail.Rows.Add("Toner", "389");
			detail.Rows.Add("Clips", "6.5");
			// With no grid lines and no border edges, each cell draws like a bare label. The
			// expected bitmaps are therefore built from labels in the two 200-wide columns and
			// 20-high rows.
			string template = @"<table X='0' Y='10' Width='400' Height='20'>
				<TableFormat GridLines='None' DefaultRowHeight='20'><BorderFormat BordersEdge='None'/></TableFormat>
				<Columns><Column/><Column/></Columns>
				<Rows><Row><Cell DataField='Item'/><Cell DataField='Price' NumberFormat='N2'/></Row></Rows>
			</table>";

			// StartRow 0 with EndRow 2 draws rows 0 and 1. The next draw starts at row 2 with no
			// EndRow and puts that row back at the top, y=10.
			Bitmap first = TestHelper.DrawTemplate(template, d => { d.DetailTable = detail; d.StartRow = 0; d.EndRow = 2; });
			Assert.True(TestHelper.Same(TestHelper.DrawTemplate(TestHelper.Label(0, 10, "Paper") + TestHelper.Label(200, 10, 25.8m.ToString("N2"))
				+ TestHelper.Label(0, 30, "Toner") + TestHelper.Label(200, 30, 389m.ToString("N2"))), first));

			Bitmap second = TestHelper.DrawTemplate(template, d => { d.DetailTable = detail; d.StartRow = 2; });
			Assert.True(TestHelper.Same(TestHelper.DrawTemplate(TestHelper.Label(0, 10, "Clips") + TestHelper.Label(200, 10, 6.5m.ToString("N2"))), second));
		}

		[Fact]
		public void DrawXmlTableDrawsEachRowOfCellsInItsOwnPlace()
		{
			XmlDocument document = new XmlDocument();
			// Cells are 100 by 20 with a spacing of 2. The drawn rows land at x=10 and x=112, and
			// at y=10, 33 and 56, which is 23 apart.
			document.LoadXml(@"<table X='10' Y='10' CellSpacing='2' CellPadding='0'>
				<TableFormat DefaultRowHeight='20' DefaultColWidth='100'/>
				<BorderFormat BorderWidth='1'/>
				<Columns><Column Width='100'/><Column Width='100'/></Columns>
				<Rows><Row Height='20'>
					<Cell DataField='Item'><TextFormat Color='Red' FontSize='14'/></Cell>
					<Cell DataField='Price' NumberFormat='N2'><TextFormat Color='Red' FontSize='14'/></Cell>
				</Row></Rows>
			</table>");
			DataSet dataSet = new DataSet();
			DataTable detail = dataSet.Tables.Add("Detail");
			detail.Columns.Add("Item");
			detail.Columns.Add("Price");
			detail.Rows.Add("Paper", "25.8");
			detail.Rows.Add("Toner", "389");
			detail.Rows.Add("Clips", "6.5");
			Bitmap bitmap = new Bitmap(TestHelper.Width, TestHelper.Height);
			DrawXmlTable drawXmlTable;
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				// Only two rows fit in 60 pixels; the next page starts at the row after them.
				drawXmlTable = new DrawXmlTable(g, new Rectangle(0, 0, bitmap.Width, 60), document.DocumentElement);
				drawXmlTable.DataSource = dataSet;
				drawXmlTable.Draw();
				Assert.Equal(2, drawXmlTable.RowsFilled);
				Assert.True(TestHelper.IsBlank(bitmap, new Rectangle(0, 55, TestHelper.Width, TestHelper.Height - 55)));
				// RowsFilled counts the rows just drawn, so it serves as the next StartRow, and
				// the second draw fills the one remaining row.
				drawXmlTable.StartRow = drawXmlTable.RowsFilled;
				drawXmlTable.Draw();
				Assert.Equal(1, drawXmlTable.RowsFilled);

				g.Clear(Color.White);
				drawXmlTable = new DrawXmlTable(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height), document.DocumentElement);
				drawXmlTable.DataSource = dataSet;
				drawXmlTable.Draw();
			}

			// With the full bitmap height, all three rows and both columns fit, and nothing is
			// drawn below the third row's bottom at 76.
			Assert.Equal(3, drawXmlTable.RowsFilled);
			Assert.Equal(2, drawXmlTable.ColsFitted);
			for (int i = 0; i < 3; i++)
			{
				Assert.True(TestHelper.Has(bitmap, new Rectangle(10, 10 + 23 * i, 100, 20), Color.Red));
				Assert.True(TestHelper.Has(bitmap, new Rectangle(112, 10 + 23 * i, 100, 20), Color.Red));
			}
			Assert.True(TestHelper.IsBlank(bitmap, new Rectangle(0, 80, TestHelper.Width, TestHelper.Height - 80)));
		}
	}
}
