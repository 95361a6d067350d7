using System.Drawing;
using System.Windows.Forms;
using Com.CalvaZa.RemotePayment.Properties;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class BrowseTests
	{
		/// <summary>
		/// The culture and text a cell is drawn with
		/// </summary>
		static string Cell(Driver d, MainForm main, int row, int col)
		{
			return d.On(main, () =>
			{
				GridStyleInfo s = Driver.Grid(main).TableControl.GetTableViewStyleInfo(row, col);
				return (s.CultureInfo == null ? "" : s.CultureInfo.Name + " ") + s.Text;
			});
		}

		static string Total(Driver d, MainForm main)
		{
			return Cell(d, main, d.On(main, () => Driver.Grid(main).Table.DisplayElements.Count - 1), 13);
		}

		/// <summary>
		/// The shown context commands and the enabled Void and Reset buttons
		/// </summary>
		static string Commands(Driver d, MainForm main)
		{
			return d.On(main, () =>
			{
				string s = "";
				foreach (string n in new string[] { "Void", "Reset", "Reissue", "MarkVerified" })
					s += ((BarItem)Driver.Field(main, "barItem" + n)).Visible ? n + " " : "";
				foreach (string n in new string[] { "Void", "Reset" })
					s += Driver.Find(main, "button" + n).Enabled ? n.ToLower() + " " : "";
				return s.Trim();
			});
		}

		/// <summary>
		/// Expand All and Collapse All show and hide each check's detail lines (also after
		/// a second fetch), Select All and Clear Selection select all checks and none
		/// </summary>
		[Fact]
		public void ExpandCollapseSelectAllAndClear()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.GetWeek(main, 203);
				d.Menu(main, "Expand All");
				Assert.Equal(8, d.CountRows(main, DisplayElementKind.Caption));
				Assert.Equal(13, d.CountRows(main, DisplayElementKind.Record));
				d.Menu(main, "Collapse All");
				Assert.Equal(0, d.CountRows(main, DisplayElementKind.Record));
				d.Menu(main, "Select All");
				Assert.Equal(8, d.On(main, () => Driver.Grid(main).Table.SelectedRecords.Count));
				d.Menu(main, "Clear Selection");
				Assert.Equal(0, d.On(main, () => Driver.Grid(main).Table.SelectedRecords.Count));
			}
		}

		/// <summary>
		/// Text typed in a column's filter bar cell shows the checks whose column starts with it
		/// </summary>
		[Fact]
		public void FilterBarShowsTheChecksWhoseColumnStartsWithTheText()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.ClickCell(main, 1, 3);
				d.TypeInGrid(main, "P");
				Assert.Equal("1003 1004", d.Shown(main));
				d.TypeInGrid(main, "Pr");
				Assert.Equal("1003", d.Shown(main));
				d.TypeInGrid(main, "'");
				Assert.Equal("", d.Shown(main));
			}
		}

		/// <summary>
		/// The filter joins the columns' texts, an emptied cell drops its column, and new
		/// data starts unfiltered
		/// </summary>
		[Fact]
		public void FilterJoinsTwoColumnsAndDropsAnEmptiedOne()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				d.ClickCell(main, 1, 3);
				d.TypeInGrid(main, "P");
				d.ClickCell(main, 1, 6);
				d.TypeInGrid(main, "1024");
				Assert.Equal("1003", d.Shown(main));
				d.ClickCell(main, 1, 3);
				d.TypeInGrid(main, "");
				Assert.Equal("1003 1006 1008", d.Shown(main));
				d.GetWeek(main, 203);
				Assert.Equal(8, d.On(main, () => Driver.Grid(main).Table.FilteredRecords.Count));
			}
		}

		/// <summary>
		/// Edit > Find... opens the find dialog; Find Next there and in the menu moves to the
		/// next cell that holds the text
		/// </summary>
		[Fact]
		public void FindAndFindNextMoveToTheMatches()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.Menu(main, "Find...");
				Form find = d.WaitForm("GridFindReplaceDialog");
				d.On(find, () => ((TextBox)Driver.Field(find, "findText")).Text = "Monterrey");
				d.Press(find, "Find Next");
				System.Func<string> current = () => d.On(main, () => Driver.Grid(main).Table.CurrentRecord.GetValue("comstatusID") + " " + Driver.Grid(main).TableControl.CurrentCell.ColIndex);
				Assert.Equal("1012 11", current());
				d.Menu(main, "Find Next");
				Assert.Equal("1012 16", current());
				d.Menu(main, "Find Next");
				Assert.Equal("1013 16", current());
			}
		}

		/// <summary>
		/// The total row sums the shown checks, formatted as currency
		/// </summary>
		[Fact]
		public void TotalRowSumsTheShownChecks()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				Assert.Equal("$5,194.26", Total(d, main));
				d.ClickCell(main, 1, 1);
				d.TypeInGrid(main, "101");
				Assert.Equal("$4,955.11", Total(d, main));
				//A first check of a culture the machine does not know totals in US dollars
				d.OnUi(main, () => ((System.Data.DataRowView)Driver.Grid(main).Table.Records[0].GetData()).Row["commissionCulture"] = "xx-XX");
				Assert.Equal("$4,955.11", Total(d, main));
			}
		}

		/// <summary>
		/// Checks are drawn in the colour of their state: printed green, voided yellow, on
		/// hold red, others plain
		/// </summary>
		[Fact]
		public void RowsAreColouredByState()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 202);
				Assert.Equal(Color.LightGreen.ToArgb(), d.ColorAt(main, d.RowOf(main, 1003), 3).ToArgb());
				Assert.Equal(Color.White.ToArgb(), d.ColorAt(main, d.RowOf(main, 1004), 3).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), d.ColorAt(main, d.RowOf(main, 1005), 3).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), d.ColorAt(main, d.RowOf(main, 1006), 3).ToArgb());
			}
		}

		/// <summary>
		/// Amounts and detail lines in the check's own currency and culture; with local
		/// currency off, the amount in US dollars
		/// </summary>
		[Fact]
		public void AmountsInTheCheckCurrencyOrInUsDollars()
		{
			foreach (bool local in new bool[] { true, false })
			{
				using (Driver d = new Driver())
				{
					Settings.Default.ShowLocalCurrency = local;
					MainForm main = d.LogOn();
					d.GetWeek(main, 203);
					int row = d.RowOf(main, 1012);
					Assert.Equal("en-US $239.15", Cell(d, main, d.RowOf(main, 1009), 13));
					Assert.Equal(local ? "es-MX $1,918.96" : "en-US $159.25", Cell(d, main, row, 13));
					d.ClickCell(main, row, 0);
					Assert.Equal(local ? "es-MX $1,617.71" : "es-MX $134.25", Cell(d, main, row + 3, 3));
				}
			}
		}

		/// <summary>
		/// The commands of a selected check's state: 1 reissue and mark verified, 3 void and
		/// reset, 6 void, 7 reset and reissue, 9 reset, others none; more checks only withdraw Void
		/// </summary>
		[Fact]
		public void TheSelectedCheckStateGivesItsCommands()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.SelectCheck(main, 1009);
				Assert.Equal("Reissue MarkVerified", Commands(d, main));
				d.GetWeek(main, 202);
				foreach (string c in new string[] { "1006 Void Reset void reset", "1003 Void void", "1005 Reset Reissue reset", "1008 Reset reset", "1004" })
				{
					d.SelectCheck(main, int.Parse(c.Substring(0, 4)));
					Assert.Equal(c, c.Substring(0, 4) + (" " + Commands(d, main)).TrimEnd());
				}
				d.SelectCheck(main, 1006);
				d.Menu(main, "Select All");
				Assert.Equal("Reset reset", Commands(d, main));
				d.Menu(main, "Clear Selection");
				Assert.Equal("", Commands(d, main));
			}
		}
	}
}
