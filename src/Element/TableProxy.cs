using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace GoldPrinter.Element
{
	/// <summary>
	/// Exposes the canvas settings of a GraphControl for property editing.
	/// </summary>
	public class TableProxy
	{
		/// <summary> 
		/// Initializes a new instance of the <see cref="TableProxy"/> class. 
		/// </summary>
		/// <param name="site"><see cref="GraphControl"/> instance.</param>
		public TableProxy(
			GraphControl site) 
		{
			this.site = site;
		}
		[Browsable(false)]
		public GraphControl Site {
			get { return this.site; }
			set { this.site=value;}
		}

		#region singleton properties
		/// <summary> 
		/// This property forwards queries to site Site instance for value.
		/// </summary>
		[Description("The backcolor of the canvas")]
		[Browsable(true), Category("Layout")]
		public Color BackColor {

			get { return this.site.BackColor; }
			set { this.site.BackColor=value; }
		}
		[Browsable(true), Category("Layout")]
		[Description("Gets or sets whether the grid is shown")]
		public bool DrawGrid{
			get { return this.site.DrawGrid; }
			set { this.site.DrawGrid=value; }
		}
		[Category("Layout")]
		[Browsable(true)]
		[Description("Gets or sets the grid size")]
		public Size GridSize{
			get { return this.site.GridSize; }
			set { this.site.GridSize =value; }
		}




		#endregion

		private GraphControl site;
	}
}
