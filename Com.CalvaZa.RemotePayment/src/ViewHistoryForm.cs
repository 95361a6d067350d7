/*
 * Shows a table in a read-only grid in a dialog whose one button also answers Enter and Escape and
 * closes it with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// Shows the state history of a check, read-only.
	/// </summary>
	public class ViewHistoryForm : Form
	{
		private DataGridView dataGridViewHistory;
		private Button buttonClose;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ViewHistoryForm));
			this.dataGridViewHistory = new DataGridView();
			this.buttonClose = new Button();
			((ISupportInitialize)this.dataGridViewHistory).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridViewHistory
			// 
			this.dataGridViewHistory.AllowUserToAddRows = false;
			this.dataGridViewHistory.AllowUserToDeleteRows = false;
			this.dataGridViewHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			resources.ApplyResources(this.dataGridViewHistory, "dataGridViewHistory");
			this.dataGridViewHistory.Name = "dataGridViewHistory";
			this.dataGridViewHistory.ReadOnly = true;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = DialogResult.OK;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// ViewHistoryForm
			// 
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.dataGridViewHistory);
			this.MinimizeBox = false;
			this.Name = "ViewHistoryForm";
			this.ShowInTaskbar = false;
			((ISupportInitialize)this.dataGridViewHistory).EndInit();
			this.ResumeLayout(false);
		}

		public ViewHistoryForm()
		{
			InitializeComponent();
		}

		public void SetDataSource(DataTable data)
		{
			dataGridViewHistory.DataSource = data;
		}
	}
}
