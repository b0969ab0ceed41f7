/*
 * Draws a string inside a rectangle by passing its text, graphics, rectangle and text format to a
 * short-lived DrawText and returning that object's result; DrawXmlTable uses it to draw each table
 * cell.
 */
using System.Drawing;

namespace GoldPrinter.Drawing
{
    class DrawLabel : DrawService
    {
        private string _Text;

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        private TextFormat _TextFormat;

        public TextFormat TextFormat
        {
            get { return _TextFormat; }
            set { _TextFormat = value; }
        }

        public DrawLabel()
        {
            _TextFormat = new TextFormat();
        }

        public DrawLabel(Graphics g, Rectangle rec)
            : base(g, rec)
        {
        }

        public DrawLabel(Graphics g, Rectangle rec, string text)
            : this(g, rec)
        {
            _Text = text;
        }

        /// <summary>
        /// A new DrawText is built on each call and disposed afterwards, so no drawing object is
        /// held between draws.
        /// </summary>
        public override bool Draw()
        {
            DrawText drawText = new DrawText(_Text);

            drawText.Graphics = this.Graphics;
            drawText.Rectangle = this.Rectangle;
            drawText.TextFormat = _TextFormat;

            bool isDone = drawText.Draw();

            drawText.Dispose();
            drawText = null;

            return isDone;
        }
    }
}
