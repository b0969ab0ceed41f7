namespace GoldPrinter
{
	/// <summary>
	/// 模板与数据的打印方式
	/// </summary>
	public enum TemplatePrintFlags
	{
		/// <summary>
		/// 打印模板，数据接在模板文字之后
		/// </summary>
		TemplateOverPrintData,
		/// <summary>
		/// 只打印数据(按数据偏移量)，不打印模板中的图形
		/// </summary>
		TemplateUsePrintData,
		/// <summary>
		/// 只打印模板，不打印数据
		/// </summary>
		TemplateNoPrintData
	}
}
