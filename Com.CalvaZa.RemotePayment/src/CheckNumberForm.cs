using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// Asks for a check number within a range, e.g. the first check that did not come out of the printer.
	/// </summary>
	public class CheckNumberForm : Form
	{
		private Label numberLabel;
		private NumericUpDown numericUpDownNumber;
		private Button buttonOK;
		private Button buttonCancel;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CheckNumberForm));
			this.numberLabel = new Label();
			this.numericUpDownNumber = new NumericUpDown();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			((ISupportInitialize)this.numericUpDownNumber).BeginInit();
			this.SuspendLayout();
			// 
			// numberLabel
			// 
			resources.ApplyResources(this.numberLabel, "numberLabel");
			this.numberLabel.Name = "numberLabel";
			// 
			// numericUpDownNumber
			// 
			resources.ApplyResources(this.numericUpDownNumber, "numericUpDownNumber");
			this.numericUpDownNumber.Name = "numericUpDownNumber";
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
			// CheckNumberForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.numericUpDownNumber);
			this.Controls.Add(this.numberLabel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CheckNumberForm";
			this.ShowInTaskbar = false;
			((ISupportInitialize)this.numericUpDownNumber).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The number starts at defaultNumber and is kept within min and max.
		/// </summary>
		public CheckNumberForm(int defaultNumber, int min, int max)
		{
			InitializeComponent();

			// Minimum first: a minimum above the old maximum raises the maximum with it.
			numericUpDownNumber.Minimum = min;
			numericUpDownNumber.Maximum = max;
			numericUpDownNumber.Value = Math.Max(numericUpDownNumber.Minimum, Math.Min(numericUpDownNumber.Maximum, defaultNumber));
		}

		public int GetNumber()
		{
			return (int)numericUpDownNumber.Value;
		}
	}
}
