using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Com.CalvaZa.RemotePayment.Common;
using Com.CalvaZa.RemotePayment.Properties;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class StartTests
	{
		/// <summary>
		/// Settings are upgraded after a version change, and with no connection strings the
		/// Options dialog opens before the logon; what is entered there is saved
		/// </summary>
		[Fact]
		public void FirstRunAsksForTheConnectionsBeforeTheLogOn()
		{
			using (Driver d = new Driver())
			{
				Settings.Default.ConnectionStringDemo = "";
				Settings.Default.ApplicationVersion = "0.9";
				Settings.Default.Save();
				d.Start();
				Assert.Contains("No Connections Defined", d.Answer());
				Form options = d.WaitForm("OptionsForm");
				d.Type(options, "textBoxLive", d.Uri);
				d.Type(options, "textBoxDemo", d.Uri);
				d.Click(options, "buttonOK");
				d.WaitForm("LogOnForm");
				Assert.Equal(d.Uri, Settings.Default.ConnectionStringDemo);
				Assert.Equal(typeof(Program).Assembly.GetName().Version.ToString(), Settings.Default.ApplicationVersion);
			}
		}

		/// <summary>
		/// A second instance is refused while the first runs
		/// </summary>
		[Fact]
		public void ASecondInstanceIsRefused()
		{
			using (Driver d = new Driver(false))
			{
				d.Start();
				d.WaitForm("LogOnForm");
				Thread second = new Thread(() => new Program().Dispose());
				second.SetApartmentState(ApartmentState.STA);
				second.Start();
				Assert.Contains("already running", d.Answer());
				Assert.True(second.Join(10000));
			}
		}

		/// <summary>
		/// About shows the version
		/// </summary>
		[Fact]
		public void AboutShowsTheVersion()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.Menu(main, "About...");
				Assert.Contains(typeof(Program).Assembly.GetName().Version.ToString(), d.Answer());
			}
		}

		/// <summary>
		/// Exit asks first; No keeps the window, Yes ends the program and saves the settings
		/// </summary>
		[Fact]
		public void ExitAsksAndSavesTheSettings()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.Menu(main, "Exit");
				Assert.Contains("exit", d.Answer("No"));
				Assert.True(d.On(main, () => main.Visible));
				Settings.Default.StartCheck = 4321;
				d.Menu(main, "Exit");
				d.Answer("Yes");
				Assert.True(d.Ended());
				Settings.Default.Reload();
				Assert.Equal(4321, Settings.Default.StartCheck);
			}
		}

		/// <summary>
		/// A maintenance exception gives a warning; other errors a message with the HTML
		/// stripped; both are logged through the embedded logging.config
		/// </summary>
		[Fact]
		public void UnhandledErrorsAreShownAndLogged()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.Do(main, () => { throw new SystemMaintenanceException("down"); });
				Assert.Contains("maintenance", d.Answer());
				d.Do(main, () => { throw new InvalidOperationException("<html><body><style>p {}</style><b>Server</b>&nbsp;&lt;busy&gt;</body></html>"); });
				string shown = d.Answer();
				Assert.Contains("Server <busy>", shown);
				Assert.DoesNotContain("<b>", shown);
				Assert.DoesNotContain("{}", shown);
				log4net.LogManager.Shutdown();
				Assert.Contains("Thread exception", File.ReadAllText(Path.Combine(d.BinDir, "RemotePayment.log")));
			}
		}
	}
}
