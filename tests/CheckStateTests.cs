using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class CheckStateTests
	{
		/// <summary>
		/// Void on a printed check, confirmed, makes it voided (reason 5) on the server
		/// </summary>
		[Fact]
		public void VoidSendsTheCheckVoided()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.SelectCheck(main, 1003);
				d.Click(main, "buttonVoid");
				Assert.Contains("Void Check: Do you want to void the check of agent 5001?", d.Answer("Yes"));
				Assert.Contains("Transfer Checks", d.Answer());
				Assert.Equal("7/5/", d.Fetch(main, 202, 1003));
			}
		}

		/// <summary>
		/// Reset on a check on hold, confirmed, makes it ready to print (reason 4) on the server
		/// </summary>
		[Fact]
		public void ResetSendsTheCheckReady()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.SelectCheck(main, 1006);
				d.Click(main, "buttonReset");
				Assert.Contains("Reset Check", d.Answer("Yes"));
				Assert.Contains("Transfer Checks", d.Answer());
				Assert.Equal("1/4/", d.Fetch(main, 202, 1006));
			}
		}

		/// <summary>
		/// Reissue of a voided check offers the reasons allowed for state 5; the chosen reason and
		/// adjustment give it state 4, a new amount and a new detail line, here and on the server
		/// </summary>
		[Fact]
		public void ReissueAdjustsTheCheck()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.Context(main, 1005, "Reissue...");
				Form reissue = d.WaitForm("ReissueForm");
				ComboBox reasons = (ComboBox)Driver.Find(reissue, "comboBoxReasons");
				Assert.Equal("Lost in the mail,Damaged,Wrong amount", d.On(reissue, () => string.Join(",", reasons.Items.Cast<DataRowView>().Select(v => v["descript"]))));
				d.On(reissue, () => reasons.SelectedValue = (short)3);
				d.Type(reissue, "textBoxAdjustment", "6.30");
				//The sign button keeps the check's number format on a machine whose own is another
				d.OnUi(reissue, () =>
				{
					CultureInfo own = Thread.CurrentThread.CurrentCulture;
					Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
					try
					{
						((Button)Driver.Find(reissue, "buttonPlusMinus")).PerformClick();
					}
					finally
					{
						Thread.CurrentThread.CurrentCulture = own;
					}
				});
				d.Type(reissue, "textBoxAdjDescription", "Fee");
				d.Click(reissue, "buttonOK");
				Driver.Until(() => d.State(main, 1005) == "4/6/", "the reissued check");
				DataRow row = d.Row(main, 1005);
				Assert.Equal(70m, row["AmtNative"]);
				Assert.Equal("Fee", row.GetChildRows("CheckDetail")[1]["lineDesc"]);
				Assert.Equal("4/3/", d.Fetch(main, 202, 1005));
				Assert.Equal(70m, d.Row(main, 1005)["AmtNative"]);
			}
		}

		/// <summary>
		/// The reissue adjustment stays within plus and minus the check's amount; Cancel
		/// sends nothing
		/// </summary>
		[Fact]
		public void ReissueAdjustmentIsBoundByTheCheckAmount()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.Context(main, 1005, "Reissue...");
				Form reissue = d.WaitForm("ReissueForm");
				d.Type(reissue, "textBoxAdjustment", "76.31");
				d.Type(reissue, "textBoxAdjustment", "-76.31");
				Assert.Equal("0", d.On(reissue, () => Driver.Find(reissue, "textBoxAdjustment").Text));
				d.Type(reissue, "textBoxAdjustment", "-76.30");
				Assert.Equal("-76.30", d.On(reissue, () => Driver.Find(reissue, "textBoxAdjustment").Text));
				d.Click(reissue, "buttonCancel");
				Assert.Equal("7/5/", d.Fetch(main, 202, 1005));
			}
		}

		/// <summary>
		/// Mark Verified on a ready check, confirmed, makes it verified on the server
		/// </summary>
		[Fact]
		public void MarkVerifiedSendsTheCheckVerified()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.Context(main, 1009, "Mark Verified");
				Assert.Contains("Mark Verified", d.Answer("Yes"));
				Assert.Contains("Transfer Checks", d.Answer());
				Assert.Equal("9/6/", d.Fetch(main, 203, 1009));
			}
		}

		/// <summary>
		/// View History shows a check's state changes read-only, the latest first; a check
		/// without any gives a message
		/// </summary>
		[Fact]
		public void ViewHistoryShowsTheStateChanges()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.Context(main, 1005, "View History...");
				Form history = d.WaitForm("ViewHistoryForm");
				DataGridView grid = (DataGridView)Driver.Find(history, "dataGridViewHistory");
				Assert.Equal("True 2 Voided", d.On(history, () => grid.ReadOnly + " " + grid.Rows.Count + " " + grid.Rows[0].Cells["stateDescription"].Value));
				d.Click(history, "buttonClose");
				d.GetWeek(main, 203);
				d.Context(main, 1009, "View History...");
				Assert.Contains("No History", d.Answer());
			}
		}

		/// <summary>
		/// Finalize names the ticked countries it finalized up to the chosen week, then none;
		/// with no country ticked it asks for one
		/// </summary>
		[Fact]
		public void FinalizeNamesTheFinalizedCountries()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.On(main, () => ((ComboBox)Driver.Find(main, "comboBoxWeeks")).SelectedValue = 202);
				d.Click(main, "buttonFinalize");
				Assert.Contains(": Canada,finalized", d.Answer());
				d.On(main, () => ((ComboBox)Driver.Find(main, "comboBoxWeeks")).SelectedValue = 203);
				d.Click(main, "buttonFinalize");
				Assert.Contains("United States,Mexico,Canada,finalized", d.Answer());
				d.Click(main, "buttonFinalize");
				Assert.Contains("None of the countries are finalized", d.Answer());
				d.Click(main, "buttonNone");
				d.Click(main, "buttonFinalize");
				Assert.Contains("No country selected", d.Answer());
			}
		}

		/// <summary>
		/// The add button refuses a check that is already printed
		/// </summary>
		[Fact]
		public void NoItemIsAddedToAPrintedCheck()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.ClickAdd(main, 1003);
				Assert.Contains("Check Already Printed", d.Answer());
			}
		}
	}
}
