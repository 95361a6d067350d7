using System;
using System.Windows.Forms;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class GetDataTests
	{
		/// <summary>
		/// Chooses "By status and date range" with the status and the dates, then Get Data
		/// </summary>
		static void ByStatus(Driver d, MainForm main, byte status, DateTime from, DateTime to)
		{
			d.OnUi(main, () =>
			{
				((RadioButton)Driver.Find(main, "radioButton2")).Checked = true;
				((ComboBox)Driver.Find(main, "comboBoxStatus")).SelectedValue = status;
				((DateTimePicker)Driver.Find(main, "dateFrom")).Value = from;
				((DateTimePicker)Driver.Find(main, "dateTo")).Value = to;
			});
			d.Click(main, "buttonGetData");
		}

		/// <summary>
		/// By week, only the checks of the ticked countries in that week come back
		/// </summary>
		[Fact]
		public void ByWeekGivesTheTickedCountriesChecksOfTheWeek()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.OnUi(main, () => ((CheckedListBox)Driver.Find(main, "checkedListBoxCountries")).SetItemChecked(1, false));
				d.GetWeek(main, 203);
				Assert.Equal("1009 1010 1011 1015 1016", d.Shown(main));
			}
		}

		/// <summary>
		/// By status and date range, the checks in the status whose last change is in the range
		/// </summary>
		[Fact]
		public void ByStatusAndDateRangeGivesTheChecksOfTheStatusInTheRange()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				ByStatus(d, main, 6, new DateTime(2011, 3, 10), new DateTime(2011, 3, 31));
				Assert.Equal("1003", d.WaitShown(main));
			}
		}

		/// <summary>
		/// No country, From after To and more than 93 days are refused with a message and
		/// nothing is asked of the server; 93 days are allowed
		/// </summary>
		[Fact]
		public void NoCountryFromAfterToAndMoreThan93DaysAreRefused()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.Click(main, "buttonNone");
				d.Click(main, "buttonGetData");
				Assert.StartsWith("No Country Selected:", d.Answer());
				d.Click(main, "buttonAll");
				ByStatus(d, main, 6, new DateTime(2011, 3, 31), new DateTime(2011, 3, 1));
				Assert.StartsWith("Invalid Dates:", d.Answer());
				ByStatus(d, main, 6, new DateTime(2010, 12, 27), new DateTime(2011, 3, 31));
				Assert.StartsWith("Invalid Date Range:", d.Answer());
				Assert.DoesNotContain("GetChecksByte", d.ServerLog.ToString());
				ByStatus(d, main, 6, new DateTime(2010, 12, 28), new DateTime(2011, 3, 31));
				Assert.Equal("1002 1003", d.WaitShown(main));
			}
		}
	}
}
