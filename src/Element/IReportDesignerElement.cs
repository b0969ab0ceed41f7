using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace GoldPrinter.Element
{
       /// <summary> 
       /// An element that can be drawn, hit-tested and moved on the design surface.
       /// </summary>
       public interface IReportDesignerElement
       {
		/// <summary>
		/// Gets or sets whether a shape is currently hovered by the mouse cursor.
		/// </summary>
		bool MouseHovered
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether the shape is selected
		/// </summary>
		bool IsSelected
		{
			get;
			set;
		}
	
		/// <summary>
		/// Draws the shape in the specified GDI+ graphics context
		/// </summary>
		/// <param name="g">The System.Drawing.Graphics instance in which to draw</param>
		void Paint(Graphics g);

		/// <summary>
		/// Tests whether a specified point lies on the shape
		/// </summary>
		/// <param name="pt">The System.Drawing.Point instance to test for. The given point should be relative to the System.Windows.Forms.Control that holds
		/// the canvas on which the shape is drawn</param>
		/// <returns>true if the point lies on the shape, otherwise false</returns>
		bool HitTest(Point pt);
		
		/// <summary>
		/// Moves the shape by the distance specified in the given offset
		/// </summary>
		/// <param name="offset">Determines the distance by which the shape is to be moved along the x
		/// and y axes</param>
		void Move(Point offset);

		/// <summary>
		/// Resizes the shape to the given width and height
		/// </summary>
		/// <param name="width">The width of the shape</param>
		/// <param name="height">The height of the shape</param>
		void Resize(int width, int height);

		/// <summary>
		/// Requests repaint of the entity
		/// </summary>
		void Invalidate();
	}
}
