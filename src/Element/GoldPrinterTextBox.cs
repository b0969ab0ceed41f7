/*
 * Text box element: a label that can also draw a border around its box, with the border settings
 * held in a BorderFormat. ShowBorder starts true, and the default constructor sets a black border
 * colour, so a box built in code shows a border unless it is turned off. From XML, ParseXmlNode
 * yields a parsed XmlTextBox, and ReadXmlNodeFrom reads the label fields first, then the border
 * flag and format. Draw paints the border through a temporary GoldPrinterRectangle given this
 * element's info, then paints the text through the label's Draw.
 */
using System;
using System.Drawing;
using System.Xml;
using GoldPrinter.Drawing;
using GoldPrinter.XmlParser;
namespace GoldPrinter.Element
{
    /// <summary>
    /// 文字方塊資料類別
    /// </summary>
    public class GoldPrinterTextBox : GoldPrinterLabel
    {
        #region 成員變數

        /// <summary>
        /// 方塊的框線格式
        /// </summary>
        private BorderFormat _BorderFormat;
        #endregion
        #region 屬性設定

        /// <summary>
        /// 框線格式
        /// </summary>
        public BorderFormat BorderFormat
        {
            get { return this._BorderFormat; }
            set { this._BorderFormat = value; }
        }
        #endregion
        #region 屬性成員
        /// <summary>
        /// 取得或設定是否要顯示框線
        /// </summary>
        public bool ShowBorder
        {
            get { return _ShowBorder; }
            set
            {
                // As with Text, CallInvalidate runs only on a real change and before the new value
                // is stored.
                if (_ShowBorder != value)
                {
                    this.CallInvalidate();
                    _ShowBorder = value;
                }
            }
        }

        /// <summary>
        /// 是否要顯示框線
        /// </summary>
        private bool _ShowBorder = true;
        #endregion

        #region 函式成員

        /// <summary>
        /// 文字方塊建構子
        /// </summary>
        public GoldPrinterTextBox()
        {
            // The XML constructor does not run this one, so on that path the format is set only
            // when ReadXmlNodeFrom reads a shown border.
            _BorderFormat = new BorderFormat();
            _BorderFormat.BorderColor = Color.Black;
        }
        /// <summary>
        /// 文字方塊建構子
        /// </summary>
        /// <param name="text">方塊要顯示的文字</param>
        public GoldPrinterTextBox(string text)
            : this()
        {
            // Unlike the label's string constructor, this goes through the Text property, so
            // CallInvalidate runs when the new text differs from the current one.
            this.Text = text;
            // The box starts one line tall, sized to the default font's height.
            this.Height = this.TextFormat.Font.Height;
        }

        /// <summary>
        /// 文字方塊建構子
        /// </summary>
        /// <param name="element">XML 節點</param>
        public GoldPrinterTextBox(XmlNode element)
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
            XmlTextBox tempXmlTextBox = new XmlTextBox(element);
            tempXmlTextBox.Parse();
            return tempXmlTextBox;
        }

        /// <summary>
        /// 自 XML 節點讀取文字方塊資料
        /// </summary>
        /// <param name="xmlTextLabel">XML 文字標籤節點</param>
        protected override void ReadXmlNodeFrom(XmlGoldPrinterElement xmlTextLabel)
        {
            base.ReadXmlNodeFrom(xmlTextLabel);
            // Only an XmlTextBox carries border data; for any other parsed type the border
            // settings stay as they were.
            if (xmlTextLabel is XmlTextBox)
            {
                XmlTextBox tempXmlTextBox = xmlTextLabel as XmlTextBox;
                // An empty value counts as shown. Empty, "1" or "true" in any letter case, after
                // trimming, give a border and a new BorderFormat copied from the XML; anything
                // else, such as "0" or "false", hides the border and keeps the old format.
                if ((tempXmlTextBox.ShowBorder.Trim().ToLower() == "true") ||
                    (tempXmlTextBox.ShowBorder.Trim() == "1") ||
                    (tempXmlTextBox.ShowBorder.Trim() == ""))
                {
                    // The field is set directly, so reading from XML does not call CallInvalidate.
                    _ShowBorder = true;
                    _BorderFormat = new BorderFormat(tempXmlTextBox.BorderFormat);
                }
                else _ShowBorder = false;
            }
        }

        /// <summary>
        /// 畫出文字標籤
        /// </summary>
        /// <param name="g">要畫圖的 Graphics</param>
        /// <param name="rec">要畫圖的範圍</param>
        /// <returns>是否成功，成功則傳回 true，失敗則傳回 false</returns>
        public override bool Draw(Graphics g, Rectangle rec)
        {
            bool result = true;
            bool drawText = true;
            if (this._ShowBorder == true)
            {
                // A new rectangle element is made on each draw and handed this text box through
                // SetElementInfo, with the text box's border format.
                GoldPrinterRectangle borderRect = new GoldPrinterRectangle();
                borderRect.BorderFormat = this._BorderFormat;
                borderRect.SetElementInfo(this);
                result = borderRect.Draw(g, rec);
            }
            // Text that is null or only spaces is not drawn and counts as success, so a box with
            // only a border still returns true.
            if (this.Text != null && this.Text.Trim() != "") drawText = base.Draw(g, rec);
            // A failed border always gives false; otherwise the text result is returned. For
            // example, border true and text false gives false.
            return (result == false) ? false : drawText;
        }
        #endregion
    }
}
