using System;
using System.ComponentModel;
using System.Windows.Forms;
using Com.CalvaZa.Windows.Forms;

namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// The logon dialog: user name and password, checked by whoever handles EndLogOnRequested.
	/// </summary>
	public class LogOnForm : Form
	{
		private Label userNameLabel;
		private TextBox textBoxUserName;
		private Label passwordLabel;
		private TextBox textBoxPassword;
		private Button buttonOptions;
		private Button buttonOK;
		private Button buttonCancel;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LogOnForm));
			this.userNameLabel = new Label();
			this.textBoxUserName = new TextBox();
			this.passwordLabel = new Label();
			this.textBoxPassword = new TextBox();
			this.buttonOptions = new Button();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// userNameLabel
			// 
			resources.ApplyResources(this.userNameLabel, "userNameLabel");
			this.userNameLabel.Name = "userNameLabel";
			// 
			// textBoxUserName
			// 
			resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
			this.textBoxUserName.Name = "textBoxUserName";
			// 
			// passwordLabel
			// 
			resources.ApplyResources(this.passwordLabel, "passwordLabel");
			this.passwordLabel.Name = "passwordLabel";
			// 
			// textBoxPassword
			// 
			resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// buttonOptions
			// 
			resources.ApplyResources(this.buttonOptions, "buttonOptions");
			this.buttonOptions.Name = "buttonOptions";
			this.buttonOptions.UseVisualStyleBackColor = true;
			this.buttonOptions.Click += new EventHandler(this.buttonOptions_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// LogOnForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonOptions);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.userNameLabel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogOnForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public LogOnForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Raised when the user ends the dialog; listeners set CancelArgs.Cancel to keep it open.
		/// </summary>
		public event CancelDialogEventHandler EndLogOnRequested;
		public event EventHandler EditOptionsRequested;
		private bool ending;

		protected override void OnClosing(CancelEventArgs e)
		{
			// Mono also closes a dialog that is hidden from code (as the main window does once it
			// is up); only a close by the user, while the form is shown, ends the logon. A close
			// by Application.Exit from the handler itself is let through.
			if (!Visible || ending)
			{
				return;
			}
			// A close that has no result yet (the window's close box) is reported as Cancel.
			if (DialogResult == DialogResult.None)
			{
				DialogResult = DialogResult.Cancel;
			}
			if (EndLogOnRequested != null)
			{
				ending = true;
				EndLogOnRequested(this, new DialogResultEventArgs(DialogResult, e));
				ending = false;
			}
		}

		private void buttonOptions_Click(object sender, EventArgs e)
		{
			if (EditOptionsRequested != null)
			{
				EditOptionsRequested(this, EventArgs.Empty);
			}
		}

		public string GetUserName()
		{
			return textBoxUserName.Text;
		}

		public string GetPassword()
		{
			return textBoxPassword.Text;
		}
	}
}
