using System;

namespace Com.CalvaZa.RemotePayment.Common
{
	/// <summary>
	/// The answer of an eWallet call
	/// </summary>
	[Serializable]
	public class TransactionInfo
	{
		private bool success;
		private string transactionId;
		private decimal amount;
		private string message;

		public TransactionInfo(bool success, string transactionId, decimal amount, string message)
		{
			this.success = success;
			this.transactionId = transactionId;
			this.amount = amount;
			this.message = message;
		}

		public bool Success
		{
			get { return success; }
		}

		public string TransactionId
		{
			get { return transactionId; }
		}

		/// <summary>
		/// The amount paid, or the balance asked for
		/// </summary>
		public decimal Amount
		{
			get { return amount; }
		}

		public string Message
		{
			get { return message; }
		}
	}
}
