/*
 * Tests that element classes built from template nodes take their geometry, colours, flags and
 * formats from the XML. They also check that defaults are kept when a format child is missing, and
 * that errors name the bad node or file. Each template is written to a file and loaded with
 * XmlParserBase.SelectRootNode, and Node picks an element by its ID attribute.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using GoldPrinter;
using GoldPrinter.Drawing;
using GoldPrinter.Element;
using GoldPrinter.XmlParser;
using Xunit;

namespace PrintTemplate.Tests
{
	public class XmlParserTests
	{
		static XmlNode Node(XmlNode root, string id)
		{
			// A relative XPath over the root's child elements; it yields null if no element has
			// that ID.
			return root.SelectSingleNode("*[@ID='" + id + "']");
		}

		[Fact]
		public void ElementsTakeTheValuesOfTheirNodes()
		{
			XmlNode root = XmlParserBase.SelectRootNode(TestHelper.WriteFile(@"<template>
				<rectangle ID='r1' X='10' Y='20' Width='100' Height='40'>
					<BorderFormat BorderColor='Red' BorderWidth='2' BackColor='#00FF00' BordersEdge='Left, Top'/>
				</rectangle>
				<circle ID='c1' X='50' Y='60' Width='10' DotCenter='True'/>
				<circle ID='c2' X='50' Y='60' Width='10' DotCenter='no'/>
				<textbox ID='t1' X='5' Y='6' Width='70' Height='20' Text='Hello' ShowBorder='0'>
					<TextFormat FontSize='14' FontStyle='Bold' Color='Blue' Align='Right' VAlign='Bottom'/>
				</textbox>
				<line ID='l1' X='1' Y='2' Width='300' Height='4'>
					<LineFormat LineColor='#0000FF' LineWidth='3' LineStyle='Dash' LineLength='50'/>
				</line>
				<shape ID='s1' X='7' Y='8'/>
			</template>"));

			GoldPrinterRectangle rectangle = new GoldPrinterRectangle(Node(root, "r1"));
			Assert.Equal(new Rectangle(10, 20, 100, 40), rectangle.GetClientRectangle());
			Assert.Equal("r1", rectangle.ID);
			Assert.Equal(Color.Red.ToArgb(), rectangle.BorderFormat.BorderColor.ToArgb());
			// #00FF00 parses to the colour named Lime, so the check compares ARGB values, and the
			// comma list in BordersEdge becomes combined flags.
			Assert.Equal(Color.Lime.ToArgb(), rectangle.BorderFormat.BackColor.ToArgb());
			Assert.Equal(2, rectangle.BorderFormat.BorderWidth);
			Assert.Equal(BorderEdgeFlags.Left | BorderEdgeFlags.Top, rectangle.Edge);

			GoldPrinterCircle centred = new GoldPrinterCircle(Node(root, "c1"));
			Assert.True(centred.DotCenter);
			// X and Y mark the centre and Width is the radius, so centre (50,60) with radius 10
			// gives (40,50,20,20). DotCenter reads True as true and no as false.
			Assert.Equal(new Rectangle(40, 50, 20, 20), centred.GetClientRectangle());
			Assert.False(new GoldPrinterCircle(Node(root, "c2")).DotCenter);

			GoldPrinterTextBox textBox = new GoldPrinterTextBox(Node(root, "t1"));
			// ShowBorder='0' turns the border off.
			Assert.False(textBox.ShowBorder);
			Assert.Equal("Hello", textBox.Text);
			Assert.Equal(new Rectangle(5, 6, 70, 20), textBox.GetClientRectangle());
			Assert.Equal(14, textBox.TextFormat.Font.Size);
			Assert.True(textBox.TextFormat.Font.Bold);
			Assert.Equal(Color.Blue.ToArgb(), textBox.TextFormat.Color.ToArgb());
			Assert.Equal(HAlignFlag.Right, textBox.TextFormat.Align);
			Assert.Equal(VAlignFlag.Bottom, textBox.TextFormat.VAlign);

			GoldPrinterLine line = new GoldPrinterLine(Node(root, "l1"));
			Assert.Equal(new Rectangle(1, 2, 300, 4), line.GetClientRectangle());
			Assert.Equal(Color.Blue.ToArgb(), line.Color.ToArgb());
			Assert.Equal(3, line.LineFormat.LineWidth);
			Assert.Equal(DashStyle.Dash, line.LineStyle);
			Assert.Equal(50, line.LineFormat.LineLength);

			GoldPrinterShape shape = new GoldPrinterShape(Node(root, "s1"));
			Assert.Equal(new Point(7, 8), new Point(shape.X, shape.Y));
		}

		[Fact]
		public void MissingFormatsKeepTheirDefaults()
		{
			XmlNode root = XmlParserBase.SelectRootNode(TestHelper.WriteFile(
				"<template><textbox ID='t' Text='x'/><line ID='l'/></template>"));
			GoldPrinterTextBox textBox = new GoldPrinterTextBox(Node(root, "t"));
			// With no BorderFormat or TextFormat child, ShowBorder is true, the border is black,
			// the back colour is empty and the font has the size of a fresh TextFormat. A line
			// without LineFormat draws black.
			Assert.True(textBox.ShowBorder);
			Assert.Equal(Color.Black.ToArgb(), textBox.BorderFormat.BorderColor.ToArgb());
			Assert.True(textBox.BorderFormat.BackColor.IsEmpty);
			Assert.Equal(new TextFormat().Font.Size, textBox.TextFormat.Font.Size);
			Assert.Equal(Color.Black.ToArgb(), new GoldPrinterLine(Node(root, "l")).Color.ToArgb());
		}

		[Fact]
		public void ErrorsNameTheNodeOrTheFile()
		{
			XmlNode root = XmlParserBase.SelectRootNode(TestHelper.WriteFile(
				"<template><rectangle ID='bad' X='ten'/></template>"));
			// X='ten' is not a number, and the thrown exception, of exactly type Exception, names
			// the node by its ID.
			Exception error = Assert.Throws<Exception>(() => new GoldPrinterRectangle(root.FirstChild));
			Assert.Contains("ID=\"bad\"", error.Message);

			string fileName = TestHelper.WriteFile("this is not XML", ".txt");
			// A file that is not XML fails in SetElements with a message that names the file and
			// carries the XmlException as its inner exception.
			error = Assert.Throws<Exception>(() => new DrawXmlElements().SetElements(fileName));
			Assert.Contains(fileName, error.Message);
			Assert.IsType<XmlException>(error.InnerException);
		}
	}
}
