/*
 * Defines what a user interface must offer the rest of the program. It raises events for user
 * commands and has methods to show data, dialogs, splash text and messages. Getters read back the
 * user's selections and dialog input. Dialog methods return only a DialogResult, so entered values
 * come back through those separate getters.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Globalization;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Tools;

using Syncfusion.Windows.Forms.Grid;

using Syncfusion.Windows.Forms.Grid.Grouping;

using Com.CalvaZa.Windows.Forms;
using Com.CalvaZa.RemotePayment.PluginInterface;

namespace Com.CalvaZa.RemotePayment
{
	public enum GetDataMode
	{
		ByWeek,
		ByStatus
	}

	/// <summary>
	/// Extends IDisposable, so whoever creates an implementation owns its disposal.
	/// </summary>
	public interface IRemotePaymentUI : IDisposable
	{
		event EventHandler UIStarted;
		event EventHandler AboutRequested;
		/// <summary>
		/// This is the standard CancelEventHandler, so a handler can set Cancel to true to signal
		/// that the exit should not proceed.
		/// </summary>
		event System.ComponentModel.CancelEventHandler ExitRequested;
		event Com.CalvaZa.Windows.Forms.CancelDialogEventHandler EndLogOnRequested;

		event EventHandler GetDataRequested;

		/// <summary>
		/// Check events use CheckEventHandler, so handlers receive a CheckEventArgs rather than
		/// plain EventArgs.
		/// </summary>
		event CheckEventHandler NewItemRequested;
		event CheckEventHandler VoidCheckRequested;
		event Com.CalvaZa.Windows.Forms.CancelDialogEventHandler EndInputRequested;
		event EventHandler FinalizeRequested;
		event EventHandler PrintRequested;
		event EventHandler PrintSelectedRequested;
		event EventHandler SendToPrintRequested;
		event EventHandler PrintingClosed;

		event EventHandler ViewHistoryRequested;
		event EventHandler ResetCommissionRequested;

		event EventHandler EditOptionsRequested;
		event EventHandler ReissueRequested;
		event EventHandler MarkVerifiedRequested;

		void LogOn();

		string GetPassword();

		string GetUserName();

						
		/// <summary>
		/// Takes the initial data set, the plug-in list and the mode flags in one call. Because the
		/// list is an ArrayList, the types of its elements are not checked at compile time.
		/// </summary>
		void Start(DataSet input, ArrayList plugIns, bool liveMode, bool showLocalCurrency, bool checkPrintingDisabled);

		string GetSelectedCountries();

		//by week, the selected week
		int GetSelectedWeek();

		DataRow GetSelectedWeekRow();

		void SetChecks(DataSet checks);
		void ShowInput(int commissionId, CultureInfo comCulture, decimal currentAmount);

		//adjustment data
		int GetAdjustmentComId();
		decimal GetAdjustmentAmount();
		string GetAdjustmentDescription();
		string GetAdjustmentEmail();
		string GetAdjustmentPassword();

		DateTime GetCheckDate();

		int[] GetSelectedChecks();
		int[] GetFilteredChecks();

		/// <summary>
		/// Returns only the dialog outcome; GetCheckNumber exposes the number separately.
		/// </summary>
		DialogResult RequestCheckNumber(int defaultNumber, int min, int max);
		int GetCheckNumber();

		void ShowSplash(string text);
		void HideSplash();

		void SetWaitCursor();
		void SetNormalCursor();

		void HidePrintingPage();

		void ShowCommissionHistory(DataTable data);

		DialogResult EditOptions(Hashtable checks, string selectedCheck, string uiCulture, bool liveMode, bool showLocalCurrency, string connectionStringLive, string connectionStringDemo);

		string GetSelectedCheckReportId();
		string GetSelectedUICulture();

		bool GetLiveModeActive();

		/// <summary>
		/// ShowLocalCurrency and the two connection strings can be read and written, unlike the
		/// getter-only members at the end.
		/// </summary>
		bool ShowLocalCurrency {get; set;}

		string ConnectionStringLive {get; set;}
		string ConnectionStringDemo {get; set;}		

		/// <summary>
		/// This call does not return the reason, adjustment or description; the three getters after
		/// it return them.
		/// </summary>
		DialogResult ShowReissueDialog(DataView reasons, CultureInfo comCulture, decimal currentAmount);
		short GetReissueReason();
		decimal GetReissueAdjustment();
		string GetReissueAdjustmentDescription();

		//receives a Crystal Report object as the report parameter
		void ShowCrystalReport(object report, int firstCheck);

		int FirstCheckNumber { get; set; }

		void ShowMode(string mode);
		void ShowExecutionTime(string execTime);
		void ShowCurrencyMode(string currencyMode);

		/// <summary>
		/// Each message kind has a second overload that takes no title.
		/// </summary>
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
		/// These properties are read-only in the contract, so only the implementation sets these
		/// values.
		/// </summary>
		GetDataMode DataMode { get; }
		byte SelectedComStatus { get; }
		DateTime DateFrom { get; }
		DateTime DateTo { get; }
	}
}
