using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public partial class Driver
	{
		/// <summary>
		/// Gets the week's checks again from the server, then gives the checks' State
		/// </summary>
		public string Fetch(MainForm main, int week, params int[] ids)
		{
			object old = On(main, () => Grid(main).DataSource);
			On(main, () => ((ComboBox)Find(main, "comboBoxWeeks")).SelectedValue = week);
			Click(main, "buttonGetData");
			Until(() => On(main, () => Grid(main).DataSource != old), "the checks of week " + week + " again");
			return State(main, ids);
		}

		/// <summary>
		/// State, reason and transaction of each check as the grid has them: "6/1/1001 7/5/"
		/// </summary>
		public string State(MainForm main, params int[] ids)
		{
			return string.Join(" ", ids.Select(id =>
			{
				DataRow r = Row(main, id);
				return r["commissionPayStateID"] + "/" + r["stateChangeReasonID"] + "/" + r["transactionID"];
			}));
		}

		public DataRow Row(MainForm main, int id)
		{
			return On(main, () => ((DataTable)Grid(main).DataSource).Rows.Find(id));
		}

		/// <summary>
		/// Right-clicks the check and chooses the context menu item once the selection shows it
		/// </summary>
		public void Context(MainForm main, int id, string text)
		{
			ClickCell(main, RowOf(main, id), 2, MouseButtons.Right);
			Until(() => On(main, () => FindItem(main, text).Available), "the context menu's " + text);
			Menu(main, text);
		}

		/// <summary>
		/// Expands the check and clicks the add button at the left of its detail caption
		/// </summary>
		public void ClickAdd(MainForm main, int id)
		{
			int row = RowOf(main, id);
			ClickCell(main, row, 0);
			Do(main, () =>
			{
				Control table = Grid(main).TableControl;
				Rectangle r = Grid(main).TableControl.CellRect(row + 1, 1);
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + 10, r.Y + r.Height / 2, 0);
				foreach (string name in new string[] { "OnMouseDown", "OnMouseUp" })
					table.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { e });
			});
		}

		/// <summary>
		/// The texts of the pages that the print preview shows
		/// </summary>
		public string[] Pages(Form preview)
		{
			return On(preview, () => Find(preview, "crystalReportViewer").Controls.Cast<Control>().Select(c => c.Text).ToArray());
		}

		/// <summary>
		/// Presses the button with this text on a form whose buttons have no known names (Mono's own dialogs)
		/// </summary>
		public void Press(Form f, string text)
		{
			Button b = On(f, () => Find(f).OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == text));
			Assert.True(b != null, text + " on " + f.GetType().Name);
			Do(f, () => b.PerformClick());
		}

		static Control[] Find(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Find(c))).ToArray();
		}
	}
}
