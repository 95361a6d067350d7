using System.Windows.Forms;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class LogOnTests
	{
		/// <summary>
		/// Job 3: a wrong password is refused and the dialog stays; the right one opens the main window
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
	}
}
