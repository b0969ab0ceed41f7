/*
 * Ellipse element built on the circle element; it reads its settings from an XML node through an
 * XmlEllipse parser and works out its bounding box. ParseXmlNode builds and parses the XmlEllipse.
 * ReadXmlNodeFrom lets the circle base read its fields first and then sets DotCenter from the
 * parsed text. GetClientRectangle then uses DotCenter to decide whether X, Y is the centre of the
 * ellipse or its top-left corner.
 */
using System;
using System.Xml;
using System.Drawing;
using GoldPrinter.XmlParser;
namespace GoldPrinter.Element
{
    /// <summary>
    /// 橢圓類別
    /// </summary>
    public class GoldPrinterEllipse : GoldPrinterCircle
    {
        /// <summary>
        /// 橢圓建構子
        /// </summary>
        public GoldPrinterEllipse()
        {
        }

        /// <summary>
        /// 橢圓建構子
        /// </summary>
        /// <param name="element">XML節點</param>
        public GoldPrinterEllipse(XmlNode element)
            : base(element)
        {
        }

        /// <summary>
        /// 解析XML節點
        /// </summary>
        /// <param name="element">XML節點</param>
        /// <returns></returns>
        protected override XmlGoldPrinterElement ParseXmlNode(XmlNode element)
        {
            XmlEllipse tempEllipse = new XmlEllipse(element);
            tempEllipse.Parse();
            return tempEllipse;
        }

        /// <summary>
        /// 自 XML 節點讀取橢圓資料
        /// </summary>
        /// <param name="xmlShapeBase">XML 基礎節點</param>
        protected override void ReadXmlNodeFrom(XmlGoldPrinterElement xmlShapeBase)
        {
            base.ReadXmlNodeFrom(xmlShapeBase);
            XmlEllipse tempXmlEllipse = xmlShapeBase as XmlEllipse;
            // After trimming, only "true" in any letter case or "1" turns DotCenter on; any other
            // text, including an empty one, turns it off.
            if ((tempXmlEllipse.DotCenter.Trim().ToLower() == "true") ||
                (tempXmlEllipse.DotCenter.Trim() == "1"))
                this.DotCenter = true;
            else
                this.DotCenter = false;
        }

        /// <summary>
        /// 取得自己建立後所推得的橢圓的物件範圍
        /// </summary>
        /// <returns>范圍</returns>
        public override Rectangle GetClientRectangle()
        {
            Rectangle outRect = Rectangle.Empty;
            // Width and Height act as the two half-axes when the centre is dotted, and as the full
            // box size otherwise.
            int radiaX = this.Width;
            int radiaY = this.Height;
            if (this.DotCenter)
            {
                // X, Y is the centre here. For example, X=100, Y=50, Width=30 and Height=20 give a
                // box at (70,30) that is 60 wide and 40 high.
                outRect = new Rectangle(this.X - (radiaX), this.Y - (radiaY), 2 * radiaX, 2 * radiaY);
            }
            else
            {
                // X, Y is the top-left corner, and Width and Height are used as the box size
                // unchanged.
                outRect = new Rectangle(this.X, this.Y, radiaX, radiaY);
            }
            return outRect;
        }
    }
}
