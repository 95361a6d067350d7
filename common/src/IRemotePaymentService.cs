using System;
using System.Collections.Generic;
using System.Data;

namespace Com.CalvaZa.RemotePayment.Common
{
	/// <summary>
	/// The remote payment service as the client reaches it through .NET Remoting.
	/// The data sets come back binary-serialized and Deflate-compressed in the ...Byte calls.
	/// </summary>
	public interface IRemotePaymentService
	{
		/// <summary>
		/// Countries, weeks and commission statuses of the user; a refused logon comes back as a 401.
		/// </summary>
		byte[] LogOnByte(string userName, string password);

		byte[] GetChecksByte(int[] agentIds, int[] weekCodes);
		byte[] GetChecksByte(int week, List<string> countries);
		byte[] GetChecksByte(List<int> commissions, List<string> countries);
		byte[] GetChecksByte(byte comStatus, DateTime dateFrom, DateTime dateTo, List<string> countries);

		void UpdateCommissionData(CheckInfo[] data);

		/// <summary>
		/// Finalizes the comma separated countries and returns the ones that were finalized.
		/// </summary>
		string[] FinalizeCommission(string countries, DateTime finalizeDate);

		/// <summary>
		/// Adds a manual adjustment line; 0 on success, -105 when the amount is out of the allowed range.
		/// </summary>
		int InsertCheckItem(int commissionId, decimal amount, string description, string email, string password,
			ref double newAmount, ref string amountWords, ref double amountNative, ref string amountWordsNative,
			ref double max, ref double min, ref double curMax, ref double curMin,
			string culture, ref string message);

		DataSet ReissueCommission(int commissionId, short reasonId, decimal adjustment, string description);

		byte[] GetCommissionHistoryByte(int commissionId);

		// **** Ewallet calls ****/
		DataTable GetEwalletAccounts(int agentId);
		TransactionInfo PayCommissionToEwalletAccount(int commissionId);
		DataSet GetAgentInfoForNewEwalletAccount(int agentId);
		TransactionInfo CreateEWalletAccount(int agentId, int provider, string cardNumber, string firstName, 
			string lastName, string middleName, DateTime? birthDate, string address1, string address2, 
			string address3, string city, string region, string postalCode, string country, string email, 
			string homePhoneAreaCode, string homePhone, string workPhoneAreaCode, string workPhone, 
			string workPhoneExtension, string mobilePhoneAreaCode, string mobilePhone, string currency, 
			bool webAccess, int timeZoneOffset, string govermentIdType, string govermentId,
			string govermentIdIssuingCountry, string govermentIdIssuingRegion, DateTime? govermentIdIssueDate,
			DateTime? govermentIdExpirationDate);
		TransactionInfo GetAccountBalance(int accountId, string currency);
		int AssignCardToAgent(int agentId, string cardNumber);
	}
}
