using System;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using Com.CalvaZa.RemotePayment.ReportInterface;
using Com.CalvaZa.Windows.Forms;
using Com.CalvaZa.RemotePayment.Common;
using Com.CalvaZa.RemotePayment.PluginInterface;
using System.Collections;



namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// A Windows Forms implementation of IRemotePaymentUI
	/// </summary>
	public class RemotePaymentUIWindows : IRemotePaymentUI, IDisposable
	{
		/// <summary>
		/// Each dialog is kept in a field after it closes, so the getters below can still read what
		/// the user entered. Until a dialog has been created, those getters return null, 0 or a
		/// fixed default.
		/// </summary>
		private MainForm mainForm = null;
		private LogOnForm logOnForm = null;
		private InputForm inputForm = null;
		private OptionsForm optionsForm = null;
		private CheckNumberForm checkNumberForm = null;
		private PrintForm printForm = null;
		private ReissueForm reissueForm = null;
		private Syncfusion.Windows.Forms.Tools.SplashControl splashControl;
		private Syncfusion.Windows.Forms.Tools.SplashPanel splashPanel1;
		private System.Windows.Forms.Label labelMain;

		private MessageBoxOptions options;
		/// <summary>
		/// Lets UIStarted be raised only once, even when Start builds a new main form that loads
		/// again. It is cleared only when UIStarted had a subscriber, so a form loaded while nobody
		/// listens leaves it set.
		/// </summary>
		private bool mainFormFirstStart = true;

		/// <summary>
		/// Event raised after the GUI was started up.
		/// </summary>
		public event EventHandler UIStarted;
		/// <summary>
		/// Event raised when the about dialog was requested.
		/// </summary>
		public event EventHandler AboutRequested;
		/// <summary>
		/// Event raised when the exit was requested.
		/// </summary>
		public event CancelEventHandler ExitRequested;
		/// <summary>
		/// Event raised to end the logon.
		/// </summary>
		public event CancelDialogEventHandler EndLogOnRequested;
		/// <summary>
		/// Event raised when start of new data request was pressed.
		/// </summary>
		public event EventHandler GetDataRequested;
		/// <summary>
		/// Event raised when a new check was requested.
		/// </summary>
		public event CheckEventHandler NewItemRequested;
		/// <summary>
		/// Event raised when a check void request was issued.
		/// </summary>
		public event CheckEventHandler VoidCheckRequested;
		/// <summary>
		/// Event raised when a to end the commission adjustment procedure was requested.
		/// </summary>
		public event CancelDialogEventHandler EndInputRequested;
		/// <summary>
		/// Event raised when the finalization of commissions was requested.
		/// </summary>
		public event EventHandler FinalizeRequested;
		/// <summary>
		/// Event raised when the printing was requested.
		/// </summary>
		public event EventHandler PrintRequested;
		/// <summary>
		/// Event raised when the printing of the selected item was requested.
		/// </summary>
		public event EventHandler PrintSelectedRequested;
		/// <summary>
		/// Event raised when the sending of checks to printer was requested.
		/// </summary>
		public event EventHandler SendToPrintRequested;
		/// <summary>
		/// Event raised when the printing process was closed.
		/// </summary>
		public event EventHandler PrintingClosed;
		/// <summary>
		/// Event raised when the commission history is requested.
		/// </summary>
		public event EventHandler ViewHistoryRequested;
		/// <summary>
		/// Event raised when a commission reset was requested.
		/// </summary>
		public event EventHandler ResetCommissionRequested;
		/// <summary>
		/// Event raised when the options edit mode was requested.
		/// </summary>
		public event EventHandler EditOptionsRequested;
		/// <summary>
		/// Event raised when a check or a commission reissue was requested.
		/// </summary>
		public event EventHandler ReissueRequested;
		/// <summary>
		/// Event raised when a commission or check should be marked as verified.
		/// </summary>
		public event EventHandler MarkVerifiedRequested;


		/// <summary>
		/// Creates a new instance of the Windows ui.
		/// </summary>
		public RemotePaymentUIWindows()
		{
			// initialize the splash form
			this.labelMain = new System.Windows.Forms.Label();
			// The label fills the splash panel, and its Text is replaced on every ShowSplash call.
			// "Please wait" is only the text used until the first call.
			this.labelMain.BackColor = System.Drawing.Color.Transparent;
			this.labelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMain.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMain.Location = new System.Drawing.Point(0, 0);
			this.labelMain.Name = "labelMain";
			this.labelMain.Size = new System.Drawing.Size(200, 100);
			this.labelMain.TabIndex = 0;
			this.labelMain.Text = "Please wait";
			this.labelMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// splashPanel1
			// 
			this.splashPanel1 = new Syncfusion.Windows.Forms.Tools.SplashPanel();
			// Layout is suspended while the panel is configured and resumed without a forced
			// layout pass, as the panel is not shown yet.
			this.splashPanel1.SuspendLayout();
			this.splashPanel1.AnimationSpeed = 10;
			this.splashPanel1.AutoScroll = true;
			this.splashPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.HighlightText);
			this.splashPanel1.BorderType = Syncfusion.Windows.Forms.Tools.SplashBorderType.Dots;
			this.splashPanel1.Controls.Add(this.labelMain);
			this.splashPanel1.DesktopAlignment = Syncfusion.Windows.Forms.Tools.SplashAlignment.BottomRight;
			this.splashPanel1.DiscreetLocation = new System.Drawing.Point(0, 0);
			this.splashPanel1.Location = new System.Drawing.Point(464, 24);
			this.splashPanel1.Name = "splashPanel1";
			this.splashPanel1.ShowAnimation = true;
			this.splashPanel1.SuspendAutoCloseWhenMouseOver = false;
			this.splashPanel1.TabIndex = 33;
			this.splashPanel1.Text = "splashPanel1";
			this.splashPanel1.TimerInterval =5000;
			this.splashPanel1.ResumeLayout(false);
			
			// 
			// splashControl
			// 
			this.splashControl = new Syncfusion.Windows.Forms.Tools.SplashControl();
			// With AutoMode off, the splash never appears by itself; it is shown only through
			// ShowSplash.
			this.splashControl.AutoMode = false;
			// The custom panel holding labelMain is used instead of the control's built-in splash,
			// which is what lets ShowSplash set the text.
			this.splashControl.CustomSplashPanel = this.splashPanel1;
			this.splashControl.HostFormWindowState = System.Windows.Forms.FormWindowState.Normal;
			this.splashControl.TimerInterval = 60000;
			this.splashControl.UseCustomSplashPanel = true;
		}

		/// <summary>
		/// Starts the logon procedure for the user.
		/// </summary>
		public void LogOn()
		{
			// show the login dialog
			this.logOnForm = new LogOnForm();
			// ShowDialog blocks, so the handlers must be attached before it and detached after it
			// returns. The form stays referenced so GetUserName and GetPassword can read it after
			// the dialog closes.
			this.logOnForm.EndLogOnRequested += new CancelDialogEventHandler(loginForm_EndLoginRequested);
			this.logOnForm.EditOptionsRequested += new EventHandler(logOnForm_EditOptionsRequested);
			this.logOnForm.ShowDialog();
			this.logOnForm.EndLogOnRequested -= new CancelDialogEventHandler(loginForm_EndLoginRequested);
			this.logOnForm.EditOptionsRequested -= new EventHandler(logOnForm_EditOptionsRequested);
		}

		/// <summary>
		/// Options can be edited from the logon dialog before any main form exists. The request is
		/// passed on to the same EditOptionsRequested event the main form uses.
		/// </summary>
		private void logOnForm_EditOptionsRequested(object sender, EventArgs e)
		{
			if (this.EditOptionsRequested != null)
			{
				this.EditOptionsRequested(this, e);
			}
		}

		/// <summary>
		/// Gets the password which was eventually entered when logging in.
		/// </summary>
		/// <returns>The password.</returns>
		public string GetPassword()
		{
			if (this.logOnForm != null)
			{
				// Reads from the last logon form, even after it has been hidden or closed.
				return this.logOnForm.GetPassword();
			}
			return null;
		}

		/// <summary>
		/// Gets the user name which was eventually entered when logging in.
		/// </summary>
		/// <returns>The user name.</returns>
		public string GetUserName()
		{
			if (this.logOnForm != null)
			{
				return this.logOnForm.GetUserName();
			}
			return null;
		}

		/// <summary>
		/// Event raised when user has been validated.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="args">Dialog Event Args.</param>
		private void loginForm_EndLoginRequested(object sender, DialogResultEventArgs args)
		{
			if (this.EndLogOnRequested != null)
			{
				// The args are passed on unchanged, so a subscriber can cancel or set the dialog
				// result seen by the logon form.
				this.EndLogOnRequested(this, args);
			}
		}
		
		/// <summary>
		/// Starts the output of the GUI
		/// </summary>
		/// <param name="input">Data which has to be presented.</param>
		/// <param name="plugins">Plugins that implement IRemoteControl.</param>
		/// <param name="liveMode">Live DB or demo DB.</param>
		/// <param name="showLocalCurrency">Local currency or display in USD.</param>
		/// <param name="checkPrintingDisabled">Indicates whether printing in checks screen is disabled.</param>
		public void Start(DataSet input, ArrayList plugins, bool liveMode, bool showLocalCurrency, bool checkPrintingDisabled)
		{
			// show the main window
			this.mainForm = new MainForm(input, liveMode, showLocalCurrency, checkPrintingDisabled);
			// Plugins are registered before the form is shown, so they are in place when its Load
			// runs and UIStarted is raised.
			this.mainForm.RegisterPlugins(plugins);
			// All handlers are attached before the blocking ShowDialog, because the form raises
			// every request while it is open.
			this.mainForm.Load += new EventHandler(mainForm_Load);
			this.mainForm.Activated += new EventHandler(mainForm_Activated);
			this.mainForm.GetDataRequested += new EventHandler(mainForm_GetDataRequested);		
			this.mainForm.NewItemRequested += new CheckEventHandler(mainForm_NewItemRequested);
			this.mainForm.PrintRequested += new EventHandler(mainForm_PrintRequested);
			this.mainForm.PrintSelectedRequested += new EventHandler(mainForm_PrintSelectedRequested);
			this.mainForm.FinalizeRequested += new EventHandler(mainForm_FinalizeRequested);
			this.mainForm.ExitRequested += new CancelEventHandler(mainForm_ExitRequested);
			this.mainForm.AboutRequested += new EventHandler(mainForm_AboutRequested);
			this.mainForm.VoidCheckRequested += new CheckEventHandler(mainForm_VoidCheckRequested);
			this.mainForm.ViewHistoryRequested += new EventHandler(mainForm_ViewHistoryRequested);
			this.mainForm.ResetCommissionRequested += new EventHandler(mainForm_ResetCommissionRequested);
			this.mainForm.EditOptionsRequested += new EventHandler(mainForm_EditOptionsRequested);
			this.mainForm.ReissueRequested += new EventHandler(mainForm_ReissueRequested);
			this.mainForm.MarkVerifiedRequested += new EventHandler(mainForm_MarkVerifiedRequested);
			this.mainForm.ShowDialog();
			// Once the dialog returns, every handler is detached. This form instance then raises
			// nothing more to this object, but it stays referenced for the getters and Dispose.
			this.mainForm.Load -= new EventHandler(mainForm_Load);
			this.mainForm.Activated -= new EventHandler(mainForm_Activated);
			this.mainForm.GetDataRequested -= new EventHandler(mainForm_GetDataRequested);		
			this.mainForm.NewItemRequested -= new CheckEventHandler(mainForm_NewItemRequested);
			this.mainForm.PrintRequested -= new EventHandler(mainForm_PrintRequested);
			this.mainForm.PrintSelectedRequested -= new EventHandler(mainForm_PrintSelectedRequested);
			this.mainForm.FinalizeRequested -= new EventHandler(mainForm_FinalizeRequested);
			this.mainForm.ExitRequested -= new CancelEventHandler(mainForm_ExitRequested);
			this.mainForm.AboutRequested -= new EventHandler(mainForm_AboutRequested);
			this.mainForm.VoidCheckRequested -= new CheckEventHandler(mainForm_VoidCheckRequested);
			this.mainForm.ViewHistoryRequested -= new EventHandler(mainForm_ViewHistoryRequested);
			this.mainForm.ResetCommissionRequested -= new EventHandler(mainForm_ResetCommissionRequested);
			this.mainForm.EditOptionsRequested -= new EventHandler(mainForm_EditOptionsRequested);
			this.mainForm.ReissueRequested -= new EventHandler(mainForm_ReissueRequested);
			this.mainForm.MarkVerifiedRequested -= new EventHandler(mainForm_MarkVerifiedRequested);
		}

		/// <summary>
		/// Gets a strin unsigned integer numbers, comma separated, with the IDs of the selected countries.
		/// </summary>
		/// <returns>The IDs of the selected countries.</returns>
		public string GetSelectedCountries()
		{
			if (this.mainForm != null)
			{
				return this.mainForm.GetSelectedCountries();
			}
			return null;
		}

		/// <summary>
		/// Gets an integer with the selected week.
		/// </summary>
		/// <returns>The selected week.</returns>
		public int GetSelectedWeek()
		{
			if (this.mainForm != null)
			{
				return this.mainForm.GetSelectedWeek();
			}
			// With no main form, 0 stands for "no week selected".
			return 0;
		}

		/// <summary>
		/// Gets the row containing the data of the selected week.
		/// </summary>
		/// <returns></returns>
		public DataRow GetSelectedWeekRow()
		{
			if (this.mainForm != null)
			{
				return this.mainForm.GetSelectedWeekRow();
			}
			return null;
		}

		/// <summary>
		/// Shows a list with cheques
		/// </summary>
		/// <param name="checks">The cheques to show.</param>
		public void SetChecks(DataSet checks)
		{
			if (this.mainForm != null)
			{
				this.mainForm.SetChecks(checks);
			}
		}

		/// <summary>
		/// Shows the dialog for adjustment input.
		/// </summary>
		public void ShowInput(int commissionId, CultureInfo comCulture, decimal currentAmount)
		{
			// show the input dialog; the one kept from the last call is done with
			if (this.inputForm != null)
			{
				this.inputForm.Dispose();
			}
			this.inputForm = new InputForm(commissionId, this);
			// The handler must be attached before ShowDialog. The culture and the current amount
			// are set before display, so the form can format the amount when it opens.
			this.inputForm.EndInputRequested += new CancelDialogEventHandler(inputForm_EndInputRequested);
			this.inputForm.SetCommissionCulture(comCulture);
			this.inputForm.SetCurrentAmount(currentAmount);
			this.inputForm.ShowDialog();
			// inputForm is kept after closing so the GetAdjustment getters can read the entered
			// values.
			this.inputForm.EndInputRequested -= new CancelDialogEventHandler(inputForm_EndInputRequested);
		}

		/// <summary>
		/// Gets the commission id for the adjustment entered in the input form.
		/// </summary>
		/// <returns>The id of the commission which should be adjusted.</returns>
		public int GetAdjustmentComId()
		{
			if (this.inputForm != null)
			{
				return this.inputForm.ComId;
			}
			return 0;
		}

		/// <summary>
		/// Gets the amount of the adjustment entered in the input form.
		/// </summary>
		/// <returns>The amount of the commission which should be adjusted.</returns>
		public decimal GetAdjustmentAmount()
		{
			if (this.inputForm != null)
			{
				return this.inputForm.Amount;
			}
			return 0;
		}

		/// <summary>
		/// Gets the description of the adjustment entered in the input form.
		/// </summary>
		/// <returns>The description of the commission which should be adjusted.</returns>
		public string GetAdjustmentDescription()
		{
			if (this.inputForm != null)
			{
				return this.inputForm.Description;
			}
			return null;
		}

		/// <summary>
		/// Gets the email of the adjustment entered in the input form.
		/// </summary>
		/// <returns>The email of the commission which should be adjusted.</returns>
		public string GetAdjustmentEmail()
		{
			if (this.inputForm != null)
			{
				return this.inputForm.Email;
			}
			return null;
		}

		/// <summary>
		/// Gets the password of the adjustment entered in the input form.
		/// </summary>
		/// <returns>The password entered for the adjustment.</returns>
		public string GetAdjustmentPassword()
		{
			if (this.inputForm != null)
			{
				return this.inputForm.Password;
			}
			return null;
		}

		/// <summary>
		/// Gets the chosen check date.
		/// </summary>
		/// <returns>The chosen check date.</returns>
		public DateTime GetCheckDate()
		{
			if (this.mainForm != null)
			{
				return this.mainForm.GetCheckDate();
			}
			// With no main form, the check date falls back to today.
			return DateTime.Today;
		}

		/// <summary>
		/// Gets an array of ids which signals that the corresponding item has been selected.
		/// </summary>
		/// <returns>An array of id which signals that the items were selected.</returns>
		public int[] GetSelectedChecks()
		{
			if (this.mainForm != null)
			{
				return this.mainForm.GetSelectedChecks();
			}
			return null;
		}

		/// <summary>
		/// Gets an array of ids of the currently filtered checks in the main form.
		/// </summary>
		/// <returns>The ids of the filtered items.</returns>
		public int[] GetFilteredChecks()
		{
			if (this.mainForm != null)
			{
				return this.mainForm.GetFilteredChecks();
			}
			return null;
		}

		/// <summary>
		/// Request to print the checks.
		/// </summary>
		/// <param name="defaultNumber">Default value for the first check to print.</param>
		/// <param name="min">Min value of the first check.</param>
		/// <param name="max">Max value of the first check.</param>
		/// <returns>A dialog result indicating if the dialog was canceled or accepted.</returns>
		public DialogResult RequestCheckNumber(int defaultNumber, int min, int max)
		{
			if (this.checkNumberForm != null)
			{
				this.checkNumberForm.Dispose();
			}
			this.checkNumberForm = new CheckNumberForm(defaultNumber, min, max);
			// The main form is the owner, so the dialog stays modal over it. The entered number is
			// read later through GetCheckNumber.
			return this.checkNumberForm.ShowDialog(this.mainForm);
		}
		
		/// <summary>
		/// Gets the entered check number.
		/// </summary>
		/// <returns>The entered check number.</returns>
		public int GetCheckNumber()
		{
			if (this.checkNumberForm != null)
			{
				return this.checkNumberForm.GetNumber();
			}
			// 0 is returned when no check number dialog has ever been shown.
			return 0;
		}

		/// <summary>
		/// Displays a splash form.
		/// </summary>
		/// <param name="text">The text to show within the splash.</param>
		public void ShowSplash(string text)
		{
			// The text is always updated, even when the splash is already up, so repeated calls
			// just change the message.
			if (this.labelMain != null)
			{
				this.labelMain.Text = text;
			}
			// The splash is shown only if it is not already showing, so calls can be nested or
			// repeated without stacking splashes.
			if (!splashControl.IsShowing)
			{
				// Once the main form exists, it becomes the splash host; before that, during
				// logon, the splash is shown without a host.
				if (this.mainForm != null)
				{
					this.splashControl.HostForm = this.mainForm;
					this.splashControl.ShowSplash(true);

				}
				else
				{
					this.splashControl.ShowSplash(false);
				}
			}
			// Pumps pending messages so the splash and its new text paint before the caller runs
			// blocking work on the UI thread.
			Application.DoEvents();
			this.SetWaitCursor();
		}

		/// <summary>
		/// Hides a splash form.
		/// </summary>
		public void HideSplash()
		{
			// The cursor is reset even when the splash is not hidden below.
			this.SetNormalCursor();
			// The splash is hidden only after a host form has been assigned, either here in
			// ShowSplash or in mainForm_Activated.
			if (this.splashControl.HostForm != null)
			{
				this.splashControl.HideSplash();
			}
		}

		/// <summary>
		/// Changes the mouse to wait mode.
		/// </summary>
		public void SetWaitCursor()
		{
			// Cursor.Current is assigned only when it differs, which avoids redundant sets on
			// repeated ShowSplash calls.
			if (Cursor.Current != Cursors.WaitCursor)
			{
				Cursor.Current = Cursors.WaitCursor;
			}
		}

		/// <summary>
		/// Changes the mouse to normal mode.
		/// </summary>
		public void SetNormalCursor()
		{
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Executed when the main form is loaded.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">EventArgs.</param>
		private void mainForm_Load(object sender, EventArgs e)
		{
			// Load fires once per form instance; the flag additionally stops UIStarted from being
			// raised again for later main forms.
			if (mainFormFirstStart && this.UIStarted != null)
			{
				this.UIStarted(this, e);
				mainFormFirstStart = false;
			}
		}

		/// <summary>
		/// Executed whenever the results form is activated.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">EventArgs.</param>
		private void mainForm_Activated(object sender, EventArgs e)
		{
			// close the login dialog
			if (this.logOnForm.Visible)
			{
				this.logOnForm.Hide();
			}
			// The host is set on every activation, so the splash follows the current main form.
			// Any splash still up from logon or loading is closed once the main window is active.
			this.splashControl.HostForm = this.mainForm;
			if (this.splashControl.IsShowing)
			{
				this.splashControl.HideSplash();
			}
			this.SetNormalCursor();
		}

		private void mainForm_GetDataRequested(object sender, EventArgs e)
		{
			if (this.GetDataRequested != null)
			{
				// Subscribers receive EventArgs.Empty, not the form's args.
				this.GetDataRequested(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Event raised to end the commission adjustment procedure.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="args">Dialog event args.</param>
		private void inputForm_EndInputRequested(object sender, DialogResultEventArgs args)
		{
			if (this.EndInputRequested != null)
			{
				this.EndInputRequested(this, args);
			}
		}

		/// <summary>
		/// Event raised when the printing was requested.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">The eventargs of the event.</param>
		private void mainForm_PrintRequested(object sender, EventArgs e)
		{
			if (this.PrintRequested != null)
			{
				this.PrintRequested(this, e);
			}
		}

		/// <summary>
		/// Event raised when the printing of the selected items was requested.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">The eventargs of the event.</param>
		private void mainForm_PrintSelectedRequested(object sender, EventArgs e)
		{
			if (this.PrintSelectedRequested != null)
			{
				this.PrintSelectedRequested(this, e);
			}
		}

		/// <summary>
		/// Event raised when the finalizing procedure has to be started.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">The eventargs of the event.</param>
		private void mainForm_FinalizeRequested(object sender, EventArgs e)
		{
			if (this.FinalizeRequested != null)
			{
				this.FinalizeRequested(this, e);
			}
		}

		/// <summary>
		/// Event raised to start the exit procedure.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">CancelEventArgs.</param>
		private void mainForm_ExitRequested(object sender, CancelEventArgs e)
		{
			if (this.ExitRequested != null)
			{
				// The same CancelEventArgs instance is passed on, so a subscriber setting Cancel
				// stops the main form's exit.
				this.ExitRequested(this, e);
			}
		}

		/// <summary>
		/// Event raised to request display of the about box.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">EventArgs.</param>
		private void mainForm_AboutRequested(object sender, EventArgs e)
		{
			if (this.AboutRequested != null)
			{
				this.AboutRequested(this, e);
			}
		}

		/// <summary>
		/// Hides the printing page.
		/// </summary>
		public void HidePrintingPage()
		{
			if (this.printForm != null)
			{
				this.printForm.Hide();
			}
		}

		/// <summary>
		/// Cleans up the objects.
		/// </summary>
		public void Dispose()
		{
			// Objects that are already disposing are skipped. labelMain is a child of splashPanel1
			// and is disposed before it.
			if (this.checkNumberForm != null && !this.checkNumberForm.Disposing)
			{
				this.checkNumberForm.Dispose();
			}
			if (this.splashControl != null)
			{
				this.splashControl.Dispose();
			}
			if (this.inputForm != null && !this.inputForm.Disposing)
			{
				this.inputForm.Dispose();
			}
			if (this.labelMain != null && !this.labelMain.Disposing)
			{
				this.labelMain.Dispose();
			}
			if (this.logOnForm != null && !this.logOnForm.Disposing)
			{
				this.logOnForm.Dispose();
			}
			if (this.mainForm != null && !this.mainForm.Disposing)
			{
				this.mainForm.Dispose();
			}
			if (this.splashPanel1 != null && !this.splashPanel1.Disposing)
			{
				this.splashPanel1.Dispose();
			}
			if (this.printForm != null && !this.printForm.Disposing)
			{
				this.printForm.Dispose();
			}
			if (this.optionsForm != null && !this.optionsForm.Disposing)
			{
				this.optionsForm.Dispose();
			}
			if (this.reissueForm != null && !this.reissueForm.Disposing)
			{
				this.reissueForm.Dispose();
			}
		}

		/// <summary>
		/// Event raised when the new item was requested.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">The args of the event.</param>
		private void mainForm_NewItemRequested(object sender, CheckEventArgs e)
		{
			if (this.NewItemRequested != null)
			{
				this.NewItemRequested(this, e);
			}
		}

		/// <summary>
		/// Event raised when the check void was requested.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">The args of the event.</param>
		private void mainForm_VoidCheckRequested(object sender, CheckEventArgs e)
		{
			if (this.VoidCheckRequested != null)
			{
				this.VoidCheckRequested(this, e);
			}
		}

		/// <summary>
		/// Event raised when the display of the checking history was requested.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">The args of the event.</param>
		private void mainForm_ViewHistoryRequested(object sender, EventArgs e)
		{
			if (this.ViewHistoryRequested != null)
			{
				this.ViewHistoryRequested(this, e);
			}
		}

		/// <summary>
		/// Event raised when the commission reset has to be started.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">The event args.</param>
		private void mainForm_ResetCommissionRequested(object sender, EventArgs e)
		{
			if (this.ResetCommissionRequested != null)
			{
				this.ResetCommissionRequested(this, e);
			}
		}

		/// <summary>
		/// Request to edit options.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">The event args.</param>
		private void mainForm_EditOptionsRequested(object sender, EventArgs e)
		{
			if (this.EditOptionsRequested != null)
			{
				this.EditOptionsRequested(this, e);
			}
		}

		
		/// <summary>
		/// Request to reissue a check or a commission.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">The event args.</param>
		private void mainForm_ReissueRequested(object sender, EventArgs e)
		{
			if (this.ReissueRequested != null)
			{
				this.ReissueRequested(this, e);
			}
		}
		
		/// <summary>
		/// Request to mark a check or a commission as Verified.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">The event args.</param>
		private void mainForm_MarkVerifiedRequested(object sender, EventArgs e)
		{
			if (this.MarkVerifiedRequested != null)
			{
				this.MarkVerifiedRequested(this, e);
			}
		}



		/// <summary>
		/// Shows the commission history.
		/// </summary>
		/// <param name="data">The history data as a data table.</param>
		public void ShowCommissionHistory(DataTable data)
		{
			// The history form is local and not kept, so nothing can be read from it after it
			// closes, and it is disposed then.
			ViewHistoryForm historyForm = new ViewHistoryForm();
			historyForm.SetDataSource(data);
			historyForm.ShowDialog();
			historyForm.Dispose();
		}

		/// <summary>
		/// Indicates the current mode, i.e. live or demo.
		/// </summary>
		/// <param name="mode">The mode to show.</param>
		public void ShowMode(string mode)
		{
			if (this.mainForm != null)
			{
				this.mainForm.ShowMode(mode);
			}
		}

		/// <summary>
		/// Indicates the execution time.
		/// </summary>
		/// <param name="execTime">The execution time to show.</param>
		public void ShowExecutionTime(string execTime)
		{
			if (this.mainForm != null)
			{
				this.mainForm.ShowExecutionTime(execTime);
			}
		}

		/// <summary>
		/// Indicates the currency mode.
		/// </summary>
		/// <param name="currencyMode">The currency mode to show.</param>
		public void ShowCurrencyMode(string currencyMode)
		{
			if (this.mainForm != null)
			{
				this.mainForm.ShowCurrencyMode(currencyMode);
			}
		}

		/// <summary>
		/// Request to edit the options.
		/// </summary>
		/// <param name="checks">The checks to display on the options dialog as a <c>Hashtable</c> object.</param>
		/// <param name="selectedCheck">The check report that should be preselected.</param>
		/// <param name="uiCulture">The formatted culture string to show as a predetermined custom setting for the user interface.</param>
		/// <param name="liveMode">Live or demo DB flag.</param>
		/// <param name="showLocalCurrency">Local currency or display in USD.</param>
		/// <param name="connectionStringLive">Live DB connection string.</param>
		/// <param name="connectionStringDemo">Demo DB connection string.</param>
		/// <returns>The dialogresult of the options form.</returns>
		public DialogResult EditOptions(Hashtable checks, string selectedCheck, string uiCulture, bool liveMode, bool showLocalCurrency, string connectionStringLive, string connectionStringDemo)
		{
			// check if we have to create a new form or if the current one can be used
			if (this.optionsForm == null || this.optionsForm.IsDisposed)
			{
				this.optionsForm = new OptionsForm();
			}
			// All values are pushed into the form before ShowDialog, so a reused form shows the
			// caller's current settings, not leftovers from the last edit.
			this.optionsForm.ShowChecks(checks, selectedCheck);
			this.optionsForm.SetSelectedUICulture(uiCulture);
			this.optionsForm.SetLiveMode(liveMode);
			this.optionsForm.ShowLocalCurrency = showLocalCurrency;
			this.optionsForm.ConnectionStringLive = connectionStringLive;
			this.optionsForm.ConnectionStringDemo = connectionStringDemo;
			return this.optionsForm.ShowDialog();
		}

		/// <summary>
		/// Gets the id of the selected check.
		/// </summary>
		/// <returns>The id of the selected check.</returns>
		public string GetSelectedCheckReportId()
		{
			if (this.optionsForm != null)
			{
				return this.optionsForm.GetSelectedCheckReportId();
			}
			return null;
		}

		/// <summary>
		/// Gets the formatted value to be used for determining culture of user interface.
		/// </summary>
		/// <returns>The user interface culture.</returns>
		public string GetSelectedUICulture()
		{
			if (this.optionsForm != null)
			{
				return this.optionsForm.GetSelectedUICulture();
			}
			return null;
		}

		/// <summary>
		/// Gets the value indicating whether the live database is used or the demo database.
		/// </summary>
		/// <returns>True or false, depending on whether the live or demo database is used.</returns>
		public bool GetLiveModeActive()
		{
			// Without an options form, this reports false, meaning demo.
			return this.optionsForm != null && this.optionsForm.GetLiveModeActive();
		}


		/// <summary>
		/// Shows the reissue dialog. It returns the result of showing the reissue dialog, and provides the set of reissue reasons as well as the commission culture and the current amount.
		/// </summary>
		/// <param name="reasons">The reissue reasons.</param>
		/// <param name="comCulture">Comission culture.</param>
		/// <param name="currentAmount">The current amount of the commission/check being reissued.</param>
		/// <returns>The dialog result of showing the reissue dialog.</returns>
		public DialogResult ShowReissueDialog(DataView reasons, CultureInfo comCulture, decimal currentAmount)
		{
			// check if we have to create a new form or if the current one can be used
			if (this.reissueForm == null || this.reissueForm.IsDisposed)
			{
				// Same reuse rule as the options form: the form is recreated only when it is
				// missing or disposed.
				this.reissueForm = new ReissueForm();
			}
			// Reasons, culture and amount are set before each display, so a reused form never
			// shows stale data.
			this.reissueForm.SetReasons(reasons);
			this.reissueForm.SetCommissionCulture(comCulture);
			this.reissueForm.SetCurrentAmount(currentAmount);
			return this.reissueForm.ShowDialog();
		}

		/// <summary>
		/// Gets the selected reissue reason id.
		/// </summary>
		/// <returns>Selected reissue reason id.</returns>
		public short GetReissueReason()
		{
			if (this.reissueForm != null)
			{
				return this.reissueForm.GetReissueReason();
			}
			// 0 is returned when no reissue dialog has been shown.
			return 0;
		}

		/// <summary>
		/// Gets the entered reissue adjustment in both currencies.
		/// </summary>
		/// <returns>Entered reissue adjustment.</returns>
		public decimal GetReissueAdjustment()
		{
			if (this.reissueForm != null)
			{
				return this.reissueForm.GetReissueAdjustment();
			}
			return 0;
		}

		/// <summary>
		/// Gets the entered reissue adjustment description.
		/// </summary>
		/// <returns>Entered reissue adjustment description.</returns>
		public string GetReissueAdjustmentDescription()
		{
			if (this.reissueForm != null)
			{
				return this.reissueForm.GetReissueAdjustmentDescription();
			}
			return null;
		}

		/// <summary>
		/// Gets or sets whether the local currency should be shown.
		/// </summary>
		public bool ShowLocalCurrency
		{
			set
			{
				// Setting the value without an options form does nothing, so the value is lost
				// until EditOptions creates the form.
				if (this.optionsForm != null)
				{
					this.optionsForm.ShowLocalCurrency = value;
				}
			}
			get
			{
				// Without an options form, this defaults to true, meaning local currency.
				return this.optionsForm == null || this.optionsForm.ShowLocalCurrency;
			}
		}

		/// <summary>
		/// Gets or sets connection string to the live database.
		/// </summary>
		public string ConnectionStringLive 
		{
			set
			{
				if (this.optionsForm != null)
				{
					this.optionsForm.ConnectionStringLive = value;
				}
			}
			get
			{
				if (this.optionsForm != null)
				{
					return this.optionsForm.ConnectionStringLive;
				}
				// Null means no options form has been created yet.
				return null;
			}
		}

		/// <summary>
		/// Gets or sets connection string to the demo database.
		/// </summary>
		public string ConnectionStringDemo 
		{
			set
			{
				if (this.optionsForm != null)
				{
					this.optionsForm.ConnectionStringDemo = value;
				}
			}
			get
			{
				if (this.optionsForm != null)
				{
					return this.optionsForm.ConnectionStringDemo;
				}
				return null;
			}
		}	

		/// <summary>
		/// Gets the mode to be used in order to retrieve data.
		/// </summary>
		public GetDataMode DataMode
		{
			get
			{
				// The properties in this group read the main form directly, so they may be used
				// only after Start has created it.
				return this.mainForm.DataMode;
			}
		}

		/// <summary>
		/// Gets the commissions status that should be shown.
		/// </summary>
		public byte SelectedComStatus
		{
			get
			{
				return this.mainForm.SelectedComStatus;
			}
		}

		/// <summary>
		/// Gets the date from in order to select data in "payment period 1" mode.
		/// </summary>
		public DateTime DateFrom
		{
			get
			{
				return this.mainForm.DateFrom;
			}
		}

		/// <summary>
		/// Gets the date to in order to select data in "payment period 1" mode.
		/// </summary>
		public DateTime DateTo
		{
			get
			{
				return this.mainForm.DateTo;
			}
		}	

		/// <summary>
		/// Gets the first number of the cheque.
		/// </summary>
		public int FirstCheckNumber
		{
			get
			{
				if (this.printForm != null)
				{
					return this.printForm.FirstCheckNumber;
				}
				// Without a print form, numbering is reported as starting at 1, and the setter
				// below is ignored.
				return 1;
			}
			set
			{
				if (this.printForm != null)
				{
					this.printForm.FirstCheckNumber = value;
				}
			}
		}	

		/// <summary>
		/// Shows a crystal report ready for printing.
		/// </summary>
		/// <param name="report">The report to be shown as an object.</param>
		/// <param name="firstCheck">The first cheque printed.</param>
		public void ShowCrystalReport(object report, int firstCheck)
		{
			// check if we have to create a new form or if the current one can be used
			if (this.printForm == null || this.printForm.IsDisposed)
			{
				// Print events are wired only when the form is created, so reusing the form does
				// not subscribe them twice.
				this.printForm = new PrintForm();
				this.printForm.SendToPrintRequested += new EventHandler(printForm_SendToPrintRequested);
				this.printForm.PrintingClosed += new EventHandler(printForm_PrintingClosed);
			}
			// A call while the print form is already visible is ignored, so the report and first
			// number are not replaced mid-print.
			if(!printForm.Visible)
			{
				this.printForm.FirstCheckNumber = firstCheck;
				this.printForm.SetReport(report);
				// The Load handler is attached before each display and removed again in
				// printForm_Load, so it runs at most once per display.
				this.printForm.Load += new EventHandler(printForm_Load);
				// The main form is the owner, so the print dialog stays modal over it.
				this.printForm.ShowDialog(this.mainForm);
			}
		}

		/// <summary>
		/// Shows a generic message within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		public void ShowMessage(string message)
		{
			// The one-argument overloads pass an empty title.
			this.ShowMessage(message, "");
		}

		/// <summary>
		/// Shows a generic message within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		/// <param name="title">The title text.</param>
		public void ShowMessage(string message, string title)
		{
			// All boxes are owned by the main form. options is never assigned in this class, so it
			// keeps its default value with no flags set.
			MessageBox.Show(this.mainForm, message, title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, this.options);
		}
	
		/// <summary>
		/// Shows a generic information message within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		/// <param name="title">The title text.</param>
		public void ShowInfoMessage(string message, string title)
		{
			MessageBox.Show(this.mainForm, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, this.options);
		}

		/// <summary>
		/// Shows a generic information message within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		public void ShowInfoMessage(string message)
		{
			this.ShowInfoMessage(message, "");
		}

		/// <summary>
		/// Shows a generic warning message within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		/// <param name="title">The title text.</param>
		public void ShowWarningMessage(string message, string title)
		{
			MessageBox.Show(this.mainForm, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, this.options);
		}

		/// <summary>
		/// Shows a generic warning message within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		public void ShowWarningMessage(string message)
		{
			this.ShowWarningMessage(message, "");
		}

		/// <summary>
		/// Shows a generic stop message within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		/// <param name="title">The title text.</param>
		public void ShowStopMessage(string message, string title)
		{
			MessageBox.Show(this.mainForm, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this.options);
		}


		/// <summary>
		/// Shows a generic stop message within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		public void ShowStopMessage(string message)
		{
			this.ShowStopMessage(message, "");
		}

		/// <summary>
		/// Shows a generic yes / no question within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		/// <param name="title">The title text.</param>
		/// <returns>True if the answer was yes.</returns>
		public bool ShowYesNoMessage(string message, string title)
		{
			// Button1 is Yes, so pressing Enter answers yes. Any result other than Yes, including
			// closing the box, counts as false.
			DialogResult result = MessageBox.Show(this.mainForm, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, this.options);
			if (result == DialogResult.Yes)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Shows a generic yes / no question within a native messagebox.
		/// </summary>
		/// <param name="message">The message to be shown.</param>
		/// <returns>True if the answer was yes.</returns>
		public bool ShowYesNoMessage(string message)
		{
			return this.ShowYesNoMessage(message, "");
		}

		/// <summary>
		/// Executed when the printform was loaded.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">The arguments of the event.</param>
		private void printForm_Load(object sender, EventArgs e)
		{
			// The splash shown while the report was prepared is closed once the print form has
			// loaded.
			this.HideSplash();
			// The handler detaches itself, matching the attach made before each ShowDialog in
			// ShowCrystalReport.
			this.printForm.Load -= new EventHandler(printForm_Load);
		}

		/// <summary>
		/// Executed when the printform requested printing.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">The arguments of the event.</param>
		private void printForm_SendToPrintRequested(object sender, EventArgs e)
		{
			if (this.SendToPrintRequested != null)
			{
				this.SendToPrintRequested(this, e);
			}
		}

		/// <summary>
		/// Executed when the printform is closed.
		/// </summary>
		/// <param name="sender">Sender Object.</param>
		/// <param name="e">The arguments of the event.</param>
		private void printForm_PrintingClosed(object sender, EventArgs e)
		{
			if (this.PrintingClosed != null)
			{
				this.PrintingClosed(this, e);
			}
		}
	}
}
