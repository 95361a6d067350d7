using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Com.CalvaZa.RemotePayment.Common;
using Com.CalvaZa.RemotePayment.Properties;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// Mode and currency in the status bar, the plug-in's commands in the main menu,
		/// toolbar and context menu, and printing enabled by the loaded check report
		/// </summary>
		[Fact]
		public void ShowsModePluginCommandsAndPrinting()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				string status = d.On(main, () => { string t = ""; foreach (ToolStripItem i in ((StatusStrip)Driver.Find(main, "statusStrip")).Items) t += i.Text + "|"; return t; });
				Assert.StartsWith("Demo|Local currency|", status);
				Assert.NotNull(d.On(main, () => d.FindItem(main, "Total of Selected Checks")));
				Assert.NotNull(d.On(main, () => d.FindItem(main, "eWallet Balance")));
				d.GetWeek(main, 203);
				Assert.True(d.On(main, () => Driver.Find(main, "buttonPrint").Enabled));
				d.ClickCell(main, d.RowOf(main, 1009), 2, MouseButtons.Right);
				Driver.Until(() => d.On(main, () => d.FindItem(main, "Pay to eWallet") != null), "the context menu");
			}
		}

		/// <summary>
		/// Updates kept in tempcheck.dat are sent at the start, those of the other
		/// mode are kept for it
		/// </summary>
		[Fact]
		public void PendingUpdatesOfTheModeAreSentAtTheStart()
		{
			using (Driver d = new Driver())
			{
				string file = Path.Combine(d.WorkDir, "tempcheck.dat");
				using (FileStream fs = File.Create(file))
				{
					new BinaryFormatter().Serialize(fs, new CheckInfo[] {
						new CheckInfo(1009, "", DateTime.MinValue, 9, 6, false),
						new CheckInfo(1010, "", DateTime.MinValue, 9, 6, true) });
				}
				MainForm main = d.LogOn();
				Assert.Contains("Pending Updates", d.Answer());
				d.GetWeek(main, 203);
				Assert.Equal("Verified", d.On(main, () => Driver.Grid(main).Table.Records[0].GetValue("stateDescription")));
				Assert.Equal("Ready to print", d.On(main, () => Driver.Grid(main).Table.Records[1].GetValue("stateDescription")));
				using (FileStream fs = File.OpenRead(file))
				{
					CheckInfo[] kept = (CheckInfo[])new BinaryFormatter().Deserialize(fs);
					Assert.Equal(1010, kept[0].ComStatusId);
					Assert.Single(kept);
				}
			}
		}

		/// <summary>
		/// Options changed in the main window take effect after a restart, and say so
		/// </summary>
		[Fact]
		public void OptionsChangedInTheMainWindowAskForARestart()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.Menu(main, "Options...");
				Form options = d.WaitForm("OptionsForm");
				Assert.True(d.On(options, () => ((RadioButton)Driver.Find(options, "radioButtonDemo")).Checked));
				d.On(options, () => ((CheckBox)Driver.Find(options, "checkBoxLocalCurrency")).Checked = false);
				d.Click(options, "buttonOK");
				Assert.Contains("Restart Required", d.Answer());
				Assert.False(Settings.Default.ShowLocalCurrency);
			}
		}
	}
}
