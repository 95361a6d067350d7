/*
 * Adds three commands to the host, each of which reads the checks the host reports as selected,
 * calls the host, and puts the result both in the log and in a message box. Every handler goes
 * through the host field, so the host must be set before any command runs. The balance and pay
 * commands act only on the first selected check, which they get from GetSelectedCheck; it warns
 * the user and stops the command when nothing is selected.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Com.CalvaZa.RemotePayment.Common;
using Com.CalvaZa.RemotePayment.PluginInterface;

namespace Com.CalvaZa.RemotePayment.ExamplePlugin
{
	/// <summary>
	/// An example plug-in: a command in the main menu, one on the toolbar and one in the grid's context menu
	/// </summary>
	public class ExamplePlugin : IPlugin
	{
		private ArrayList commands = new ArrayList();
		private ImageList iconList = new ImageList();
		/// <summary>
		/// Set by the host after construction; a command run before that would dereference null.
		/// </summary>
		private IPluginHost host;

		public ExamplePlugin()
		{
			//One blank placeholder icon for all the commands
			iconList.Images.Add(new Bitmap(16, 16));
			commands.Add(new Command("Total of Selected Checks", new EventHandler(Total_Click), true, false, false, 0));
			commands.Add(new Command("eWallet Balance", new EventHandler(Balance_Click), false, true, false, 0));
			commands.Add(new Command("Pay to eWallet", new EventHandler(Pay_Click), false, false, true, 0));
		}

		public string Name
		{
			get { return "Example"; }
		}

		public ArrayList Commands
		{
			get { return commands; }
		}

		public IPluginHost Host
		{
			get { return host; }
			set { host = value; }
		}

		public ImageList IconList
		{
			get { return iconList; }
		}

		/// <summary>
		/// The first selected check, or null after telling the user to select one
		/// </summary>
		private DataRow GetSelectedCheck()
		{
			DataSet ds = host.GetSelectedChecks();
			// A null data set and an empty first table both count as no selection; the code takes
			// it that a returned set has at least one table.
			if (ds == null || ds.Tables[0].Rows.Count == 0)
			{
				host.ShowWarningMessage("Please select a check first.", "Example");
				return null;
			}
			return ds.Tables[0].Rows[0];
		}

		private void Total_Click(object sender, EventArgs e)
		{
			DataSet ds = host.GetSelectedChecks();
			int count = (ds == null) ? 0 : ds.Tables[0].Rows.Count;
			// Compute is skipped when nothing is selected, because the Sum of no rows comes back
			// as DBNull. For example, amounts 12.50 and 7.25 give "2 checks selected, total 19.75
			// USD".
			object total = (count == 0) ? 0m : ds.Tables[0].Compute("Sum(amount)", null);
			string message = count + " checks selected, total " + String.Format("{0:0.00}", total) + " USD";
			host.LogInfo(message, null);
			host.ShowInfoMessage(message, "Example");
		}

		private void Balance_Click(object sender, EventArgs e)
		{
			DataRow check = GetSelectedCheck();
			if (check != null)
			{
				DataTable accounts = host.GetEwalletAccounts((int)check["agentID"]);
				// Only the agent's first account is asked for, and in its own currency.
				if (accounts == null || accounts.Rows.Count == 0)
				{
					host.ShowInfoMessage("The agent has no eWallet account.", "Example");
					return;
				}
				TransactionInfo info = host.GetAccountBalance((int)accounts.Rows[0]["accountId"], accounts.Rows[0]["currency"].ToString());
				string message = "eWallet " + accounts.Rows[0]["accountId"] + " balance: " + info.Amount + " " + accounts.Rows[0]["currency"];
				host.LogInfo(message, null);
				host.ShowInfoMessage(message, "Example");
			}
		}

		private void Pay_Click(object sender, EventArgs e)
		{
			DataRow check = GetSelectedCheck();
			if (check != null)
			{
				// The check's comstatusID is what the service takes as the commission id.
				TransactionInfo info = host.PayCommissionToEwalletAccount((int)check["comstatusID"]);
				// On failure the service's own message is shown as it is.
				string message = info.Success ? "Paid " + info.Amount + " into the eWallet, transaction " + info.TransactionId : info.Message;
				host.LogInfo(message, null);
				host.ShowInfoMessage(message, "Example");
			}
		}
	}
}
