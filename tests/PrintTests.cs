using System;
using System.Windows.Forms;
using Com.CalvaZa.RemotePayment.Properties;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class PrintTests
	{
		/// <summary>
		/// Print shows the ready checks in the preview, one page each, from the number after the
		/// last one used; Print Selected only the selected; with none ready a warning
		/// </summary>
		[Fact]
		public void PrintShowsTheReadyChecksInThePreview()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.Menu(main, "Expand All");
				d.Click(main, "buttonPrint");
				PrintForm preview = (PrintForm)d.WaitForm("PrintForm");
				Assert.Equal(1001, d.On(preview, () => preview.FirstCheckNumber));
				string[] pages = d.Pages(preview);
				Assert.Equal(8, pages.Length);
				Assert.Contains("John Smith", pages[0]);
				d.Click(preview, "buttonClose");
				Driver.Until(() => !d.On(main, () => preview.Visible), "the preview to close");
				d.SelectCheck(main, 1012);
				d.Click(main, "buttonPrintSelected");
				Form selected = d.WaitForm("PrintForm");
				Assert.Contains("Juan Pérez", Assert.Single(d.Pages(selected)));
				d.Click(selected, "buttonClose");
				d.GetWeek(main, 202);
				d.Click(main, "buttonPrint");
				Assert.Contains("Nothing to Print", d.Answer());
			}
		}

		/// <summary>
		/// CloneChecks' filter: of a selection mixing states only the ready checks are
		/// printed
		/// </summary>
		[Fact]
		public void PrintSelectedTakesOnlyTheReadyChecks()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.Context(main, 1009, "Mark Verified");
				d.Answer("Yes");
				d.Answer();
				d.Menu(main, "Select All");
				d.Click(main, "buttonPrintSelected");
				string[] pages = d.Pages(d.WaitForm("PrintForm"));
				Assert.Equal(7, pages.Length);
				Assert.DoesNotContain(pages, p => p.Contains("John Smith"));
			}
		}

		/// <summary>
		/// Print in the preview, then the print dialog; the checks are numbered from the first
		/// number, printed, and sent when the user says all came out
		/// </summary>
		[Fact]
		public void SentToThePrinterTheChecksAreNumberedAndSent()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.Click(main, "buttonPrint");
				Form preview = d.WaitForm("PrintForm");
				d.Click(preview, "buttonPrint");
				Form dialog = d.WaitForm("DialogForm");
				d.Press(dialog, "OK");
				Assert.Contains("Last check number: 1008", d.Answer("Yes"));
				Assert.Contains("Transfer Checks", d.Answer());
				Assert.Equal("6/1/1001 6/1/1008", d.Fetch(main, 203, 1009, 1016));
				Assert.Equal(1008, Settings.Default.StartCheck);
			}
		}

		/// <summary>
		/// When not all came out, the checks from the number the user gives on stay ready, the
		/// others are sent printed
		/// </summary>
		[Fact]
		public void ChecksFromTheFailedNumberOnStayReady()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.Click(main, "buttonPrint");
				d.Click(d.WaitForm("PrintForm"), "buttonPrint");
				d.Press(d.WaitForm("DialogForm"), "OK");
				Assert.Contains("Last check number: 1008", d.Answer("No"));
				Form number = d.WaitForm("CheckNumberForm");
				NumericUpDown box = (NumericUpDown)Driver.Find(number, "numericUpDownNumber");
				Assert.Equal(1008m, d.On(number, () => box.Value));
				d.On(number, () => box.Value = 1005);
				d.Click(number, "buttonOK");
				Assert.Contains("Transfer Checks", d.Answer());
				Assert.Equal("6/1/1001 6/1/1004 1/11/ 1/11/", d.Fetch(main, 203, 1009, 1012, 1013, 1016));
				Assert.Equal(1004, Settings.Default.StartCheck);
			}
		}

		/// <summary>
		/// Closing the preview without printing puts the checks back as ready, reason 9, on the
		/// server
		/// </summary>
		[Fact]
		public void ClosingThePreviewPutsTheChecksBack()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.Click(main, "buttonPrint");
				d.Click(d.WaitForm("PrintForm"), "buttonClose");
				Assert.Equal("1/9/ 1/9/", d.Fetch(main, 203, 1009, 1016));
			}
		}
	}
}
