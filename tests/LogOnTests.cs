using System.Windows.Forms;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class LogOnTests
	{
		/// <summary>
		/// A wrong password is refused and the dialog stays; the right one opens the main window
		/// </summary>
		[Fact]
		public void WrongPasswordKeepsTheDialogThenTheRightOneLogsOn()
		{
			using (Driver d = new Driver())
			{
				d.Start();
				Form logOn = d.WaitForm("LogOnForm");
				d.Type(logOn, "textBoxUserName", "admin");
				d.Type(logOn, "textBoxPassword", "wrong");
				d.Click(logOn, "buttonOK");
				Assert.Contains("password is wrong", d.Answer());
				Assert.True(d.WaitForm("LogOnForm") == logOn);
				d.Type(logOn, "textBoxPassword", "admin123");
				d.Click(logOn, "buttonOK");
				d.WaitForm("MainForm");
				Assert.Contains("demo mode", d.Answer());
			}
		}

		/// <summary>
		/// Cancel asks whether to quit; No keeps the dialog, Yes ends the program
		/// </summary>
		[Fact]
		public void CancelAsksWhetherToQuit()
		{
			using (Driver d = new Driver())
			{
				d.Start();
				Form logOn = d.WaitForm("LogOnForm");
				d.Click(logOn, "buttonCancel");
				d.Answer("No");
				Assert.True(d.WaitForm("LogOnForm") == logOn);
				d.Click(logOn, "buttonCancel");
				d.Answer("Yes");
				Assert.True(d.Ended());
			}
		}

		/// <summary>
		/// A user without countries is refused and the program ends
		/// </summary>
		[Fact]
		public void AUserWithoutRightsIsRefused()
		{
			using (Driver d = new Driver())
			{
				d.Start();
				Form logOn = d.WaitForm("LogOnForm");
				d.Type(logOn, "textBoxUserName", "guest");
				d.Type(logOn, "textBoxPassword", "guest");
				d.Click(logOn, "buttonOK");
				Assert.Contains("Insufficient Rights", d.Answer());
				Assert.True(d.Ended());
				Assert.Null(d.FindForm("MainForm"));
			}
		}
	}
}
