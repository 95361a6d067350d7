/*
 * Tests the plug-in host in two ways. The first is through the example plug-in's menu and context
 * commands, clicked as a user would. The second calls the host directly, after digging it out of
 * the main window's bar manager by reflection. A second class stops the server mid-run and reads
 * tempcheck.dat to see which changes were kept and in what order. Each test builds its own Driver,
 * so the server, work directory and settings start fresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Com.CalvaZa.RemotePayment.Common;
using Com.CalvaZa.RemotePayment.PluginInterface;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public class PluginHostTests
	{
		/// <summary>
		/// The host the program hands to the plug-ins it loaded
		/// </summary>
		static IPluginHost HostOf(MainForm main)
		{
			MainFrameBarManager manager = (MainFrameBarManager)Driver.Field(main, "mainFrameBarManager");
			BarItem item = manager.Items.Find(i => i.Text == "Total of Selected Checks");
			// Read as a field, the Click event gives its backing delegate; only its first
			// subscriber is followed to the plug-in.
			EventHandler click = (EventHandler)Driver.Field(item, "Click");
			//The item's handler wraps the command's handler, a method of the plug-in
			return ((IPlugin)((Delegate)click.GetInvocationList()[0].Target).Target).Host;
		}

		/// <summary>
		/// The example plug-in's commands call back through the host: selected checks,
		/// eWallet balance and payment, each answer shown
		/// </summary>
		[Fact]
		public void PluginCommandsWorkThroughTheHost()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				d.SelectCheck(main, 1010);
				d.Menu(main, "Total of Selected Checks");
				// Check 1010's amount, 240.80, is paid below, so the balance must rise from 143.10
				// to 143.10 + 240.80 = 383.90.
				Assert.Contains("1 checks selected, total 240.80 USD", d.Answer());
				d.Menu(main, "eWallet Balance");
				Assert.Contains("eWallet 9001 balance: 143.10 USD", d.Answer());
				// The right-click selects the row, and that selection is what the context command
				// pays.
				d.ClickCell(main, d.RowOf(main, 1010), 2, MouseButtons.Right);
				d.Menu(main, "Pay to eWallet");
				Assert.Contains("Paid 240.80 into the eWallet", d.Answer());
				d.Menu(main, "eWallet Balance");
				Assert.Contains("balance: 383.90 USD", d.Answer());
			}
		}

		/// <summary>
		/// The host's look-ups, reloads in three forms and eWallet account calls
		/// </summary>
		[Fact]
		public void HostLooksUpReloadsAndOpensAccounts()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				IPluginHost host = HostOf(main);
				d.OnUi(main, () => host.GetChecks(new int[] { 5001 }, new int[] { 203 }));
				Assert.Equal(1, d.On(main, () => host.GetAllChecks().Tables[0].Rows.Count));
				d.OnUi(main, () => host.GetChecks(202, "US"));
				Assert.Equal(3, d.On(main, () => host.GetAllChecks().Tables[0].Rows.Count));
				Assert.Equal(1004, d.On(main, () => (int)host.GetOriginalRowByAgentWeek(5002, 202)["comstatusID"]));
				// Check 1009 belongs to week 203, but the last reload asked for week 202, so the
				// look-up finds nothing.
				Assert.Null(d.On(main, () => host.GetOriginalRowById(1009)));
				d.OnUi(main, () => host.GetChecks(new List<int> { 201 }));
				// Reason lookup codes are resolved against the data set's fourth table, the one
				// holding the reasons' descriptions.
				Assert.Equal("Voided by user", d.On(main, () => host.GetOriginalRowById(1002).Table.DataSet.Tables[3].Select("stateChangeReasonID=" + host.StateReasonLookup("VOID"))[0]["descript"]));
				// An unknown code gives 0 rather than an error.
				Assert.Equal(0, d.On(main, () => (int)host.StateReasonLookup("it's")));
				Assert.Equal(201, d.On(main, () => host.GetSelectedWeek()));
				Assert.Equal(DateTime.Today, d.On(main, () => host.GetCheckDate()));
				DataRow agent = d.On(main, () => host.GetAgentInfoForNewEwalletAccount(5001).Tables[0].Rows[0]);
				TransactionInfo created = d.On(main, () => host.CreateEWalletAccount(5001, 1, "", (string)agent["firstName"], (string)agent["lastName"],
					null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "USD", false, 0, null, null, null, null, null, null));
				Assert.True(created.Success, created.Message);
				Assert.Equal(1, d.On(main, () => host.AssignCardToAgent(5001, "4000999988887777")));
				Assert.Equal("4000999988887777", d.On(main, () => host.GetEwalletAccounts(5001).Rows[0]["cardNumber"]));
				// A card already assigned to agent 5001 is refused for another agent with -1.
				Assert.Equal(-1, d.On(main, () => host.AssignCardToAgent(5006, "4000999988887777")));
			}
		}
	}

	public class OfflineTests
	{
		/// <summary>
		/// With the server gone, each change is kept in tempcheck.dat after what is there
		/// </summary>
		[Fact]
		public void ChangesAreKeptWhenTheServerIsUnreachable()
		{
			using (Driver d = new Driver())
			{
				MainForm main = d.LogOn();
				d.GetWeek(main, 203);
				// The grid keeps the week 203 rows it already fetched, so the checks can still be
				// changed with the server gone.
				d.StopServer();
				foreach (int id in new int[] { 1009, 1010 })
				{
					d.ClickCell(main, d.RowOf(main, id), 2, MouseButtons.Right);
					d.Menu(main, "Mark Verified");
					// Each change needs three answers: the confirmation, the transfer notice, and
					// the error when the server cannot be reached.
					d.Answer("Yes");
					Assert.Contains("Transfer Checks", d.Answer());
					Assert.Contains("Transfer Error", d.Answer());
				}
				using (FileStream fs = File.OpenRead(Path.Combine(d.WorkDir, "tempcheck.dat")))
				{
					CheckInfo[] kept = (CheckInfo[])new BinaryFormatter().Deserialize(fs);
					// The order 1009 then 1010 shows that the second change is appended after the
					// first.
					Assert.Equal(new int[] { 1009, 1010 }, Array.ConvertAll(kept, c => c.ComStatusId));
					Assert.Equal(9, kept[1].StateId);
					// The driver leaves live mode off, so the kept change is tagged for demo mode.
					Assert.False(kept[1].LiveMode);
				}
			}
		}
	}
}
