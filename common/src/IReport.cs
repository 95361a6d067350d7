namespace Com.CalvaZa.RemotePayment.ReportInterface
{
	/// <summary>
	/// A report plug-in loaded from the Reports folder
	/// </summary>
	public interface IReport
	{
		string Id { get; }
		/// <summary>
		/// "Check" for the check layouts
		/// </summary>
		string ReportType { get; }
		/// <summary>
		/// A new instance of the report (a Crystal Reports ReportClass)
		/// </summary>
		object CreateInstance();
	}
}
