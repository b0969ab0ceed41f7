/*
 * Draws one straight line with a LineFormat pen. The line runs either between the explicit Start
 * and End points or, when the format marks it a border line, across the middle of the Rectangle
 * inherited from DrawService. Draw wraps the work in an optional rotation of the shared Graphics
 * and undoes that rotation afterwards. DrawThisLine works out the endpoints, draws the line and
 * reports whether the endpoints lie inside the rectangle. DrawDiagonal draws corner-to-corner
 * lines within the rectangle, moved inward by proportions of its width or height.
 */
using System;
using System.Drawing;

namespace GoldPrinter.Drawing
{
    /// <summary>
    /// Summary description for DrawLine.
    /// </summary>
    public sealed class DrawLine : DrawService
    {
        private LineFormat _Line;

        public LineFormat Line
        {
            get { return _Line; }
            set { _Line = value; }
        }
        
        /// <summary>
        /// Degrees applied to the whole Graphics through RotateTransform, which turns the drawing
        /// about the current coordinate origin rather than about the line itself.
        /// </summary>
        private float _Rotation=0;//线的旋转度数

        public float Rotation
        {
            get { return _Rotation; }
            set { _Rotation = value; }
        }
        

        /// <summary>
        /// Chooses which axis a border line runs along; it is ignored when the line is drawn from
        /// Start to End.
        /// </summary>
        private bool _DirectionVertical;

        public bool DirectionVertical
        {
            get { return _DirectionVertical; }
            set { _DirectionVertical = value; }
        }

        private Point _Start;

        public Point Start
        {
            get { return _Start; }
            set { _Start = value; }
        }

        private Point _End;

        public Point End
        {
            get { return _End; }
            set { _End = value; }
        }

        public DrawLine()
        {
            _Line = new LineFormat();
        }

        public DrawLine(Graphics g, Rectangle rec)
            : base(g, rec)
        {
            _Line = new LineFormat();
        }

        public override bool Draw()
        {
            // With no Graphics or an empty rectangle nothing is drawn, and the call still reports
            // true.
            if (this.Graphics != null && !this.Rectangle.IsEmpty)
            {
                if (_Rotation != 0)
                    Graphics.RotateTransform(_Rotation);
                bool b= DrawThisLine();
                // The rotation is reversed by the same amount so that later drawing on the shared
                // Graphics is not left turned.
                if (_Rotation != 0)
                    Graphics.RotateTransform(-_Rotation);
                return b;
            }

            return true;
        }

        private bool DrawThisLine()
        {
            // A line whose colour is empty is treated as invisible and counts as drawn.
            if (_Line.LineColor == Color.Empty)
                return true;

            Point start = new Point(0, 0);
            Point end = new Point(0, 0);

            if (_Line.BorderLine == false)
            {
                start = _Start;
                end = _End;
            }
            else
            {
                Rectangle rec = this.Rectangle;

                // A LineLength of zero or less means the full span of the rectangle. A length
                // longer than the span also ends up as the full span, because the trimming switch
                // is skipped.
                int lineLength = _Line.LineLength;
                if (_DirectionVertical == true)
                {
                    if (lineLength <= 0)
                        lineLength = rec.Height;

                    if (lineLength <= rec.Height)
                    {
                        switch (_Line.VAlign)
                        {
                            case VAlignFlag.Top:
                                rec.Height = lineLength;
                                break;
                            case VAlignFlag.Bottom:
                                rec.Y = rec.Y + rec.Height - lineLength;
                                rec.Height = lineLength;
                                break;
                            case VAlignFlag.Middle:
                            default:
                                // Inflate with a negative amount trims both ends equally; for
                                // example, height 100 and length 60 give -20, which leaves 60
                                // centred.
                                rec.Inflate(0, -(rec.Height - lineLength) / 2);
                                break;
                        }
                    }

                    lineLength = rec.Height;
                    // A vertical line runs down the horizontal middle of the trimmed rectangle,
                    // from its top edge to its bottom edge.
                    start = new Point(rec.Left + rec.Width / 2, rec.Top);
                    end = new Point(rec.Left + rec.Width / 2, rec.Bottom);
                }
                else
                {
                    if (lineLength <= 0)
                        lineLength = rec.Width;

                    if (lineLength <= rec.Width)
                    {
                        switch (_Line.Align)
                        {
                            case HAlignFlag.Left:
                                rec.Width = lineLength;
                                break;
                            case HAlignFlag.Right:
                                // Right alignment keeps the right edge fixed: X 10, width 100 and
                                // length 40 give X 70 and width 40.
                                rec.X = rec.X + rec.Width - lineLength;
                                rec.Width = lineLength;
                                break;
                            case HAlignFlag.Center:
                            default:
                                rec.Inflate(0, -(rec.Height - lineLength) / 2);
                                break;
                        }

                        // Centres the length horizontally. After Left or Right alignment the width
                        // already equals the length, so this step changes nothing.
                        rec.Inflate(-(rec.Width - lineLength) / 2, 0);
                    }

                    lineLength = rec.Width;
                    // A horizontal line runs across the vertical middle of the trimmed rectangle,
                    // from its left edge to its right edge.
                    start = new Point(rec.Left, rec.Top + rec.Height / 2);
                    end = new Point(rec.Right, rec.Top + rec.Height / 2);
                }
            }

            Pen pen = _Line.CreatePenByProperty(start, end);

            this.Graphics.DrawLine(pen, start, end);//绘制指定的线。

            pen.Dispose();
            pen = null;

            // The result is whether the box spanned by the two endpoints lies inside the untrimmed
            // Rectangle; a horizontal line gives a box of height zero.
            int w=end.X - start.X;
            return this.Rectangle.Contains(new Rectangle(start, new Size(w, end.Y - start.Y)));
        }

        #region extend methods

        /// <summary>
        /// When downOrUp is true the line runs from top-left to bottom-right, and when false from
        /// bottom-left to top-right. Each horizontalOrVertical flag chooses whether that end moves
        /// inward along the width (true) or the height (false) by its proportion. For example, in a
        /// 100 by 50 rectangle at the origin, a start of 0.2 along the width and an end of 0 give a
        /// line from (20,0) to (100,50).
        /// </summary>
        public void DrawDiagonal(float startPositionProportion, bool horizontalOrVerticalStar, float endPositionProportion, bool horizontalOrVerticalEnd, bool downOrUp)
        {
            Rectangle rec = this.Rectangle;

            float startX = 0;
            float startY = 0;
            float endX = 0;
            float endY = 0;

            if (downOrUp == true)
            {
                startX = rec.X;
                startY = rec.Y;
                endX = rec.Right;
                endY = rec.Bottom;

                if (horizontalOrVerticalStar == true)
                    startX += rec.Width * startPositionProportion;
                else
                    startY += rec.Height * startPositionProportion;

                if (horizontalOrVerticalEnd == true)
                    endX -= rec.Width * endPositionProportion;
                else
                    endY -= rec.Height * endPositionProportion;
            }
            else
            {
                startX = rec.X;
                startY = rec.Bottom;
                endX = rec.Right;
                endY = rec.Top;

                if (horizontalOrVerticalStar == true)
                    startX += rec.Width * startPositionProportion;
                else
                    startY -= rec.Height * startPositionProportion;

                if (horizontalOrVerticalEnd == true)
                    endX -= rec.Width * endPositionProportion;
                else
                    endY += rec.Height * endPositionProportion;
            }

            // Unlike in DrawThisLine, the pen here is built without endpoints.
            Pen pen = _Line.CreatePenByProperty();

            this.Graphics.DrawLine(pen, startX, startY, endX, endY);

            pen.Dispose();
            pen = null;
        }

        /// <summary>
        /// Shortcut with no end offset, drawn from top-left to bottom-right.
        /// </summary>
        public void DrawDiagonal(float startPositionProportion, bool horizontalOrVerticalStar)
        {
            DrawDiagonal(startPositionProportion, horizontalOrVerticalStar, 0, false, true);
        }

        #endregion extend methods
    }
}
