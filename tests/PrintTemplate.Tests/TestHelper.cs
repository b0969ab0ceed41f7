/*
 * Helpers shared by the tests: temp files for templates, data and images, a template rendered onto
 * a white Width by Height bitmap, and pixel checks over whole bitmaps or rectangles.
 */
using System;
using System.Drawing;
using System.IO;
using GoldPrinter.Drawing;

namespace PrintTemplate.Tests
{
	/// <summary>
	/// Template files written by the tests, templates drawn onto bitmaps, and pixel checks.
	/// </summary>
	static class TestHelper
	{
		public const int Width = 400, Height = 300;

		public static string WriteFile(string text, string extension = ".xml")
		{
			// A GUID in N format gives each call its own name in the temp folder, so no two tests
			// share a file.
			string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
			File.WriteAllText(fileName, text);
			return fileName;
		}

		/// <summary>
		/// Writes the elements into a template file, loads it with SetElements and draws it onto a white bitmap.
		/// </summary>
		public static Bitmap DrawTemplate(string elements, Action<DrawXmlElements> setUp = null)
		{
			Bitmap bitmap = new Bitmap(Width, Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				DrawXmlElements drawXmlElements = new DrawXmlElements(g, new Rectangle(0, 0, Width, Height));
				// The elements are wrapped in a template root. setUp runs after SetElements and
				// before Draw, so data sources and row settings take effect in that draw.
				drawXmlElements.SetElements(WriteFile("<template>" + elements + "</template>"));
				if (setUp != null)
					setUp(drawXmlElements);
				drawXmlElements.Draw();
			}
			return bitmap;
		}

		public static string Label(int x, int y, string text)
		{
			return string.Format("<label X='{0}' Y='{1}' Width='200' Height='20' Text='{2}'/>", x, y, text);
		}

		public static bool Same(Bitmap a, Bitmap b)
		{
			// Walks the full size of a and stops at the first pixel that differs.
			for (int x = 0; x < a.Width; x++)
				for (int y = 0; y < a.Height; y++)
					if (a.GetPixel(x, y) != b.GetPixel(x, y))
						return false;
			return true;
		}

		public static bool Has(Bitmap bitmap, Rectangle area, Color color)
		{
			// Right and Bottom are exclusive. ToArgb lets a named colour such as Color.Red match
			// the unnamed colour that GetPixel returns.
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
						return true;
			return false;
		}

		public static bool IsBlank(Bitmap bitmap, Rectangle area)
		{
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
						return false;
			return true;
		}
	}
}
