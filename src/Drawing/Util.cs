/*
 * Point hit-testing helpers: one checks whether a point lies in a thin band around a line segment,
 * the other whether it falls in a small square around a location.
 */
using System;
using System.Drawing;

namespace GoldPrinter.Drawing
{
	class Util
	{
		public static bool LineHit(PointF p,PointF fromP,PointF toP)
		{
			PointF p1 = fromP;
			PointF p2 = toP;
			if(p1.X>p2.X)
			{
				PointF temp = p2;
				p2 = p1;
				p1= temp;
			}
			// rect1 spans 3 pixels each way around the left endpoint; rect2 is shifted up-left by
			// 1, so it spans p2-4 to p2+2.
			RectangleF rect1=new RectangleF(p1.X,p1.Y,0,0);
			RectangleF rect2=new RectangleF(p2.X-1,p2.Y-1,0,0);
			rect1.Inflate(3,3);
			rect2.Inflate(3,3);
			RectangleF unionrect = RectangleF.Union(rect1,rect2);
			if(unionrect.Contains(p))
			{
				// The accepted x-range at p.Y lies between lines joining the boxes' corners; e.g.
				// (0,0) to (10,10) at y=5 accepts -1 < x < 11.
				if( p1.Y < p2.Y)
				{
					//斜向下，计算斜线与直线y=p.Y交点
					float xx = rect1.Left + (rect2.Left-rect1.Left)*(p.Y - rect1.Bottom)/(rect2.Bottom-rect1.Bottom);
					float xy = rect1.Right + (rect2.Right-rect1.Right)*(p.Y - rect1.Top)/(rect2.Top-rect1.Top);
					if(p.X>xx && p.X < xy)
						return true;
					else
						return false;
				}
				else
				{
					//斜向上，计算斜线与直线y=p.Y交点
					float xx = rect1.Left + (rect2.Left-rect1.Left)*(p.Y-rect1.Top)/(rect2.Top-rect1.Top);
					float xy = rect1.Right + (rect2.Right-rect1.Right)*(p.Y-rect1.Bottom)/(rect2.Bottom-rect1.Bottom);
					if(p.X>xx && p.X < xy)
						return true;
					else
						return false;
				}
			}
			else
				return false;
		}

		public static bool PointHit(Point p, Point location)
		{
			Point p1=p;
			Point p2=location;
			// Shifting by 7 and sizing 15 roughly centers the square on location; the zero-size
			// rectangle at p is then tested for containment.
			p2.Offset(-7,-7);
			Rectangle rect1=new Rectangle(p1,new Size(0,0));
			Rectangle rect2=new Rectangle(p2,new Size(15,15));
			if(rect2.Contains(rect1))
				return true;
			else
				return false;
		}
	}
}
