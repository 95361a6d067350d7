using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Xunit;

namespace Com.CalvaZa.RemotePayment.Tests
{
	public partial class Driver
	{
		/// <summary>
		/// Types into the grid's edit box (the filter bar cell clicked last) and releases the last key
		/// </summary>
		public void TypeInGrid(MainForm main, string text)
		{
			On(main, () =>
			{
				TextBox box = (TextBox)Field(Grid(main).TableControl, "EditBox");
				Assert.True(box.Visible, "the grid's edit box");
				box.Text = text;
				Keys key = text.Length > 0 ? (Keys)char.ToUpper(text[text.Length - 1]) : Keys.Back;
				return box.GetType().GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(key) });
			});
		}

		/// <summary>
		/// Does something on the form's thread and waits for it
		/// </summary>
		public void OnUi(Control c, Action a)
		{
			On(c, () => { a(); return 0; });
		}

		/// <summary>
		/// Waits until the grid shows checks, and gives their ids
		/// </summary>
		public string WaitShown(MainForm main)
		{
			Until(() => Shown(main).Length > 0, "checks in the grid");
			return Shown(main);
		}

		/// <summary>
		/// The ids of the checks the grid shows, in display order
		/// </summary>
		public string Shown(MainForm main)
		{
			return On(main, () =>
			{
				string ids = "";
				foreach (Element e in Grid(main).Table.DisplayElements)
					if (e.Kind == DisplayElementKind.Record && e.ParentTableDescriptor == Grid(main).TableDescriptor)
						ids += (ids.Length > 0 ? " " : "") + ((RecordRow)e).ParentRecord.GetValue("comstatusID");
				return ids;
			});
		}

		/// <summary>
		/// The number of the display rows of this kind of the expanded checks' detail tables
		/// </summary>
		public int CountRows(MainForm main, DisplayElementKind kind)
		{
			return On(main, () => Grid(main).Table.DisplayElements.FindAll(e => e.Kind == kind && e.ParentTableDescriptor != Grid(main).TableDescriptor).Count);
		}

		/// <summary>
		/// The colour the grid paints at the right of a cell
		/// </summary>
		public Color ColorAt(MainForm main, int row, int col)
		{
			return On(main, () =>
			{
				Control table = Grid(main).TableControl;
				Rectangle r = Grid(main).TableControl.CellRect(row, col);
				using (Bitmap b = new Bitmap(table.Width, table.Height))
				{
					table.DrawToBitmap(b, new Rectangle(Point.Empty, table.Size));
					return b.GetPixel(r.Right - 4, r.Y + 3);
				}
			});
		}
	}
}
