/*
 * Base for template XML parsers, which are split into a construction step and a Parse step. The
 * attribute and child-node helpers tolerate a null node, so a parser can be built for an optional
 * child without checking it first. Parsed and ParseChildNodes construct and parse in one call.
 * Static helpers load an XML file's root element and convert color strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace GoldPrinter.XmlParser
{
	/// <summary>
	/// 模板XML节点解析的基类。构造时只保存节点，Parse时才读取；节点为null时所有值读作""。
	/// </summary>
	public abstract class XmlParserBase
	{
		#region 字段
		private XmlNode _XmlNode;
		#endregion

		#region 属性
		/// <summary>
		/// 要解析的XML节点
		/// </summary>
		public XmlNode XmlNode{get{return this._XmlNode;}}
		#endregion

		#region 方法
		public XmlParserBase(XmlNode xmlNode)
		{
			this._XmlNode=xmlNode;
		}

		/// <summary>
		/// 读取节点中的各项值
		/// </summary>
		public abstract void Parse();

		/// <summary>
		/// 取与属性同名的XML属性值，没有时返回""
		/// </summary>
		protected string GetAttribute(string name)
		{
			XmlAttribute attribute=GetAttributeNode(name);
			if(attribute==null) return "";
			return attribute.Value;
		}

		/// <summary>
		/// 取与属性同名的XML属性，没有时返回null
		/// </summary>
		protected XmlAttribute GetAttributeNode(string name)
		{
			// Attributes is null for nodes that are not elements, such as text or comments, so
			// both checks are needed.
			if(this._XmlNode==null || this._XmlNode.Attributes==null) return null;
			return this._XmlNode.Attributes[name];
		}

		/// <summary>
		/// 取与属性同名的子节点，没有时返回null
		/// </summary>
		protected XmlNode GetChildNode(string name)
		{
			if(this._XmlNode==null) return null;
			// The indexer returns the first direct child element with this name, or null; deeper
			// descendants are not searched.
			return this._XmlNode[name];
		}

		/// <summary>
		/// 解析后返回该对象，例如 Parsed(new XmlTextFormat(GetChildNode("TextFormat")))
		/// </summary>
		protected static T Parsed<T>(T parser) where T:XmlParserBase
		{
			// Parse runs before the return, so a caller never receives an unparsed parser.
			parser.Parse();
			return parser;
		}

		/// <summary>
		/// 解析指定路径下的各子节点，没有时返回空列表
		/// </summary>
		protected List<T> ParseChildNodes<T>(string xpath,Converter<XmlNode,T> create) where T:XmlParserBase
		{
			List<T> parsers=new List<T>();
			if(this._XmlNode!=null)
				foreach(XmlNode node in this._XmlNode.SelectNodes(xpath))
					parsers.Add(Parsed(create(node)));
			return parsers;
		}

		/// <summary>
		/// 读取XML文件，返回其根节点
		/// </summary>
		public static XmlNode SelectRootNode(string xmlFileName)
		{
			XmlDocument xmlDocument=new XmlDocument();
			// A missing file or malformed XML makes Load throw, and no root is returned.
			xmlDocument.Load(xmlFileName);
			return xmlDocument.DocumentElement;
		}

		/// <summary>
		/// 由颜色名称或#RRGGBB得到颜色
		/// </summary>
		public static Color GetColorFrom(string color)
		{
			// Surrounding whitespace is removed first. FromHtml also accepts the short #RGB form,
			// so "#F00" gives the same red as "#FF0000".
			return ColorTranslator.FromHtml(color.Trim());
		}
		#endregion
	}
}
