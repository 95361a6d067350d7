using System;
using System.Data;
using System.Globalization;
using CrystalDecisions.CrystalReports.Engine;
using Com.CalvaZa.RemotePayment.ReportInterface;

namespace Com.CalvaZa.RemotePayment.ExampleCheckReport
{
	/// <summary>
	/// The example check layout, as the Options dialog lists it.
	/// </summary>
	public class ExampleCheck : IReport
	{
		public string Id
		{
			get { return "ExampleCheck"; }
		}

		public string ReportType
		{
			get { return "Check"; }
		}

		public object CreateInstance()
		{
			return new ExampleCheckReport();
		}
	}

	/// <summary>
	/// One check a page: date, payee and address, the amount in the check's currency and in words.
	/// </summary>
	public class ExampleCheckReport : ReportClass
	{
		protected override string FormatPage(DataRow check, DataSet data)
		{
			CultureInfo culture = new CultureInfo(check["commissionCulture"].ToString());
			DateTime checkDate = (DateTime)data.Tables["Parameters"].Rows[0]["CheckDate"];
			return String.Format(culture,
				"{0,60:d}\n\nPay to the order of: {1}\n                    {2}\n                    {3} {4}\n\n{5,60:c}\n{6}",
				checkDate, check["agentname"], check["address1"], check["city"], check["region"],
				check["AmtNative"], check["AmtWordsNative"]);
		}
	}
}
