/*
 * Drives GraphControl through a subclass that raises the protected mouse handlers and clicks
 * context-menu items by their text, with the control docked in a shown Form. The cases add each
 * shape kind from the menu, select and drag a shape, delete and clear shapes, and paint the grid
 * and the shapes into a bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GoldPrinter.Element;
using Xunit;

namespace PrintTemplate.Tests
{
	public class GraphControlTests
	{
		/// <summary>
		/// Reaches the protected mouse handlers, as the mouse does.
		/// </summary>
		class TestGraphControl : GraphControl
		{
			public void MouseDownAt(int x, int y, MouseButtons button = MouseButtons.Left)
			{
				// Raises one click at control coordinates. The tests use the left button to select
				// and the right button before picking a menu item.
				OnMouseDown(new MouseEventArgs(button, 1, x, y, 0));
			}
			public void DragTo(int x, int y)
			{
				// Zero clicks with the left button held, as during a drag after MouseDownAt.
				OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
			}
			public void ClickMenu(string text)
			{
				Find(ContextMenu.MenuItems, text).PerformClick();
			}
			/// <summary>
			/// Searches depth first through the submenus and returns the first item whose text
			/// matches, or null.
			/// </summary>
			static MenuItem Find(Menu.MenuItemCollection items, string text)
			{
				foreach (MenuItem item in items)
				{
					if (item.Text == text)
						return item;
					MenuItem found = Find(item.MenuItems, text);
					if (found != null)
						return found;
				}
				return null;
			}
		}

		/// <summary>
		/// A GraphControl in a Form, created the way the example creates it; handlers attached before it is shown.
		/// </summary>
		static TestGraphControl Show(Form form, Action<TestGraphControl> attach = null)
		{
			TestGraphControl graph = new TestGraphControl();
			graph.Dock = DockStyle.Fill;
			if (attach != null)
				attach(graph);
			form.Size = new Size(800, 600);
			form.Controls.Add(graph);
			form.Show();
			return graph;
		}

		[Fact]
		public void TheContextMenuAddsEachShapeKindAtTheLastMouseDown()
		{
			using (Form form = new Form())
			{
				ContextMenu created = null;
				// The assertions below check that the sender is the menu the control ends up
				// using, and that the host's item lands last, after the control's own items.
				TestGraphControl graph = Show(form, g => g.OnCreateMenu += (sender, e) =>
				{
					created = (ContextMenu)sender;
					created.MenuItems.Add("Host item");
				});
				Assert.Same(graph.ContextMenu, created);
				Assert.Equal("Host item", graph.ContextMenu.MenuItems[graph.ContextMenu.MenuItems.Count - 1].Text);

				var kinds = new[] {
					Tuple.Create("标签", typeof(GoldPrinterLabel)), Tuple.Create("文本框", typeof(GoldPrinterTextBox)),
					Tuple.Create("表格", typeof(GoldPrinterTable)), Tuple.Create("点", typeof(GoldPrinterDot)),
					Tuple.Create("线", typeof(GoldPrinterLine)), Tuple.Create("矩形", typeof(GoldPrinterRectangle)),
					Tuple.Create("圆形", typeof(GoldPrinterCircle)), Tuple.Create("椭圆形", typeof(GoldPrinterEllipse)) };
				for (int i = 0; i < kinds.Length; i++)
				{
					// Four points per row, 90 apart across and 250 down, so i=5 gives (110,270).
					// Each shape lands at the point of the last mouse down and appears in Shapes
					// in the order it was added.
					Point p = new Point(20 + 90 * (i % 4), 20 + 250 * (i / 4));
					graph.MouseDownAt(p.X, p.Y, MouseButtons.Right);
					graph.ClickMenu(kinds[i].Item1);
					GoldPrinterElement shape = (GoldPrinterElement)graph.Shapes[i];
					Assert.IsType(kinds[i].Item2, shape);
					Assert.Equal(p, new Point(shape.X, shape.Y));
				}
			}
		}

		[Fact]
		public void AMouseDownSelectsAndADragMoves()
		{
			using (Form form = new Form())
			{
				object shown = null;
				TestGraphControl graph = Show(form, g => g.OnShowProperty += obj => shown = obj);
				GoldPrinterElement shape = graph.AddShape(ShapeTypes.Rectangle, new Point(100, 100));

				// The click falls inside the rectangle at (100,100), which selects it and reports
				// it to OnShowProperty. Dragging from (110,110) to (130,125) moves it by (20,15)
				// to (120,115).
				graph.MouseDownAt(110, 110);
				Assert.True(shape.IsSelected);
				Assert.Same(shape, shown);
				graph.DragTo(130, 125);
				Assert.Equal(new Point(120, 115), new Point(shape.X, shape.Y));

				// A click on empty space clears the selection and reports a TableProxy, and the 属性
				// menu item then reports one as well.
				graph.MouseDownAt(600, 500);
				Assert.False(shape.IsSelected);
				Assert.IsType<TableProxy>(shown);
				graph.ClickMenu("属性");
				Assert.IsType<TableProxy>(shown);
			}
		}

		[Fact]
		public void DeleteRemovesTheSelectionAndClearRemovesAll()
		{
			using (Form form = new Form())
			{
				TestGraphControl graph = Show(form);
				GoldPrinterElement kept = graph.AddShape(ShapeTypes.Circle, new Point(10, 10));
				graph.AddShape(ShapeTypes.Rectangle, new Point(300, 300));
				// Selects the rectangle at (300,300), so 删除 removes it and leaves the circle.
				graph.MouseDownAt(310, 310);
				graph.ClickMenu("删除");
				Assert.Single(graph.Shapes);
				Assert.Same(kept, graph.Shapes[0]);
				graph.ClickMenu("清空");
				Assert.Empty(graph.Shapes);
			}
		}

		[Fact]
		public void PaintsTheGridAndTheShapes()
		{
			using (Form form = new Form())
			{
				TestGraphControl graph = Show(form);
				graph.BackColor = Color.White;
				graph.DrawGrid = true;
				// Each shape kind is placed along a diagonal, 60 across and 30 down per enum
				// value, on a white back colour with the grid turned on.
				foreach (ShapeTypes type in Enum.GetValues(typeof(ShapeTypes)))
					graph.AddShape(type, new Point(20 + 60 * (int)type, 20 + 30 * (int)type));
				using (Bitmap bitmap = new Bitmap(graph.Width, graph.Height))
				{
					graph.DrawToBitmap(bitmap, new Rectangle(0, 0, graph.Width, graph.Height));
					Assert.False(TestHelper.IsBlank(bitmap, new Rectangle(0, 0, 16, 16)));
				}
			}
		}
	}
}
