// Stand-in for the remote payment service behind the production web server and its stored procedures:
// answers every call of IRemotePaymentService from the data file, keeping its changes in memory while it runs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using Com.CalvaZa.RemotePayment.Common;

namespace Com.CalvaZa.RemotePayment.Server
{
	public class RemotePaymentService : MarshalByRefObject, IRemotePaymentService
	{
		static DataSet db;
		static int nextTransaction;
		static string[] ones = ("zero one two three four five six seven eight nine ten eleven twelve thirteen " +
			"fourteen fifteen sixteen seventeen eighteen nineteen").Split(' ');
		static string[] tens = "- - twenty thirty forty fifty sixty seventy eighty ninety".Split(' ');

		/// <summary>
		/// Set by a refused logon; RefusalSink turns it into HTTP 401
		/// </summary>
		internal static bool Refused;

		/// <summary>
		/// Reads the data file: a DataSet in XML with its schema (the tables Country, Week, Status, Reason,
		/// StateReason, PayType, Agent, Check, Detail, History, User and Account)
		/// </summary>
		public static void Load(string file)
		{
			db = new DataSet();
			db.ReadXml(file, XmlReadMode.ReadSchema);
			nextTransaction = Convert.ToInt32(T("Check").Compute("Max(transactionID)", null)) + 1;
		}

		#region Helpers

		static DataTable T(string name)
		{
			return db.Tables[name];
		}

		static void Log(string format, params object[] args)
		{
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + string.Format(format, args));
		}

		/// <summary>
		/// The data set binary-serialized, then Deflate-compressed, as the client's DecompressDataSet reads it
		/// </summary>
		static byte[] Pack(DataSet ds)
		{
			MemoryStream stream = new MemoryStream();
			using (DeflateStream zip = new DeflateStream(stream, CompressionMode.Compress))
			{
				new BinaryFormatter().Serialize(zip, ds);
			}
			return stream.ToArray();
		}

		/// <summary>
		/// The country of a check or agent row
		/// </summary>
		static DataRow CountryOf(DataRow row)
		{
			return T("Country").Rows.Find(T("Agent").Rows.Find(row["agentID"])["countrycode"]);
		}

		static string Currency(DataRow country)
		{
			return new RegionInfo((string)country["commissionCulture"]).ISOCurrencySymbol;
		}

		/// <summary>
		/// The total of a check's detail lines in the given column
		/// </summary>
		static decimal Sum(object comstatusId, string column)
		{
			object sum = T("Detail").Compute("Sum(" + column + ")", "comstatusID=" + comstatusId);
			return sum == DBNull.Value ? 0 : (decimal)sum;
		}

		/// <summary>
		/// An amount in words as a check writes it: "One hundred twenty-three and 45/100 USD"
		/// </summary>
		static string Words(decimal amount, string currency)
		{
			amount = Math.Round(amount, 2);
			long whole = (long)Math.Floor(amount);
			string words = Say(whole);
			return char.ToUpper(words[0]) + words.Substring(1) + " and " + ((amount - whole) * 100).ToString("00") + "/100 " + currency;
		}

		static string Say(long n)
		{
			long[] sizes = { 1000000, 1000, 100 };
			string[] names = { " million", " thousand", " hundred" };
			for (int i = 0; i < sizes.Length; i++)
			{
				if (n >= sizes[i])
				{
					return Say(n / sizes[i]) + names[i] + (n % sizes[i] > 0 ? " " + Say(n % sizes[i]) : "");
				}
			}
			return n >= 20 ? tens[n / 10] + (n % 10 > 0 ? "-" + ones[n % 10] : "") : ones[n];
		}

		static object Describe(string table, object id)
		{
			DataRow row = (id == DBNull.Value) ? null : T(table).Rows.Find(id);
			return (row == null) ? DBNull.Value : row["descript"];
		}

		/// <summary>
		/// Fills stateDescription and stateChangeDescription from the row's state and reason
		/// </summary>
		static void Describe(DataRow row)
		{
			row["stateDescription"] = Describe("Status", row["commissionPayStateID"]);
			row["stateChangeDescription"] = Describe("Reason", row["stateChangeReasonID"]);
		}

		/// <summary>
		/// Sets a check's state, reason, transaction and pay date, and records the change in its history
		/// </summary>
		static void Change(DataRow check, int state, int reason, object transactionId, object payDate)
		{
			check["commissionPayStateID"] = state;
			check["stateChangeReasonID"] = reason;
			check["transactionID"] = transactionId;
			check["payDate"] = payDate;
			check["transactiondate"] = DateTime.Now;
			T("History").Rows.Add(check["comstatusID"], DateTime.Now, state, reason, transactionId, payDate);
		}

		static bool CardInUse(string cardNumber)
		{
			foreach (DataRow account in T("Account").Rows)
			{
				if (cardNumber.Equals(account["cardNumber"]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The checks that match the filter (on the Check table) in the given countries (null: all), each with
		/// its agent's and country's columns, amounts and words, and the tables and relations the client reads:
		/// Check, Detail (relation CheckDetail), Status (CheckState), Reason (CheckStateReason), StateReason
		/// </summary>
		static byte[] Checks(string filter, List<string> countries)
		{
			DataSet ds = new DataSet("Checks");
			DataTable check = T("Check").Clone();
			ds.Tables.Add(check);
			foreach (string table in new string[] { "Agent", "Country" })
			{
				foreach (DataColumn column in T(table).Columns)
				{
					if (!check.Columns.Contains(column.ColumnName))
					{
						check.Columns.Add(column.ColumnName, column.DataType);
					}
				}
			}
			foreach (string column in "stateDescription stateChangeDescription AmountWords AmtWordsNative".Split(' '))
			{
				check.Columns.Add(column);
			}
			check.Columns.Add("amount", typeof(decimal));
			check.Columns.Add("AmtNative", typeof(decimal));
			DataTable detail = T("Detail").Clone();
			ds.Tables.Add(detail);
			detail.Columns.Add("PayTypeDescription");
			ds.Tables.Add(T("Status").Copy());
			ds.Tables.Add(T("Reason").Copy());
			ds.Tables.Add(T("StateReason").Copy());
			ds.Relations.Add("CheckDetail", check.Columns["comstatusID"], detail.Columns["comstatusID"]);
			ds.Relations.Add("CheckState", check.Columns["commissionPayStateID"], ds.Tables["Status"].Columns[0], false);
			ds.Relations.Add("CheckStateReason", check.Columns["stateChangeReasonID"], ds.Tables["Reason"].Columns[0], false);

			foreach (DataRow source in T("Check").Select(filter, "comstatusID"))
			{
				DataRow agent = T("Agent").Rows.Find(source["agentID"]);
				DataRow country = T("Country").Rows.Find(agent["countrycode"]);
				if (countries != null && !countries.Contains((string)country["countrycode"]))
				{
					continue;
				}
				DataRow row = check.NewRow();
				foreach (DataRow from in new DataRow[] { source, agent, country })
				{
					foreach (DataColumn column in from.Table.Columns)
					{
						row[column.ColumnName] = from[column];
					}
				}
				Describe(row);
				row["amount"] = Sum(source["comstatusID"], "lineAmount");
				row["AmtNative"] = Sum(source["comstatusID"], "lineAmtNative");
				row["AmountWords"] = Words((decimal)row["amount"], "USD");
				row["AmtWordsNative"] = Words((decimal)row["AmtNative"], Currency(country));
				check.Rows.Add(row);
				foreach (DataRow line in T("Detail").Select("comstatusID=" + source["comstatusID"]))
				{
					detail.Rows.Add(line.ItemArray)["PayTypeDescription"] = T("PayType").Rows.Find(line["PayTypeID"])["PayTypeDescription"];
				}
			}
			Log("GetChecksByte where {0} in {1}: {2} checks", filter,
				countries == null ? "all countries" : string.Join(",", countries), check.Rows.Count);
			return Pack(ds);
		}

		#endregion

		#region IRemotePaymentService

		/// <summary>
		/// The user's countries, all weeks and all statuses; a wrong user or password is refused with HTTP 401
		/// </summary>
		public byte[] LogOnByte(string userName, string password)
		{
			DataRow user = T("User").Rows.Find(userName);
			Refused = (user == null || !user["password"].Equals(password));
			Log("LogOnByte({0}): {1}", userName, Refused ? "refused" : "accepted");
			if (Refused)
			{
				return null;
			}
			DataSet ds = new DataSet("LogOn");
			DataTable countries = T("Country").Clone();
			ds.Tables.Add(countries);
			foreach (string code in ((string)user["countries"]).Split(','))
			{
				DataRow country = T("Country").Rows.Find(code);
				if (country != null)
				{
					countries.ImportRow(country);
				}
			}
			ds.Tables.Add(T("Week").Copy());
			ds.Tables.Add(T("Status").Copy());
			return Pack(ds);
		}

		public byte[] GetChecksByte(int[] agentIds, int[] weekCodes)
		{
			return Checks("agentID IN (" + string.Join(",", agentIds) + ") AND commissionID IN (" + string.Join(",", weekCodes) + ")", null);
		}

		public byte[] GetChecksByte(int week, List<string> countries)
		{
			return Checks("commissionID=" + week, countries);
		}

		public byte[] GetChecksByte(List<int> commissions, List<string> countries)
		{
			return Checks("commissionID IN (" + string.Join(",", commissions) + ")", countries);
		}

		/// <summary>
		/// The checks in the state whose last transaction was between the two days
		/// </summary>
		public byte[] GetChecksByte(byte comStatus, DateTime dateFrom, DateTime dateTo, List<string> countries)
		{
			return Checks(string.Format(CultureInfo.InvariantCulture, "commissionPayStateID={0} AND transactiondate>=#{1:MM/dd/yyyy}# AND transactiondate<#{2:MM/dd/yyyy}#",
				comStatus, dateFrom, dateTo.AddDays(1)), countries);
		}

		public void UpdateCommissionData(CheckInfo[] data)
		{
			foreach (CheckInfo info in data)
			{
				DataRow check = T("Check").Rows.Find(info.ComStatusId);
				Log("UpdateCommissionData({0} mode): check {1} state {2} reason {3} transaction {4} pay date {5:d}{6}", info.LiveMode ? "live" : "demo",
					info.ComStatusId, info.StateId, info.StateReasonId, info.TransactionId, info.PayDate, check == null ? ": no such check" : "");
				if (check != null)
				{
					Change(check, info.StateId, info.StateReasonId,
						string.IsNullOrEmpty(info.TransactionId) ? DBNull.Value : (object)int.Parse(info.TransactionId),
						info.PayDate == DateTime.MinValue ? DBNull.Value : (object)info.PayDate);
				}
			}
		}

		/// <summary>
		/// Marks the countries finalized up to the last week that ended by the date; returns the names of
		/// those that were not yet, or null when none
		/// </summary>
		public string[] FinalizeCommission(string countries, DateTime finalizeDate)
		{
			object last = T("Week").Compute("Max(periodEnd)", string.Format(CultureInfo.InvariantCulture, "periodEnd<=#{0:MM/dd/yyyy}#", finalizeDate));
			List<string> finalized = new List<string>();
			foreach (string code in countries.Split(','))
			{
				DataRow country = T("Country").Rows.Find(code);
				if (country != null && last != DBNull.Value && (country["finalDate"] == DBNull.Value || (DateTime)country["finalDate"] < (DateTime)last))
				{
					country["finalDate"] = last;
					finalized.Add((string)country["countryName"]);
				}
			}
			Log("FinalizeCommission({0}, {1:d}): {2} finalized up to {3:d}", countries, finalizeDate, string.Join(",", finalized), last);
			return finalized.Count > 0 ? finalized.ToArray() : null;
		}

		/// <summary>
		/// Adds a manual adjustment line (amount in US dollars) authorized by a user's e-mail and password.
		/// max and min are the allowed adjustment in US dollars, curMax and curMin in the check's currency.
		/// Answers 0, or -101 (authorization), -102 (check not ready to print), -105 (out of range) with a message.
		/// </summary>
		public int InsertCheckItem(int commissionId, decimal amount, string description, string email, string password,
			ref double newAmount, ref string amountWords, ref double amountNative, ref string amountWordsNative,
			ref double max, ref double min, ref double curMax, ref double curMin,
			string culture, ref string message)
		{
			DataRow check = T("Check").Rows.Find(commissionId);
			DataRow country = CountryOf(check);
			decimal rate = (decimal)country["exhgRate"];
			max = (double)(decimal)country["maxAdjust"];
			min = -(double)Sum(commissionId, "lineAmount");
			curMax = (double)Math.Round((decimal)country["maxAdjust"] * rate, 2);
			curMin = -(double)Sum(commissionId, "lineAmtNative");
			bool authorized = false;
			foreach (DataRow user in T("User").Rows)
			{
				authorized |= user["email"].Equals(email) && user["password"].Equals(password);
			}

			int result = 0;
			if (!authorized)
			{
				result = -101;
				message = "The e-mail or password of the authorizing user is wrong.";
			}
			else if ((byte)check["commissionPayStateID"] != 1)
			{
				result = -102;
				message = "Check " + commissionId + " is no longer ready to print.";
			}
			else if ((double)amount > max || (double)amount < min)
			{
				result = -105;
				message = string.Format("The adjustment of {0:0.00} is out of the range allowed for check {1}.", amount, commissionId);
			}
			else
			{
				T("Detail").Rows.Add(commissionId, 1, description, Math.Round(amount, 2), Math.Round(amount * rate, 2), 7);
				message = "Item added.";
			}
			newAmount = (double)Sum(commissionId, "lineAmount");
			amountNative = (double)Sum(commissionId, "lineAmtNative");
			amountWords = Words((decimal)newAmount, "USD");
			amountWordsNative = Words((decimal)amountNative, Currency(country));
			Log("InsertCheckItem({0}, {1:0.00}, {2}, {3}, {4}): {5} {6} new amount {7:0.00}", commissionId, amount, description, email, culture, result, message, newAmount);
			return result;
		}

		/// <summary>
		/// Reissues a check for the reason with an adjustment (in US dollars) added as a line; the row answered
		/// holds the check's new amounts and words and the adjustment line
		/// </summary>
		public DataSet ReissueCommission(int commissionId, short reasonId, decimal adjustment, string description)
		{
			DataRow check = T("Check").Rows.Find(commissionId);
			DataRow country = CountryOf(check);
			decimal native = Math.Round(adjustment * (decimal)country["exhgRate"], 2);
			adjustment = Math.Round(adjustment, 2);
			if (adjustment != 0)
			{
				T("Detail").Rows.Add(commissionId, 1, description, adjustment, native, 8);
			}
			Change(check, 4, reasonId, DBNull.Value, DBNull.Value);

			DataTable table = new DataTable("Reissue");
			foreach (string column in "adjAmount adjAmountNative amount amountNative".Split(' '))
			{
				table.Columns.Add(column, typeof(decimal));
			}
			foreach (string column in "adjAmountWords adjAmtWordsNative DESCRIPTION".Split(' '))
			{
				table.Columns.Add(column);
			}
			decimal total = Sum(commissionId, "lineAmount");
			decimal totalNative = Sum(commissionId, "lineAmtNative");
			table.Rows.Add(total, totalNative, adjustment, native, Words(total, "USD"), Words(totalNative, Currency(country)), description);
			DataSet ds = new DataSet("Reissue");
			ds.Tables.Add(table);
			Log("ReissueCommission({0}, reason {1}, {2:0.00}, {3}): new amount {4:0.00}", commissionId, reasonId, adjustment, description, total);
			return ds;
		}

		/// <summary>
		/// The check's state changes, the latest first
		/// </summary>
		public byte[] GetCommissionHistoryByte(int commissionId)
		{
			DataTable table = T("History").Clone();
			table.Columns.Add("stateDescription");
			table.Columns.Add("stateChangeDescription");
			DataRow[] rows = T("History").Select("comstatusID=" + commissionId);
			Array.Reverse(rows);
			foreach (DataRow row in rows)
			{
				Describe(table.Rows.Add(row.ItemArray));
			}
			DataSet ds = new DataSet("History");
			ds.Tables.Add(table);
			Log("GetCommissionHistoryByte({0}): {1} entries", commissionId, rows.Length);
			return Pack(ds);
		}

		// **** Ewallet calls ****/

		public DataTable GetEwalletAccounts(int agentId)
		{
			DataTable table = T("Account").Clone();
			foreach (DataRow account in T("Account").Select("agentID=" + agentId))
			{
				table.ImportRow(account);
			}
			Log("GetEwalletAccounts({0}): {1} accounts", agentId, table.Rows.Count);
			return table;
		}

		/// <summary>
		/// Pays a check that is ready to print into its agent's first account with a card, in the account's
		/// currency (the check's own or US dollars); the check becomes paid to eWallet
		/// </summary>
		public TransactionInfo PayCommissionToEwalletAccount(int commissionId)
		{
			DataRow check = T("Check").Rows.Find(commissionId);
			DataRow[] accounts = (check == null) ? new DataRow[0] : T("Account").Select("agentID=" + check["agentID"] + " AND cardNumber<>''");
			TransactionInfo result;
			if (accounts.Length == 0 || (byte)check["commissionPayStateID"] != 1)
			{
				result = new TransactionInfo(false, null, 0, "Check " + commissionId + " is not ready to print, or its agent has no eWallet account with a card.");
			}
			else
			{
				DataRow account = accounts[0];
				decimal amount = Sum(commissionId, account["currency"].Equals(Currency(CountryOf(check))) ? "lineAmtNative" : "lineAmount");
				account["balance"] = (decimal)account["balance"] + amount;
				int transactionId = nextTransaction++;
				Change(check, 8, 10, transactionId, DateTime.Today);
				result = new TransactionInfo(true, transactionId.ToString(), amount,
					string.Format("Paid {0:0.00} {1} into account {2}.", amount, account["currency"], account["accountId"]));
			}
			Log("PayCommissionToEwalletAccount({0}): {1}", commissionId, result.Message);
			return result;
		}

		/// <summary>
		/// The agent's name, address, e-mail, country and currency (an empty table for an unknown agent)
		/// </summary>
		public DataSet GetAgentInfoForNewEwalletAccount(int agentId)
		{
			DataTable table = new DataTable("AgentInfo");
			table.Columns.Add("agentID", typeof(int));
			foreach (string column in "firstName lastName address1 city region country email currency".Split(' '))
			{
				table.Columns.Add(column);
			}
			DataRow agent = T("Agent").Rows.Find(agentId);
			if (agent != null)
			{
				string[] name = ((string)agent["agentname"]).Split(new char[] { ' ' }, 2);
				table.Rows.Add(agentId, name[0], name.Length > 1 ? name[1] : "", agent["address1"], agent["city"],
					agent["region"], agent["countrycode"], agent["email"], Currency(CountryOf(agent)));
			}
			DataSet ds = new DataSet("AgentInfo");
			ds.Tables.Add(table);
			Log("GetAgentInfoForNewEwalletAccount({0}): {1}", agentId, agent == null ? "no such agent" : agent["agentname"]);
			return ds;
		}

		/// <summary>
		/// Opens an account with a zero balance for a known agent; the answer's TransactionId is the account id
		/// </summary>
		public TransactionInfo CreateEWalletAccount(int agentId, int provider, string cardNumber, string firstName, 
			string lastName, string middleName, DateTime? birthDate, string address1, string address2, 
			string address3, string city, string region, string postalCode, string country, string email, 
			string homePhoneAreaCode, string homePhone, string workPhoneAreaCode, string workPhone, 
			string workPhoneExtension, string mobilePhoneAreaCode, string mobilePhone, string currency, 
			bool webAccess, int timeZoneOffset, string govermentIdType, string govermentId,
			string govermentIdIssuingCountry, string govermentIdIssuingRegion, DateTime? govermentIdIssueDate,
			DateTime? govermentIdExpirationDate)
		{
			DataRow agent = T("Agent").Rows.Find(agentId);
			string problem = (agent == null) ? "Unknown agent " + agentId + "."
				: (string.IsNullOrEmpty(firstName) || string.IsNullOrEmpty(lastName)) ? "The first and last name are required."
				: (!string.IsNullOrEmpty(cardNumber) && CardInUse(cardNumber)) ? "Card " + cardNumber + " is already assigned."
				: null;
			TransactionInfo result;
			if (problem != null)
			{
				result = new TransactionInfo(false, null, 0, problem);
			}
			else
			{
				int accountId = Convert.ToInt32(T("Account").Compute("Max(accountId)", null)) + 1;
				T("Account").Rows.Add(accountId, agentId, provider, cardNumber ?? "", firstName, lastName,
					string.IsNullOrEmpty(currency) ? Currency(CountryOf(agent)) : currency, 0m);
				result = new TransactionInfo(true, accountId.ToString(), 0, "Account " + accountId + " opened for agent " + agentId + ".");
			}
			Log("CreateEWalletAccount({0}, {1}, {2} {3}): {4}", agentId, provider, firstName, lastName, result.Message);
			return result;
		}

		/// <summary>
		/// The account's balance, when asked in its own currency (or with no currency)
		/// </summary>
		public TransactionInfo GetAccountBalance(int accountId, string currency)
		{
			DataRow account = T("Account").Rows.Find(accountId);
			TransactionInfo result = (account == null) ? new TransactionInfo(false, null, 0, "Unknown account " + accountId + ".")
				: (!string.IsNullOrEmpty(currency) && !account["currency"].Equals(currency)) ? new TransactionInfo(false, null, 0, "Account " + accountId + " is kept in " + account["currency"] + ".")
				: new TransactionInfo(true, accountId.ToString(), (decimal)account["balance"], "Balance of account " + accountId + " in " + account["currency"] + ".");
			Log("GetAccountBalance({0}, {1}): {2} {3:0.00}", accountId, currency, result.Message, result.Amount);
			return result;
		}

		/// <summary>
		/// Puts the card on the agent's first account: 1 done, 0 the agent has no account, -1 the card is taken
		/// </summary>
		public int AssignCardToAgent(int agentId, string cardNumber)
		{
			DataRow[] accounts = T("Account").Select("agentID=" + agentId);
			int result = CardInUse(cardNumber) ? -1 : (accounts.Length == 0) ? 0 : 1;
			if (result == 1)
			{
				accounts[0]["cardNumber"] = cardNumber;
			}
			Log("AssignCardToAgent({0}, {1}): {2}", agentId, cardNumber, result);
			return result;
		}

		#endregion
	}
}
