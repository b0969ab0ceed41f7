using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GoldPrinter.Drawing;
using GoldPrinter.Element;

namespace GoldPrinter.Example
{
	/// <summary>
	/// Without arguments: the designer, a GraphControl with a PropertyGrid.
	/// With TEMPLATE.xml DATA.xml OUT.png [ROW]: draws the template onto a white page bitmap
	/// with the data file's row ROW and its Detail table, and saves it as a PNG.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if(args.Length >= 3)
				Print(args[0], args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : 0);
			else
				Application.Run(CreateDesigner());
		}

		static Form CreateDesigner()
		{
			Form form = new Form();
			form.Text = "GraphControl";
			form.Size = new Size(900, 600);
			PropertyGrid propertyGrid = new PropertyGrid();
			propertyGrid.Dock = DockStyle.Right;
			propertyGrid.Width = 280;
			GraphControl graphControl = new GraphControl();
			graphControl.Dock = DockStyle.Fill;
			graphControl.BackColor = Color.White;
			graphControl.OnShowProperty += delegate(object obj) { propertyGrid.SelectedObject = obj; propertyGrid.Refresh(); };
			form.Controls.Add(graphControl);
			form.Controls.Add(propertyGrid);
			return form;
		}

		/// <summary>
		/// A4 at 100 dpi
		/// </summary>
		static void Print(string templateFileName, string dataFileName, string outFileName, int row)
		{
			DataSet data = new DataSet();
			data.ReadXml(dataFileName);
			using(Bitmap page = new Bitmap(827, 1169))
			{
				using(Graphics g = Graphics.FromImage(page))
				{
					g.Clear(Color.White);
					DrawXmlElements drawXmlElements = new DrawXmlElements(g, new Rectangle(0, 0, page.Width, page.Height));
					drawXmlElements.SetElements(templateFileName);
					drawXmlElements.SetDataSource(dataFileName);
					drawXmlElements.DataIndex = row;
					drawXmlElements.DetailTable = data.Tables["Detail"];
					drawXmlElements.Draw();
				}
				page.Save(outFileName, ImageFormat.Png);
			}
		}
	}
}
