using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Com.CalvaZa.RemotePayment.Properties;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.CalvaZa.RemotePayment.Tests
{
	/// <summary>
	/// Starts the server stand-in on a free loopback port, then the program through its own entry
	/// point on one STA thread, and drives its windows from the test thread as a user would.
	/// </summary>
	public partial class Driver : IDisposable
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		static Thread uiThread;
		Process server;
		ManualResetEvent ended = new ManualResetEvent(true);
		public Exception Crash;
		public readonly string Uri;
		public readonly string WorkDir;
		public readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

		public Driver(bool startServer = true)
		{
			if (uiThread == null)
			{
				uiThread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
				uiThread.SetApartmentState(ApartmentState.STA);
				uiThread.IsBackground = true;
				uiThread.Start();
			}
			WorkDir = Path.Combine(Path.GetTempPath(), "rp-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(WorkDir);
			Environment.CurrentDirectory = WorkDir;
			int port = FreePort();
			Uri = "http://127.0.0.1:" + port + "/RemotePaymentService.rem";
			if (startServer)
			{
				StartServer(port);
			}
			//Settings as a user leaves them after the first run, the version upgrade done
			Settings.Default.ApplicationVersion = typeof(Program).Assembly.GetName().Version.ToString();
			Settings.Default.ConnectionStringDemo = Uri;
			Settings.Default.ConnectionStringLive = Uri;
			Settings.Default.LiveModeActive = false;
			Settings.Default.ShowLocalCurrency = true;
			Settings.Default.CheckReportId = "ExampleCheck";
			Settings.Default.StartCheck = 1000;
			Settings.Default.DefaultUICulture = "";
		}

		static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		void StartServer(int port)
		{
			string exe = Path.Combine(BinDir, "..", "..", "..", "stubs", "RemotePaymentServer", "bin", "Debug", "RemotePaymentServer.exe");
			server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port)
			{
				UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(exe)
			});
			server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (ServerLog) ServerLog.AppendLine(e.Data); };
			server.BeginOutputReadLine();
			Until(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, "the server to listen");
		}

		/// <summary>
		/// The server goes away, as when the network fails
		/// </summary>
		public void StopServer()
		{
			server.Kill();
			server.WaitForExit();
		}

		public readonly System.Text.StringBuilder ServerLog = new System.Text.StringBuilder();

		/// <summary>
		/// Starts the program as the user does, through Main
		/// </summary>
		public void Start()
		{
			//As in a new process, no handler of an earlier run's program is left
			typeof(Application).GetField("ThreadException", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			ended.Reset();
			queue.Add(() =>
			{
				try
				{
					typeof(Program).Assembly.EntryPoint.Invoke(null, null);
				}
				catch (Exception ex)
				{
					Crash = ex;
				}
				finally
				{
					ended.Set();
				}
			});
		}

		public bool Ended(int ms = 20000)
		{
			return ended.WaitOne(ms);
		}

		public static void Until(Func<bool> condition, string what, int ms = 30000)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!condition())
			{
				if (sw.ElapsedMilliseconds > ms)
				{
					throw new TimeoutException("Waited for " + what);
				}
				Thread.Sleep(50);
			}
		}

		public Form FindForm(string typeName)
		{
			try
			{
				Form found = null;
				foreach (Form f in Application.OpenForms)
				{
					if (f.Visible && f.GetType().Name == typeName)
						found = f;
				}
				return found;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		public string OpenForms()
		{
			string names = "";
			try
			{
				foreach (Form f in Application.OpenForms)
					names += f.GetType().Name + (f.Visible ? " " : "(hidden) ");
			}
			catch (InvalidOperationException) { }
			return names + (Crash == null ? "" : Crash.ToString());
		}

		public Form WaitForm(string typeName)
		{
			Form f = null;
			try
			{
				Until(() => (f = FindForm(typeName)) != null || (ended.WaitOne(0) && Crash != null), typeName);
			}
			catch (TimeoutException)
			{
				throw new TimeoutException("Waited for " + typeName + "; open: " + OpenForms() + (ended.WaitOne(0) ? " (ended)" : "") + "\nServer: " + ServerLog);
			}
			Assert.Null(Crash);
			return f;
		}

		/// <summary>
		/// Waits for the message box, presses the button and returns the box's title and text
		/// </summary>
		public string Answer(string button = "OK")
		{
			Form box = WaitForm("MessageBoxForm");
			string text = box.Text + ": " + Field(box, "msgbox_text");
			foreach (Button b in (Button[])Field(box, "buttons"))
			{
				if (b != null && b.Text == button)
				{
					Do(box, () => b.PerformClick());
					Until(() => !box.Visible, "the message box to close");
					return text;
				}
			}
			throw new InvalidOperationException("No " + button + " on " + text);
		}

		public static object Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		/// <summary>
		/// Runs on the form's thread and gives the result
		/// </summary>
		public T On<T>(Control c, Func<T> f)
		{
			IAsyncResult r = c.BeginInvoke(f);
			if (!r.AsyncWaitHandle.WaitOne(30000))
				throw new TimeoutException("The program does not answer; open: " + OpenForms());
			return (T)c.EndInvoke(r);
		}

		/// <summary>
		/// Does something on the form's thread without waiting, as a click that opens a dialog must
		/// </summary>
		public void Do(Control c, Action a)
		{
			//As for a real click, an exception goes to the ThreadException handler, and a repaint
			//after the action lets a modal loop see a DialogResult set by it
			c.BeginInvoke((Action)(() =>
			{
				try
				{
					a();
				}
				catch (Exception ex)
				{
					Application.OnThreadException(ex);
				}
				c.FindForm().Invalidate();
			}));
			Thread.Sleep(100);
		}

		public static Control Find(Control parent, string name)
		{
			Control[] found = parent.Controls.Find(name, true);
			Assert.True(found.Length > 0, name + " on " + parent.Name);
			return found[0];
		}

		public void Type(Form f, string name, string text)
		{
			On(f, () => Find(f, name).Text = text);
		}

		public void Click(Form f, string name)
		{
			Do(f, () => ((Button)Find(f, name)).PerformClick());
		}

		/// <summary>
		/// Clicks the menu, toolbar or context menu item with this text (without its &amp;)
		/// </summary>
		public void Menu(Control owner, string text)
		{
			ToolStripItem item = On(owner, () => FindItem(owner, text));
			Assert.True(item != null, text);
			Assert.True(On(owner, () => item.Enabled), text + " enabled");
			Do(owner, () => item.PerformClick());
		}

		public ToolStripItem FindItem(Control owner, string text)
		{
			ToolStripItem found = null;
			foreach (Control c in owner.Controls)
			{
				ToolStrip strip = c as ToolStrip;
				found = found ?? (strip != null ? FindItem(strip.Items, text) : FindItem(c, text));
			}
			MainForm main = owner as MainForm;
			ToolStrip popup = main == null ? null : (ToolStrip)Field(Field(main, "popupMenu"), "strip");
			return found ?? (popup == null ? null : FindItem(popup.Items, text));
		}

		static ToolStripItem FindItem(ToolStripItemCollection items, string text)
		{
			foreach (ToolStripItem i in items)
			{
				if (i.Text != null && i.Text.Replace("&", "") == text)
					return i;
				ToolStripDropDownItem sub = i as ToolStripDropDownItem;
				ToolStripItem found = sub == null ? null : FindItem(sub.DropDownItems, text);
				if (found != null)
					return found;
			}
			return null;
		}

		public static GridGroupingControl Grid(MainForm main)
		{
			return (GridGroupingControl)Field(main, "mainGrid");
		}

		/// <summary>
		/// The display row of the check with this id
		/// </summary>
		public int RowOf(MainForm main, int comstatusId)
		{
			return On(main, () =>
			{
				GridTable table = Grid(main).Table;
				for (int i = 0; i < table.DisplayElements.Count; i++)
				{
					Element e = table.DisplayElements[i];
					if (e.Kind == DisplayElementKind.Record && e.ParentTableDescriptor == Grid(main).TableDescriptor && (int)((RecordRow)e).ParentRecord.GetValue("comstatusID") == comstatusId)
						return i;
				}
				return -1;
			});
		}

		/// <summary>
		/// A mouse click on a cell of the grid, through the grid's own mouse handling
		/// </summary>
		public void ClickCell(MainForm main, int row, int col, MouseButtons button = MouseButtons.Left)
		{
			Do(main, () =>
			{
				Control table = Grid(main).TableControl;
				Rectangle r = Grid(main).TableControl.CellRect(row, col);
				MouseEventArgs e = new MouseEventArgs(button, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
				foreach (string name in new string[] { "OnMouseDown", "OnMouseUp" })
					table.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { e });
			});
		}

		public void SelectCheck(MainForm main, int comstatusId)
		{
			ClickCell(main, RowOf(main, comstatusId), 2);
		}

		/// <summary>
		/// Chooses the week and gets its checks of the ticked countries
		/// </summary>
		public void GetWeek(MainForm main, int week)
		{
			On(main, () => ((ComboBox)Find(main, "comboBoxWeeks")).SelectedValue = week);
			Click(main, "buttonGetData");
			Until(() => On(main, () => Grid(main).Table.Records.Count > 0 && (int)Grid(main).Table.Records[0].GetValue("commissionID") == week), "the checks of week " + week);
		}

		/// <summary>
		/// Logs on with a user of the server's data and waits for the main window
		/// </summary>
		public MainForm LogOn(string user = "admin", string password = "admin123")
		{
			Start();
			Form logOn = WaitForm("LogOnForm");
			Type(logOn, "textBoxUserName", user);
			Type(logOn, "textBoxPassword", password);
			Click(logOn, "buttonOK");
			MainForm main = (MainForm)WaitForm("MainForm");
			Assert.Contains("Demo", Answer());
			return main;
		}

		/// <summary>
		/// Ends the program as a user would: answers what it asks and closes what is open
		/// </summary>
		public void Dispose()
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!ended.WaitOne(200) && sw.ElapsedMilliseconds < 30000)
			{
				Form top = null;
				try
				{
					foreach (Form f in Application.OpenForms)
						if (f.Visible) top = f;
				}
				catch (InvalidOperationException) { }
				if (top != null && top.GetType().Name == "MessageBoxForm")
				{
					Button[] buttons = (Button[])Field(top, "buttons");
					Button yes = Array.Find(buttons, b => b != null && (b.Text == "Yes" || b.Text == "OK"));
					Do(top, () => yes.PerformClick());
				}
				else if (top != null)
				{
					top.BeginInvoke((Action)(() => top.Close()));
				}
				Thread.Sleep(300);
			}
			if (server != null && !server.HasExited)
			{
				server.Kill();
				server.WaitForExit();
			}
			Environment.CurrentDirectory = BinDir;
		}
	}
}
