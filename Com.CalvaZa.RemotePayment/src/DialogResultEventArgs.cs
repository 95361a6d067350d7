using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Com.CalvaZa.Windows.Forms
{
	/// <summary>
	/// Raised when a dialog closes; handlers set CancelArgs.Cancel to keep it open.
	/// </summary>
	public delegate void CancelDialogEventHandler(object sender, DialogResultEventArgs args);

	public class DialogResultEventArgs : EventArgs
	{
		private DialogResult dlgResult;
		private CancelEventArgs cancelArgs;

		public DialogResultEventArgs(DialogResult dlgResult, CancelEventArgs cancelArgs)
		{
			this.dlgResult = dlgResult;
			this.cancelArgs = cancelArgs;
		}

		public DialogResult DlgResult
		{
			get { return dlgResult; }
		}

		/// <summary>
		/// The closing's own arguments
		/// </summary>
		public CancelEventArgs CancelArgs
		{
			get { return cancelArgs; }
		}
	}
}
