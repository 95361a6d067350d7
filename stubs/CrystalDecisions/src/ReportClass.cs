// Stand-in for Crystal Reports: the report engine's report, which lays out one page for each row of
// its data's first table, and prints to no device.
using System;
using System.Data;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
	public abstract class ReportClass
	{
		private DataSet data;
		private FormatEngine formatEngine;
		private PrintOptions printOptions = new PrintOptions();

		protected ReportClass()
		{
			formatEngine = new FormatEngine(this);
		}

		public FormatEngine FormatEngine
		{
			get { return formatEngine; }
		}

		public PrintOptions PrintOptions
		{
			get { return printOptions; }
		}

		public void SetDataSource(DataSet dataSet)
		{
			data = dataSet;
		}

		public void Close()
		{
			data = null;
		}

		internal int PageCount
		{
			get { return data == null || data.Tables.Count == 0 ? 0 : data.Tables[0].Rows.Count; }
		}

		/// <summary>
		/// The text of a page (1-based), laid out by the report from its row.
		/// </summary>
		internal string GetPageText(int pageNumber)
		{
			return FormatPage(data.Tables[0].Rows[pageNumber - 1], data);
		}

		/// <summary>
		/// Lays out the page of one row of the first table; data holds the other tables.
		/// </summary>
		protected abstract string FormatPage(DataRow row, DataSet data);

		/// <summary>
		/// Stands in for the printer device: the page range must lie within the report, nothing is printed.
		/// </summary>
		public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
		{
			if (nCopies < 1 || startPageN < 1 || endPageN < startPageN || endPageN > PageCount)
			{
				throw new ArgumentOutOfRangeException("startPageN", "Pages " + startPageN + "-" + endPageN + " are not within the report's " + PageCount + " pages.");
			}
		}
	}

	public class FormatEngine
	{
		private ReportClass report;

		internal FormatEngine(ReportClass report)
		{
			this.report = report;
		}

		public int GetLastPageNumber(ReportPageRequestContext reqContext)
		{
			return report.PageCount;
		}
	}

	public class PrintOptions
	{
		private string printerName = "";
		private PaperOrientation paperOrientation;

		public string PrinterName
		{
			get { return printerName; }
			set { printerName = value; }
		}

		public PaperOrientation PaperOrientation
		{
			get { return paperOrientation; }
			set { paperOrientation = value; }
		}
	}
}
