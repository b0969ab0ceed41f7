/*
 * Tests the template renderer end to end. Each case writes template elements to a file and draws
 * them through TestHelper.DrawTemplate onto a white 400 by 300 bitmap. It then either probes
 * pixels by colour or compares the whole bitmap with one drawn from plain textboxes and labels
 * that should look the same. The data cases bind a DataSet, a DataTable or an XML data file, and
 * they vary the row index, the print mode and the field names.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using GoldPrinter;
using GoldPrinter.Drawing;
using GoldPrinter.Element;
using Xunit;

namespace PrintTemplate.Tests
{
	public class DrawXmlElementsTests
	{
		[Fact]
		public void DrawsEachShapeWhereTheTemplatePutsIt()
		{
			// Every shape gets its own colours, so a probe can tell which element drew a pixel;
			// probes sit at shape centres, on edges with a one-pixel margin, or in gaps. A
			// circle's X and Y are its centre and Width is its radius, so X=80, Y=90, Width=15
			// covers 65 to 95 on both axes, and its navy outline is looked for in the 32-pixel
			// square from (64,74).
			Bitmap bitmap = TestHelper.DrawTemplate(@"
				<rectangle X='10' Y='10' Width='60' Height='30'><BorderFormat BorderColor='Red' BackColor='Yellow'/></rectangle>
				<textbox X='80' Y='10' Width='80' Height='30' Text='Box'>
					<TextFormat Color='Blue' FontSize='14'/><BorderFormat BorderColor='Green' BackColor='Pink'/>
				</textbox>
				<label X='170' Y='10' Width='80' Height='30' Text='Label'><TextFormat Color='Purple' FontSize='14'/></label>
				<line X='10' Y='50' Width='240' Height='10'><LineFormat LineColor='Orange' LineWidth='3'/></line>
				<dot X='30' Y='90' Width='12' Color='Brown'/>
				<circle X='80' Y='90' Width='15' DotCenter='1'><BorderFormat BorderColor='Navy' BackColor='Cyan'/></circle>
				<ellipse X='120' Y='75' Width='60' Height='30'><BorderFormat BackColor='Magenta'/></ellipse>
				<ellipsetextbox>
					<ellipse X='10' Y='120' Width='100' Height='40'><BorderFormat BackColor='Gold'/></ellipse>
					<textbox X='10' Y='120' Width='100' Height='40' Text='OK' ShowBorder='0'>
						<TextFormat Color='Teal' Align='Center' VAlign='Middle' FontSize='14'/>
					</textbox>
				</ellipsetextbox>
				<cylinder>
					<rectangle X='200' Y='130' Width='60' Height='60'><BorderFormat BordersEdge='Left, Right' BackColor='Silver'/></rectangle>
					<ellipse X='200' Y='115' Width='60' Height='30'><BorderFormat BackColor='Olive'/></ellipse>
					<ellipse X='200' Y='175' Width='60' Height='30'><BorderFormat BackColor='Olive'/></ellipse>
				</cylinder>");

			Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(40, 25).ToArgb());
			Assert.True(TestHelper.Has(bitmap, new Rectangle(9, 9, 3, 32), Color.Red));
			Assert.True(TestHelper.IsBlank(bitmap, new Rectangle(72, 12, 6, 26)));
			Assert.Equal(Color.Pink.ToArgb(), bitmap.GetPixel(155, 35).ToArgb());
			Assert.True(TestHelper.Has(bitmap, new Rectangle(79, 9, 3, 32), Color.Green));
			Assert.True(TestHelper.Has(bitmap, new Rectangle(80, 10, 80, 30), Color.Blue));
			Assert.True(TestHelper.Has(bitmap, new Rectangle(170, 10, 80, 30), Color.Purple));
			Assert.Equal(Color.Orange.ToArgb(), bitmap.GetPixel(130, 55).ToArgb());
			Assert.Equal(Color.Brown.ToArgb(), bitmap.GetPixel(29, 89).ToArgb());
			Assert.Equal(Color.Cyan.ToArgb(), bitmap.GetPixel(80, 90).ToArgb());
			Assert.True(TestHelper.Has(bitmap, new Rectangle(64, 74, 32, 32), Color.Navy));
			Assert.Equal(Color.Magenta.ToArgb(), bitmap.GetPixel(150, 90).ToArgb());
			// The corner of the ellipse's bounding box, which starts at (120,75), stays white
			// because an ellipse does not reach the corners of its box.
			Assert.True(TestHelper.IsBlank(bitmap, new Rectangle(121, 76, 5, 5)));
			Assert.Equal(Color.Gold.ToArgb(), bitmap.GetPixel(30, 140).ToArgb());
			Assert.True(TestHelper.Has(bitmap, new Rectangle(40, 125, 40, 30), Color.Teal));
			Assert.Equal(Color.Olive.ToArgb(), bitmap.GetPixel(230, 125).ToArgb());
			Assert.Equal(Color.Silver.ToArgb(), bitmap.GetPixel(230, 170).ToArgb());
			Assert.Equal(Color.Olive.ToArgb(), bitmap.GetPixel(230, 195).ToArgb());
		}
	
		/// <summary>
		/// The datatext's own text is No., and DataOffsetX and DataOffsetY move the place where its
		/// value alone is printed. The Amount field has an empty DataSource, yet it is still
		/// expected to read from Master.
		/// </summary>
		const string DataFields = @"
			<datatext X='10' Y='10' Width='200' Height='20' Text='No.' DataSource='Master' DataField='No' DataOffsetX='5' DataOffsetY='30'/>
			<datalabel X='10' Y='100' Width='200' Height='20' DataSource='Master' DataField='Date' DateTimeFormat='yyyy/MM/dd'/>
			<datalabel X='10' Y='130' Width='200' Height='20' DataSource='' DataField='Amount' NumberFormat='N2'/>
			<rectangle X='250' Y='10' Width='50' Height='50'/>
			<textbox X='250' Y='100' Width='100' Height='20' Text='Static'/>";
		const string Static = "<rectangle X='250' Y='10' Width='50' Height='50'/><textbox X='250' Y='100' Width='100' Height='20' Text='Static'/>";
		/// <summary>
		/// Uses the same format strings as the template, so the expected text and the drawn text
		/// follow the same culture.
		/// </summary>
		static readonly string Values = TestHelper.Label(10, 100, new DateTime(2026, 12, 18).ToString("yyyy/MM/dd"))
			+ TestHelper.Label(10, 130, 1234.5m.ToString("N2"));

		static string Box(string text)
		{
			return "<textbox X='10' Y='10' Width='200' Height='20' Text='" + text + "'/>";
		}

		static DataTable Master()
		{
			DataTable table = new DataTable("Master");
			table.Columns.Add("No");
			table.Columns.Add("Date");
			table.Columns.Add("Amount");
			table.Rows.Add("0011", "2026-01-02", "7");
			table.Rows.Add("0012", "2026-12-18", "1234.5");
			return table;
		}

		/// <summary>
		/// Defaults to TemplateOverPrintData. DataIndex picks a zero-based row, so 1 means the
		/// second Master row, the one with 0012.
		/// </summary>
		static Bitmap Draw(string elements, object dataSource, int dataIndex, TemplatePrintFlags flags = TemplatePrintFlags.TemplateOverPrintData)
		{
			return TestHelper.DrawTemplate(elements, d => { d.SetDataSource(dataSource); d.DataIndex = dataIndex; d.TemplatePrintFlags = flags; });
		}

		[Fact]
		public void PrintModesCombineTemplateAndData()
		{
			DataSet dataSet = new DataSet();
			dataSet.Tables.Add(Master());
			DrawXmlElements drawXmlElements = null;
			Bitmap over = TestHelper.DrawTemplate(DataFields, d => { d.SetDataSource(dataSet); d.DataIndex = 1; drawXmlElements = d; });
			// Over the template, the datatext shows its text with the value appended inside its
			// own box, the datalabels show formatted values, and the static shapes stay.
			Assert.True(TestHelper.Same(TestHelper.DrawTemplate(Box("No.0012") + Values + Static), over));
			// Of all the drawn elements, only the static textbox is expected in the collection,
			// not the rectangle or any data element.
			Assert.Single(drawXmlElements.GetDrawedElementCollection());
			Assert.Equal("Static", ((GoldPrinterTextBox)drawXmlElements.GetDrawedElementCollection()[0]).Text);

			// In this mode only data is printed. The value 0012 appears as a bare label at
			// X+DataOffsetX, Y+DataOffsetY, which is (15,40), and the static shapes are gone.
			Bitmap use = Draw(DataFields, dataSet, 1, TemplatePrintFlags.TemplateUsePrintData);
			Assert.True(TestHelper.Same(TestHelper.DrawTemplate(TestHelper.Label(15, 40, "0012") + Values), use));

			// Template only: the datatext keeps its text No. and the datalabels draw nothing.
			Bitmap none = Draw(DataFields, dataSet, 1, TemplatePrintFlags.TemplateNoPrintData);
			Assert.True(TestHelper.Same(TestHelper.DrawTemplate(Box("No.") + Static), none));
		}

		[Fact]
		public void ReadsDataFromADataTableOrAnXmlDataFile()
		{
			Bitmap expected = TestHelper.DrawTemplate(Box("No.0012") + Values + Static);
			// Each Master element is one row and its child elements are the fields, mirroring the
			// table built by Master().
			string dataFile = TestHelper.WriteFile(@"<Data>
				<Master><No>0011</No><Date>2026-01-02</Date><Amount>7</Amount></Master>
				<Master><No>0012</No><Date>2026-12-18</Date><Amount>1234.5</Amount></Master>
			</Data>");
			Assert.True(TestHelper.Same(expected, Draw(DataFields, Master(), 1)));
			Assert.True(TestHelper.Same(expected, Draw(DataFields, dataFile, 1)));

			// A DataTable set after a data file replaces the file's data.
			string otherFile = TestHelper.WriteFile("<Data><Master><No>0099</No></Master><Master><No>0099</No></Master></Data>");
			Assert.True(TestHelper.Same(expected, TestHelper.DrawTemplate(DataFields, d => { d.SetDataSource(otherFile); d.SetDataSource(Master()); d.DataIndex = 1; })));
		}

		[Fact]
		public void AnUnknownRowOrFieldKeepsTheDefaultText()
		{
			Bitmap expected = TestHelper.DrawTemplate(Box("No.") + Static);
			// Row 5 lies past the only two rows, so only the template text is drawn.
			Assert.True(TestHelper.Same(expected, Draw(DataFields, Master(), 5)));
			// The Replace renames every field to MissingNo, MissingDate and MissingAmount, which
			// gives the same template-only result.
			Assert.True(TestHelper.Same(expected, Draw(DataFields.Replace("DataField='", "DataField='Missing"), Master(), 1)));
		}

		[Fact]
		public void BordersDrawABackgroundImageAndATransparentBackColor()
		{
			// WriteFile creates the empty .png file, and Save then fills it with an 8 by 8 green
			// image.
			string imageFile = TestHelper.WriteFile("", ".png");
			using (Bitmap image = new Bitmap(8, 8))
			{
				using (Graphics g = Graphics.FromImage(image))
					g.Clear(Color.Green);
				image.Save(imageFile, ImageFormat.Png);
			}
			Bitmap bitmap = TestHelper.DrawTemplate(
				"<rectangle X='10' Y='10' Width='40' Height='40'><BorderFormat Background='" + imageFile + "'/></rectangle>"
				+ "<rectangle X='60' Y='10' Width='40' Height='40'><BorderFormat BackColor='Blue' Transparence='50'/></rectangle>");
			Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(30, 30).ToArgb());
			// Blue at Transparence 50 over white keeps blue at 255, while red lands near half of
			// 255, about 127, hence the range of 120 to 135.
			Color half = bitmap.GetPixel(80, 30);
			Assert.InRange(half.R, 120, 135);
			Assert.Equal(255, half.B);
		}
	}
}
