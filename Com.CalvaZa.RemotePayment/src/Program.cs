using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;

using System.Data;
using Com.CalvaZa.RemotePayment.PluginInterface;
using Com.CalvaZa.RemotePayment.ReportInterface;
using Com.CalvaZa.RemotePayment.Common;
using Com.CalvaZa.RemotePayment.Properties;
using Com.CalvaZa.Windows.Forms;

using log4net;
using log4net.Config;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing.Printing;

namespace Com.CalvaZa.RemotePayment
{
	/// <summary>
	/// Class that deals with the main management of the application
	/// </summary>
	[GuidAttribute("E2C5860A-0225-4468-9547-4584D305222A")]
	public class Program: IDisposable, IPluginHost
	{
		IRemotePaymentUI ui = null;
		static Mutex s_Mutex;
		IRemotePaymentService service = null;
		DataSet checks = null;
		DataSet input = null;
		static ILog log = null;
		ArrayList plugins;
		string assemblyVersion;
		string tcheckFN = "tempcheck.dat";
		Hashtable checkReports;
		IReport currentCheck = null;
		ReportClass rpt = null;
		DataSet curRepSource = null;
		private bool uiStarted;

		#region General Members
		/// <summary>
		/// Constructor
		/// </summary>
		public Program()
		{
			//Get and save the assembly version informartion - only for future use
			Assembly assembly = Assembly.GetExecutingAssembly();
			AssemblyName assemblyName = assembly.GetName();
			this.assemblyVersion = assemblyName.Version.ToString();

			//Upgrade the user settings after a version change
			if (Settings.Default.ApplicationVersion != assemblyVersion)
			{
				Settings.Default.Upgrade();
				Settings.Default.ApplicationVersion = assemblyVersion;
				Settings.Default.Save();
			}

			//Using the newly aquired C# feature for logging - no need for a static initializer
			log = LogManager.GetLogger(GetType());

			Application.ThreadException += 
				new ThreadExceptionEventHandler( Application_ThreadException );

			//Create the UI object instance
			ui = new RemotePaymentUIWindows();

			//Make sure that there is one and only one instance of the application running
			if (!CheckInstance())
			{
				//Now check whether the machine is connected to the Internet
				if (InternetCS.IsConnectedToInternet())
				{
					//Log the info message that the user logged in
					string strMsg = "Application started ver:" + assemblyVersion;
					if (Settings.Default.LiveModeActive)
					{
						strMsg += " Live";
					}
					else
					{
						strMsg += " Demo";
					}

					this.LogInfo(strMsg, null);

					//Start the application from the CurrentCulture set in settings - only for showing the culture specific splash screen?!
					if (Settings.Default.DefaultUICulture != null && Settings.Default.DefaultUICulture.Length > 0)
					{
						Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Settings.Default.DefaultUICulture);
					}

					//Assign the UI event handlers other than the splash ones
					ui.EndLogOnRequested += new CancelDialogEventHandler( ui_EndLoginRequested );
					ui.EditOptionsRequested += new EventHandler( ui_EditOptionsRequested );

					//Call the dialog before the login - so the user can correct bad settings
					if (Settings.Default.ConnectionStringDemo == null || Settings.Default.ConnectionStringDemo.Length == 0
						|| Settings.Default.ConnectionStringLive == null || Settings.Default.ConnectionStringLive.Length == 0)
					{
						ui.ShowInfoMessage("Please specify the Connection parameters.", "No Connections Defined");
						ui_EditOptionsRequested(ui, EventArgs.Empty);
					}

					//At least some settings must be done before logging in
					if (Settings.Default.ConnectionStringDemo != null && Settings.Default.ConnectionStringDemo.Length > 0
						&& Settings.Default.ConnectionStringLive != null && Settings.Default.ConnectionStringLive.Length > 0)
					{
						//Perform the UI logon
						ui.LogOn();
					}

					//Remove the UI event handlers
					ui.EndLogOnRequested -= new CancelDialogEventHandler( ui_EndLoginRequested );
					ui.EditOptionsRequested -= new EventHandler( ui_EditOptionsRequested );
				}
				else
				{
					//Show the warning dialog
					ui.ShowStopMessage(Resources.NoInternetMessage, Resources.NoInternetTitle);
					//Exit the application
					Application.Exit();
				}
			}
			else
			{
				//Show a warning message and exit the app
				ui.ShowStopMessage(Resources.MulInstanceMessage, Resources.MulInstanceTitle);
			}
		}

		/// <summary>
		/// Method that sets handle the main entry point of application
		/// </summary>
		[STAThread]
		static void Main()
		{
			//Configure the RemotingConfiguration
			ConfigureRemoting();

			//Configure logging
			Assembly entryAssembly = Assembly.GetExecutingAssembly();
			if (entryAssembly != null)
			{
				Stream loggingStream = 
					entryAssembly.GetManifestResourceStream(entryAssembly.GetName().Name + ".logging.config");
				if (loggingStream != null)
				{
					//Configure API should not be called in Assembly.Load, as it takes 
					//Assembly from the stack
					XmlConfigurator.Configure(loggingStream);
				}
			}

			//Run the application
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Program instance = new Program();
			instance.Dispose();

			//Shutdown the logger manually because in .NET 2.0 you cannot be sure whether the unmanaged resource will be cleared
			LogManager.Shutdown();
		}

		private static bool CheckInstance()
		{
			//Get the GUID from the class itself and create the mutex
			s_Mutex = new Mutex(true, "E2C5860A-0225-4468-9547-4584D305222A");
			//Because we do not acquire ownership immediately return true if we do not own it
			return (!(s_Mutex.WaitOne(0, false)));
		}

		private static void ConfigureRemoting()
		{
			//Create and register the Http Chanel on the client side for remoting
			IChannel ch = ChannelServices.GetChannel("CheckServer");
			if (ch == null)
			{
				//Configure and create the Http channel for remote communications
				IDictionary properties = new Hashtable();
				properties["name"] = "CheckServer";
				properties["useHeaders"] = "false";
				BinaryServerFormatterSinkProvider prov_s = new BinaryServerFormatterSinkProvider();
				prov_s.TypeFilterLevel = TypeFilterLevel.Full;
				BinaryClientFormatterSinkProvider prov = new BinaryClientFormatterSinkProvider();
				prov.Next = new ResponseBufferSinkProvider();
				HttpChannel channel = new HttpChannel(properties, prov, prov_s);			
				ChannelServices.RegisterChannel(channel, false);
			}
		}
		#endregion

		#region Program logic

		/// <summary>
		/// Method that must be called in order to obtain the web service proxy to use
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		private IRemotePaymentService GetService(string username, string password)
		{
			//Get the remoting URI from Settings
			string remotingURI;
			if (!Settings.Default.LiveModeActive)
			{
				remotingURI = Settings.Default.ConnectionStringDemo;
			}
			else
			{
				remotingURI = Settings.Default.ConnectionStringLive;
			}

			//Get the WebService object from the user security provider
			IRemotePaymentService ws = (IRemotePaymentService)(Activator.GetObject( typeof(IRemotePaymentService), remotingURI ));

			//Configure the HTTP channel by setting the server credentials to use
			//and enabling the user to use the Httpchannel on the client side
			//Mono's dictionary is read-only and throws on setting: there only LogOnByte carries the credentials
			IDictionary properties_client = ChannelServices.GetChannelSinkProperties(ws);
			if (!properties_client.IsReadOnly)
			{
				properties_client["preauthenticate"] = true;
				properties_client["credentials"] = new NetworkCredential(username, password);
				properties_client["timeout"] = 6000000;
				properties_client["useAuthenticatedConnectionSharing"] = true;
			}

			//Return the client proxy to the user security provider
			return ws;
		}

		private ArrayList LoadPlugins()
		{
			//Add the Plugin path
			ArrayList PluginList = new ArrayList();
			string strPath = Application.StartupPath + "\\Plugins\\";
			//Make sure the directory exists
			if (Directory.Exists(strPath))
			{
				//Get all the assembies in the directory
				foreach (string strDLL in Directory.GetFiles(strPath,"*.dll"))
				{
					//Load the assembly in memory
					Assembly DLLAssembly = Assembly.LoadFrom(strDLL);
					foreach(Type type in DLLAssembly.GetTypes())
					{
						//Only non-abstract public classes
						if(type.IsPublic && !type.IsAbstract)
						{
							//Get the types that match plugin interface
							Type IPluginType = type.GetInterface("Com.CalvaZa.RemotePayment.PluginInterface.IPlugin", true);
							if (IPluginType != null)
							{
								//Plugin instance the Host Interface through constructor
								IPlugin plug = (IPlugin)Activator.CreateInstance(DLLAssembly.GetType(type.ToString()));
								plug.Host = this;
								PluginList.Add(plug);
								plug = null;
							}
							IPluginType=null;
						    
						}
					}
				}
			}
			//Return Plugins to the UI
			return PluginList;
		}

		/// <summary>
		/// Show the data in its various forms
		/// </summary>
		/// <param name="ds"></param>
		private void ShowData(DataSet ds)
		{
			//Save the global DataSet
			if (checks != null && checks.Tables[0] != null)
			{
				checks.Tables[0].ColumnChanged -= new DataColumnChangeEventHandler(this.ChecksLogic_ColumnChanged);
			}

			this.checks = ds;

			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				//Establish event handler for current value
				ds.Tables[0].ColumnChanged += new DataColumnChangeEventHandler(this.ChecksLogic_ColumnChanged);

				//Populate the grid only if we have records
				ui.ShowSplash(Resources.PopulateWaitMessage);
				ui.SetChecks(ds);
				ui.HideSplash();
			}
			else
			{
				//Make sure that we clear the grid before returning
				ui.SetChecks(ds);
				ui.HideSplash();
				//Log some message that no data was returned
				ui.ShowWarningMessage(Resources.NoDataMessage, Resources.NoDataTitle);
			}
		}

		/// <summary>
		/// Method that gets a DataView containing the valid ReasonIDs for a given CommissionStateID
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		private DataView GetAllowedReasons(int state)
		{
			//Loop through all the mapped reasons
			DataView stateReasons = null;
			if (this.checks != null && this.checks.Tables.Count > 3)
			{
				DataRow[] rowset = checks.Tables[4].Select("StateId=" + state.ToString());
				if (rowset != null && rowset.Length > 0)
				{
					//Iterate throgh the rows and add reason ids
					string filter = "stateChangereasonID in (";
					for (int i=0; i<rowset.Length; i++)
					{
						filter += rowset[i]["ReasonId"].ToString() + ",";
					}
					
					//Trim the last delimiter off
					filter = filter.Substring(0,filter.Length-1);
					filter += ")";

					//Create the DataView
					stateReasons = new DataView(checks.Tables[3]);
					stateReasons.RowFilter = filter;
				}
			}

			//Be aware that if no valid reasons are found, this method will return null
			return stateReasons;
		}

		/// <summary>
		/// Just return an empty dataset containing all the information by request
		/// </summary>
		/// <returns></returns>
		private DataSet CloneChecks(int[] comstatusIds, string filter)
		{
			//Create the temp data structure
			if (comstatusIds != null && comstatusIds.Length > 0)
			{
				DataSet dsClone = checks.Clone();
				for (int i=0; i < comstatusIds.Length; i++)
				{
					//Select the requestes rows
					DataRow[] rows = checks.Tables[0].Select("comstatusID=" + comstatusIds[i] + filter);
					if (rows != null && rows.Length > 0)
					{
						for (int j=0; j < rows.Length; j++)
						{
							//First import the master tables
							dsClone.Tables[0].ImportRow(rows[j]);

							//Now import the related child rows
							DataRow[] childRows = rows[j].GetChildRows("CheckDetail");
							for (int k=0; k < childRows.Length; k++)
							{
								dsClone.Tables[1].ImportRow(childRows[k]);
							}
						}
					}
				}
				//Accept changes now
				dsClone.Tables[0].AcceptChanges();
				dsClone.Tables[1].AcceptChanges();
				dsClone.AcceptChanges();
				return dsClone;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Method to transmit the check info array in temp db if Remote db is not available
		/// </summary>
		/// <param name="data"></param>
		private void SaveTempCheckInfo(CheckInfo[] data)
		{
			//Read out whatever exists and add it to the data array
			CheckInfo[] prevData = null;
			if (File.Exists(tcheckFN))
			{
				prevData = this.ReadTempCheckInfo();
			}

			//Save the new and old data in the temp file
			FileStream fs = File.Create(tcheckFN);
			BinaryFormatter formatter = new BinaryFormatter();
			if (prevData != null && prevData.Length > 0)
			{
				CheckInfo[] newData = new CheckInfo[data.Length + prevData.Length];
				//Copy the prevData first
				int j = 0;
				for (int k=0; k < prevData.Length; k++)
				{
					newData[k] = prevData[k];
					j++;
				}
				//Append the new data after the old data
				for (int i=0; i < data.Length; i++)
				{
					newData[j] = data[i];
					j++;
				}
				//Save the new data in the temp file
				formatter.Serialize(fs, newData);
			}
			else
			{
				formatter.Serialize(fs, data);
			}

			fs.Close();
		}

		/// <summary>
		/// Read out the CheckInfo array from the temp storage
		/// </summary>
		/// <returns></returns>
		private CheckInfo[] ReadTempCheckInfo()
		{
			CheckInfo[] checkInfo = null;
			if (File.Exists(tcheckFN)) 
			{
				using (FileStream fs = File.OpenRead(tcheckFN))
				{
					BinaryFormatter formatter = new BinaryFormatter();
					checkInfo = (CheckInfo[])formatter.Deserialize(fs);
				}
			}
			return checkInfo;
		}

		/// <summary>
		/// Delete the temp storage after successful usage
		/// </summary>
		private void DeleteTempCheckInfo()
		{
			if (File.Exists(tcheckFN)) 
			{
				File.Delete(tcheckFN);
			}
		}

		/// <summary>
		/// Create and populate a CheckInfo object with data from a DataRow
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private CheckInfo BuildCheckInfo(DataRow row)
		{
			if (row != null)
			{
				//Create a regular local object
				CheckInfo chk;
				DateTime payDate = DateTime.MinValue;
				int stateReasonId = 0;
				int stateId = 0;
				if (row["payDate"] != DBNull.Value)
				{
					payDate = (DateTime)row["payDate"];
				}
				if (row["commissionPayStateID"] != DBNull.Value)
				{
					stateId = Convert.ToInt32(row["commissionPayStateID"]);
				}
				if (row["stateChangeReasonID"] != DBNull.Value)
				{
					stateReasonId = Convert.ToInt32(row["stateChangeReasonID"]);
				}

				chk = new CheckInfo((int)row["comstatusID"], row["transactionID"].ToString(),
					payDate, stateId, 
					stateReasonId, Settings.Default.LiveModeActive);

				//Return the CheckInfo object
				return chk;
			}
			else
			{
				//If a certain error occurred this method will return a null for the user to handle it appropriately
				return null;
			}
		}

		/// <summary>
		/// Method which loads all the available check report assemblies into the collections object
		/// </summary>
		private void LoadReports()
		{
			checkReports = new Hashtable();

			//Add the Reports path
			string strPath = Application.StartupPath + "\\Reports\\";
			//Make sure the directory exists
			if (Directory.Exists(strPath))
			{
				//Get all the assembies in the directory
				foreach (string strDLL in Directory.GetFiles(strPath,"*.dll"))
				{
					//Load the assembly in memory
					Assembly DLLAssembly = Assembly.LoadFrom(strDLL);
					foreach(Type type in DLLAssembly.GetTypes())
					{
						//Only non-abstract public classes
						if(type.IsPublic && !type.IsAbstract)
						{
							//Get the types that match plugin interface
							Type IReportType = type.GetInterface("Com.CalvaZa.RemotePayment.ReportInterface.IReport", true);
							if (IReportType != null)
							{
								//Plugin instance the Host Interface through constructor
								IReport report = (IReport)Activator.CreateInstance(DLLAssembly.GetType(type.ToString()));
								//Only collect the check reports
								if (report.ReportType == "Check")
								{
									//Collect it in the collection
									checkReports.Add(report.Id, report);
								}
								//Get the current check report instance
								if (report.Id == Settings.Default.CheckReportId)
								{
									currentCheck = report;
								}
								report = null;
							}
							IReportType=null;
						    
						}
					}
				}
			}
		}

		#endregion

		#region Surrogate handling

		private DataSet ConvertFromSurrogate(DataSetSurrogate sur)
		{
			if (sur != null)
			{
				//Just convert to DataSet and return
				return sur.ConvertToDataSet();
			}
			else
			{
				return null;
			}
		}

		#endregion

		#region Miscellaneous methods

		/// <summary>
		/// Strip out the html out of the exception string
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private string StripHtml(string text)
		{
			if (text != null && text.Length > 0)
			{
				//Only do replacements if the length is something 
				//Do the replacements string replacements
				//Change all old HTML Codes to their apropriate symbols
				string stripped = Regex.Replace(text, @"(<style>(.|\n)*?</style>)|(<(.|\n)*?>)", string.Empty);
				stripped = Regex.Replace(stripped, @"&nbsp;", " ");
				stripped = Regex.Replace(stripped, @"&lt;", "<");
				stripped = Regex.Replace(stripped, @"&gt;", ">");
				stripped = Regex.Replace(stripped, @"&quot;", "\"");
				//Condense all subsequent white spaces into a single space
				while (stripped.IndexOf("  ") != -1)
				{
					stripped = stripped.Replace("  ", " ");
				}
				//Condense whitespaces following and preceding a newline characters into a single
				while (stripped.IndexOf(Environment.NewLine + " ") != -1)
				{
					stripped = stripped.Replace(Environment.NewLine + " ", Environment.NewLine);
				}
				//Condense recurring newlines into one
				while (stripped.IndexOf(Environment.NewLine + Environment.NewLine) != -1)
				{
					stripped = stripped.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
				}
				//Return the value
				return stripped;
			}
			else
			{
				return text;
			}
		}

		private decimal LocalToDollar(decimal val, decimal exchRate)
		{
			if (exchRate > 0)
			{
				return val/exchRate;
			}
			else
			{
				return 0;
			}
		}

		private DataTable CreateParameters()
		{
			//Create the return object
			DataTable parameters = new DataTable("Parameters");
			parameters.Columns.Add("CheckDate", typeof(DateTime));
			parameters.Columns.Add("MoreItemsMsg", typeof(string));

			DataRow dr = parameters.NewRow();
			dr["CheckDate"] = ui.GetCheckDate();
			dr["MoreItemsMsg"] = "More Items, Please See Back Office";
			parameters.Rows.Add(dr);

			parameters.AcceptChanges();
			return parameters;
		}

		#endregion

		#region IPluginHost implementation
		/// <summary>
		/// Get the selected checks from the grid
		/// </summary>
		/// <returns></returns>
		public DataSet GetSelectedChecks()
		{
			//Get the selected rows
			int[] comstatusIds = this.ui.GetSelectedChecks();

			//Create the temp data structure
			return CloneChecks(comstatusIds, null);
		}

		/// <summary>
		/// Get the all the checks from the grid
		/// </summary>
		/// <returns></returns>
		public DataSet GetAllChecks()
		{
			//Get the filtered row list
			int[] comstatusIds = this.ui.GetFilteredChecks();

			//Create the temp data structure
			return CloneChecks(comstatusIds, null);
		}

		public DataRow GetOriginalRowById(int comstatusId)
		{
			if (checks != null && checks.Tables.Count > 0)
			{
				DataRow[] rows = checks.Tables[0].Select("comstatusID=" + comstatusId.ToString());
				if (rows != null && rows.Length > 0)
				{
					return rows[0];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		public DataRow GetOriginalRowByAgentWeek(int agentId, int commissionId)
		{
			if (checks != null && checks.Tables.Count > 0)
			{
				DataRow[] rows = checks.Tables[0].Select("agentId=" + agentId.ToString() + " and commissionID=" + commissionId.ToString());
				if (rows != null && rows.Length > 0)
				{
					return rows[0];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		public short StateReasonLookup(string lookup)
		{
			if (checks != null && checks.Tables.Count > 3)
			{
				//Escape the quotes so the lookup stays a literal in the filter expression
				string escaped = (lookup == null) ? null : lookup.Replace("'", "''");
				DataRow[] rows = checks.Tables[3].Select("IdLookup='" + escaped + "'");
				if (rows != null && rows.Length > 0)
				{
					return (short)rows[0]["stateChangeReasonID"];
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return 0;
			}
		}

		public int GetSelectedWeek()
		{
			return ui.GetSelectedWeek();
		}

		public DataRow GetSelectedWeekRow()
		{
			return ui.GetSelectedWeekRow();
		}

		public DateTime GetCheckDate()
		{
			return ui.GetCheckDate();
		}

		/// <summary>
		/// Method that sends all the updated records to the server
		/// </summary>
		public void TransmitUpdates(bool showFirstMessage)
		{
			//Get the modified records
			DataTable modified = checks.Tables[0].GetChanges(DataRowState.Modified);
			if (modified != null && modified.Rows.Count > 0)
			{
				//Show the first message only if explicitly told to do so - to prevent duplications
				if (showFirstMessage)
				{
					ui.ShowInfoMessage(Resources.TransferChecksMessage, Resources.TransferChecksTitle);
				}

				//From the derived updated table create a list of CheckInfo objects
				ui.ShowSplash(Resources.TransferWaitMessage);
				ArrayList checkInfoList = new ArrayList();
				for (int i=0; i<modified.Rows.Count; i++)
				{
					checkInfoList.Add( BuildCheckInfo(modified.Rows[i]) );
				}

				//Make an array from the ArrayList
				CheckInfo[] checkInfo = (CheckInfo[])checkInfoList.ToArray( typeof(CheckInfo) );

				//Call the service to update the transaction data to the remote db
				try
				{
					service.UpdateCommissionData(checkInfo);
					ui.HideSplash();
				}
				catch (Exception ex)
				{
					//Log the Exception information before attempting to save it
					log.Error("Error updating check data", ex);
					ui.HideSplash();
					//Log some message that an error occured while transmitting the data to the Server and fall back to local save
					ui.ShowWarningMessage(Resources.TransferChecksErrorMessage, Resources.TransferChecksErrorTitle);					
					//Save the checkInfo array in the local storage for later remote transmission
					this.SaveTempCheckInfo(checkInfo);
				}

				//Sync the updated data before proceeding
				modified.AcceptChanges();
				//This must stay here for accepting changes - not all was sent but was correctly saved locally
				checks.AcceptChanges();
			}
		}

		/// <summary>
		/// Retrieve the checks for the given agents and weeks
		/// </summary>
		/// <param name="agentIds"></param>
		/// <param name="weekCodes"></param>
		public void GetChecks(int[] agentIds, int[] weekCodes)
		{
			try
			{
				ui.ShowSplash(Resources.DataRetrievingMessage);
				DateTime start = DateTime.Now;
				DataSet ds = DecompressDataSet(service.GetChecksByte(agentIds, weekCodes));
				DateTime end = DateTime.Now;
				TimeSpan diff = end.Subtract(start);
				ui.ShowExecutionTime(String.Format("{0:00}", diff.Minutes) + ":" + String.Format("{0:00}", diff.Seconds) + ":" + String.Format("{0:000}", diff.Milliseconds));
				ShowData(ds);
			}
			catch (Exception ex)
			{
				ui.HideSplash();
				//Log the exception
				log.Error("Error retrieving data", ex);
				ui.ShowStopMessage(Resources.DataRetrievingErrorMessage, Resources.DataRetrievingErrorTitle);
			}
		}

		/// <summary>
		/// Retrieve the checks for the given week and the comma separated countries
		/// </summary>
		/// <param name="week"></param>
		/// <param name="countries"></param>
		public void GetChecks(int week, string countries)
		{
			//Create a list
			List<string> countryList = new List<string>(countries.Split(','));
			try
			{
				ui.ShowSplash(Resources.DataRetrievingMessage);
				DateTime start = DateTime.Now;
				DataSet ds = DecompressDataSet(service.GetChecksByte(week, countryList));
				DateTime end = DateTime.Now;
				TimeSpan diff = end.Subtract(start);
				ui.ShowExecutionTime(String.Format("{0:00}", diff.Minutes) + ":" + String.Format("{0:00}", diff.Seconds) + ":" + String.Format("{0:000}", diff.Milliseconds));
				ShowData(ds);
			}
			catch (Exception ex)
			{
				ui.HideSplash();
				//Log the exception
				log.Error("Error retrieving data", ex);
				ui.ShowStopMessage(Resources.DataRetrievingErrorMessage, Resources.DataRetrievingErrorTitle);
			}
		}

		/// <summary>
		/// Retrieve the checks for the given commissions and the selected countries
		/// </summary>
		/// <param name="commissions"></param>
		public void GetChecks(List<int> commissions)
		{
			//Create a list from the selected countries
			string countries = ui.GetSelectedCountries();
			List<string> countryList = new List<string>(countries.Split(','));
			try
			{
				ui.ShowSplash(Resources.DataRetrievingMessage);
				DateTime start = DateTime.Now;
				DataSet ds = DecompressDataSet(service.GetChecksByte(commissions, countryList));
				DateTime end = DateTime.Now;
				TimeSpan diff = end.Subtract(start);
				ui.ShowExecutionTime(String.Format("{0:00}", diff.Minutes) + ":" + String.Format("{0:00}", diff.Seconds) + ":" + String.Format("{0:000}", diff.Milliseconds));
				ShowData(ds);
			}
			catch (Exception ex)
			{
				ui.HideSplash();
				//Log the exception
				log.Error("Error retrieving data", ex);
				ui.ShowStopMessage(Resources.DataRetrievingErrorMessage, Resources.DataRetrievingErrorTitle);
			}
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		public void ShowMessage(string message, string title)
		{
			this.ui.ShowMessage(message, title);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		public void ShowMessage(string message)
		{
			this.ui.ShowMessage(message);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		public void ShowInfoMessage(string message, string title)
		{
			this.ui.ShowInfoMessage(message, title);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		public void ShowInfoMessage(string message)
		{
			this.ui.ShowInfoMessage(message);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		public void ShowWarningMessage(string message, string title)
		{
			this.ui.ShowWarningMessage(message, title);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		public void ShowWarningMessage(string message)
		{
			this.ui.ShowWarningMessage(message);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		public void ShowStopMessage(string message, string title)
		{
			this.ui.ShowStopMessage(message, title);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		public void ShowStopMessage(string message)
		{
			this.ui.ShowStopMessage(message);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		public bool ShowYesNoMessage(string message, string title)
		{
			return this.ui.ShowYesNoMessage(message, title);
		}

		/// <summary>
		/// Messages handling
		/// </summary>
		/// <param name="message"></param>
		public bool ShowYesNoMessage(string message)
		{
			return this.ui.ShowYesNoMessage(message);
		}

		public void ShowSplash(string text)
		{
			ui.ShowSplash(text);
		}

		public void HideSplash()
		{
			ui.HideSplash();
		}

		/// <summary>
		/// Log mgmt.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="ex"></param>
		public void LogInfo(object message, Exception ex)
		{
			log.Info(message, ex);
		}

		/// <summary>
		/// Log mgmt.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="ex"></param>
		public void LogError(object message, Exception ex)
		{
			log.Error(message, ex);
		}

		/// <summary>
		/// Log mgmt.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="ex"></param>
		public void LogWarning(object message, Exception ex)
		{
			log.Warn(message, ex);
		}

		/// <summary>
		/// Log mgmt.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="ex"></param>
		public void LogFatal(object message, Exception ex)
		{
			log.Fatal(message, ex);
		}

		/// <summary>
		/// Calls Tandem service to obtain the listing of ewallet accounts associated with
		/// the agent
		/// </summary>
		/// <param name="agentId">int. The agent associated to user</param>
		/// <returns>DataTable</returns>
		public DataTable GetEwalletAccounts(int agentId)
		{
			return this.service.GetEwalletAccounts(agentId);
		}

		/// <summary>
		/// Calls Tandem service to create the associated credit for the specified commission id
		/// </summary>
		/// <param name="commissionId">int. The commission id for which the credit will be created</param>
		/// <returns>TransactionInfo</returns>
		public TransactionInfo PayCommissionToEwalletAccount(int commissionId)
		{
			return this.service.PayCommissionToEwalletAccount(commissionId);
		}

		/// <summary>
		/// Retrieves the information that can be pre-filled for a new account being registered
		/// for the given agent, for more details on which fields can be pre-filled, refer
		/// to the corresponding stored procedure (RP.webRP_GetAgentInfoForNewEwalletAccount)
		/// </summary>
		/// <param name="agentId">Id of Agent</param>
		/// <returns></returns>
		public DataSet GetAgentInfoForNewEwalletAccount(int agentId)
		{
			return this.service.GetAgentInfoForNewEwalletAccount(agentId);
		}

		/// <summary>
		/// Calls the remote service to register a new eWallet account
		/// </summary>
		/// <param name="agentId">Id of Agent</param>
		/// <param name="provider">An EwalletProviders enum value indicating we want to create an account in Tandem or Envios</param>
		/// <param name="cardNumber">Card number of account to create</param>
		/// <param name="firstName">First Name of Eway user</param>
		/// <param name="lastName">Last Name of Eway user</param>
		/// <param name="govermentId">Government Id of Eway user</param>
		/// <param name="govermentIdType">Government Id Type of Eway user (EWalletGovIdTypes enum values)</param>
		/// <param name="govIdIssuingCountry"></param>
		/// <param name="govIdIssuingRegion"></param>
		/// <param name="govIdIssueDate">Issue Date of Goverment Id of Eway user</param>
		/// <param name="govIdExpirationDate">Expiration Date of Goverment Id of Eway user</param>
		/// <param name="middleName">Middle name of Eway user</param>
		/// <param name="aBirthDate">Birth date of Eway user</param>
		/// <param name="aAddress1">Address 1 of Eway user</param>
		/// <param name="aAddress2">Address 2 of Eway user</param>
		/// <param name="aAddress3">Address 3 of Eway user</param>
		/// <param name="aCity">City of Eway user</param>
		/// <param name="aRegion">Region of Eway user</param>
		/// <param name="aPostalCode">Postal code of Eway user</param>
		/// <param name="aCountry">Country of Eway user</param>
		/// <param name="aEmail">E-mail address of Eway user</param>
		/// <param name="aHomePhoneAreaCode">Home phone area code of Eway user</param>
		/// <param name="aHomePhone">Home phone of Eway user</param>
		/// <param name="aWorkPhoneAreaCode">Home phone area code of Eway user</param>
		/// <param name="aWorkPhone">Work phone of Eway user</param>
		/// <param name="aWorkPhoneExtension">Work phone extension of Eway user</param>
		/// <param name="aMobilePhoneAreaCode">Mobile phone area code of Eway user</param>
		/// <param name="aMobilePhone">Mobile phone of Eway user</param>
		/// <param name="aCurrency">Currency for enroll of Eway user</param>
		/// <param name="aWebAccess">Web access of Eway user</param>
		/// <param name="aTimeZoneOffSet">Time Zone OffSet of Eway user</param>
		/// <returns>TransactionInfo</returns>
		public TransactionInfo CreateEWalletAccount
		(
			int agentId, 
		    int provider, 
			string cardNumber,
			string firstName, 
			string lastName, 
			string middleName,
			DateTime? birthDate, 
			string address1, 
			string address2, 
			string address3,
			string city, 
			string region, 
			string postalCode, 
			string country, 
			string email,
			string homePhoneAreaCode, 
			string homePhone, 
			string workPhoneAreaCode, 
			string workPhone,
			string workPhoneExtension, 
			string mobilePhoneAreaCode, 
			string mobilePhone,
			string currency, 
			bool webAccess,
			int timeZoneOffset,
			string govermentIdType,
			string govermentId,
			string govermentIdIssuingCountry,
			string govermentIdIssuingRegion,
		    DateTime? govermentIdIssueDate,
			DateTime? govermentIdExpirationDate		 
		)
		{
			return this.service.CreateEWalletAccount
			(
				agentId,
				provider,
				cardNumber,
				firstName,
				lastName,
				middleName,
				birthDate,
				address1,
				address2,
				address3,
				city,
				region,
				postalCode,
				country,
				email,
				homePhoneAreaCode,
				homePhone,
				workPhoneAreaCode,
				workPhone,
				workPhoneExtension,
				mobilePhoneAreaCode,
				mobilePhone,
				currency,
				webAccess,
				timeZoneOffset,
				govermentIdType ,
				govermentId,
				govermentIdIssuingCountry,
				govermentIdIssuingRegion,
				govermentIdIssueDate,
				govermentIdExpirationDate
			);
		}

		/// <summary>
		/// Calls Tandem service to obtain the account balance for the specified ewalet account
		/// </summary>
		/// <param name="accountId">int. The ewallet account for which the balance is requested</param>
		/// <param name="currency">string. The currency for which the balance is requested</param>
		/// <returns>TransactionInfo</returns>
		public TransactionInfo GetAccountBalance(int accountId, string currency)
		{
			return this.service.GetAccountBalance(accountId, currency);
		}

		/// <summary>
		/// Assigns a card to an existing agent. The card is activated and the agent can receive credits
		/// to the associated ewallet account
		/// </summary>
		/// <param name="agentId">int. The agent for which we want to activate the card</param>
		/// <param name="cardNumber">string. The card number to be actived</param>
		/// <returns>int. 1 on success</returns>
		public int AssignCardToAgent(int agentId, string cardNumber)
		{
			return this.service.AssignCardToAgent(agentId, cardNumber);
		}

		#endregion

		#region Event Handling
		private void ui_EndLoginRequested(object sender, DialogResultEventArgs args)
		{
			//Check for new release by making another ws call
			if (args.DlgResult == DialogResult.OK)
			{
				try
				{
					//Create a ws proxy
					service = GetService(ui.GetUserName(), ui.GetPassword());
					//Get the dataset to pass to the UI
					DataSet ds = DecompressDataSet(service.LogOnByte(ui.GetUserName(), ui.GetPassword()));
					input = ds;

					//Include code in event handler for checking rights to program access
					if (ds != null && ds.Tables.Count > 1 && ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 1)
					{
						//Load all the plugins for the agent matching the rights
						plugins = this.LoadPlugins();

						//Load the check reports matching the rights
						LoadReports();

						//Attach all the UI events before Start()
						ui.UIStarted += new EventHandler( ui_UIStarted );
						ui.GetDataRequested += new EventHandler( ui_GetDataRequested );
						ui.NewItemRequested += new CheckEventHandler( ui_NewItemRequested );
						ui.EndInputRequested += new CancelDialogEventHandler( ui_EndInputRequested );
						ui.PrintRequested += new EventHandler( ui_PrintRequested );
						ui.PrintSelectedRequested += new EventHandler( ui_PrintSelectedRequested );
						ui.FinalizeRequested += new EventHandler( ui_FinalizeRequested );
						ui.SendToPrintRequested += new EventHandler( ui_SendToPrintRequested );
						ui.PrintingClosed += new EventHandler( ui_PrintingClosed );
						ui.ExitRequested += new System.ComponentModel.CancelEventHandler( ui_ExitRequested );
						ui.AboutRequested += new EventHandler( ui_AboutRequested );
						ui.VoidCheckRequested += new CheckEventHandler( ui_VoidCheckRequested );
						ui.ViewHistoryRequested += new EventHandler( ui_ViewHistoryRequested );
						ui.ResetCommissionRequested += new EventHandler( ui_ResetCommissionRequested );
						ui.ReissueRequested += new EventHandler( ui_ReissueRequested );
						ui.MarkVerifiedRequested += new EventHandler( ui_MarkVerifiedRequested );
						uiStarted = true;
						
						//Start the UI only if we have permissions to do so
						ui.Start(ds, plugins, Settings.Default.LiveModeActive, 
							Settings.Default.ShowLocalCurrency,
							(checkReports == null || checkReports.Count == 0 || currentCheck == null));

						//Remove the UI events after Start()
						ui.UIStarted -= new EventHandler( ui_UIStarted );
						ui.GetDataRequested -= new EventHandler( ui_GetDataRequested );
						ui.NewItemRequested -= new CheckEventHandler( ui_NewItemRequested );
						ui.EndInputRequested -= new CancelDialogEventHandler( ui_EndInputRequested );
						ui.PrintRequested -= new EventHandler( ui_PrintRequested );
						ui.PrintSelectedRequested -= new EventHandler( ui_PrintSelectedRequested );
						ui.FinalizeRequested -= new EventHandler( ui_FinalizeRequested );
						ui.SendToPrintRequested -= new EventHandler( ui_SendToPrintRequested );
						ui.PrintingClosed -= new EventHandler( ui_PrintingClosed );
						ui.ExitRequested -= new System.ComponentModel.CancelEventHandler( ui_ExitRequested );
						ui.AboutRequested -= new EventHandler( ui_AboutRequested );
						ui.VoidCheckRequested -= new CheckEventHandler( ui_VoidCheckRequested );
						ui.ViewHistoryRequested -= new EventHandler( ui_ViewHistoryRequested );
						ui.ResetCommissionRequested -= new EventHandler( ui_ResetCommissionRequested );
						ui.ReissueRequested -= new EventHandler( ui_ReissueRequested );
						ui.MarkVerifiedRequested -= new EventHandler( ui_MarkVerifiedRequested );
					}
					else
					{
						//If this is not true - then we don't have sufficient rights to proceed
						ui.ShowStopMessage(Resources.InsufficientRightsMessage, Resources.InsufficientRightsTitle);
						log.Warn("Insufficient Rights:" + ui.GetUserName());
						//If we returned signal the shutdown of the application
						Application.Exit();
					}
				}
				catch (WebException x)
				{
					if (x.Message.IndexOf("401") != -1)
					{
						//The kind of web exception we catch must inform the user about the problems
						ui.ShowStopMessage(Resources.WrongCredentialsMessage, Resources.WrongCredentialsTitle);
						//Prevent from closing by cancel
						args.CancelArgs.Cancel = true;
						log.Warn("Failed logon :" + ui.GetUserName());
					}
					else
					{
						//In all the other cases we must log out by login scheme
						ui.ShowStopMessage(Resources.ServerConnectErrorMessage, Resources.RestartRequiredTitle);
						//Log the complete exception for details
						log.Error("Cannot connect to a remote server", x);
						Application.Exit();
					}
				}
			}
			else
			{
				//In any other case after showing confirmation dialog we show the login
				if (!ui.ShowYesNoMessage(Resources.QuitLoginMessage, Resources.QuitLoginTitle))
				{
					//Cancel the dialog close
					args.CancelArgs.Cancel = true;
				}
			}
		}

		private void ui_GetDataRequested(object sender, EventArgs e)
		{
			//Validate the selected countries
			string countries = ui.GetSelectedCountries();
			if (countries != null && countries.Length > 0)
			{
				//Check out the mode
				if (ui.DataMode == GetDataMode.ByWeek)
				{
					GetChecks(ui.GetSelectedWeek(), countries);
				}
				else
				{
					DateTime dtFrom = ui.DateFrom;
					DateTime dtTo = ui.DateTo;
					if (dtFrom <= dtTo)
					{
						TimeSpan diff = dtTo.Subtract(dtFrom);
						//Not more than 93 days
						if (diff <= new TimeSpan(93, 0, 0, 0))
						{
							//Get the data 
							try
							{
								//Create a list
								List<string> countryList = new List<string>(countries.Split(','));
								ui.ShowSplash(Resources.DataRetrievingMessage);
								DateTime start = DateTime.Now;
								DataSet ds = DecompressDataSet(service.GetChecksByte(ui.SelectedComStatus, dtFrom, dtTo, countryList));
								DateTime end = DateTime.Now;
								TimeSpan diff2 = end.Subtract(start);
								ui.ShowExecutionTime(String.Format("{0:00}", diff2.Minutes) + ":" + String.Format("{0:00}", diff2.Seconds) + ":" + String.Format("{0:000}", diff2.Milliseconds));
								ShowData(ds);
							}
							catch (Exception ex)
							{
								ui.HideSplash();
								//Log the exception
								log.Error("Error retrieving data", ex);
								ui.ShowStopMessage(Resources.DataRetrievingErrorMessage, Resources.DataRetrievingErrorTitle);
							}
						}
						else
						{
							//Log some message about invalid range
							ui.ShowWarningMessage(Resources.InvalidDateRangeMessage, Resources.InvalidDateRangeTitle);
						}
					}
					else
					{
						//Log some message that date from must be less than date to
						ui.ShowWarningMessage(Resources.DateToDateFromMessage, Resources.DateToDateFromTitle);
					}
				}
			}
			else
			{
				ui.ShowWarningMessage(Resources.CountryRequiredMessage, Resources.CountryRequiredTitle);
			}
		}

		private void ui_FinalizeRequested(object sender, EventArgs e)
		{
			//Validate the selected countries
			string countries = ui.GetSelectedCountries();
			if (countries != null && countries.Length > 0)
			{
				//Validate that the selected week is a known period
				int selectedWeek = ui.GetSelectedWeek();
				bool weekFound = false;
				DateTime periodEnd = DateTime.MinValue;
				for (int i=0; i<input.Tables[1].Rows.Count; i++)
				{
					int commissionId = (int)input.Tables[1].Rows[i]["commissionID"];
					if (commissionId == selectedWeek)
					{
						periodEnd = (DateTime)input.Tables[1].Rows[i]["periodEnd"];
						weekFound = true;
						break;
					}

				}
				if (weekFound)
				{
					//Now be able to lock the periods accordingly
					string[] finalized = service.FinalizeCommission(countries, periodEnd);
					if (finalized != null)
					{
						string finalizedNames = "";
						for (int i=0; i<finalized.Length; i++)
						{
							finalizedNames = finalizedNames + finalized[i] + ",";
						}
						ui.ShowMessage(finalizedNames + "finalized");
					}
					else
					{
						ui.ShowMessage("None of the countries are finalized");
					}
				}
			}
			else
			{
				ui.ShowMessage("Please select al least one country!","No country selected");
			}
		}

		private void ui_PrintSelectedRequested(object sender, EventArgs e)
		{
			//Get the selected rows
			int[] ids = this.ui.GetSelectedChecks();
			DataSet ds = CloneChecks(ids, " and commissionPayStateID=1");

			//If selected rows have remained - lets call the crystal reports viewer and print routine
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				//First set the state-reasons to printed/user for the selected checks
				for (int l=0; l<ds.Tables[0].Rows.Count; l++)
				{
					DataRow row = GetOriginalRowById(
						(int)ds.Tables[0].Rows[l]["comstatusId"]);
					if (row != null)
					{
						row["commissionPayStateID"] = 2;
						row["stateChangeReasonID"] = 8;
					}
				}
				TransmitUpdates(false);

				//Now just print them with desired reporter
				ds.Tables.Add(this.CreateParameters());
				rpt = (ReportClass)currentCheck.CreateInstance();
				rpt.SetDataSource(ds);
				curRepSource = ds;
				//Suggest the next number while showing and restore it afterwards
				Settings.Default.StartCheck++;
				ui.ShowCrystalReport(rpt, Settings.Default.StartCheck);
				Settings.Default.StartCheck--;
				//The closing of the report should flag the modification list
				rpt.Close();
				ds.Dispose();
			}
			else
			{
				//Show some message that there are not any rows matching selection
				ui.ShowWarningMessage(Resources.NothingToPrintMessage, Resources.NothingToPrintTitle);
			}
		}

		private void ui_PrintRequested(object sender, EventArgs e)
		{
			//Get the filtered rows
			int[] ids = this.ui.GetFilteredChecks();
			DataSet ds = CloneChecks(ids, " and commissionPayStateID=1");

			//If selected rows have remained - lets call the crystal reports viewer and print routine
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				//First set the state-reasons to printed/user for the selected checks
				for (int l=0; l<ds.Tables[0].Rows.Count; l++)
				{
					DataRow row = GetOriginalRowById(
						(int)ds.Tables[0].Rows[l]["comstatusId"]);
					if (row != null)
					{
						row["commissionPayStateID"] = 2;
						row["stateChangeReasonID"] = 8;
					}
				}

				//Now just print them with desired reporter
				ds.Tables.Add(this.CreateParameters());
				rpt = (ReportClass)currentCheck.CreateInstance();
				rpt.SetDataSource(ds);
				curRepSource = ds;
				//Suggest the next number while showing and restore it afterwards
				Settings.Default.StartCheck++;
				ui.ShowCrystalReport(rpt, Settings.Default.StartCheck);
				Settings.Default.StartCheck--;
				rpt.Close();
				ds.Dispose();
			}
			else
			{
				//Show some message that there are not any rows matching selection
				ui.ShowWarningMessage(Resources.NothingToPrintMessage, Resources.NothingToPrintTitle);
			}
		}

		private void ui_SendToPrintRequested(object sender, EventArgs e)
		{
			//Starts the printing dialogue
			PrintDialog pd = new PrintDialog();
			pd.UseEXDialog = true;
			pd.AllowPrintToFile = true;
			pd.AllowSomePages = true;
			PrinterSettings ps = new PrinterSettings();
			ps.FromPage = 1;
			ps.ToPage = rpt.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());
			ps.MinimumPage = ps.FromPage;
			ps.MaximumPage = ps.ToPage;
			pd.PrinterSettings = ps;
			if (pd.ShowDialog() == DialogResult.OK)
			{
				//Take the first check number entered by the user
				Settings.Default.StartCheck = ui.FirstCheckNumber;
				//Hold the initial check number fixed to the one governed and click-set by user
				int lastCheckNumber = Settings.Default.StartCheck;

				//Send it to the specified printer using our own setting
				rpt.PrintOptions.PrinterName = pd.PrinterSettings.PrinterName;
				//Error with landscape in reports/rpt but not in receipts - strange bug
				//Without an installed printer (Mono) there are no page settings to read
				if (pd.PrinterSettings.IsValid && pd.PrinterSettings.DefaultPageSettings.Landscape)
					rpt.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
				rpt.PrintToPrinter(
					pd.PrinterSettings.Copies,
					pd.PrinterSettings.Collate,
					pd.PrinterSettings.FromPage,
					pd.PrinterSettings.ToPage);

				//Assign the state and reason as well as the payDate and transID according to the printed pages
				for (int j=pd.PrinterSettings.FromPage-1; j<pd.PrinterSettings.ToPage; j++)
				{
					//Get the source COMSTATUSID for the current row
					int comstatusId = (int)curRepSource.Tables[0].Rows[j]["comstatusID"];
					DataRow row = GetOriginalRowById(comstatusId);
					if (row != null)
					{
						//Replace the payDate and TransactionID in the result dataset
						row["payDate"] = this.CreateParameters().Rows[0]["CheckDate"];
						row["transactionID"] = Settings.Default.StartCheck;
						row["commissionPayStateID"] = 6;
						row["stateChangeReasonID"] = 1;
						//Append control to latest check number
						Settings.Default.StartCheck++;
					}
				}

				//The closing of the report should flag the modification list
				ui.HidePrintingPage();

				//Ask the user Wether the Print was successful and to assign the new checks only and adjust the check #
				if (!ui.ShowYesNoMessage(
					Resources.VerifyChecksMessage + (Settings.Default.StartCheck-1).ToString(),
					Resources.VerifyChecksTitle))
				{
					//Now delete from table and set back to original
					DataTable modified = checks.Tables[0].GetChanges(DataRowState.Modified);
					if (ui.RequestCheckNumber(Settings.Default.StartCheck-1, 
						lastCheckNumber,
						Settings.Default.StartCheck-1) == DialogResult.OK)
					{
						int newChecknumber = ui.GetCheckNumber();
						if (newChecknumber <= Settings.Default.StartCheck)
						{
							//Reassign the new Check number
							if (newChecknumber > 1)
							{
								Settings.Default.StartCheck = newChecknumber;
							}
							else
							{
								Settings.Default.StartCheck = 1;
							}

							//Iterate throgh the rows checking for exceeding transIDs -> reject & delete in modified set
							DataRow[] rows = modified.Select("transactionID>=" + newChecknumber);
							for (int k=0; k<rows.Length; k++)
							{
								//Reject the phantom changes from the modified Datatable
								DataRow orig = checks.Tables[0].Rows.Find(rows[k]["comstatusID"]);
								if (orig != null)
								{
									orig.RejectChanges();
								}
								//Remove the modifications from the modified DataSet
								modified.Rows.Remove(rows[k]);
								modified.AcceptChanges();
							}
						}
					}
				}

				//Transmit the truly modified rows to the server side
				TransmitUpdates(true);
			}
		}

		/// <summary>
		/// Event that occures when the user close via request the report
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ui_PrintingClosed(object sender, EventArgs e)
		{
			if (curRepSource != null && curRepSource.Tables.Count > 0 && curRepSource.Tables[0].Rows.Count > 0)
			{
				//Check the state before losing it for new state transmission with user reason
				for (int l=0; l<curRepSource.Tables[0].Rows.Count; l++)
				{
					//Get the appropriate row
					DataRow row = GetOriginalRowById(
						(int)curRepSource.Tables[0].Rows[l]["comstatusId"]);
					if (row != null)
					{
						if ((byte)row["commissionPayStateID"] == 2)
						{
							//So it was not printed before
							row["commissionPayStateID"] = 1;
							row["stateChangeReasonID"] = 9;
						}
						else
						{
							//We don't want to loose the printed overview status
							row["stateChangeReasonID"] = 9;
						}
					}
				}
				TransmitUpdates(false);
			}
		}

		private void ui_ExitRequested(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ui.ShowYesNoMessage(Resources.ExitMessage, Resources.ExitTitle))
			{
				//Save the settings
				Settings.Default.Save();
			}
			else
			{
				//Do not let the closing of the form
				e.Cancel = true;
			}
		}

		private void ui_AboutRequested(object sender, EventArgs e)
		{
			ui.ShowInfoMessage(Resources.AboutMessage+ assemblyVersion + "\r\nCopyright © CalvaZa 2011.", Resources.AboutTitle);
		}

		private void ui_NewItemRequested(object sender, CheckEventArgs e)
		{
			//Get the row to which the item is entered
			DataRow[] rowset = checks.Tables[0].Select("comstatusID=" + e.CommissionId);
			if (rowset != null && (rowset[0]["commissionPayStateID"] == DBNull.Value || (byte)rowset[0]["commissionPayStateID"] == 1))
			{
				//Proceed if the right is there
				//Fetch the culture from country and set it as current culture for the adjustment dialog
				System.Globalization.CultureInfo culture = 
					new System.Globalization.CultureInfo(rowset[0]["commissionCulture"].ToString());
				decimal checkMaxAmount = (decimal)rowset[0]["AmtNative"];
				ui.ShowInput(e.CommissionId, culture, checkMaxAmount);
			}
			else
			{
				//Log some message that an error has occured
				ui.ShowWarningMessage(Resources.AlreadyPrintedMessage, Resources.AlreadyPrintedTitle);
			}
		}

		private void ui_EndInputRequested(object sender, DialogResultEventArgs args)
		{
			if (args.DlgResult == DialogResult.OK)
			{
				//Perform the adjustment item insertion
				//Perform checks on the values which the user might have incorrectly entered 
				//Instantiate in advance all the needed values in definitions
				double amount=0, amountNative=0, max=0, min=0, curMax=0, curMin=0;
				string amountWords=null, amountWordsNative=null, culture ="EN", message=null;
				try
				{
					int commissionId = ui.GetAdjustmentComId();
					DataRow row = GetOriginalRowById(commissionId);
					decimal val = ui.GetAdjustmentAmount();
					decimal valDollar = LocalToDollar(val, (decimal)row["exhgRate"]);
					string description = ui.GetAdjustmentDescription();
					int retVal = service.InsertCheckItem(commissionId,
						valDollar,
						description, 
						ui.GetAdjustmentEmail(), 
						ui.GetAdjustmentPassword(),
						ref amount, ref amountWords, ref amountNative, ref amountWordsNative,
						ref max, ref min, ref curMax, ref curMin,
						culture, ref message);
					switch (retVal)
					{
						case -105:
							//Return message should not be empty as well - indicating the max locale number
							ui.ShowStopMessage(message + "\n" + Resources.MaxAmountMessage + max.ToString() + "\n" + Resources.MinAmountMessage + min.ToString() + "\r\n" + Resources.CorrectAmountMessage, Resources.CorrectAmountTitle);
							//Prevent from closing
							args.CancelArgs.Cancel = true;
							break;
						case 0:
							//Apply the new Amount and add the new Item
							DataRow checkRow = checks.Tables[0].Rows.Find(ui.GetAdjustmentComId());
							if (checkRow != null)
							{
								//Apply the main amount
								checkRow["amount"] = amount;
								checkRow["AmountWords"] = amountWords;

							    //Apply the amounts in native currencies
							    checkRow["AmtNative"] = amountNative;
							    checkRow["AmtWordsNative"] = amountWordsNative;

								checks.Tables[0].AcceptChanges();

								//Add the details table
								DataRow detRow = checks.Tables[1].NewRow();
								detRow["comstatusId"] = commissionId;
								detRow["lineQty"] = 1;
								detRow["lineAmount"] = valDollar;
								detRow["lineAmtNative"] = val;
								detRow["lineDesc"] = description;
								detRow["PayTypeID"] = 7;
								detRow["PayTypeDescription"] = "manual adjustment";
								//Add the Row so the UI will be aware of the change
								checks.Tables[1].Rows.Add(detRow);
								//Sync the data in the dataset
								checks.Tables[1].AcceptChanges();
								checks.AcceptChanges();
							}
							break;
						default:
							//Show the message returned by the server
							ui.ShowStopMessage(message, Resources.GenericErrorTitle);
							break;
					}
				}
				catch (Exception ex)
				{
					//Log this exception for debugging
					log.Error("Error adding check item", ex);
					ui.ShowStopMessage(Resources.ItemAddErrorMessage, Resources.ItemAddErrorTitle);
				}
			}
		}

		private void ui_ReissueRequested(object sender, EventArgs e)
		{
			//Get the selected rows
			int[] ids = this.ui.GetSelectedChecks();

			//Only the first check is reissued ?!
			if (ids != null && ids.Length > 0)
			{
				DataRow row = checks.Tables[0].Rows.Find(ids[0]);
				if (row != null)
				{
					System.Globalization.CultureInfo culture = 
						new System.Globalization.CultureInfo(row["commissionCulture"].ToString());
					decimal checkMaxAmount = (decimal)row["AmtNative"];
                    DialogResult retVal = ui.ShowReissueDialog(GetAllowedReasons(5), culture, checkMaxAmount);
					if (retVal == DialogResult.OK)
					{
						int comId = (int)row["comstatusId"];
						decimal amountAdj = LocalToDollar(ui.GetReissueAdjustment(), (decimal)row["exhgRate"]);
						DataSet ds = this.service.ReissueCommission(comId, ui.GetReissueReason(), 
							amountAdj, ui.GetReissueAdjustmentDescription());
						if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
						{
							row["commissionPayStateID"] = 4;
							row["stateChangeReasonID"] = 6;
							row["Amount"] = ds.Tables[0].Rows[0]["adjAmount"];
							row["AmtNative"] = ds.Tables[0].Rows[0]["adjAmountNative"];
							row["AmountWords"] = ds.Tables[0].Rows[0]["adjAmountWords"];
							row["AmtWordsNative"] = ds.Tables[0].Rows[0]["adjAmtWordsNative"];
							row.AcceptChanges();

							//Add the details table
							DataRow detRow = checks.Tables[1].NewRow();
							detRow["comstatusId"] = row["comstatusId"];
							detRow["lineQty"] = 1;
							detRow["lineAmount"] = ds.Tables[0].Rows[0]["amount"];
							detRow["lineAmtNative"] = ds.Tables[0].Rows[0]["amountNative"];
							detRow["lineDesc"] = ds.Tables[0].Rows[0]["DESCRIPTION"];
							//Add the Row so the UI will be aware of the change
							checks.Tables[1].Rows.Add(detRow);
							//Sync the data in the dataset
							checks.Tables[1].AcceptChanges();
							checks.AcceptChanges();
						}
					}
				}
			}
		}


		/// <summary>
		/// Request for Marking the  records as verified - following manual cash-out
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ui_MarkVerifiedRequested(object sender, EventArgs e)
		{
			//Get the selected rows
			int[] ids = this.ui.GetSelectedChecks();

			//Only the first check is marked verified ?!
			if (ids != null && ids.Length > 0)
			{
				DataRow row = checks.Tables[0].Rows.Find(ids[0]);
				if (row != null)
				{
					if (ui.ShowYesNoMessage(Resources.ConfirmMarkVerifiedMessage + row["agentId"].ToString(), Resources.ConfirmMarkVerifiedTitle))
					{
						row["commissionPayStateID"] = 9;
						row["stateChangeReasonID"] = 6;
						//Transmit immediately the single row
						TransmitUpdates(true);
					}				
				}
			}
		}

		private void ui_VoidCheckRequested(object sender, CheckEventArgs e)
		{
			DataRow row = checks.Tables[0].Rows.Find(e.CommissionId);
			if (row != null)
			{
				if (ui.ShowYesNoMessage(Resources.ConfirmVoidMessage + row["agentId"].ToString() + "?", Resources.ConfirmVoidTitle))
				{
					//Set the corresponding attributes to voided and clear out pay-date and trans-id
					row["payDate"] = DBNull.Value;
					row["transactionID"] = DBNull.Value;
					row["commissionPayStateID"] = 7;
					row["stateChangeReasonID"] = 5;
					//Transmit immediately the single row
					TransmitUpdates(true);
				}
			}
		}

		private void ui_ViewHistoryRequested(object sender, EventArgs e)
		{
			//Get the selected rows
			int[] ids = this.ui.GetSelectedChecks();
			if (ids != null && ids.Length > 0)
			{
				//Only the first id is used - get the last entry just by getting the only row from remote db
				DataSet ds = DecompressDataSet(service.GetCommissionHistoryByte(ids[0]));
				if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					ui.ShowCommissionHistory(ds.Tables[0]);
				}
				else
				{
					ui.ShowInfoMessage(Resources.NoCommHistoryMessage, Resources.NoCommHistoryTitle);
				}
			}
		}

		private void ui_ResetCommissionRequested(object sender, EventArgs e)
		{
			//Get the selected rows
			int[] ids = this.ui.GetSelectedChecks();
			if (ids != null && ids.Length > 0)
			{
				DataRow row = checks.Tables[0].Rows.Find(ids[0]);
				if (row != null)
				{
					if (ui.ShowYesNoMessage(Resources.ConfirmResetMessage + row["agentId"].ToString(), Resources.ConfirmResetTitle))
					{
						//Set the corresponding attributes to voided and clear out pay-date and trans-id
						row["payDate"] = DBNull.Value;
						row["transactionID"] = DBNull.Value;
						row["commissionPayStateID"] = 1;
						row["stateChangeReasonID"] = 4;
						//Transmit immediately the single row
						TransmitUpdates(true);
					}
				}
			}
		}

		private void ui_EditOptionsRequested(object sender, EventArgs e)
		{
			DialogResult retVal = ui.EditOptions(checkReports, Settings.Default.CheckReportId, 
				Settings.Default.DefaultUICulture, Settings.Default.LiveModeActive, 
				Settings.Default.ShowLocalCurrency, Settings.Default.ConnectionStringLive, Settings.Default.ConnectionStringDemo);
			if (retVal == DialogResult.OK)
			{
				//Compare the checked value with the one from settings - and act accordingly
				bool modified = false;
				string reportId = ui.GetSelectedCheckReportId();
				if (reportId != null && reportId.Length > 0 && checkReports.Contains(reportId))
				{
					//Lets first get the assigned instance from report id
					IReport rep = (IReport)checkReports[reportId];
					if (Settings.Default.CheckReportId != rep.Id)
					{
						currentCheck = rep;
						Settings.Default.CheckReportId = rep.Id;
						modified = true;
					}
				}

				//Other criterias must beincluded too
				string culture = ui.GetSelectedUICulture();
				if (Settings.Default.DefaultUICulture != culture)
				{
					Settings.Default.DefaultUICulture = culture;
					modified = true;
				}
				bool livemode = ui.GetLiveModeActive();
				if (Settings.Default.LiveModeActive != livemode)
				{
					Settings.Default.LiveModeActive = livemode;
					modified = true;
				}
				bool currmode = ui.ShowLocalCurrency;
				if (Settings.Default.ShowLocalCurrency != currmode)
				{
					Settings.Default.ShowLocalCurrency = currmode;
					modified = true;
				}
				string liveString = ui.ConnectionStringLive;
				if (Settings.Default.ConnectionStringLive != liveString)
				{
					Settings.Default.ConnectionStringLive = liveString;
					modified = true;
				}
				string demoString = ui.ConnectionStringDemo;
				if (Settings.Default.ConnectionStringDemo != demoString)
				{
					Settings.Default.ConnectionStringDemo = demoString;
					modified = true;
				}

				//Save the settings if there are changes
				if (modified)
				{
					//Prompt the user about the necessity to reset the program for it
					if (this.uiStarted)
					{
						ui.ShowInfoMessage(Resources.RestartRequiredMessage, Resources.RestartRequiredTitle);
					}
					else
					{
						//Save the settings at login screen only
						Settings.Default.Save();
					}
				}
			}
		}

		private void ui_UIStarted(object sender, EventArgs e)
		{
			//Be sure to update the sync objects immediately
			if (Settings.Default.LiveModeActive)
			{
				ui.ShowMode(Resources.LiveModeText);
			}
			else
			{
				ui.ShowMode(Resources.DemoModeText);
			}
			if (Settings.Default.ShowLocalCurrency)
			{
				ui.ShowCurrencyMode(Resources.LocalCurText);
			}
			else
			{
				ui.ShowCurrencyMode(Resources.USCurText);
			}

			//Inform the user when running in demo mode
			if (!Settings.Default.LiveModeActive)
			{
				ui.ShowInfoMessage(Resources.DemoModeMessage, Resources.DemoModeTitle);
			}

			//Check if we have something locally to transmit first
			CheckInfo[] checkInfo = this.ReadTempCheckInfo();
			if (checkInfo != null && checkInfo.Length > 0)
			{
				Application.DoEvents();
				ui.ShowInfoMessage(Resources.PendingDataDetectedMessage, Resources.PendingDataDetectedTitle);
				ui.ShowSplash(Resources.PendingDataWaitMessage);
				//Do the remote call ?!
				try
				{
					//Filter the two elements in terms of different mode
					ArrayList chInfoSelected = new ArrayList();
					ArrayList chInfoKeep = new ArrayList();
					for (int i=0; i<checkInfo.Length; i++)
					{
						if (checkInfo[i].LiveMode == Settings.Default.LiveModeActive)
						{
							chInfoSelected.Add(checkInfo[i]);
						}
						else
						{
							chInfoKeep.Add(checkInfo[i]);
						}
					}
					//Send only the Selected than delete for other temp store only selected ones
					if (chInfoSelected.Count > 0)
					{
						service.UpdateCommissionData((CheckInfo[])chInfoSelected.ToArray( typeof(CheckInfo) ));
					}

					//Only delete after the check file if successful
					this.DeleteTempCheckInfo();
					if (chInfoKeep.Count > 0)
					{
						this.SaveTempCheckInfo((CheckInfo[])chInfoKeep.ToArray( typeof(CheckInfo) ));
					}
					ui.HideSplash();
				}
				catch (Exception ex)
				{
					ui.HideSplash();
					//Log the Exception information before attempting to save it
					log.Error("Unable to transmit pending data", ex);
					//Log some message that an error occured while transmitting the temp data to the Server - send it yourself since could not be transmitted
					ui.ShowStopMessage(Resources.PendingDataErrorMessage, Resources.PendingDataErrorTitle);
				}
			}
		}
		#endregion


		#region IDisposable Members

		public void Dispose()
		{
			if (ui != null)
			{
				this.ui.Dispose();
			}
		}

		#endregion

		#region Event handling and additional improvements

		/// <summary>
		/// Key delegation for global application interception
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			//Here we must also behave differently for WebServer system maintenance exception
			if (e.Exception is SystemMaintenanceException)
			{
				if (ui != null)
				{
					ui.HideSplash();
					ui.ShowWarningMessage(Resources.SystemMaintenanceMessage, Resources.SystemMaintenanceTitle);
				}
			}
			else
			{
				//Attempt to cast now after that we can log the exception and show a message to the user
				if (ui != null)
				{
					ui.HideSplash();

					//Pass it through again and return only plain text
					if (e.Exception.Message.IndexOf("<html>") != -1)
					{
						ui.ShowStopMessage(Resources.FatalErrorMessage1 + StripHtml(e.Exception.Message) + Resources.FatalErrorMessage2, 
							Resources.FatalErrorTitle);
					}
					else
					{
						ui.ShowStopMessage(Resources.FatalErrorMessage1 + e.Exception.Message + Resources.FatalErrorMessage2, 
							Resources.FatalErrorTitle);
					}
				}
				//Always log the Exception information
				log.Fatal("Thread exception", e.Exception);
			}
		}

		private void ChecksLogic_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (e.Column.ColumnName == "commissionPayStateID")
			{
				//Get the description from StateID
				DataRow[] rows = e.Row.GetChildRows("CheckState");
				if (rows != null && rows.Length > 0)
				{
					//Copy the value and do not commit any changes to the state description
					e.Row["stateDescription"] = rows[0]["descript"];
				}

			}
			else if (e.Column.ColumnName == "stateChangeReasonID")
			{
				//Get the description from ReasonID
				DataRow[] rows = e.Row.GetChildRows("CheckStateReason");
				if (rows != null && rows.Length > 0)
				{
					//Copy the value and do not commit any changes to the state description
					e.Row["stateChangeDescription"] = rows[0]["descript"];
				}
			}
		}

		#endregion
		
		#region Decompression
		/// <summary>
		/// Performs the inverse of Compress - constructs a dataset from bytes[] coming from the Compress procedure
		/// </summary>
		/// <param name="bytDs">Byte array to be decompressed to a dataset</param>
		/// <returns>DataSet</returns>
		private DataSet DecompressDataSet(byte[] bytDs)
		{
			if (bytDs != null)
			{
				//Create the asscoiated stream
				MemoryStream stmO = new MemoryStream(bytDs);

				//Unresolved issue - if we use the equivalent remote proc byte[] is always empty
				stmO.Seek(0, SeekOrigin.Begin);

				//Decompress the dataset through the zip/deflate streams
				DeflateStream decompressStm = new DeflateStream(stmO, CompressionMode.Decompress, true);
				byte[] allData = ReadFullStream(decompressStm);
				decompressStm.Flush();
				decompressStm.Close();

				//Load the decompressed stream again
				MemoryStream stmI = new MemoryStream(allData);
				stmI.Seek(0, SeekOrigin.Begin);

				//Deserialize the datastream containing dataset into a Dataset object and return
				BinaryFormatter formatter = new BinaryFormatter();
				//Problem casting the object to Dataset issue
				DataSet ds = (DataSet)formatter.Deserialize(stmI);
				stmI.Close();
				stmO.Close();
				ds.AcceptChanges();
				return ds;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Overflows the Stream so we don't loose any information
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		private byte[] ReadFullStream(Stream stream)
		{
			byte[] buffer = new byte[4096];
			using (MemoryStream ms = new MemoryStream())
			{
				while (true)
				{
					int read = stream.Read(buffer, 0, buffer.Length);
					if (read <= 0)
						return ms.ToArray();
					ms.Write(buffer, 0, read);
				}
			}
		}
		#endregion

	}
}
