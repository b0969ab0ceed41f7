using System;
using System.Data;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// 由数据源、字段取数据项的文本，并按格式串格式化
	/// </summary>
	public sealed class DataSrcDataFldHelper
	{
		/// <summary>
		/// 取数据集中指定表(表名为空时取第一个表)指定行的字段值
		/// </summary>
		public static string GetDataText(DataSet dataSet,string dataSource,string dataField,int row)
		{
			DataTable table;
			if(dataSource==null || dataSource.Trim()=="")
				table=dataSet.Tables[0];
			else
				table=dataSet.Tables[dataSource.Trim()];
			return table.Rows[row][dataField].ToString();
		}

		/// <summary>
		/// 将值作为日期时间按格式串格式化，例如 "2026-12-18" 按 "yyyy年MM月dd日" 得 "2026年12月18日"
		/// </summary>
		public static string GetDateTimeFormat(string value,string format)
		{
			return DateTime.Parse(value).ToString(format);
		}

		/// <summary>
		/// 将值作为数字按格式串格式化，例如 "1234.5" 按 "N2" 得 "1,234.50"
		/// </summary>
		public static string GetNumberFormat(string value,string format)
		{
			return decimal.Parse(value).ToString(format);
		}
	}
}
