/*
 * Draws a print template held as XML onto a Graphics within a target Rectangle, optionally filling
 * data fields from a DataSet, DataTable or XML data file. Callers set the Graphics, the Rectangle,
 * the template root (through a constructor or SetElements), the data source, DataIndex, the
 * detail-table rows and TemplatePrintFlags, then call Draw. Draw walks the root node and its
 * direct children, dispatching each one by its lowercased name to a per-shape method that builds
 * an element object and tells it to draw itself. Data fields are drawn in every print mode, while
 * static shapes are skipped in TemplateUsePrintData mode so that only data is printed. Text boxes
 * drawn this way are recorded for GetDrawedElementCollection.
 */
using System;
using System.Data;
using System.Xml;
using System.Drawing;
using GoldPrinter.XmlParser;
using GoldPrinter.Element;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// 根据在XML文件中的信息,在指定的Graphics中绘出相应的图形
	/// </summary>
	public partial class DrawXmlElements:IDrawService
	{
		#region 成员属性

		/// <summary>
		/// 绘图时使用的数据集
		/// </summary>
		private DataSet mDataSource;
		#endregion

		#region 属性


		/// <summary>
		/// SetDataSource传入的原始数据源
		/// </summary>
		private object _DataSource;


		/// <summary>
		/// 要绘制的数据在数据源中的行索引值
		/// </summary>
		private int _DataIndex;
		/// <summary>
		/// 要绘制的数据在数据源中的行索引值
		/// </summary>
		public int DataIndex
		{
			get
			{
				// Row index that GetDataText reads from the chosen table for every data field. It
				// is not range-checked here, so an out-of-range index throws inside GetDataText
				// and the field keeps its default text.
				return _DataIndex;
			}
			set
			{
				_DataIndex=value;
			}
		}
	

		/// <summary>
		/// 明细表的数据
		/// </summary>
		private DataTable _DetailTable;

		/// <summary>
		/// 明细表的数据
		/// </summary>
		public DataTable DetailTable
		{
			get
			{
				// Only read when a table element is drawn, so it must be set before Draw. Every
				// table element in the template receives the same DataTable.
				return _DetailTable;
			}
			set
			{
				_DetailTable=value;
			}
		}


		/// <summary>
		/// 绘制明细表的开始行的行数
		/// </summary>
		private int _StartRow;

		/// <summary>
		/// 绘制明细表的开始行的行数
		/// </summary>
		public int StartRow
		{
			get
			{
				// Copied unchanged to each table element together with EndRow, which lets one
				// detail table be split across several Draw calls.
				return _StartRow;
			}
			set
			{
				_StartRow=value;
			}
		}


		/// <summary>
		/// 绘制明细表的结束行的行数
		/// </summary>
		private int _EndRow;

		/// <summary>
		/// 绘制明细表的结束行的行数
		/// </summary>
		public int EndRow
		{
			get
			{
				return _EndRow;
			}
			set
			{
				_EndRow=value;
			}
		}

		#endregion

		#region 输出成员属性操作方法
		/// <summary>
		/// 在指定的Graphics上将会画出什么样的Graph元素
		/// </summary>
		public ReportDesignerElementCollection GetDrawedElementCollection()
		{
			// Filled while drawing, and only by DrawXmlTextBox. This covers plain text boxes and
			// those inside ellipse text boxes, but not the bordered boxes built for datatext
			// fields.
			return mDrawedElementCollection;
		}
		#endregion

		#region 成员变量

		/// <summary>
		/// 在指定的Graphics上将会画出什么样的Graph元素
		/// </summary>
		private ReportDesignerElementCollection mDrawedElementCollection;

		/// <summary>
		/// 要绘制的对象的Graphics属性
		/// </summary>
		private Graphics _graphics;
		/// <summary>
		/// 要绘制的区域的屏幕坐标值
		/// </summary>
		private  Rectangle _rectangle;
		/// <summary>
		/// Template root node. Draw does nothing while it is null.
		/// </summary>
		private XmlNode _xmlElements;
		/// <summary>
		/// Decides both which elements are drawn and how a data field's text combines template text
		/// with data.
		/// </summary>
		private TemplatePrintFlags _templatePrintFlags;

		#endregion 

		#region 属性方法

		/// <summary>
		/// 要绘制的对象的Graphics属性
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				// Draw skips all drawing while this is null.
				return _graphics;
			}
			set
			{
				_graphics=value;
			}
		}

		/// <summary>
		/// 要绘制的区域的屏幕坐标值
		/// </summary>
		public  Rectangle Rectangle
		{
			get
			{
				// Passed as-is to every element's Draw call as the area to draw into.
				return _rectangle;
			}
			set
			{
				_rectangle=value;
			}
		}
		#endregion 

		/// <summary>
		/// 进行绘制的程序
		/// </summary>
		public bool Draw()
		{
			
			// Always returns true, even when nothing was drawn because the Graphics or the
			// template was missing.
			return DrawThis();
		}

		#region 图形脚本操作

		/// <summary>
		/// 对绘制的图形特性进行赋值
		/// </summary>
		public XmlNode XmlElements
		{
			get
			{
				return _xmlElements;
			}
			set
			{
				_xmlElements=value;
			}
		}

		/// <summary>
		/// The value read at draw time, so changing it between Draw calls switches the mode without
		/// reloading the template.
		/// </summary>
		public TemplatePrintFlags TemplatePrintFlags
		{
			get
			{
				return _templatePrintFlags;
			}
			set
			{
				_templatePrintFlags=value;
			}
		}

		/// <summary>
		/// 设置绘制数据项的数据源
		/// </summary>
		public void SetDataSource(object dataSource)
		{
			// The original object is kept so that GetDataText can use a DataSet or DataTable
			// directly.
			_DataSource=dataSource;
			mDataSource = null;
			// A string is taken as an XML data file name and loaded into mDataSource. When
			// mDataSource is not null, GetDataText uses it ahead of _DataSource.
			if(dataSource is string)
			{
				try
				{
					mDataSource = new DataSet();
					mDataSource.ReadXml(dataSource as string);
				}
				catch
				{
					// On failure GetDataText falls back to _DataSource. That value is a string,
					// which matches neither DataSet nor DataTable, so data fields keep their
					// default text.
					mDataSource = null;
				}
			}
		}



		/// <summary>
		/// 设置图形的脚本的XML格式数据源 
		/// </summary>
		/// <param name="xmlFileName">包含图形脚本的XML文件名 对于ExRawTextFilePrn模块来说 应从用户的配置文件中得到该XML文件名 对于复合文档编辑器 该文件名通过编辑器的参数得到</param>
		public XmlNode SetElements(string xmlFileName)
		{
			#region 读取XML中的根节点
			XmlNode xmlElements = null;
			try
			{
				xmlElements = XmlParserBase.SelectRootNode(xmlFileName);

				// The current template is replaced only if the root node was read without an
				// exception.
				_xmlElements = xmlElements;
			}
			catch(Exception ex)
			{
				// The file name goes into the message and the parser's own error stays available
				// as InnerException.
				throw new Exception(xmlFileName+"不是有效的XML文件！"+"\n"+"详细信息："
					,ex);
			}
			#endregion

			return xmlElements;
		}

		/// <summary>
		/// 设置图形脚本的XML顶节点
		/// </summary>
		public void SetElements(XmlNode xmlElements)
		{
			XmlElements = xmlElements;
		}

		#endregion

		/// <summary>
		/// 构造函数
		/// </summary>
		public DrawXmlElements()
		{
			mDrawedElementCollection=new ReportDesignerElementCollection();
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public DrawXmlElements(Graphics g, Rectangle rec):this()
		{
			_graphics=g;
			_rectangle=rec;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public DrawXmlElements(Graphics g, Rectangle rec, XmlNode xmlElements):this(g, rec)
		{
			_xmlElements=xmlElements;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public DrawXmlElements(Graphics g, Rectangle rec, XmlNode xmlElements, object dataSource):this(g,rec, xmlElements)
		{
			// Runs SetDataSource so that a file-name source is loaded as soon as the object is
			// built.
			SetDataSource(dataSource);
		}


		private bool DrawThis()
		{
			// The root node is only drawn when both a template and a surface are present.
			mDrawedElementCollection.Clear();
			if(_xmlElements!=null && Graphics!=null )
				DrawXmlDefElements(_xmlElements);
			return true;
		}


		#region 绘制点
		/// <summary>
		/// 从XML配置文件中得到的有关点的格式化信息，调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="dotNode">包含点的XML配置节点</param>
		private void DrawXmlDot(XmlNode dotNode)
		{
			// Each shape class reads its own settings from the node and draws relative to
			// Rectangle. The methods below follow the same pattern.
			GoldPrinterDot dot=new GoldPrinterDot(dotNode);
			dot.Draw(Graphics,Rectangle);
		}
		#endregion

		#region 绘制圆
		/// <summary>
		/// 从XML配置文件中得到的有关圆的格式化信息，调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="circleNode">包含圆的XML配置节点</param>
		private void DrawXmlCircle(XmlNode circleNode)
		{
			GoldPrinterCircle circle=new GoldPrinterCircle(circleNode);
			circle.Draw(Graphics,Rectangle);
		}
		#endregion

		#region 绘制椭圆
		/// <summary>
		/// 从XML配置文件中得到的有关椭圆的格式化信息，调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="ellipseNode">包含椭圆的XML配置节点</param>
		private void DrawXmlEllipse(XmlNode ellipseNode)
		{
			GoldPrinterEllipse ellipse=new GoldPrinterEllipse(ellipseNode);
			ellipse.Draw(Graphics,Rectangle);
		}
		#endregion

		#region 绘制线段（段或线）
		/// <summary>
		/// 从XML配置文件中得到的有关线的格式化信息，调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="lineNode">包含线的XML配置节点</param>
		private void DrawXmlLine(XmlNode lineNode)
		{
			GoldPrinterLine line=new GoldPrinterLine(lineNode);
			line.Draw(Graphics,Rectangle);
		}
		#endregion

		#region 绘制矩形
		/// <summary>
		/// 从XML配置文件中得到的有关矩形的格式化信息，调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="rectangleNode">包含矩形的XML配置节点</param>
		private void DrawXmlRectangle(XmlNode rectangleNode)
		{
			GoldPrinterRectangle rectangle=new GoldPrinterRectangle(rectangleNode);
			rectangle.Draw(Graphics,Rectangle);
		}
		#endregion

		#region 绘制文本框
		/// <summary>
		/// 从XML配置文件中得到的有关文本框的格式化信息，调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="textBoxNode">包含文本框的XML配置节点</param>
		private void DrawXmlTextBox(XmlNode textBoxNode)
		{
			GoldPrinterTextBox textBox=new GoldPrinterTextBox(textBoxNode);
			textBox.Draw(Graphics,Rectangle);

			// Text boxes are the only static elements added to the drawn-element collection.
			mDrawedElementCollection.Add(textBox);
		}
		#endregion

		#region 绘制标签
		/// <summary>
		/// 从XML配置文件中得到的有关标签的格式化信息，调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="labelNode">包含标签的XML配置节点</param>
		private void DrawXmlLabel(XmlNode labelNode)
		{
			GoldPrinterLabel label=new GoldPrinterLabel(labelNode);
			label.Draw(Graphics,Rectangle);
		}
		#endregion

		#region 绘制数据
		/// <summary>
		/// 从XML配置文件中得到的有关标签的格式化信息，调用GDI+将输出设备上的指定位置绘制出来。
		/// 其中的文字可能跟据具体的情况与数据库中的数据相符。
		/// </summary>
		/// <param name="dataSourceNode">包含数据节点的XML配置节点</param>
		/// <param name="showBorder">是否显示边框</param>
		private void DrawXmlDataText(XmlNode dataSourceNode,bool showBorder)
		{
			GoldPrinterLabel label=null;
			int dataOffsetX=0;
			int dataOffsetY=0;
			string text="";
			// Data is only looked up in the two modes that print it. In TemplateNoPrintData mode
			// text stays empty and the offsets stay 0.
			if((this._templatePrintFlags==TemplatePrintFlags.TemplateOverPrintData)||
				(this._templatePrintFlags==TemplatePrintFlags.TemplateUsePrintData))
			{
				// An empty default means a missing or failed lookup yields empty text rather than
				// the template's text.
				text=GetDataText(dataSourceNode,"",out dataOffsetX,out dataOffsetY);
			}
			// A datatext field gets a bordered text box, except in TemplateUsePrintData mode,
			// where both datatext and datalabel draw as a plain label.
			if(showBorder && this._templatePrintFlags!=TemplatePrintFlags.TemplateUsePrintData)
				label=new GoldPrinterTextBox(dataSourceNode);
			else
				label=new GoldPrinterLabel(dataSourceNode);

			string templateText=label.Text;
			if(this._templatePrintFlags==TemplatePrintFlags.TemplateOverPrintData)
			{
				// Overprint mode appends the data to the template text. For example, template
				// "No." with data "0012" gives "No.0012".
				label.Text=templateText+text;
			}
			else if(this._templatePrintFlags==TemplatePrintFlags.TemplateUsePrintData)
			{
				label.Text=text;
				// Offsets apply only when printing data alone. For example, X=100 with DataOffsetX
				// 5 draws at 105.
				label.X=label.X+dataOffsetX;
				label.Y=label.Y+dataOffsetY;
			}
			else if(this._templatePrintFlags==TemplatePrintFlags.TemplateNoPrintData)
			{
				label.Text=templateText;
			}
			label.Draw(Graphics,Rectangle);
		}
		#endregion

		#region 绘制表

		#region 绘制表
		/// <summary>
		/// 从XML配置文件中得到的有关表格的格式化信息，绘制明细表
		/// </summary>
		private void DrawXmlTable(XmlNode tableNode)
		{
			GoldPrinterTable table=new GoldPrinterTable(tableNode);
			
			//给表格赋数据源,开始行,结束行
				table.DataSource=this._DetailTable;
				// The table receives its data source along with these row bounds.
				table.StartRow=this._StartRow;
				table.EndRow=this._EndRow;

			table.Draw(Graphics,Rectangle);
		}
		#endregion
		#endregion

		#region 绘制椭圆文本框

		private void DrawXmlEllipseTextBox(XmlNode ellipseNode,XmlNode textBoxNode)
		{
			// The ellipse is drawn before the text box so the text is painted on top of it.
			DrawXmlEllipse(ellipseNode);
			DrawXmlTextBox(textBoxNode);
		}

		/// <summary>
		/// 从XML配置文件中得到的有关椭圆和文本框结合在一起的格式化信息，
		/// 调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="ellipseTextBox">包含椭圆和文本框的XML配置节点</param>
		private void DrawXmlEllipseTextBox(XmlNode ellipseTextBox)
		{
			//分析ellipseTextBox包含的节点
			XmlNode ellipseNode=null;
			XmlNode textBoxNode=null;
			// Child names are matched case-insensitively. If several children share a name, the
			// last one is used.
			foreach(XmlNode node in ellipseTextBox.ChildNodes)
			{
				if(node.Name.ToLower()=="ellipse")
					ellipseNode=node;
				else if(node.Name.ToLower()=="textbox")
					textBoxNode=node;
			}
			

			DrawXmlEllipseTextBox(ellipseNode,textBoxNode);
		}
		#endregion

		#region 绘制圆柱体

		/// <summary>
		/// 从XML配置文件中得到的有关圆柱体结合在一起的格式化信息，
		/// 调用GDI+将输出设备上的指定位置绘制出来。
		/// </summary>
		/// <param name="cylinderNode">包含圆柱体的XML配置节点</param>
		private void DrawXmlCylinder(XmlNode cylinderNode)
		{
			XmlNode ellipseNode=null;
			XmlNode rectangleNode=null;
			XmlNode bottomOrRightEllipseNode=null;
			bool hadEllipseNode=false;
			// The first ellipse child becomes the top/left end and each later ellipse overwrites
			// the bottom/right end. With three ellipses, the first and third are used.
			foreach(XmlNode node in cylinderNode.ChildNodes)
			{
				if(node.Name.ToLower()=="rectangle")
					rectangleNode=node;
				else if(node.Name.ToLower()=="ellipse")
				{
					if(hadEllipseNode==false)
						ellipseNode=node;
					else
						bottomOrRightEllipseNode=node;

					hadEllipseNode=true;
				}
			}
			

			DrawXmlCylinder(ellipseNode,rectangleNode,bottomOrRightEllipseNode);
		}

		/// <summary>
		/// 绘制圆柱体
		/// </summary>
		/// <param name="ellipseNode">顶部/左部的椭圆XML配置节点，该椭圆自动通过随后的表达式画出另一个椭圆(如果需要的话)</param>
		/// <param name="rectangleNode">矩形XML配置节点</param>
		private void DrawXmlCylinder(XmlNode ellipseNode,XmlNode rectangleNode)
		{
			DrawXmlCylinder(ellipseNode,rectangleNode,null);
		}

		/// <summary>
		/// 绘制圆柱体
		/// </summary>
		/// <param name="topOrLeftEllipseNode">顶部/左部的椭圆XML配置节点</param>
		/// <param name="rectangleNode">矩形XML配置节点</param>
		/// <param name="bottomOrRightEllipseNode">底部/右部的椭圆XML配置节点</param>
		private void DrawXmlCylinder(XmlNode topOrLeftEllipseNode,XmlNode rectangleNode,XmlNode bottomOrRightEllipseNode)
		{
			// When no second ellipse is given, a clone of the first one is drawn from the same
			// settings.
			XmlNode secondEllipseNode=bottomOrRightEllipseNode;
			if(secondEllipseNode==null && topOrLeftEllipseNode!=null)
				secondEllipseNode=(XmlNode)topOrLeftEllipseNode.Clone();
                
			//画矩形
			if(rectangleNode!=null)
				DrawXmlRectangle(rectangleNode);
			//画第一个椭圆
			if(topOrLeftEllipseNode!=null)
				DrawXmlEllipse(topOrLeftEllipseNode);
			//画第二个椭圆
			if(secondEllipseNode!=null)
				DrawXmlEllipse(secondEllipseNode);
		}
		#endregion

		#region 给予XML节点描述绘制DOT,Circle,Ellipse,Ellipse and TextBox,Line(Rectangle,Column),TextBox,Label,Text,Table图形项
		
		/// <summary>
		/// 绘制XML节点本身及其各子节点所描述的图形
		/// </summary>
		private void DrawXmlDefElements(XmlNode elementsNode)
		{
			// The root itself is dispatched first, then only its direct children. Deeper nodes are
			// read only by ellipsetextbox and cylinder, which handle their own children.
			DrawXmlDefElement(elementsNode);
			foreach( XmlNode node in elementsNode)
			{
				DrawXmlDefElement(node);
			}
		}

		/// <summary>
		/// 对元素对象进行绘制的起点
		/// </summary>
		private void DrawXmlDefElement(XmlNode elementNode)
		{
			string elementNodeName="";
			
				// Trimming and lowercasing make element names case-insensitive.
				elementNodeName=elementNode.Name.Trim().ToLower();
			// Data elements are handled before the mode check, so they are drawn in every mode.
			if(elementNodeName=="datatext" || elementNodeName=="datalabel" )
			{
				if(elementNodeName=="datatext")
					DrawXmlDataText(elementNode,true);
				else
					DrawXmlDataText(elementNode,false);
			}
			else if(this._templatePrintFlags==TemplatePrintFlags.TemplateOverPrintData || this._templatePrintFlags==TemplatePrintFlags.TemplateNoPrintData)
			{
				// Names that are not listed here are silently ignored.
				switch(elementNodeName)
				{
					case "rectangle":
						DrawXmlRectangle(elementNode);
						return;
					case "textbox":
						DrawXmlTextBox(elementNode);
						return;
					case "label":
						DrawXmlLabel(elementNode);
						return;
					case "line":
						DrawXmlLine(elementNode);
						return;
					case "dot":
						DrawXmlDot(elementNode);
						return;
					case "circle":
						DrawXmlCircle(elementNode);
						return;
					case "ellipse":
						DrawXmlEllipse(elementNode);
						return;
					case "ellipsetextbox":
						DrawXmlEllipseTextBox(elementNode);
						return;
					case "cylinder":
						DrawXmlCylinder(elementNode);
						return;
					case "table":
						DrawXmlTable(elementNode);
						return;
				}
			}
		}
		#endregion


		#region 获取指定数据集和数据索引相应的数据
		/// <summary>
		/// 获取指定数据集和数据索引相应的数据
		/// </summary>
		/// <param name="dataTextBoxNode">含有数据文本框的XML节点</param>
		/// <param name="defaultText">默认文本</param>
		/// <param name="dataOffsetX">返回在数据源节点中获取数据的水平偏移量</param>
		/// <param name="dataOffsetY">返回在数据源节点中获取数据的垂直偏移量</param>
		private string GetDataText(XmlNode dataTextBoxNode,string defaultText, out int dataOffsetX, out int dataOffsetY)
		{
			// The offsets are zeroed first so that every exit, including the swallowed exception,
			// returns defined values.
			dataOffsetX=0;
			dataOffsetY=0;
			//获取参数
			string s=defaultText;

			XmlDataText xmlDataTextBox=new XmlDataText(dataTextBoxNode);
			//解析输入参数是否正确

			xmlDataTextBox.Parse();
			
			
			//指出数据显示的字段地址
			string tableName="";
			// The table name comes from the element's DataSource attribute. It is used only when
			// the data source is not itself a DataTable.
			if(xmlDataTextBox.DataSource!=null)
				tableName=xmlDataTextBox.DataSource.Trim();
			try
			{
				// Without both a DataSource attribute and a non-blank DataField, the lookup is
				// skipped and defaultText is returned, though the offsets are still parsed.
				if(xmlDataTextBox.DataSource!=null && xmlDataTextBox.DataField.Trim()!="")
				{

					//数据源
					DataSet dataSet=null;
					string sourceTableName="";
                    // Data is taken from the loaded XML file first, then from a DataSet, then from
                    // a DataTable.
                    if (mDataSource != null)
						dataSet=mDataSource;
					else if(_DataSource!=null )
					{
						if(_DataSource is DataSet)
							dataSet= _DataSource as DataSet;
						else if(_DataSource is DataTable)
						{
							// A DataTable that does not belong to any DataSet is merged into a new
							// one so that it can be reached by name below.
							dataSet= (_DataSource as DataTable).DataSet;
							if(dataSet==null)
							{
								dataSet=new DataSet();
								dataSet.Merge(_DataSource as DataTable);
							}
							sourceTableName=(_DataSource as DataTable).TableName;
						}
					}
					if(dataSet!=null)
					{
						// Table choice: a DataTable source's own name first, then the element's
						// DataSource name, then the first table.
						if(sourceTableName!="")
						{
							s=dataSet.Tables[sourceTableName].Rows[_DataIndex][xmlDataTextBox.DataField].ToString();
							// The date format is applied first and the number format then works on
							// its result.
							if(xmlDataTextBox.DateTimeFormat!="")
								s=DataSrcDataFldHelper.GetDateTimeFormat(s,xmlDataTextBox.DateTimeFormat);
							if(xmlDataTextBox.NumberFormat!="")
								s=DataSrcDataFldHelper.GetNumberFormat(s,xmlDataTextBox.NumberFormat);
						}
						else if(tableName!="")
						{
							s=dataSet.Tables[tableName].Rows[_DataIndex][xmlDataTextBox.DataField].ToString();
							if(xmlDataTextBox.DateTimeFormat!="")
								s=DataSrcDataFldHelper.GetDateTimeFormat(s,xmlDataTextBox.DateTimeFormat);
							if(xmlDataTextBox.NumberFormat!="")
								s=DataSrcDataFldHelper.GetNumberFormat(s,xmlDataTextBox.NumberFormat);
						}
						else
						{
							s=dataSet.Tables[0].Rows[_DataIndex][xmlDataTextBox.DataField].ToString();
							if(xmlDataTextBox.DateTimeFormat!="")
								s=DataSrcDataFldHelper.GetDateTimeFormat(s,xmlDataTextBox.DateTimeFormat);
							if(xmlDataTextBox.NumberFormat!="")
								s=DataSrcDataFldHelper.GetNumberFormat(s,xmlDataTextBox.NumberFormat);
						}
					}
				}
				//得到数据项偏移量.借此偏移量实现绘制指定的数据
				if(xmlDataTextBox.DataOffsetX!=null && xmlDataTextBox.DataOffsetX.Trim()!="")
					dataOffsetX=int.Parse(xmlDataTextBox.DataOffsetX.Trim());
				// Offsets are parsed with int.Parse. Non-integer text throws into the empty catch,
				// so with X "12" and Y "abc", X becomes 12, Y stays 0 and the text found is kept.
				if(xmlDataTextBox.DataOffsetY!=null && xmlDataTextBox.DataOffsetY.Trim()!="")
					dataOffsetY=int.Parse(xmlDataTextBox.DataOffsetY.Trim());
			}
			catch
			{
				
			}
			// Returns the looked-up text or, if anything failed before it was set, defaultText.
			return s;
		}
		#endregion
	}
}
