/*
 * Holds the settings only in its controls: the caller fills them through the setters, ShowChecks
 * and the properties before showing the dialog, and reads them back through the getters
 * afterwards. The culture list is built once in the constructor, while the check report list is
 * rebuilt from the table's keys on each ShowChecks call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// The options dialog: check report, UI culture, live or demo data, local currency and the
	/// remoting URIs of the live and demo services.
	/// </summary>
	public class OptionsForm : Form
	{
		private Label checkReportLabel;
		private ComboBox comboBoxCheckReport;
		private Label uiCultureLabel;
		private ComboBox comboBoxUICulture;
		private GroupBox groupBoxMode;
		private RadioButton radioButtonLive;
		private RadioButton radioButtonDemo;
		private CheckBox checkBoxLocalCurrency;
		private Label liveLabel;
		private TextBox textBoxLive;
		private Label demoLabel;
		private TextBox textBoxDemo;
		private Button buttonOK;
		private Button buttonCancel;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
			this.checkReportLabel = new Label();
			this.comboBoxCheckReport = new ComboBox();
			this.uiCultureLabel = new Label();
			this.comboBoxUICulture = new ComboBox();
			this.groupBoxMode = new GroupBox();
			this.radioButtonLive = new RadioButton();
			this.radioButtonDemo = new RadioButton();
			this.checkBoxLocalCurrency = new CheckBox();
			this.liveLabel = new Label();
			this.textBoxLive = new TextBox();
			this.demoLabel = new Label();
			this.textBoxDemo = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.groupBoxMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkReportLabel
			// 
			resources.ApplyResources(this.checkReportLabel, "checkReportLabel");
			this.checkReportLabel.Name = "checkReportLabel";
			// 
			// comboBoxCheckReport
			// 
			this.comboBoxCheckReport.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxCheckReport, "comboBoxCheckReport");
			this.comboBoxCheckReport.Name = "comboBoxCheckReport";
			this.comboBoxCheckReport.Sorted = true;
			// 
			// uiCultureLabel
			// 
			resources.ApplyResources(this.uiCultureLabel, "uiCultureLabel");
			this.uiCultureLabel.Name = "uiCultureLabel";
			// 
			// comboBoxUICulture
			// 
			this.comboBoxUICulture.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxUICulture, "comboBoxUICulture");
			this.comboBoxUICulture.Name = "comboBoxUICulture";
			this.comboBoxUICulture.Sorted = true;
			// 
			// groupBoxMode
			// 
			this.groupBoxMode.Controls.Add(this.radioButtonLive);
			this.groupBoxMode.Controls.Add(this.radioButtonDemo);
			resources.ApplyResources(this.groupBoxMode, "groupBoxMode");
			this.groupBoxMode.Name = "groupBoxMode";
			this.groupBoxMode.TabStop = false;
			// 
			// radioButtonLive
			// 
			resources.ApplyResources(this.radioButtonLive, "radioButtonLive");
			this.radioButtonLive.Name = "radioButtonLive";
			this.radioButtonLive.UseVisualStyleBackColor = true;
			// 
			// radioButtonDemo
			// 
			resources.ApplyResources(this.radioButtonDemo, "radioButtonDemo");
			this.radioButtonDemo.Checked = true;
			this.radioButtonDemo.Name = "radioButtonDemo";
			this.radioButtonDemo.UseVisualStyleBackColor = true;
			// 
			// checkBoxLocalCurrency
			// 
			resources.ApplyResources(this.checkBoxLocalCurrency, "checkBoxLocalCurrency");
			this.checkBoxLocalCurrency.Name = "checkBoxLocalCurrency";
			this.checkBoxLocalCurrency.UseVisualStyleBackColor = true;
			// 
			// liveLabel
			// 
			resources.ApplyResources(this.liveLabel, "liveLabel");
			this.liveLabel.Name = "liveLabel";
			// 
			// textBoxLive
			// 
			resources.ApplyResources(this.textBoxLive, "textBoxLive");
			this.textBoxLive.Name = "textBoxLive";
			// 
			// demoLabel
			// 
			resources.ApplyResources(this.demoLabel, "demoLabel");
			this.demoLabel.Name = "demoLabel";
			// 
			// textBoxDemo
			// 
			resources.ApplyResources(this.textBoxDemo, "textBoxDemo");
			this.textBoxDemo.Name = "textBoxDemo";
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
			// OptionsForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxDemo);
			this.Controls.Add(this.demoLabel);
			this.Controls.Add(this.textBoxLive);
			this.Controls.Add(this.liveLabel);
			this.Controls.Add(this.checkBoxLocalCurrency);
			this.Controls.Add(this.groupBoxMode);
			this.Controls.Add(this.comboBoxUICulture);
			this.Controls.Add(this.uiCultureLabel);
			this.Controls.Add(this.comboBoxCheckReport);
			this.Controls.Add(this.checkReportLabel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.ShowInTaskbar = false;
			this.groupBoxMode.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public OptionsForm()
		{
			InitializeComponent();

			// The empty entry stands for the system's own culture.
			comboBoxUICulture.Items.Add("");
			// The list is sorted, so the empty system-culture entry stays first, ahead of names
			// such as de-DE.
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
			{
				comboBoxUICulture.Items.Add(culture.Name);
			}
		}

		/// <summary>
		/// Lists the check reports by Id and selects the given one. With no reports (at logon)
		/// there is nothing to choose.
		/// </summary>
		public void ShowChecks(Hashtable checks, string selectedCheck)
		{
			comboBoxCheckReport.Items.Clear();
			if (checks != null)
			{
				// Every key must be a string; any other key type makes the cast in this loop
				// throw.
				foreach (string id in checks.Keys)
				{
					comboBoxCheckReport.Items.Add(id);
				}
			}
			// A selectedCheck that is null or not among the keys leaves nothing selected, since
			// Clear already dropped the old selection.
			comboBoxCheckReport.SelectedItem = selectedCheck;
			comboBoxCheckReport.Enabled = comboBoxCheckReport.Items.Count > 0;
		}

		/// <summary>
		/// Null when no report is listed or chosen.
		/// </summary>
		public string GetSelectedCheckReportId()
		{
			return (string)comboBoxCheckReport.SelectedItem;
		}

		public void SetSelectedUICulture(string uiCulture)
		{
			// Null picks the empty system entry; a name not in the culture list leaves no
			// selection, and GetSelectedUICulture then returns null rather than an empty string.
			comboBoxUICulture.SelectedItem = uiCulture == null ? "" : uiCulture;
		}

		public string GetSelectedUICulture()
		{
			return (string)comboBoxUICulture.SelectedItem;
		}

		public void SetLiveMode(bool liveMode)
		{
			radioButtonLive.Checked = liveMode;
			// Unchecking one radio button does not check the other, so both are set.
			radioButtonDemo.Checked = !liveMode;
		}

		public bool GetLiveModeActive()
		{
			return radioButtonLive.Checked;
		}

		public bool ShowLocalCurrency
		{
			get { return checkBoxLocalCurrency.Checked; }
			set { checkBoxLocalCurrency.Checked = value; }
		}

		public string ConnectionStringLive
		{
			get { return textBoxLive.Text; }
			set { textBoxLive.Text = value; }
		}

		public string ConnectionStringDemo
		{
			get { return textBoxDemo.Text; }
			set { textBoxDemo.Text = value; }
		}
	}
}
