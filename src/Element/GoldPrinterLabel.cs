/*
 * Text label element that holds a string and a TextFormat and draws them with a DrawLabel inside
 * its own X, Y, Width, Height box. It can be built empty, from a string, or from an XML node. For
 * XML, ParseXmlNode produces a parsed XmlLabel, and ReadXmlNodeFrom copies its text and format
 * after the base element has read its shared fields. Setting Text through the property calls
 * CallInvalidate before the new value is stored, while setting TextFormat does not.
 */
using System.Drawing;
using System.Xml;
using GoldPrinter.Drawing;
using GoldPrinter.XmlParser;
namespace GoldPrinter.Element
{
    /// <summary>
    /// 文字標籤類別
    /// </summary>
    /// <remarks>文字標籤的基本的實作類別</remarks>
    public class GoldPrinterLabel : GoldPrinterElement
    {
        #region 成員變數
        /// <summary>
        /// 要顯示的文字
        /// </summary>
        private string _Text;

        /// <summary>
        /// 文字的格式
        /// </summary>
        private TextFormat _TextFormat;
        #endregion

        #region 屬性設定
        /// <summary>
        /// 要顯示的文字
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set
            {
                // Invalidation happens only when the text really changes, so assigning an equal
                // string does nothing; CallInvalidate runs before the field is updated.
                if (this._Text != value)
                {
                    this.CallInvalidate();
                    this._Text = value;
                }
            }
        }

        /// <summary>
        /// 文字的格式
        /// </summary>
        public TextFormat TextFormat
        {
            get { return this._TextFormat; }
            set { this._TextFormat = value; }
        }
        #endregion

        #region 函式成員

        /// <summary>
        /// 文字標籤類別建構子
        /// </summary>
        public GoldPrinterLabel()
        {
            // Both code-built constructors get a default format here, so the string constructor
            // can read its Font straight away.
            this._TextFormat = new TextFormat();
        }
        /// <summary>
        /// 文字標籤類別建構子
        /// </summary>
        /// <param name="text">要設定的文字內容</param>
        public GoldPrinterLabel(string text)
            : this()
        {
            // The field is written directly, so building from a string does not call
            // CallInvalidate.
            this._Text = text;
            // The label starts one line tall, sized to the default font's height.
            this.Height = this._TextFormat.Font.Height;
        }

        /// <summary>
        /// 文字標籤類別建構子
        /// </summary>
        /// <param name="element">XML 節點</param>
        public GoldPrinterLabel(XmlNode element)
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
            XmlLabel tempXmlLabel = new XmlLabel(element);
            tempXmlLabel.Parse();
            return tempXmlLabel;
        }

        /// <summary>
        /// 自 XML 節點讀取文字元件資料
        /// </summary>
        /// <param name="xmlTextLabel">XML 文字標籤節點</param>
        protected override void ReadXmlNodeFrom(XmlGoldPrinterElement xmlTextLabel)
        {
            base.ReadXmlNodeFrom(xmlTextLabel);
            // The parsed element is read as an XmlTextLabel. Text and format go straight into the
            // fields, so no invalidation is triggered, and the format becomes a new TextFormat
            // made from the parsed one, replacing any default.
            XmlTextLabel tempXmlTextLabel = xmlTextLabel as XmlTextLabel;
            this._Text = tempXmlTextLabel.Text;
            this._TextFormat = new TextFormat(tempXmlTextLabel.TextFormat);
        }

        /// <summary>
        /// 畫出文字標籤
        /// </summary>
        /// <param name="g">要畫圖的 Graphics</param>
        /// <param name="rec">要畫圖的範圍</param>
        /// <returns>是否成功，成功則傳回 true，失敗則傳回 false</returns>
        public override bool Draw(Graphics g, Rectangle rec)
        {
            // The drawing box is taken from the element's own position and size.
            Rectangle tRect = new Rectangle(this.X, this.Y, this.Width, this.Height);
            DrawLabel tDraw = new DrawLabel(g, tRect, this._Text);
            tDraw.TextFormat = this._TextFormat;
            // The success flag from DrawLabel.Draw is passed back unchanged.
            bool rval = tDraw.Draw();
            tDraw = null;
            return rval;
        }

        #endregion //函式成員
    }
}
