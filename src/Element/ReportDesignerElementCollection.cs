/*
 * Typed list of report designer elements built on CollectionBase; Add, Remove and the indexer go
 * through the inner list, and reading casts each item back to the element interface.
 */
using System.Collections;
namespace GoldPrinter.Element{
	/// <summary>
	/// A collection of report designer elements.
	/// </summary>
	public class ReportDesignerElementCollection:CollectionBase {
		public void Add(IReportDesignerElement element) {
			List.Add(element);
		}

		public void Remove(IReportDesignerElement element) {
			List.Remove(element);
		}
		//默认属性
		public  IReportDesignerElement this[int index] { 
			get { 
				return (IReportDesignerElement)List[index];
			} 
			set { 
				List[index]=value; 
			} 
		}
	}
}
