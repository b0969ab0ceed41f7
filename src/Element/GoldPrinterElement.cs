/*
 * Defines a base class for designer elements that sit on a Windows Forms control, plus dot, line,
 * rectangle and circle subclasses. An element is loaded from XML in two stages: the base
 * constructor calls the subclass's ParseXmlNode to wrap the node, then calls ReadXmlNodeFrom,
 * which each subclass extends to read its own settings. Paint calls the subclass's Draw, adds a
 * red outline when the element is hovered or selected and green handles when it is selected, then
 * paints the children. Moving or resizing changes the stored bounds and invalidates an enlarged
 * region of the host control so that the outline and handles are repainted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using GoldPrinter.Drawing;
using GoldPrinter.XmlParser;

namespace GoldPrinter.Element
{
	/// <summary>
	/// Keeps position and size in private fields. The X, Y, Width and Height setters route through
	/// Move and Resize so that children follow the element and the host control repaints.
	/// SetElementInfo writes the fields directly and skips both effects.
	/// </summary>
	public abstract class GoldPrinterElement:IGoldPrinterElement,IReportDesignerElement
	{

		#region property
		/// <summary>
		/// 唯一标识一个元素。
		/// </summary>
		private string _ID ;
		[Description("唯一标识一个元素。")]
		[Category("GoldPrinter-www.reportmaker.example")]
		[Browsable(true)]
		public string ID
		{
			get{ return _ID;}
			set{ _ID = value;}
		}

		/// <summary>
		/// 元素的横坐标
		/// </summary>
		private int _X;

		[Category("GoldPrinter-www.reportmaker.example")]
		[Description("元素起点横坐标。")]
		[Browsable(true)]

		public int X
		{
			get{ return _X;}
			// With a site attached, Move shifts the element and its children by the difference
			// before the field is set. For example, X going from 10 to 25 moves everything by 15.
			// Without a site, only this element's field changes and the children stay put.
			set
			{
				if(_Site!=null)
				{
					Point p = new Point(value-_X,0);
					Move(p);
					_Site.Invalidate();
				}			
				_X = value;
				
			}

		}
	
		/// <summary>
		/// 元素的纵坐标
		/// </summary>
		private int _Y;

		[Browsable(true)]
		[Description("元素起点纵坐标。")]
		[Category("GoldPrinter-www.reportmaker.example")]
		public int Y
		{
			get{ return _Y;}
			set
			{
				// Works like X but on the vertical axis. Here value-Y reads the old _Y through the
				// getter, because the field is assigned only after Move.
				if(_Site!=null)
				{
					Point p = new Point(0,value-Y);
					Move(p);
					_Site.Invalidate();
				}			
				_Y = value;				
			}
		}
		/// <summary>
		/// 元素的宽度
		/// </summary>
		private int _Width;

		[Browsable(true)]
		[Description("元素的宽。")]
		[Category("GoldPrinter-www.reportmaker.example")]
		public virtual int Width
		{
			get{ return _Width;}
			// An unchanged value does nothing. Any other value goes through Resize with the
			// current height, which repaints the affected area.
			set{ if(value!=_Width) Resize(value,_Height);}
		}
		/// <summary>
		/// 元素的高度
		/// </summary>
		private int _Height;

		[Browsable(true)]
		[Description("元素的高。")]
		[Category("GoldPrinter-www.reportmaker.example")]
		public virtual int Height
		{
			get{return _Height;}
			set{if(value!=_Height) Resize(_Width,value);}
		}

		/// <summary>
		/// Created by the parameterless and site constructors. Paint, Move and HitElement iterate
		/// it, so it must not be null.
		/// </summary>
		ReportDesignerElementCollection _Children = null;
		[Browsable(false)]
		public ReportDesignerElementCollection Children
		{
			get{ return _Children;}
		}

		/// <summary>
		/// 元素被放置于此Site之上。
		/// </summary>
		private Control _Site;
		[Browsable(false)]
		public Control Site
		{
			get{ return _Site;}
			set{ _Site = value;}
		}	
		
		/// <summary>
		/// 鼠标指针是否浮动在该元素上
		/// </summary>
		private bool _MouseHovered;
		[Browsable(false)]
		public bool MouseHovered
		{
			get{ return _MouseHovered ;}
			set{ _MouseHovered = value;}
		}

		private bool _IsSelected;
		[Browsable(false)]
		public bool IsSelected
		{
			get{ return _IsSelected;}
			set{ _IsSelected = value;}
		}
		#endregion

		#region method
		/// <summary>
		/// 创建报表元素
		/// </summary>
		public GoldPrinterElement()
		{
			Init();
			this._Children = new ReportDesignerElementCollection();
		}

		/// <summary>
		/// 从XmlNode创建报表元素
		/// </summary>
		/// <param name="element"></param>
		public GoldPrinterElement(XmlNode element):this()
		{
			// Virtual calls from the base constructor reach the subclass overrides before the
			// subclass constructor body runs. This is why the line, rectangle and circle XML
			// constructors rely on ReadXmlNodeFrom to create their format objects.
			GoldPrinter.XmlParser.XmlGoldPrinterElement xmlGoldPrinterElement = this.ParseXmlNode(element);
			if(xmlGoldPrinterElement !=null)
				this.ReadXmlNodeFrom(xmlGoldPrinterElement);
		}

		/// <summary>
		/// Blank attributes keep the zeros from Init. A non-numeric value is rethrown as a general
		/// Exception naming the node. Values outside the int range raise OverflowException, which
		/// is not caught here.
		/// </summary>
		protected virtual void ReadXmlNodeFrom(GoldPrinter.XmlParser.XmlGoldPrinterElement xmlGoldPrinterElement)
		{
			try
			{
				//set properties
				this._ID = xmlGoldPrinterElement.ID ; 
				if (xmlGoldPrinterElement.X != "")
					this._X = int.Parse(xmlGoldPrinterElement.X);
				if (xmlGoldPrinterElement.Y != "")
					this._Y = int.Parse(xmlGoldPrinterElement.Y);
				if (xmlGoldPrinterElement.Width != "")
					this._Width = int.Parse(xmlGoldPrinterElement.Width);
				if (xmlGoldPrinterElement.Height != "")
					this._Height = int.Parse(xmlGoldPrinterElement.Height);
			}
			catch (FormatException ex)
			{
				throw new Exception("金质打印通提示：XML节点" + xmlGoldPrinterElement.XmlNode.OuterXml + "定义的数据不是合法的数字！\n详细信息：" + ex.Message);
			}
		}
		protected abstract XmlGoldPrinterElement ParseXmlNode(XmlNode element);

		/// <summary>
		/// These overloads set the bounds without invalidating the site and without moving the
		/// children.
		/// </summary>
		public void SetElementInfo(int x,int y,int width,int height)
		{
			this._X = x;
			this._Y = y;
			this._Width = width;
			this._Height = height;
		}
		public void SetElementInfo(Point location,int width,int height)
		{
			this.SetElementInfo(location.X,location.Y ,width,height);
		}
		public void SetElementInfo(Point location,Size size)
		{			
			this.SetElementInfo(location.X,location.Y ,size.Width, size.Height);
		}
		public void SetElementInfo(Rectangle rec)
		{
			this.SetElementInfo(rec.X,rec.Y ,rec.Width, rec.Height);
		}
		public void SetElementInfo(GoldPrinterElement element)
		{
			this.SetElementInfo(element.X,element.Y ,element.Width, element.Height);
		}


		private void Init()
		{
			_ID = "";
			_X = 0;
			_Y = 0;
			_Width = 0;
			_Height = 0;
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one skips Init. It gives the element a fresh
		/// GUID as its ID and a default size of 30 by 20.
		/// </summary>
		public GoldPrinterElement(Control site)
		{
			this._Site = site;
			this._Children = new ReportDesignerElementCollection() ;	
            this._ID = System.Guid.NewGuid().ToString();
			this._X = 0;
			this._Y = 0;
			this._Width = 30;
			this._Height = 20;
		}
		/// <summary>
		/// Repaints the bounds widened to cover the focus outline and handles. For example, bounds
		/// (100,100,30,20) are offset to (95,95) and then inflated by 20 on each side, giving
		/// (75,75,70,60).
		/// </summary>
		public virtual void Invalidate()
		{
			if(this._Site!=null)
			{
				Rectangle rect=new Rectangle(_X,_Y,_Width,_Height);
				rect.Offset(-5,-5);
				rect.Inflate(20,20);
				_Site.Invalidate(rect);
			}
		}
		public virtual void Invalidate(Rectangle rec)
		{
			if(this._Site!=null)
				this._Site.Invalidate(rec) ;
		}
		public bool HitTest(Point pt)
		{
			return this.Contains(pt);
		}
		/// <summary>
		/// Children are painted after the parent's own drawing and focus marks, so they appear on
		/// top of it.
		/// </summary>
		public virtual void Paint(Graphics g)
		{
			Rectangle rec = new Rectangle(this.X ,this.Y ,this.Width ,this.Height);
			Draw(g,rec);
			if(this._MouseHovered || this._IsSelected)
				DrawFocusLine(g);
			if(this._IsSelected)
				DrawFocusSection(g);
			ReportDesignerElementCollection children = this.Children;
			for(int i = 0; i< children.Count;i++)
				children[i].Paint( g) ;	
		}

		protected virtual bool Contains(Point pt)
		{
			return (this.GetClientRectangle().Contains(pt));	
		}
		
		/// <summary>
		/// An empty offset does nothing. Otherwise the element and every descendant shift by the
		/// same amount, and each repaints its own area.
		/// </summary>
		public virtual void Move(Point offset)
		{
			if(!offset.IsEmpty)
			{
				this._X += offset.X;
				this._Y += offset.Y;
				for(int i=0;i < this._Children.Count;i++)
					this._Children[i].Move(offset);
				this.Invalidate();
			}
		}
		/// <summary>
		/// When the element grows, the new bounds cover the old ones, so invalidating the new area
		/// is enough. When it shrinks, the old bounds are widened the same way Invalidate widens
		/// them: (100,100,30,20) becomes (75,75,70,60). Any other change repaints the whole site.
		/// </summary>
		public virtual void Resize(int width,int height)
		{
			Rectangle oldRec = new Rectangle(this._X,this._Y,this._Width,this._Height);
			this._Width = width;
			this._Height = height;

			Rectangle newRec = new Rectangle(this._X,this._Y,this._Width,this._Height);

			if(newRec.Contains( oldRec))
			{
				this.Invalidate();
			}
			else if(oldRec.Contains( newRec))
			{
				oldRec.Inflate(20,20);
				oldRec.Offset(-5,-5);
				this.Invalidate(oldRec);					
			}
			else if(_Site != null)
				_Site.Invalidate();
		}

				
		/// <summary>
		/// 在子元素中查找第一个包含指定点的子元素，无子元素则返回null。
		/// </summary>
		/// <param name="mousePoint">指定点</param>
		/// <returns></returns>
		public IReportDesignerElement HitElement(Point mousePoint)
		{
			// Children before the first hit are un-hovered and repainted. The hit child is marked
			// hovered and returned. Children after it keep their previous hover state. When
			// nothing is hit, every child is cleared and the method returns null.
			for(int i=0;i<this._Children.Count ;i++)
			{
				if(this._Children[i].HitTest (mousePoint))
				{
					this._Children[i].MouseHovered = true ;

					this._Children[i].Invalidate( );
					return this._Children[i] ;
				}
				else
				{
					_Children[i].MouseHovered = false ;
					this._Children[i].Invalidate( );
					
				}

			}
			return null ;
		}

		protected virtual void DrawFocusLine(Graphics g)
		{
			Rectangle rec = this.GetClientRectangle();
			Pen p = new Pen(Color.Red,2.0f);
			g.DrawRectangle(p,rec);
			p.Dispose();
		}

		/// <summary>
		/// Draws eight 4x4 handles, each centred on a corner or an edge midpoint of the client
		/// rectangle.
		/// </summary>
		protected virtual void DrawFocusSection(Graphics g)
		{
			Rectangle rec = this.GetClientRectangle();
			//draw four corner green section
			g.FillRectangle(Brushes.Green,new Rectangle(new Point(rec.Left-2,rec.Top-2),new Size(4,4))) ;
			g.FillRectangle(Brushes.Green,new Rectangle(new Point(rec.Right-2,rec.Top-2),new Size(4,4))) ;
			g.FillRectangle(Brushes.Green,new Rectangle(new Point(rec.Left-2,rec.Bottom-2),new Size(4,4))) ;
			g.FillRectangle(Brushes.Green,new Rectangle(new Point(rec.Right-2,rec.Bottom-2),new Size(4,4))) ;

			// Midpoints use integer division. For example, rec (10,10,40,20) gives a left midpoint
			// of (10,20), whose handle spans (8,18,4,4).
			Point left = new Point(rec.Left,rec.Top+rec.Height/2);
			Point top = new Point(rec.Left+rec.Width /2,rec.Top);
			Point right = new Point(rec.Right ,rec.Top+rec.Height /2);
			Point bottom = new Point(rec.Left+rec.Width /2,rec.Bottom );

			g.FillRectangle(Brushes.Green,new Rectangle(new Point(left.X-2,left.Y-2),new Size(4,4))) ;
			g.FillRectangle(Brushes.Green,new Rectangle(new Point(top.X-2,top.Y-2),new Size(4,4))) ;
			g.FillRectangle(Brushes.Green,new Rectangle(new Point(right.X-2,right.Y-2),new Size(4,4))) ;
			g.FillRectangle(Brushes.Green,new Rectangle(new Point(bottom.X-2,bottom.Y-2),new Size(4,4))) ;
		}
		
		public virtual Rectangle GetClientRectangle()
		{
			return new Rectangle(this.X ,this.Y,this.Width ,this.Height);
		}
		

		public abstract bool Draw(Graphics g,Rectangle rec);

		protected void CallInvalidate()
		{
			this.Invalidate();
		}

		/// <summary>
		/// The tested segment runs down the right edge but stops two pixels above the bottom-right
		/// corner, which ResizeHitPoint tests separately.
		/// </summary>
		public bool ResizeHitRight(PointF p)
		{
			PointF topRight	= new PointF(this._X+this._Width ,this._Y);
			PointF bottomRight = new PointF(this._X+this._Width  ,this._Y + this._Height-2);
			return Drawing.Util.LineHit(p,topRight ,bottomRight);
		}

		public bool ResizeHitBottom(PointF p)
		{
			PointF bottomLeft	= new PointF(this._X ,this._Y + this._Height );
			PointF bottomRight = new PointF(this._X + this._Width -2,this._Y + this._Height);
			return Drawing.Util.LineHit(p,bottomLeft ,bottomRight);
		}
		/// <summary>
		/// Tests the single point at the bottom-right corner of the element.
		/// </summary>
		public bool ResizeHitPoint(Point p)
		{
			return Drawing.Util.PointHit(p,new Point(this._X+this._Width ,this._Y+this._Height));
		}
		#endregion
	}
	#region second-level element
	#region GoldPrinterShape
	/// <summary>
	/// The Color setter repaints only when the value actually changes. The base Draw outlines the
	/// element's bounds in that colour.
	/// </summary>
	public class GoldPrinterShape:GoldPrinterElement
	{
		public GoldPrinterShape():base()
		{}

		public GoldPrinterShape(XmlNode element):base(element)
		{}

		public virtual Color Color	
		{		
			get{ return this._Color;}
			set
			{
				if(!this._Color.Equals(value))
				{					
					CallInvalidate() ;
					this._Color = value;
				}
			}
		}
		private Color _Color = Color.Black ;

		protected override XmlGoldPrinterElement ParseXmlNode(XmlNode element)
		{
			XmlShape  xmlShape = new XmlShape(element);
			xmlShape.Parse();
			return xmlShape;
		}

		protected override void ReadXmlNodeFrom(GoldPrinter.XmlParser.XmlGoldPrinterElement xmlShapeBase)
		{
			base.ReadXmlNodeFrom(xmlShapeBase);
		
		}

		/// <summary>
		/// Draws the border around the element's own bounds and ignores rec for drawing. The return
		/// value only reports whether rec fully contains those bounds.
		/// </summary>
		public override bool Draw(Graphics g, Rectangle rec)
		{
			Rectangle client = new Rectangle(X,Y,Width ,Height);
			DrawBorder db = new DrawBorder(g,client);
			db.Border.BorderColor = this._Color ;
			db.Draw() ;
			return rec.Contains(client);
		}
	}
	#endregion

	#region GoldPrinterDot
	/// <summary>
	/// Treats X,Y as the centre of the dot and Width as its diameter. Height is unused by the dot's
	/// drawing, outline and hit rectangle.
	/// </summary>
	public class GoldPrinterDot:GoldPrinterShape
	{
		public GoldPrinterDot():base()
		{}

		public GoldPrinterDot(XmlNode element):base(element)
		{}

		protected override XmlGoldPrinterElement ParseXmlNode(XmlNode element)
		{
			XmlDot  xmlDot = new XmlDot(element);

			xmlDot.Parse();
			return xmlDot;
		}

		protected override void ReadXmlNodeFrom(GoldPrinter.XmlParser.XmlGoldPrinterElement xmlShapeBase)
		{
			base.ReadXmlNodeFrom(xmlShapeBase);
			XmlDot xmlDot = xmlShapeBase as XmlDot ;
			if(xmlDot.Color != null && xmlDot.Color.Trim() != "")
				Color = GoldPrinter.XmlParser.XmlParserBase.GetColorFrom(xmlDot.Color);
		}
		/// <summary>
		/// With Width 10, outerRadius is 6, so the dot is placed at (X-6,Y-6) with size 10.
		/// </summary>
		public override bool Draw(Graphics g, Rectangle rec)
		{
			int width = Width ;
			int outerRadius = width/2+1 ;
			DrawDot dd = new DrawDot(g,rec);
			dd.Color = Color;
			dd.Location = new Point(X-outerRadius,Y-outerRadius);
			dd.Size = width;	
			bool b = dd.Draw() ;
			return b;
		}
		
		protected override void DrawFocusLine(Graphics g)
		{
			int width = Width ;
			int outerRadius = width/2+1 ;
			Pen p = new Pen(Color.Red,2.0f);
			g.DrawEllipse(p,X-outerRadius ,Y-outerRadius ,width ,width);
			p.Dispose();
			p = null;
		}
		/// <summary>
		/// The hit rectangle is centred on X,Y. For Width 10 at (50,50), it is (45,45,10,10).
		/// </summary>
		public override Rectangle GetClientRectangle()
		{
			Rectangle rec = Rectangle.Empty;
			int width = Width ;
			rec = new Rectangle(X-width/2,Y-width/2,width,width);
			return rec;
		}
	}
	#endregion

	#region GoldPrinterLine
	/// <summary>
	/// Stores its colour, alignment and dash style in _LineFormat. The XML constructor gets that
	/// object from ReadXmlNodeFrom, and the parameterless constructor creates it.
	/// </summary>
	public class GoldPrinterLine:GoldPrinterShape
	{
		private bool _DirectionVertical ;
		private GoldPrinter.Drawing.LineFormat _LineFormat ;

		public bool DirectionVertical
		{
			get{ return _DirectionVertical;}
			set
			{
				if(_DirectionVertical!=value)
				CallInvalidate();
			_DirectionVertical = value;
			}
		}


		public GoldPrinter.Drawing.LineFormat LineFormat
		{
			get{ return _LineFormat; }
			set{ _LineFormat = value; }
		}

		public GoldPrinterLine():base()
		{_LineFormat = new GoldPrinter.Drawing.LineFormat();}

		public GoldPrinterLine(XmlNode element):base(element)
		{}

		protected override XmlGoldPrinterElement ParseXmlNode(XmlNode element)
		{
			XmlLine  xmlLine = new XmlLine(element);
            xmlLine.Parse();
            return xmlLine;
        }
			

		protected override void ReadXmlNodeFrom(GoldPrinter.XmlParser.XmlGoldPrinterElement xmlShapeBase)
		{
			
			base.ReadXmlNodeFrom(xmlShapeBase);
			XmlLine xmlLine = xmlShapeBase as XmlLine ;
            _LineFormat=new GoldPrinter.Drawing.LineFormat(xmlLine.LineFormat );
			
		}

		public override bool Draw(Graphics g, Rectangle rec)
		{
			Drawing.DrawLine dl = new Drawing.DrawLine();
			dl.Graphics  = g;
			dl.Rectangle = new Rectangle(X,Y,Width,Height);
			dl.Line = this._LineFormat ;
			dl.DirectionVertical = this._DirectionVertical;

			// Draw sets BorderLine to true on the shared format after handing it to the DrawLine
			// object. Setting X2 or Y2 sets it back to false.
			_LineFormat.BorderLine = true;

			bool b = dl.Draw() ;
			return b;
			
			
		}

		/// <summary>
		/// The end point starts at -1. Its setter writes only the field and the BorderLine flag; it
		/// does not invalidate.
		/// </summary>
		public int X2
		{
			get { return _X2;}
			set
			{	
				_X2 = value;
				_LineFormat.BorderLine = false;
			}
		}

		public int Y2
		{
			get { return _Y2;}
			set
			{	
				_Y2 = value;
				_LineFormat.BorderLine = false;
			}
		}

		private int _X2 =-1;
		private int _Y2 = -1;



		/// <summary>
		/// The colour is written into _LineFormat before base.Color compares it. The getter always
		/// reads from _LineFormat, so the base field only decides whether a repaint happens.
		/// </summary>
		public override Color Color
		{
			set
			{
				_LineFormat.LineColor = value;
				base.Color = value;
			}
			get { return _LineFormat.LineColor;}
		}


		public HAlignFlag Align
		{
			get {return _LineFormat.Align;}

			set
			{
				if(_LineFormat.Align != value)
				{
					CallInvalidate();
					_LineFormat.Align = value;
				}
			}
		}
		public VAlignFlag VAlign
		{
			get {return _LineFormat.VAlign;}
			set
			{
				if(_LineFormat.VAlign != value)
				{
					CallInvalidate();
					_LineFormat.VAlign = value;
				}
			}
		}

		public System.Drawing.Drawing2D.DashStyle LineStyle 
		{
			get{ return _LineFormat.LineStyle;} 
			set
			{ 
				if(_LineFormat.LineStyle  != value)
				{
					CallInvalidate();
					_LineFormat.LineStyle = value;
				}
			}
		}
	}
	#endregion

	#region GoldPrinterRectangle
	/// <summary>
	/// The border colour and edges live in _BorderFormat. The Edge setter repaints before storing a
	/// changed value.
	/// </summary>
	public class GoldPrinterRectangle:GoldPrinterShape
	{
		private GoldPrinter.Drawing.BorderFormat _BorderFormat;
		
		public GoldPrinter.Drawing.BorderFormat BorderFormat
		{
			get{ return _BorderFormat;}
			set{ _BorderFormat = value;}
		}

		public override Color Color
		{
			set
			{
				_BorderFormat.BorderColor = value;
				base.Color = value;
			}
			get { return _BorderFormat.BorderColor;}
		}

		public BorderEdgeFlags Edge
		{ 
			get { return _BorderFormat.BordersEdge;}
			set 
			{
				if(value!=_BorderFormat.BordersEdge)

				{
					this.CallInvalidate();
					_BorderFormat.BordersEdge = value;
				}
			}
		}

		public GoldPrinterRectangle():base()
		{_BorderFormat = new GoldPrinter.Drawing.BorderFormat();}

		/// <summary>
		/// _BorderFormat is created by ReadXmlNodeFrom, which the base constructor calls during XML
		/// loading.
		/// </summary>
		public GoldPrinterRectangle(XmlNode element):base(element)
		{}

		protected override XmlGoldPrinterElement ParseXmlNode(XmlNode element)
		{
			XmlRectangle  xmlRectangle = new XmlRectangle(element);
			xmlRectangle.Parse();
			return xmlRectangle;
		}

		protected override void ReadXmlNodeFrom(GoldPrinter.XmlParser.XmlGoldPrinterElement xmlShapeBase)
		{			
			base.ReadXmlNodeFrom(xmlShapeBase);
			XmlRectangle xmlRectangle = xmlShapeBase as XmlRectangle ;
			_BorderFormat = new GoldPrinter.Drawing.BorderFormat(xmlRectangle.BorderFormat);			
		}

		public override bool Draw(Graphics g, Rectangle rec)
		{
			bool b = true;
			Drawing.DrawBorder db = new Drawing.DrawBorder();
			db.Graphics = g;
			db.Rectangle = new Rectangle(X,Y,Width,Height);
			db.Border = this._BorderFormat;
			// The fallback colour applies only when the border format has no colour of its own.
			if(db.Border.BorderColor.IsEmpty )
				if(!Color.IsEmpty )
					db.Border.BorderColor = Color;
			
			b = db.Draw() ;
			return b;			
		}

	}
	#endregion

	#region GoldPrinterCircle
	/// <summary>
	/// DotCenter selects the geometry. When true, X,Y is the centre and Width is the radius. When
	/// false, X,Y is the top-left corner and Width is the diameter. Height is ignored in both
	/// cases.
	/// </summary>
	public class GoldPrinterCircle:GoldPrinterShape
	{
		public GoldPrinter.Drawing.BorderFormat BorderFormat
		{
			get{ return _BorderFormat;}
			set{ _BorderFormat = value;}
		}
		public override Color Color
		{
			set
			{
				_BorderFormat.BorderColor = value;
				base.Color = value;
			}
			get { return _BorderFormat.BorderColor;}
		}

		private Boolean _DotCenter=false;
		private GoldPrinter.Drawing.BorderFormat _BorderFormat;
		


		public Boolean DotCenter
		{
			get
			{
				return _DotCenter;
			}
			set
			{
				if(_DotCenter!=value)
				{
					CallInvalidate();
				_DotCenter = value;
				}
			
			}
		}
		public GoldPrinterCircle():base()
		{_BorderFormat = new GoldPrinter.Drawing.BorderFormat();}

		public GoldPrinterCircle(XmlNode element):base(element)
		{}

		protected override XmlGoldPrinterElement ParseXmlNode(XmlNode element)
		{
			XmlCircle  xmlCircle = new XmlCircle(element);
            
			xmlCircle.Parse();

			return xmlCircle;
		}

		protected override void ReadXmlNodeFrom(GoldPrinter.XmlParser.XmlGoldPrinterElement xmlShapeBase)
		{
			
			base.ReadXmlNodeFrom(xmlShapeBase);
			XmlCircle xmlCircle = xmlShapeBase as XmlCircle ;
			_BorderFormat = new GoldPrinter.Drawing.BorderFormat(xmlCircle.BorderFormat);
			// Only "true" (any case) or "1", after trimming, turns DotCenter on. Any other text
			// turns it off.
			if(xmlCircle.DotCenter.Trim().ToLower() == "true" || xmlCircle.DotCenter.Trim()=="1")
				DotCenter = true;
			else
				DotCenter = false;
		}

		public override bool Draw(Graphics g, Rectangle rec)
		{

			Drawing.DrawBorder db = new Drawing.DrawBorder();
			db.Graphics  = g;
			int width = Width ;
			db.Rectangle =GetClientRectangle();
			db.Border = BorderFormat  ;
			// Every draw forces the shared border format's edge mode to Ellipse, whatever value
			// was loaded or assigned.
			_BorderFormat.BordersEdge = BorderEdgeFlags.Ellipse ;
			if(db.Border.BorderColor.IsEmpty )
				if(!Color.IsEmpty )
					db.Border.BorderColor = Color;
			
			bool b = db.Draw() ;
			
			return b;
		}

		protected override void DrawFocusLine(Graphics g)
		{
			Pen p = new Pen(Color.Red,2.0f);
			Rectangle rec = GetClientRectangle();
			g.DrawEllipse(p,rec);
			p.Dispose();
			p = null;
		}

		/// <summary>
		/// For example, with Width 10 at (50,50), DotCenter gives (40,40,20,20). Otherwise the
		/// result is (50,50,10,10).
		/// </summary>
		public override Rectangle GetClientRectangle()
		{
			Rectangle rec = Rectangle.Empty;
	
			int width = Width ;
			if(this._DotCenter)
				rec = new Rectangle(X-width,Y-width, 2*width, 2*width);
			else
				rec = new Rectangle(X,Y, width,width);
			return rec;
		}

	}
	#endregion
	#endregion
}
