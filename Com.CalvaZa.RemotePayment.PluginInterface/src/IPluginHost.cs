/*
 * Lists what a host offers plugins, which reach it through IPlugin's Host property. It gives
 * access to check data as DataSets and DataRows and can load checks by agent, week, country or
 * commission. It also shows message boxes and a splash screen, logs at four levels and runs
 * e-wallet account operations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Com.CalvaZa.RemotePayment.Common;

namespace Com.CalvaZa.RemotePayment.PluginInterface
{
    public interface IPluginHost
    {
        DataSet GetSelectedChecks();
        DataSet GetAllChecks();
        int GetSelectedWeek();
        DataRow GetSelectedWeekRow();
        DateTime GetCheckDate();
        DataRow GetOriginalRowById(int comstatusId);
        DataRow GetOriginalRowByAgentWeek(int agentId, int commissionId);
        short StateReasonLookup(string lookup);
        void TransmitUpdates(bool showFirstMessage);
        /// <summary>
        /// The overloads pick checks by paired agent and week-code arrays, by a week and a
        /// countries string, or by a list of commission ids.
        /// </summary>
        void GetChecks(int[] agentIds, int[] weekCodes);
        void GetChecks(int week, string countries);
        void GetChecks(List<int> commissions);

        void ShowMessage(string message, string title);
        void ShowMessage(string message);
        void ShowInfoMessage(string message, string title);
        void ShowInfoMessage(string message);
        void ShowWarningMessage(string message, string title);
        void ShowWarningMessage(string message);
        void ShowStopMessage(string message, string title);
        void ShowStopMessage(string message);
        bool ShowYesNoMessage(string message, string title);
        bool ShowYesNoMessage(string message);
        /// <summary>
        /// The splash text stays up until HideSplash is called.
        /// </summary>
        void ShowSplash(string text);
        void HideSplash();

        /// <summary>
        /// Each severity has its own method, and each takes a message object with an exception.
        /// </summary>
        void LogInfo(object message, Exception ex);
        void LogError(object message, Exception ex);
        void LogWarning(object message, Exception ex);
        void LogFatal(object message, Exception ex);

        // **** Ewallet Web Services calls ****/
        DataTable GetEwalletAccounts(int agentId);
        TransactionInfo PayCommissionToEwalletAccount(int commissionId);
        DataSet GetAgentInfoForNewEwalletAccount(int agentId);

        /// <summary>
        /// The nullable DateTime parameters let the birth date and government ID dates be left out.
        /// </summary>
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
