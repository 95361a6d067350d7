// Stand-in for Crystal Reports: the Windows Forms viewer, which shows the report's pages as text,
// one after the other.
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : FlowLayoutPanel
	{
		private object reportSource;

		public CrystalReportViewer()
		{
			FlowDirection = FlowDirection.TopDown;
			WrapContents = false;
			AutoScroll = true;
			BackColor = SystemColors.AppWorkspace;
		}

		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				reportSource = value;
				Controls.Clear();
				ReportClass report = value as ReportClass;
				// Any source that is not a ReportClass, such as a report file path, shows no pages
				// here, unlike Crystal Reports, which loads it.
				int pages = report == null ? 0 : report.FormatEngine.GetLastPageNumber(null);
				for (int i = 1; i <= pages; i++)
				{
					Label page = new Label();
					page.BackColor = Color.White;
					page.BorderStyle = BorderStyle.FixedSingle;
					page.Font = new Font(FontFamily.GenericMonospace, 9F);
					page.Margin = new Padding(10);
					page.Size = new Size(560, 220);
					page.Text = report.GetPageText(i) + "\n\nPage " + i + " of " + pages;
					Controls.Add(page);
				}
			}
		}
	}
}
