using System.Windows.Forms;
using Syncfusion.Grouping;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class AdjustmentTests
	{
		/// <summary>
		/// Fills the input dialog and presses OK
		/// </summary>
		static Form Fill(Driver d, string amount, string description, string email, string password)
		{
			Form input = d.WaitForm("InputForm");
			d.Type(input, "textBoxAmount", amount);
			d.Type(input, "textBoxDescription", description);
			d.Type(input, "textBoxUserName", email);
			d.Type(input, "textBoxPassword", password);
			d.Click(input, "buttonOK");
			return input;
		}

		static string Check(Driver d, MainForm main, int comstatusId)
		{
			return d.On(main, () =>
			{
				Syncfusion.Grouping.Record r = Driver.Grid(main).Table.Records.Find(x => (int)x.GetValue("comstatusID") == comstatusId);
				return r.GetValue("amount") + " " + r.GetValue("AmtNative") + " " + r.GetValue("AmountWords") + " / " + r.GetValue("AmtWordsNative");
			});
		}

		/// <summary>
		/// The add button of a check's details opens the input dialog; the amount (in the
		/// check's currency), description and an authorizing user's e-mail and password give the
		/// check its new amounts and words and a new "manual adjustment" line
		/// </summary>
		[Fact]
		public void TheAddButtonAddsAManualAdjustmentLine()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.ClickAdd(main, 1012);
				Fill(d, "120.50", "Missing bonus", "admin@calvaza.com", "admin123");
				Driver.Until(() => d.FindForm("InputForm") == null, "the input dialog to close");
				Assert.Equal("169.25 2039.46 One hundred sixty-nine and 25/100 USD / Two thousand thirty-nine and 46/100 MXN", Check(d, main, 1012));
				int row = d.RowOf(main, 1012);
				Assert.Equal(3, d.CountRows(main, DisplayElementKind.Record));
				string line = "";
				for (int col = 1; col <= 4; col++)
					line += d.On(main, () => Driver.Grid(main).TableControl.GetTableViewStyleInfo(row + 5, col).Text) + "|";
				Assert.Equal("1|Missing bonus|$120.50|manual adjustment|", line);
				Driver.Until(() => d.ServerLog.ToString().Contains("InsertCheckItem(1012, 10.00, Missing bonus, admin@calvaza.com"), "the server's InsertCheckItem");
			}
		}

		/// <summary>
		/// The input dialog's checks: OK with empty fields marks them all and keeps the
		/// dialog; a zero amount is refused alone
		/// </summary>
		[Fact]
		public void EmptyFieldsAndAZeroAmountAreRefused()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.ClickAdd(main, 1009);
				Form input = Fill(d, "", "", "", "");
				Assert.StartsWith("Invalid Input:", d.Answer());
				ErrorProvider errors = (ErrorProvider)Driver.Field(input, "errorProvider");
				System.Func<string, string> error = name => d.On(input, () => errors.GetError(Driver.Find(input, name)));
				Assert.NotEmpty(error("textBoxAmount"));
				Assert.NotEmpty(error("textBoxPassword"));
				Fill(d, "0", "Missing bonus", "admin@calvaza.com", "admin123");
				Assert.StartsWith("Invalid Input:", d.Answer());
				Assert.NotEmpty(error("textBoxAmount"));
				Assert.Empty(error("textBoxPassword"));
				Assert.True(d.FindForm("InputForm") == input);
				d.Click(input, "buttonCancel");
				Driver.Until(() => d.FindForm("InputForm") == null, "the input dialog to close");
				Assert.DoesNotContain("InsertCheckItem", d.ServerLog.ToString());
			}
		}

		/// <summary>
		/// An amount out of the check's range (-105) gives the maximum and minimum and the
		/// dialog stays; a wrong authorization gives the server's message; a printed check takes
		/// no lines
		/// </summary>
		[Fact]
		public void AnAmountOutOfRangeOrAWrongUserIsRefused()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.ClickAdd(main, 1009);
				Form input = Fill(d, "600", "Missing bonus", "admin@calvaza.com", "admin123");
				string message = d.Answer();
				Assert.StartsWith("Amount Out of Range:", message);
				Assert.Contains("Maximum amount: 500", message);
				Assert.Contains("Minimum amount: -239.15", message);
				Assert.True(d.FindForm("InputForm") == input);
				Fill(d, "5", "Missing bonus", "admin@calvaza.com", "wrong");
				Assert.Equal("Error: The e-mail or password of the authorizing user is wrong.", d.Answer());
				Driver.Until(() => d.FindForm("InputForm") == null, "the input dialog to close");
				Assert.StartsWith("239.15 239.15", Check(d, main, 1009));
				d.GetWeek(main, 202);
				d.ClickAdd(main, 1003);
				Assert.StartsWith("Check Already Printed:", d.Answer());
			}
		}
	}
}
