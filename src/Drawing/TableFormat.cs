/*
 * Holds the formatting settings for a table: cell padding, text and border formats, grid lines,
 * merge mode, default row and column sizes, and the line style used for drawing. Construction
 * always runs Init first, which fills in defaults. A TableFormat built from XML then lets
 * ParseFormat replace the border and text formats and override the values the XML supplies. The
 * alignment and line properties are not stored on the table itself; they read and write the
 * current TextFormat and LineFormat objects.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.ComponentModel;
using GoldPrinter;
using System.Xml;
using System.Data.OleDb;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// Style
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class TableFormat:IDisposable
	{
		#region Property
		private PaddingStyle _CellPadding;
		/// <summary>
		/// CellPadding
		/// </summary>		
		public PaddingStyle CellPadding
		{
			get{ return _CellPadding;}
			set{ _CellPadding = value;}
		}

		private TextFormat _TextFormat;
		public TextFormat TextFormat
		{
			get{ return _TextFormat;}
			set{ _TextFormat = value;}
		}
		
		BorderFormat _BorderFormat;
		public BorderFormat BorderFormat
		{
			get{ return _BorderFormat;}
			set{ _BorderFormat = value;}
		}

		private GridLineFlag _GridLines = GridLineFlag.Both;
		public GridLineFlag  GridLines
		{
			get { return _GridLines;}
			set { _GridLines = value; }
		}

		private  GridMergeFlag _MergeFlag = GridMergeFlag.None;
		public GridMergeFlag MergeFlag
		{
			get { return _MergeFlag;}
			set { _MergeFlag = value;}
		}


		/// <summary>
		/// DefaultRowHeight
		/// </summary>
		private int _defaultRowHeight;
		/// <summary>
		/// Forwards to whatever TextFormat object is current, so after ParseFormat swaps in a
		/// parsed TextFormat this returns the parsed alignment rather than the Left set in Init.
		/// </summary>
		public HAlignFlag AlignMent
		{
			get { return _TextFormat.Align;}
			set{_TextFormat.Align = value;}
		}
		public VAlignFlag VAlignFlag
		{
			get{return _TextFormat.VAlign;}
			set{_TextFormat.VAlign=value;}
		}
		public int DefaultRowHeight
		{
			get{return _defaultRowHeight;}
			set{_defaultRowHeight = value;}
		}

		/// <summary>
		/// default column width
		/// </summary>
		private int _defaultColWidth = 75;
		public  int  DefaultColWidth
		{
			get { return  _defaultColWidth; }
			set { _defaultColWidth = value; }
		}


		LineFormat mLineFormat;
		/// <summary>
		/// The line properties all forward to mLineFormat, which Init creates and XML parsing never
		/// replaces, so they keep their defaults when loading from XML.
		/// </summary>
		public float LineWidth
		{
			get{ return mLineFormat.LineWidth; }
			set{ mLineFormat.LineWidth = value;}
		}

		public Color LineColor
		{
			get{ return mLineFormat.LineColor; }
			set{ mLineFormat.LineColor = value;}

		}
		
		/// <summary>
		/// 竖线风格
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle LineStyle
		{
			get{ return mLineFormat.LineStyle;}
			set{ mLineFormat.LineStyle = value;}
		}

		/// <summary>
		/// 竖线自定义风格
		/// </summary>
		public float[] CustomLineStyle
		{
			get{ return mLineFormat.CustomLineStyle;}
			set{ mLineFormat.CustomLineStyle = value;}

		}

		/// <summary>
		/// 返回带风格的画笔
		/// </summary>
		public Pen CreateLinePen()
		{
			return mLineFormat.CreatePenByProperty();
		}

		#endregion

		#region Create
		public TableFormat()
		{
			Init();
		}
		
		/// <summary>
		/// The this() chain runs Init before parsing, so any value the XML leaves blank keeps its
		/// Init default.
		/// </summary>
		public TableFormat(XmlNode style):this()
		{
			XmlParser.XmlTableFormat xmlStyle = new XmlParser.XmlTableFormat(style);
			xmlStyle.Parse();
			ParseFormat(xmlStyle);
		}

		public TableFormat(XmlParser.XmlTableFormat xmlStyle):this()
		{
			ParseFormat(xmlStyle);
		}

		/// <summary>
		/// A null style leaves the Init defaults untouched. Enum names are matched
		/// case-insensitively, and an unknown name makes Enum.Parse throw. Non-numeric sizes make
		/// int.Parse throw.
		/// </summary>
		private void ParseFormat(XmlParser.XmlTableFormat xmlStyle)
		{
			if(xmlStyle == null) return;

			// Both formats are replaced wholesale, so the alignments set in Init are discarded in
			// favour of those in the parsed TextFormat.
			_BorderFormat = new BorderFormat(xmlStyle.BorderFormat);
			_TextFormat = new TextFormat(xmlStyle.TextFormat);

			if(xmlStyle.GridLines.Trim() != "")
				_GridLines =(GridLineFlag) Enum.Parse(typeof(GridLineFlag),xmlStyle.GridLines.Trim(),true);
			if(xmlStyle.MergeFlag.Trim() != "")
				_MergeFlag = (GridMergeFlag) Enum.Parse(typeof(GridMergeFlag),xmlStyle.MergeFlag.Trim(),true);

			// When the XML gives no row height, the value Init derived from the default font
			// stays. It is not recomputed from the parsed font.
			if(xmlStyle.DefaultRowHeight.Trim()!="")
				_defaultRowHeight = int.Parse(xmlStyle.DefaultRowHeight.Trim());

			if(xmlStyle.DefaultColWidth.Trim() !="")
				_defaultColWidth = int.Parse(xmlStyle.DefaultColWidth.Trim());
		}

		 /// <summary>
		 /// The order matters: the TextFormat must exist before the font height is read and before
		 /// the AlignMent and VAlignFlag setters, which write into it.
		 /// </summary>
		 private void Init()
		{
			_BorderFormat = new BorderFormat();

			_TextFormat = new TextFormat();
            
			mLineFormat = new LineFormat();

			_CellPadding = new PaddingStyle();

			// The row height is the default font's line spacing, truncated to an int.
			_defaultRowHeight = (int)_TextFormat.Font.GetHeight(); 

			this.AlignMent= HAlignFlag.Left;
			this.VAlignFlag = VAlignFlag.Middle;
		}

		
		public void Dispose()
		{
		}

		#endregion
	}
}
