using System;

namespace Com.CalvaZa.RemotePayment.Common
{
	/// <summary>
	/// The state change of one check as it is sent to the service, or kept in tempcheck.dat
	/// </summary>
	[Serializable]
	public class CheckInfo
	{
		private int comStatusId;
		private string transactionId;
		private DateTime payDate;
		private int stateId;
		private int stateReasonId;
		private bool liveMode;

		public CheckInfo(int comStatusId, string transactionId, DateTime payDate, int stateId, int stateReasonId, bool liveMode)
		{
			this.comStatusId = comStatusId;
			this.transactionId = transactionId;
			this.payDate = payDate;
			this.stateId = stateId;
			this.stateReasonId = stateReasonId;
			this.liveMode = liveMode;
		}

		public int ComStatusId
		{
			get { return comStatusId; }
		}

		public string TransactionId
		{
			get { return transactionId; }
		}

		/// <summary>
		/// DateTime.MinValue when the check has no pay date
		/// </summary>
		public DateTime PayDate
		{
			get { return payDate; }
		}

		public int StateId
		{
			get { return stateId; }
		}

		public int StateReasonId
		{
			get { return stateReasonId; }
		}

		/// <summary>
		/// Whether the change was made against the live or the demo service
		/// </summary>
		public bool LiveMode
		{
			get { return liveMode; }
		}
	}
}
