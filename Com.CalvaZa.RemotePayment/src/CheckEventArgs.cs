using System;

namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// Names the check (its comstatusID) that a new-item or void request is for.
	/// </summary>
	public class CheckEventArgs : EventArgs
	{
		private int commissionId;

		public CheckEventArgs(int commissionId)
		{
			this.commissionId = commissionId;
		}

		public int CommissionId
		{
			get { return commissionId; }
		}
	}
}
