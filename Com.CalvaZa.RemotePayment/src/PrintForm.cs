/*
 * Shows a report in the viewer and leaves printing and closing to the owner: the Print button
 * raises SendToPrintRequested, and a close by the user raises PrintingClosed. The owner passes the
 * report in through SetReport and sets and reads the first check number through FirstCheckNumber.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// The print preview: the checks' report, the number of the first check, and a button that
	/// sends them to the printer.
	/// </summary>
	public class PrintForm : Form
	{
		private Panel panelTop;
		private Label firstCheckNumberLabel;
		private NumericUpDown numericUpDownFirstCheck;
		private Button buttonPrint;
		private Button buttonClose;
		private CrystalReportViewer crystalReportViewer;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PrintForm));
			this.panelTop = new Panel();
			this.firstCheckNumberLabel = new Label();
			this.numericUpDownFirstCheck = new NumericUpDown();
			this.buttonPrint = new Button();
			this.buttonClose = new Button();
			this.crystalReportViewer = new CrystalReportViewer();
			this.panelTop.SuspendLayout();
			((ISupportInitialize)this.numericUpDownFirstCheck).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.firstCheckNumberLabel);
			this.panelTop.Controls.Add(this.numericUpDownFirstCheck);
			this.panelTop.Controls.Add(this.buttonPrint);
			this.panelTop.Controls.Add(this.buttonClose);
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			// 
			// firstCheckNumberLabel
			// 
			resources.ApplyResources(this.firstCheckNumberLabel, "firstCheckNumberLabel");
			this.firstCheckNumberLabel.Name = "firstCheckNumberLabel";
			// 
			// numericUpDownFirstCheck
			// 
			resources.ApplyResources(this.numericUpDownFirstCheck, "numericUpDownFirstCheck");
			this.numericUpDownFirstCheck.Maximum = int.MaxValue;
			this.numericUpDownFirstCheck.Minimum = 1;
			this.numericUpDownFirstCheck.Name = "numericUpDownFirstCheck";
			// 
			// buttonPrint
			// 
			resources.ApplyResources(this.buttonPrint, "buttonPrint");
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// crystalReportViewer
			// 
			resources.ApplyResources(this.crystalReportViewer, "crystalReportViewer");
			this.crystalReportViewer.Name = "crystalReportViewer";
			// 
			// PrintForm
			// 
			this.CancelButton = this.buttonClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.crystalReportViewer);
			this.Controls.Add(this.panelTop);
			this.Name = "PrintForm";
			this.ShowInTaskbar = false;
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			((ISupportInitialize)this.numericUpDownFirstCheck).EndInit();
			this.ResumeLayout(false);
		}

		public PrintForm()
		{
			InitializeComponent();
		}

		public event EventHandler SendToPrintRequested;
		/// <summary>
		/// Raised when the user closes the preview.
		/// </summary>
		public event EventHandler PrintingClosed;

		public int FirstCheckNumber
		{
			get { return (int)numericUpDownFirstCheck.Value; }
			// Values outside 1 to int.MaxValue, such as 0, make the NumericUpDown throw; the same
			// range keeps the int cast in the getter from overflowing.
			set { numericUpDownFirstCheck.Value = value; }
		}

		public void SetReport(object report)
		{
			crystalReportViewer.ReportSource = report;
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			if (SendToPrintRequested != null)
			{
				SendToPrintRequested(this, EventArgs.Empty);
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Only a close by the user, while the form is shown, is reported.
			if (Visible)
			{
				if (PrintingClosed != null)
				{
					PrintingClosed(this, EventArgs.Empty);
				}
			}
			else if (Owner != null)
			{
				// Mono also closes a dialog that is hidden from code (as after printing), and
				// then leaves its owner disabled.
				Owner.Enabled = true;
			}
		}
	}
}
