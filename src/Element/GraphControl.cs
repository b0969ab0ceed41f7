using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace GoldPrinter.Element
{
	/// <summary>
	/// Draws a collection of shapes onto the client area of the control.
	/// </summary>
	public class GraphControl : ScrollableControl
	{
		public event ShowPropertyEventHandler OnShowProperty;
		public event CreateMenuEventHandler OnCreateMenu;
		public delegate void ShowPropertyEventHandler(object sender);
		public delegate void CreateMenuEventHandler(object sender, EventArgs ares);

		protected ReportDesignerElementCollection shapes;			// The shapes that are drawn on the client area
		protected IReportDesignerElement hoveredEntity;		// The shape that is hovered by the mouse cursor
		protected IReportDesignerElement selectedEntity;	// The shape that is selected
		protected bool tracking = false;			// Indicates whether a shape is being tracked
		protected Point refp;
		protected ContextMenu menu;
		protected TableProxy proxy;
		protected bool drawGrid = false;
		protected Size gridSize ;
		public Size GridSize
		{
			get{ return gridSize; }
			set{ gridSize = value; Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the shapes that are drawn onto the client area
		/// </summary>
		public ReportDesignerElementCollection Shapes
		{
			get{ return shapes; }
			set{ shapes = value; Invalidate(); }
		}

		public bool DrawGrid
		{
			get{ return drawGrid;}
			set{ drawGrid = value; Invalidate(); }
		}
		public GraphControl()
		{
			gridSize = new Size(8, 8);
		}
		/// <summary>
		/// Builds the shapes, the canvas proxy and the context menu once the control is created,
		/// so that a handler attached to OnCreateMenu after construction receives the menu.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			Init();
		}
		private void Init()
		{
			shapes = new ReportDesignerElementCollection();
			proxy = new TableProxy(this);
			menu = new ContextMenu();
			BuildMenu();
            if (OnCreateMenu!=null)
                OnCreateMenu(menu, new EventArgs());
			this.ContextMenu =menu;
		}
		private void BuildMenu()
		{
			MenuItem menuItem = new MenuItem("删除",new EventHandler(OnDelete));
			menu.MenuItems.Add(menuItem);
			menuItem = new MenuItem("属性",new EventHandler(OnProps));
			menu.MenuItems.Add(menuItem);
			menuItem = new MenuItem("-");
			menu.MenuItems.Add(menuItem);
			menuItem = new MenuItem("标签",new EventHandler(OnNewLabel));
			menu.MenuItems.Add(menuItem);
			menuItem = new MenuItem("文本框",new EventHandler(OnNewTextBox));
			menu.MenuItems.Add(menuItem);
			menuItem = new MenuItem("-");
			menu.MenuItems.Add(menuItem);
			menuItem = new MenuItem("表格",new EventHandler(OnNewTable));
			menu.MenuItems.Add(menuItem);
			menuItem = new MenuItem("-");
			menu.MenuItems.Add(menuItem);
			menuItem = new MenuItem("Shapes");
			menu.MenuItems.Add(menuItem);
			MenuItem subItem = new MenuItem("点",new EventHandler(OnDotShape));
			menuItem.MenuItems.Add(subItem);
			subItem = new MenuItem("线",new EventHandler(OnLineShape));
			menuItem.MenuItems.Add(subItem);
			subItem = new MenuItem("-");
			menuItem.MenuItems.Add(subItem);
			subItem = new MenuItem("矩形",new EventHandler(OnRectangleShape));
			menuItem.MenuItems.Add(subItem);
			subItem = new MenuItem("圆形",new EventHandler(OnCircleShape));
			menuItem.MenuItems.Add(subItem);
			subItem = new MenuItem("椭圆形",new EventHandler(OnEllipseShape));
			menuItem.MenuItems.Add(subItem);
			menu.MenuItems.Add("-");	
			menuItem = new MenuItem("清空",new EventHandler(OnClear));
			menu.MenuItems.Add(menuItem);	
		}
		/// <summary>
		/// Called when the background of the client area should be drawn
		/// </summary>
		/// <param name="e">A System.Windows.Forms.PaintEventArgs that contains the event data</param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground (e);
			Graphics g = e.Graphics;
			if(this.drawGrid)
				ControlPaint.DrawGrid(g,this.ClientRectangle,this.gridSize,this.BackColor);
		}
		private void OnClear(object sender, EventArgs e) 
		{
		  Clear();
		}
		private void OnDelete(object sender, EventArgs e) 
		{
			if(selectedEntity!=null) 
			{
				shapes.Remove(selectedEntity);
				Invalidate();
			}
		}
		private void OnProps(object sender, EventArgs e) 
		{
			object obj;
			if(selectedEntity == null)
				obj=proxy;
			else
				obj = selectedEntity;
            if (OnShowProperty != null)
                OnShowProperty(obj);
		}
		private void OnRectangleShape(object sender, EventArgs e) 
		{
			AddShape(ShapeTypes.Rectangle,refp);
		}
		private void OnDotShape(object sender, EventArgs e) 
		{
			AddShape(ShapeTypes.Dot,refp);
		}
		private void OnLineShape(object sender, EventArgs e) 
		{
			AddShape(ShapeTypes.Line,refp);
		}
		private void OnCircleShape(object sender, EventArgs e) 
		{
			AddShape(ShapeTypes.Circle,refp);
		}
		private void OnEllipseShape(object sender, EventArgs e) 
		{
			AddShape(ShapeTypes.Ellipse,refp);
		}
		private void OnNewLabel(object sender, EventArgs e) 
		{
			AddShape(ShapeTypes.Label,refp);
		}
		private void OnNewTextBox(object sender, EventArgs e) 
		{
			AddShape(ShapeTypes.TextBox,refp);
		}
		private void OnNewTable(object sender, EventArgs e) 
		{
			AddShape(ShapeTypes.Table,refp);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			for (int i=0; i<shapes.Count; i++)
				shapes[i].Paint(g);
		}

		/// <summary>
		/// Clears all shapes from the client area
		/// </summary>
		public void Clear()
		{
			shapes.Clear();
			this.Invalidate();
		}
		/// <summary>
		/// Adds a new shape to the client area
		/// </summary>
		/// <param name="shape">An instance of one of GraphControls supported shape types</param>
		public IReportDesignerElement AddShape(IReportDesignerElement shape)
		{
			shapes.Add(shape);
			this.Invalidate();
			return (shape);
		}

		/// <summary>
		/// Adds a new shape of the given type to the client area
		/// </summary>
		/// <param name="type">One of the ShapeType enum members</param>
		/// <returns>The shape that was added to the client area</returns>
		public GoldPrinterElement AddShape(ShapeTypes type,Point location)
		{
            GoldPrinterElement shape = null;
			switch (type)
			{
                case ShapeTypes.Label:
                    GoldPrinterLabel newLabel= new GoldPrinterLabel("This is a label");
                    newLabel.Width = 110;
                    shape = newLabel;
                    break;

                case ShapeTypes.TextBox:
                    GoldPrinterTextBox newTextBox = new GoldPrinterTextBox("This is a TextBox");
                    newTextBox.TextFormat.Font = new Font("宋体", 20);
                    newTextBox.Width = 247;
                    newTextBox.Height = newTextBox.TextFormat.Font.Height;
                    shape = newTextBox;
                    break;

                case ShapeTypes.Table:
                    string[,] vData = new string[2, 2];
                    vData[0, 0] = "金质打印通";
                    vData[0, 1] = "www.vendor.example";
                    vData[1, 0] = "天下报表";
                    vData[1, 1] = "www.reports.example";
                    GoldPrinterTable NewTable = new GoldPrinterTable(vData);
                    NewTable.Width = 200;
                    NewTable.Height = 70;
                    shape = NewTable;
                    break;

                case ShapeTypes.Dot:
                    shape = new GoldPrinterDot();
                    (shape as GoldPrinterShape).Color = Color.Black;
                    shape.Width = 3;
                    break;
				case ShapeTypes.Line:
                    shape = new GoldPrinterLine();
                    (shape as GoldPrinterShape).Color = Color.Black;
					shape.Width = 200;
					shape.Height = 70;
					break;
				case ShapeTypes.Rectangle:
                    shape = new GoldPrinterRectangle();
                    (shape as GoldPrinterShape).Color = Color.Black;
					shape.Width = 200;
					shape.Height = 70;
					break;
				case ShapeTypes.Circle:
                    shape = new GoldPrinterCircle();
                    (shape as GoldPrinterShape).Color = Color.Black;
					shape.Width = 60;
					break;
				case ShapeTypes.Ellipse:
                    shape = new GoldPrinterEllipse();
                    (shape as GoldPrinterShape).Color = Color.Black;
					shape.Width = 200;
					shape.Height = 70;
					break;
			}
			if(shape == null) 
			{  // Type is unsupported
				return (null);
			}
            shape.Site = this;
			shape.X = location.X;
			shape.Y = location.Y;
			shapes.Add(shape);
			return (shape);
		}

		/// <summary>
		/// Called when the user presses a mouse button when the mouse pointer is over the client area 
		/// of the control.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			Point location = new Point(e.X-this.AutoScrollPosition.X, e.Y-this.AutoScrollPosition.Y);
			for (int i=0; i<shapes.Count; i++)
			{
				if (shapes[i].HitTest(location))
				{
					tracking = true;
					if(selectedEntity !=null)
						selectedEntity.IsSelected = false;
					selectedEntity = shapes[i];
					selectedEntity.IsSelected = true;
					refp = location;
                    if (OnShowProperty != null)
                        OnShowProperty(shapes[i]);
					return;
				}
			}
			if(selectedEntity !=null)
				selectedEntity.IsSelected = false;
			selectedEntity = null;
			this.Invalidate();
			refp =location;
            if (OnShowProperty != null)
                OnShowProperty(proxy);
		}

		/// <summary>
		/// Called when the user releases a mouse button when the mouse pointer is over the client area 
		/// of the control.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			Point location = new Point(e.X-this.AutoScrollPosition.X, e.Y-this.AutoScrollPosition.Y);
			if(selectedEntity != null )
			{
				
			}
		}

		/// <summary>
		/// Called when the user moves the mouse pointer over the client area of the control.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			Point location = new Point(e.X-this.AutoScrollPosition.X, e.Y-this.AutoScrollPosition.Y);
			if(tracking) 
			{
			
			}
			for (int i=0; i<shapes.Count; i++)
			{
				// While the left button drags a shape, the drag below moves it.
				if(e.Button != MouseButtons.Left && shapes[i].HitTest(location))
				{
					HoverNone();
					hoveredEntity = shapes[i];
					hoveredEntity.MouseHovered = true;
					hoveredEntity.Invalidate();
					return;
				}
			}
			if(e.Button ==MouseButtons.Left)
			{
				if(selectedEntity != null)
				{
				int dx = location.X - refp.X;
				int dy = location.Y - refp.Y;
				selectedEntity.Move(new Point(dx,dy));
				refp = location;
                if (OnShowProperty != null)
                    OnShowProperty(selectedEntity);
				HoverNone();
				selectedEntity.IsSelected = true;
				selectedEntity.Invalidate();
				this.Invalidate();
				}
			else
					HoverNone();
			}
		
			HoverNone();
			// Set the cursor to indicate whether a shape is under the mouse cursor
			for (int i=0; i<shapes.Count; i++)
			{
				if(shapes[i].HitTest(location))
				{
					this.Cursor = Cursors.Hand;
					return;
				}
			}
			this.Cursor = Cursors.Default;
		}
		private void HoverNone()
		{
			if(hoveredEntity != null) 
			{
				hoveredEntity.MouseHovered =false;
				hoveredEntity.Invalidate();		
			}
			hoveredEntity = null;
		}
	}
}
