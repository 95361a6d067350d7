/*
 * Main window of a commission check tool, built on Windows Forms with Syncfusion grid and menu
 * controls. The constructor fills the country list, the pay-week drop-down and the status list
 * from an input DataSet, and maps the grid's amount column to native or base amounts. SetChecks
 * later binds the checks table and its CheckDetail relation. Data work leaves the form through the
 * internal events, while the public getters (GetSelectedCountries, GetSelectedWeek,
 * GetSelectedChecks, DataMode and the date properties) expose the user's choices and selection.
 * Filter text typed in the grid lives in saveValues: the key-message handler writes it, the style
 * query replays it and SetChecks clears it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Com.CalvaZa.RemotePayment.PluginInterface;
using Com.CalvaZa.RemotePayment.Properties;
using System.Globalization;
using System.Threading;

namespace Com.CalvaZa.RemotePayment
{
	
	/// <summary>
	/// Acts directly only on its own view, such as closing, collapsing, expanding, finding,
	/// selecting and the country check boxes. Every other action is handed out by raising one of
	/// the events below.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region Event Handlers and Event declarations
	
		internal event EventHandler AboutRequested;
		/// <summary>
		/// Raised from OnClosing with the closing arguments, so a handler can cancel a close
		/// started by Exit or by the window frame.
		/// </summary>
		internal event CancelEventHandler ExitRequested;
		/// <summary>
		/// Raised by both the Get Data button and the Get Data toolbar item, which share
		/// buttonGetData_Click.
		/// </summary>
		internal event EventHandler GetDataRequested;
		/// <summary>
		/// Raised by a button click in a detail caption row. It carries the first column of the
		/// parent check's data row, parsed as an integer.
		/// </summary>
		internal event CheckEventHandler NewItemRequested;
		/// <summary>
		/// Carries comstatusID of the grid's current record. The Void button and the Void context
		/// item both raise it.
		/// </summary>
		internal event CheckEventHandler VoidCheckRequested;
		internal event EventHandler FinalizeRequested;
		/// <summary>
		/// Shared by the Print button and the Print toolbar item. Both are enabled only while rows
		/// are bound and check printing is allowed.
		/// </summary>
		internal event EventHandler PrintRequested;
		internal event EventHandler PrintSelectedRequested;
		internal event EventHandler ViewHistoryRequested;
		/// <summary>
		/// Shared by the Reset button and the Reset context item.
		/// </summary>
		internal event EventHandler ResetCommissionRequested;
		internal event EventHandler EditOptionsRequested;
		internal event EventHandler ReissueRequested;
		internal event EventHandler MarkVerifiedRequested;
	

		#endregion
		
		#region Fields

		#region XP FX	

		private Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager mainFrameBarManager;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemFile;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemExit;
		private Syncfusion.Windows.Forms.Tools.XPMenus.Bar bar1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemEdit;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemCollapse;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemExpand;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemFind;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemFindNext;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemSelectAll;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemClear;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemPrint;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemPrintSelected;
		private Syncfusion.Windows.Forms.Tools.XPMenus.Bar bar2;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemGetData;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemTools;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemOptions;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemHelp;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemAbout;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemContextMenu;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemViewHistory;
		private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu popupMenu;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemVoid;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemReset;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemReissue;

		#endregion
		
		// Private fields:
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel2;
		private System.Windows.Forms.Label commissionsLabel;
		private System.Windows.Forms.Label countriesLabel;
		private System.Windows.Forms.CheckedListBox checkedListBoxCountries;
		private Syncfusion.Windows.Forms.ButtonAdv buttonNone;
		private Syncfusion.Windows.Forms.ButtonAdv buttonAll;
		private Syncfusion.Windows.Forms.Tools.MultiColumnComboBox comboBoxWeeks;
		private Syncfusion.Windows.Forms.Tools.DateTimePickerAdv checkDate;
		private System.Windows.Forms.Label checkDateLabel;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMode;	
		private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button buttonGetData;
		private System.Windows.Forms.Button buttonFinalize;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button buttonVoid;
		private System.Windows.Forms.Button buttonPrintSelected;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.ToolTip toolTip;
		private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl mainGrid;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCur;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSpring;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelExecTime;		
		/// <summary>
		/// Chosen once in the constructor. It selects the native amount columns there and, in
		/// mainGrid_QueryCellStyleInfo, decides whether each record's own culture formats its
		/// amount.
		/// </summary>
		private bool showLocalCurrency;
		/// <summary>
		/// Holds the first input table, where row i matches item i of checkedListBoxCountries.
		/// Stays null when no input was given.
		/// </summary>
		private DataTable countries;
		/// <summary>
		/// Overwritten for each command RegisterPlugins processes, so afterwards it holds the last
		/// one registered.
		/// </summary>
		private Command com;
		/// <summary>
		/// Snapshot of the designed relations, reassigned to the grid on every SetChecks call that
		/// binds rows.
		/// </summary>
		private GridRelationDescriptorCollection relationsCollection;
		/// <summary>
		/// Maps a column name to the text typed in its filter bar cell. The key-message handler
		/// writes it, filter cells read it back when drawn, and SetChecks empties it.
		/// </summary>
		private Hashtable saveValues = new Hashtable();
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.ComboBox comboBoxStatus;
		private System.Windows.Forms.RadioButton radioButton2;
		/// <summary>
		/// Changed only in radioButton_CheckedChanged and read through DataMode.
		/// </summary>
		private GetDataMode dataMode;
		private System.Windows.Forms.DateTimePicker dateTo;
		private System.Windows.Forms.DateTimePicker dateFrom;
		private System.Windows.Forms.Label labelFrom;
		/// <summary>
		/// Starts true, so printing stays off until the constructor stores the caller's value.
		/// </summary>
		private bool checkPrintingDisabled = true;
		private System.Windows.Forms.Label labelTo;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemMarkVerified;
		/// <summary>
		/// Formats amounts when local currency is off. It also formats the summary total when the
		/// first record's culture cannot be built.
		/// </summary>
		private CultureInfo defaultCulture = new CultureInfo("en-US");
		#endregion

		
		#region Construction and Finalization

		/// <summary>
		/// Expects input.Tables[0] to hold countries and Tables[1] pay weeks; only Tables[2], the
		/// statuses, may be missing. The first two are indexed without a Count check, so a set with
		/// fewer tables throws.
		/// </summary>
		public MainForm(DataSet input, bool liveMode, bool showLocalCurrency, 
			bool checkPrintingDisabled)
		{
			// Stored for the handlers. The same value also drives the column mapping at the end of
			// this constructor.
			this.showLocalCurrency = showLocalCurrency;

			
			// Creates every control, so it has to run before any of them is touched below.
			InitializeComponent();

			// These overwrite the fixed value set in the designer. dateFrom goes back one calendar
			// month, clamped to the month's length: on 31 March it becomes the last day of
			// February.
			checkDate.Value = DateTime.Today;
			dateTo.Value = DateTime.Today;
			dateFrom.Value = DateTime.Today.AddMonths(-1);

			// With null input the lists stay empty and countries stays null, so
			// GetSelectedCountries returns null.
			if (input != null)
			{

				if (input.Tables[0] != null)
				{					
					// Rows need a countryName column for the list text and a countrycode column
					// for GetSelectedCountries.
					countries = input.Tables[0];
										
					// Items are added in the same order as the rows, and GetSelectedCountries
					// relies on list index i matching countries row i.
					for (int i = 0; i < countries.Rows.Count; i++)
					{
						checkedListBoxCountries.Items.Add(countries.Rows[i]["countryName"], true);
					}
				}

				if (input.Tables[1] != null)
				{					
					// Add new column
					DataColumn newColumn = input.Tables[1].Columns.Add();
					newColumn.DataType = typeof(string);
					newColumn.ColumnName = "periodEndText";

					// Update Values
				
					for (int i = 0; i < input.Tables[1].Rows.Count; i++)
					{
						// Requires periodEnd to be non-null in every row, or the cast throws. The
						// text follows the current culture's short date pattern.
						input.Tables[1].Rows[i]["periodEndText"] = 
							((DateTime)input.Tables[1].Rows[i]["periodEnd"]).ToShortDateString();
					}

					// Commits the added values so the table does not carry them as pending
					// changes.
					input.Tables[1].AcceptChanges();

					comboBoxWeeks.DisplayMember = "periodEndText";
					// DisplayMember is set before DataSource. ValueMember stays commissionID from
					// the designer, and GetSelectedWeek reads it.
					comboBoxWeeks.DataSource = input.Tables[1];
										
					// Columns 1 and 4 are hidden. Columns 2 and 3 each take half of DropDownWidth
					// (200 / 2 = 100 pixels) and get their "End" and "Run" headers in
					// Grid_PrepareViewStyleInfo.
					comboBoxWeeks.ListBox.Grid.Model.Cols.Hidden[1] = true;
					comboBoxWeeks.ListBox.Grid.Model.Cols.Hidden[4] = true;
					
					comboBoxWeeks.ListBox.Grid.Model.ColWidths[2] = comboBoxWeeks.DropDownWidth/2;
					comboBoxWeeks.ListBox.Grid.Model.ColWidths[3] = comboBoxWeeks.DropDownWidth/2;
											                   
                   comboBoxWeeks.ListBox.Grid.HScrollBehavior = GridScrollbarMode.Disabled;
					comboBoxWeeks.ListBox.Grid.VScrollBehavior = GridScrollbarMode.ScrollOnly;
					                 
				}

				if (input.Tables.Count > 2 && input.Tables[2] != null &&
					input.Tables[2].Rows.Count > 0)
				{
					// Both member names must match columns of the status table. SelectedComStatus
					// unboxes the selected value as byte, so commissionPayStateID has to be a byte
					// column.
					comboBoxStatus.DisplayMember = "descript";
					comboBoxStatus.ValueMember = "commissionPayStateID";
					comboBoxStatus.DataSource = input.Tables[2];
				}
				else
				{
					// With no status rows the status-and-date-range mode cannot be chosen.
					radioButton2.Enabled = false;
				}
			}
			
			// Add new Cell Model
			CustomCaptionCell captionCell = new CustomCaptionCell(this.mainGrid.TableModel);
			// The cell model name must match the CellType set on the next line.
			this.mainGrid.TableModel.CellModels["My Column Header"] = captionCell;
			this.mainGrid.Appearance.GroupCaptionCell.CellType = "My Column Header";

			// Outside live mode, every record cell gets the demo image as its background.
			if (liveMode == false)
			{
				this.mainGrid.Appearance.AnyRecordFieldCell.BackgroundImage =
					Com.CalvaZa.RemotePayment.Properties.Resources.ImageDemo;
			}
			
			if (showLocalCurrency)
			{
				// Columns[12] is the AmtNative descriptor and child column 2 is lineAmount. Both
				// the shown column and the summary are remapped, so the total always sums the same
				// field that is displayed.
				this.mainGrid.TableDescriptor.Columns[12].MappingName = "AmtNative";
				this.mainGrid.TableDescriptor.Relations[0].ChildTableDescriptor.Columns[2].MappingName
					= "lineAmtNative";
				mainGrid.TableDescriptor.SummaryRows[0].SummaryColumns[0].DataMember = "AmtNative";
				mainGrid.TableDescriptor.SummaryRows[0].SummaryColumns[0].Format = "{Sum}";
			}
			else
			{
				// Default mapping: the shown amount column, the detail line amount and the total
				// all use the base-amount fields.
				this.mainGrid.TableDescriptor.Columns[12].MappingName = "amount";
				this.mainGrid.TableDescriptor.Relations[0].ChildTableDescriptor.Columns[2].MappingName
					= "lineAmount";
				mainGrid.TableDescriptor.SummaryRows[0].SummaryColumns[0].DataMember = "amount";
				mainGrid.TableDescriptor.SummaryRows[0].SummaryColumns[0].Format = "{Sum}";
			}

			// Set after the grid setup. SetChecks and the selection handler read it to decide
			// whether printing is enabled.
			CheckPrintingDisabled = checkPrintingDisabled;

			// Keeps a copy of the designed Detail relation, because SetChecks resets Relations
			// before rebinding and restores them from this copy.
			relationsCollection = (GridRelationDescriptorCollection)this.mainGrid.TableDescriptor.Relations.Clone();
		}
	
		#endregion
		#region Methods
		/// <summary>
		/// Handlers receive the same CancelEventArgs, so one that sets Cancel keeps the form open.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Without subscribers the form closes normally, because e.Cancel starts false.
			if (ExitRequested != null)
			    ExitRequested(this, e);
		}
		#endregion

		#region Properties
		internal GetDataMode DataMode
		{
			get{return this.dataMode;}
		}

		public byte SelectedComStatus
		{
			// Requires a selected status whose value is stored as a byte; otherwise the unboxing
			// cast throws.
			get{return (byte)comboBoxStatus.SelectedValue;}
		}
		/// <summary>
		/// Returns the picker value with its time part, unlike GetCheckDate. Nothing here keeps
		/// DateFrom before DateTo.
		/// </summary>
		public DateTime DateFrom
		{
			get{return dateFrom.Value;}
		}

		public DateTime DateTo
		{
			get{return dateTo.Value;}
		}

		/// <summary>
		/// The setter only stores the flag. Print controls that are already enabled or disabled
		/// stay that way until SetChecks or a selection change applies it again.
		/// </summary>
		public bool CheckPrintingDisabled
		{
			get{return checkPrintingDisabled;}
			set{checkPrintingDisabled = value;}
		}
		#endregion

		/// <summary>
		/// Returns null when no countries are loaded, an empty string when none are checked, and
		/// otherwise codes joined by commas with no trailing comma. For example, checked rows with
		/// codes A and B give "A,B".
		/// </summary>
		public string GetSelectedCountries()
		{
			string selectedCountries = null;

			// A country table with no rows also gives null, because the list then has no items.
			if (countries != null && checkedListBoxCountries.Items.Count > 0)
			{		
				selectedCountries = "";

				// Loops over table rows and indexes the list with the same i, relying on the
				// one-to-one order set up in the constructor.
				for (int i = 0; i < countries.Rows.Count; i++)
				{
				    if (checkedListBoxCountries.GetItemChecked(i) == true)
					{
					    selectedCountries += countries.Rows[i]["countrycode"].ToString() + ",";
					}
				}
			
				if (selectedCountries != null && selectedCountries.Length > 0 &&
					selectedCountries.Substring(selectedCountries.Length-1, 1) == ",")
				{
					// Drops the single trailing comma left by the loop.
					selectedCountries = selectedCountries.Substring(0, selectedCountries.Length-1);
				}
			}

			return selectedCountries;
		}

		public int GetSelectedWeek()
		{			
			// The ValueMember is commissionID, set in the designer, so the cast assumes an int
			// column and a selected week.
			return (int)comboBoxWeeks.SelectedValue;
		}

		/// <summary>
		/// SelectedItem is a DataRowView because the source is a DataTable. With no selection, the
		/// .Row access throws NullReferenceException.
		/// </summary>
		public DataRow GetSelectedWeekRow()
		{
			return ((DataRowView)comboBoxWeeks.SelectedItem).Row;
		}

		public DateTime GetCheckDate()
		{
			// Drops the time part; the picker starts from DateTime.Today but can carry a time.
			return checkDate.Value.Date;
		}
		/// <summary>
		/// Order matters here. Filters, saved filter text, selection and sorting are cleared and
		/// the relations reset before the new source is bound, so nothing from the previous data is
		/// applied to the new rows. Filtering stays off until rows exist.
		/// </summary>
		public void SetChecks(DataSet checks)
		{
			// Layout is suspended for the whole rebind and resumed at the end of the method.
			mainGrid.SuspendLayout();
			// The filter expression and the saved filter text are cleared together, so the filter
			// bar shows no text for a filter that is gone.
			mainGrid.TableDescriptor.RecordFilters.Clear();			
			saveValues.Clear();
			   
			// Selection from the previous rows is dropped, so GetSelectedChecks does not report
			// ids from old data.
			if (mainGrid.Table.SelectedRecords.Count > 0)
			    mainGrid.Table.SelectedRecords.Clear();

			if (mainGrid.TableDescriptor.SortedColumns != null &&
				mainGrid.TableDescriptor.SortedColumns.Count > 0)
				mainGrid.TableDescriptor.SortedColumns.Clear();

			// AllowFilter false makes mainGrid_QueryCellStyleInfo draw the filter bar cells
			// disabled and grey.
			this.mainGrid.TableDescriptor.Relations.Reset();
			foreach (GridColumnDescriptor gcd in this.mainGrid.TableDescriptor.Columns)
			{
				gcd.AllowFilter = false;
			}

			// Requires a first table with at least one row. Any other input goes to the unbound
			// branch.
			if (checks != null && checks.Tables.Count > 0 && checks.Tables[0] != null && 
				checks.Tables[0].Rows.Count > 0)
			{
				this.mainGrid.DataSource = checks.Tables[0];
				
				// Column widths are fitted to the new content without making a cell current.
				mainGrid.TableControl.Model.ColWidths.ResizeToFit
					(GridRangeInfo.Auto(-1,-1), GridResizeToFitOptions.NoSelectCurrentCell);

				// The relation is restored only after DataSource is set, so the CheckDetail child
				// rows attach to the new table.
				this.mainGrid.TableDescriptor.Relations = this.relationsCollection;
				
				foreach (GridColumnDescriptor gcd in this.mainGrid.TableDescriptor.Columns)
				{
					gcd.AllowFilter = true;
				}
				// Record commands such as find, select all, collapse and expand become available
				// once rows exist.
				barItemFind.Enabled = true;
				barItemFindNext.Enabled = true;
				barItemSelectAll.Enabled = true;
				barItemCollapse.Enabled = true;
				barItemExpand.Enabled = true;
				// Printing is enabled only when check printing is allowed. Print Selected is left
				// to TableModel_SelectedRecordsChanged.
				if (CheckPrintingDisabled == false)
				{
				    buttonPrint.Enabled = true;
					barItemPrint.Enabled = true;
				}
			}
			else
			{
				// Null, table-less or empty input unbinds the grid and turns off every command
				// that needs rows.
				this.mainGrid.DataSource = null;		
				buttonPrint.Enabled = false;
				barItemPrint.Enabled = false;
				barItemFind.Enabled = false;
				barItemFindNext.Enabled = false;
				barItemSelectAll.Enabled = false;
				barItemCollapse.Enabled = false;
				barItemExpand.Enabled = false;
				buttonPrintSelected.Enabled = false;
				barItemPrintSelected.Enabled = false;
				barItemClear.Enabled = false;
				// Also hides the Void context item. Reset, Reissue and Mark Verified are not
				// changed here.
				EnableVoid(false);
			}

			// ResumeLayout(true) followed by PerformLayout lays the grid out once with the new
			// source.
			mainGrid.ResumeLayout(true);
			mainGrid.PerformLayout();
		}

		/// <summary>
		/// Each plugin with commands gets a top-level menu named after it. Every command is
		/// registered with the bar manager and then added to the main menu, toolbar or context menu
		/// according to its flags. Entries must be IPlugin instances, or the cast throws.
		/// </summary>
		public void RegisterPlugins(ArrayList plugins)
		{

			// A null or empty list adds nothing.
			if (plugins != null && plugins.Count > 0)
			{
				
				for(int pluginIndex = 0; pluginIndex < plugins.Count; pluginIndex++)
				{
					IPlugin plugin = (IPlugin)plugins[pluginIndex];

					// Plugins without commands get no menu at all.
					if(plugin.Commands != null && plugin.Commands.Count > 0)
					{
						ParentBarItem parentMainMenu = new ParentBarItem();
                        
						// The plugin name serves as both the menu ID and its caption.
						parentMainMenu.ID = plugin.Name;
						parentMainMenu.Text = plugin.Name;
						// A group separator is placed before the first context item of each
						// plugin.
						bool firstBarContextItem = true;
						for(int itemNumber = 0; itemNumber < plugin.Commands.Count;
							   itemNumber++)
						{							
							// Each entry must be a Command, or the cast throws. The field com is
							// overwritten on every pass.
							Command command = (Command)plugin.Commands[itemNumber];
							com = command;
							BarItem pluginMenuItem = new BarItem();
							pluginMenuItem.ID = command.CommandName;
							
							// An ImageIndex of -1 means the command has no icon.
							if (command.ImageIndex != -1)
							{
							    pluginMenuItem.ImageIndex = command.ImageIndex;
								// The index refers to the plugin's own IconList, not to this
								// form's imageList.
								pluginMenuItem.ImageList = plugin.IconList;
							}

							pluginMenuItem.Text = command.CommandName;
							// Clicking the item calls the command's handler directly, without
							// going through this form's events.
							pluginMenuItem.Click +=
								new EventHandler(command.Handler);

							// Add menu item to bar manager
							this.mainFrameBarManager.Items.Add(pluginMenuItem);

							// Add menu item to Main Menu
							if (command.ShowInMenu == true)
							{
								parentMainMenu.Items.Add(pluginMenuItem);
							}

							// Add menu item to Task Bar
							if (command.ShowOnTaskBar == true)
							{
								// bar2 is the main toolbar.
								bar2.Items.Add(pluginMenuItem);
							}
							
							// Add menu item to Context Menu
							if (command.ShowInContext == true)
							{
							    this.parentBarItemContextMenu.Items.Add(pluginMenuItem);
								if (firstBarContextItem)
								{
									this.parentBarItemContextMenu.BeginGroupAt(
										pluginMenuItem);
									firstBarContextItem = false;
								}
							}
						}
																
						// The parent is always registered but shown in the main menu only when at
						// least one command was marked ShowInMenu.
						this.mainFrameBarManager.Items.Add(parentMainMenu);
						
						if (parentMainMenu.Items.Count > 0)
						    this.bar1.Items.Add(parentMainMenu);
					}
				}				
			}
		}

		/// <summary>
		/// Returns null when nothing is selected. Otherwise it returns the comstatusID values of
		/// selected records in display order. The array is sized by SelectedRecords.Count but
		/// filled by walking DisplayElements.
		/// </summary>
		public int[] GetSelectedChecks()
		{
			int[] ids = null;

			
			if (mainGrid.Table.SelectedRecords.Count > 0)
			{
				ids = new int[mainGrid.Table.SelectedRecords.Count];
				int j = 0;
				// Walking DisplayElements gives ids in screen order, not in the order of
				// selection. For rows A, B, C with C and then A selected, the result is {id of A,
				// id of C}.
				foreach(Element de in mainGrid.Table.DisplayElements)
				{
					if (de.Kind == DisplayElementKind.Record)
					{
						RecordRow recordRow = (RecordRow) de;
						Record record = recordRow.GetRecord();
				
						if (record.IsSelected())
						{
							// comstatusID must be an int column for this unboxing cast.
							ids[j] = (int)record.GetValue("comstatusID");
							j++;
						}
					}
				}
			}

			return ids;
		}

		/// <summary>
		/// Returns null when no records pass the filter. Otherwise it returns comstatusID for every
		/// record display element of the checks table (not of an expanded check's details), in
		/// display order.
		/// </summary>
		public int[] GetFilteredChecks()
		{
			int[] ids = null;

			if (mainGrid.Table.FilteredRecords.Count > 0)
			{
				// Sized by the filtered record count of the checks table.
				ids = new int[mainGrid.Table.FilteredRecords.Count];
				int j = 0;
				foreach(Element de in mainGrid.Table.DisplayElements)
				{
					// The descriptor test excludes expanded detail rows, which are records of the
					// child table.
					if (de.Kind == DisplayElementKind.Record && de.ParentTableDescriptor == mainGrid.TableDescriptor)
					{
						RecordRow recordRow = (RecordRow) de;
						Record record = recordRow.GetRecord();
						
						ids[j] = (int)record.GetValue("comstatusID");
						j++;
					}
				}
			}

			return ids;
		}

		/// <summary>
		/// Only sets the status strip text. The mode itself is not stored in the form.
		/// </summary>
		public void ShowMode(string mode)
		{
			toolStripStatusLabelMode.Text = mode;
		}

		internal void ShowExecutionTime(string execTime)
		{
			toolStripStatusLabelExecTime.Text = execTime;
		}

		internal void ShowCurrencyMode(string currencyMode)
		{
			toolStripStatusLabelCur.Text = currencyMode;
		}

		#region Event Handlers 
		
		#region Menu Item Event Handlers

		private void buttonGetData_Click(object sender, EventArgs e)
		{
			if (GetDataRequested != null)
			    GetDataRequested(this, EventArgs.Empty);
		} 

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			if (PrintRequested != null)
			    PrintRequested(this, EventArgs.Empty);

		}

		private void menuItemAbout_Click(object sender, EventArgs e)
		{
			if (AboutRequested != null)
			    AboutRequested(this, EventArgs.Empty);
		}

		/// <summary>
		/// Close goes through OnClosing, so an ExitRequested handler can still cancel it.
		/// </summary>
		private void menuItemExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void menuItemCollapse_Click(object sender, EventArgs e)
		{
            // Table.Records holds the top-level check records. Collapsing them hides their detail
            // rows.
            foreach (Record record in mainGrid.Table.Records)
			{
				record.IsExpanded = false;
			}
		}

		private void menuItemExpand_Click(object sender, EventArgs e)
		{
            foreach (Record record in mainGrid.Table.Records)
			{
				record.IsExpanded = true;
			}
		}

		/// <summary>
		/// GridFindReplaceDialog is a shared instance. Hiding the controls whose text contains
		/// "place" makes it a find-only dialog, and this stays for later calls too.
		/// </summary>
		private void menuItemFind_Click(object sender, EventArgs e)
		{
			GridFindReplaceDialogSink sink = 
				new GridFindReplaceDialogSink(mainGrid.TableControl);

			// Instance is shared, so the control hiding below also applies to later Find calls.
			Form dialog = GridFindReplaceDialog.Instance;
			foreach (Control c in dialog.Controls)
			{
				if (c.Text.IndexOf("place") > -1)
					c.Visible = false;				
			}
		
			// Starts with empty search text.
			GridFindReplaceDialog.Instance.SetState(sink, "", true);
			dialog.Text = "Find";
			dialog.ShowInTaskbar = false;
			// Shown modeless, so the grid stays usable while the dialog is open.
			dialog.Show();
		}

		private void menuItemFindNext_Click(object sender, EventArgs e)
		{
			// Continues the search last set up through the same shared dialog.
			GridFindReplaceDialog.Instance.FindNext();
		}

		private void menuItemSelectAll_Click(object sender, EventArgs e)
		{
            foreach (Record record in mainGrid.Table.Records)
			{
				record.SetSelected(true);
			}
		}

		private void menuItemClearSelection_Click(object sender, EventArgs e)
		{
			mainGrid.Table.SelectedRecords.Clear();
		}

		private void buttonAll_Click(object sender, EventArgs e)
		{
			// Checks every country, so GetSelectedCountries then returns every code.
			for(int i = 0; i < checkedListBoxCountries.Items.Count; i++)
			{
			    checkedListBoxCountries.SetItemChecked(i, true);
			}
		}

		private void buttonNone_Click(object sender, EventArgs e)
		{
			// Unchecks every country, so GetSelectedCountries then returns an empty string.
			for(int i = 0; i < checkedListBoxCountries.Items.Count; i++)
			{
			    checkedListBoxCountries.SetItemChecked(i, false);
			}
		}

		private void buttonPrintSelected_Click(object sender, EventArgs e)
		{
			if (PrintSelectedRequested != null)
				PrintSelectedRequested(this, EventArgs.Empty);
		}
		
		private void buttonFinalize_Click(object sender, EventArgs e)
		{
			if (FinalizeRequested != null)
			    FinalizeRequested(this, EventArgs.Empty);
		}

		/// <summary>
		/// Acts on the current record, not on the selection. Without a current record nothing is
		/// raised.
		/// </summary>
		private void buttonVoid_Click(object sender, EventArgs e)
		{
			// CurrentRecord follows the active cell and can differ from the selected records.
			Record currentRecord = this.mainGrid.Table.CurrentRecord;
			if (currentRecord != null)
			{
				if (VoidCheckRequested != null)
				    VoidCheckRequested(
						this, new CheckEventArgs(int.Parse(currentRecord.GetValue("comstatusID").ToString())));
			}
			
		}		

		private void menuItemViewHistory_Click(object sender, EventArgs e)
		{
			if (ViewHistoryRequested != null)
			    ViewHistoryRequested(this, EventArgs.Empty);
		}

		private void menuItemOptions_Click(object sender, EventArgs e)
		{
			if (EditOptionsRequested != null)
				EditOptionsRequested(this, EventArgs.Empty);
		}

		private void menuItemReissue_Click(object sender, EventArgs e)
		{
			if (ReissueRequested != null)
				ReissueRequested(this, EventArgs.Empty);
		}

		private void barItemMarkVerified_Click(object sender, EventArgs e)
		{
			if (MarkVerifiedRequested != null)
				MarkVerifiedRequested(this, EventArgs.Empty);
		}
		#endregion
		
		#region Button Event Handlers

		/// <summary>
		/// Also wired to the Reset context item.
		/// </summary>
		private void buttonReset_Click(object sender, EventArgs e)
		{
			if (ResetCommissionRequested != null)
				ResetCommissionRequested(this, EventArgs.Empty);
		}

		#endregion

		

		#endregion end Event Handling

		#region Buttons State

		/// <summary>
		/// Void and Reset have a panel button, which is enabled, and a context item, which is
		/// shown. Reissue and Mark Verified exist only in the context menu.
		/// </summary>
		private void EnableVoid(bool enable)
		{
			buttonVoid.Enabled = enable;
			barItemVoid.Visible = enable;
		}

		private void EnableReset(bool enable)
		{
			buttonReset.Enabled = enable;
			barItemReset.Visible = enable;
		}

		private void EnableReissue(bool enable)
		{
			barItemReissue.Visible = enable;
		}
		private void EnableMarkVerified(bool enable)
		{
			barItemMarkVerified.Visible = enable;
		}
		#endregion

		#region Form Events
						
		/// <summary>
		/// Grid handlers are attached here rather than in the designer code.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Handlers are attached on Load, so grid events raised before the form loads do not
			// reach them.
			this.mainGrid.QueryCellStyleInfo +=new GridTableCellStyleInfoEventHandler(mainGrid_QueryCellStyleInfo);
			this.mainGrid.TableControlCellButtonClicked +=new GridTableControlCellButtonClickedEventHandler(mainGrid_TableControlCellButtonClicked);
			this.comboBoxWeeks.ListBox.Grid.PrepareViewStyleInfo +=new GridPrepareViewStyleInfoEventHandler(Grid_PrepareViewStyleInfo);
			this.mainGrid.TableControlPrepareViewStyleInfo +=new GridTableControlPrepareViewStyleInfoEventHandler(mainGrid_TableControlPrepareViewStyleInfo);

			// From here on, each selection change updates the print, clear and state-based
			// commands.
			this.mainGrid.TableModel.SelectedRecordsChanged += new SelectedRecordsChangedEventHandler(TableModel_SelectedRecordsChanged);

			this.mainGrid.TableControlCurrentCellControlKeyMessage += 
				new GridTableControlCurrentCellControlKeyMessageEventHandler(mainGrid_TableControlCurrentCellControlKeyMessage);
			
			this.mainGrid.TableControlCurrentCellKeyUp += 
				new GridTableControlKeyEventHandler(mainGrid_TableControlCurrentCellKeyUp);

			this.mainGrid.TableControlCellClick +=new GridTableControlCellClickEventHandler(mainGrid_TableControlCellClick);
						
			// Fits column widths to the contents of grid row 1.
			this.mainGrid.TableControl.Model.ColWidths.ResizeToFit
				(GridRangeInfo.Row(1), GridResizeToFitOptions.None);
		}

		/// <summary>
		/// Row 0 is the drop-down's header row. Data rows are formatted as short dates.
		/// </summary>
		private void Grid_PrepareViewStyleInfo(object sender, GridPrepareViewStyleInfoEventArgs e)
		{
			if (e.ColIndex == 2 && e.RowIndex == 0)
			{
				e.Style.Text = "End";
			}
			else if (e.ColIndex == 3 && e.RowIndex == 0)
			{
				e.Style.Text = "Run";
			}
			else if (e.RowIndex > 0)
			{
				// Format "d" is the short date pattern. It is applied to every data cell of the
				// drop-down.
				e.Style.Format = "d";
			}
		}

		/// <summary>
		/// Commands follow commissionPayStateID of a single selected check. 1 allows reissue and
		/// mark verified; 2 and 9 allow reset; 3 allows void and reset; 6 allows void; 7 allows
		/// reset and reissue. The cases only turn commands on. A command shown for an earlier
		/// selection stays until the selection empties or a state outside the listed ones is
		/// chosen.
		/// </summary>
		private void TableModel_SelectedRecordsChanged
              (object sender, SelectedRecordsChangedEventArgs e)
		{
			if (mainGrid.Table.SelectedRecords.Count > 0)
			{
				// Clear Selection needs at least one selected record.
				barItemClear.Enabled = true;
				if (CheckPrintingDisabled == false)
				{
				    barItemPrintSelected.Enabled = true;
					buttonPrintSelected.Enabled = true;
				}
				if (this.mainGrid.Table.SelectedRecords.Count == 1)
				{
					// A missing SelectedRecord or a null state adds no state-based command, so
					// only Void is withdrawn.
					if (e.SelectedRecord != null &&
					    e.SelectedRecord.Record.GetValue("commissionPayStateID") != DBNull.Value)
					{
						// The cast requires the column to be typed as byte.
						byte selectedState = 
							(byte)e.SelectedRecord.Record.GetValue("commissionPayStateID");
						
						// Example: state 6 only calls EnableVoid(true), so a Reset shown for an
						// earlier selection stays as it was.
						switch(selectedState)
						{
							case 1:
								this.EnableReissue(true);
								this.EnableMarkVerified(true);
								break;

							case 2:
								this.EnableReset(true);	
								break;

							case 6:
								this.EnableVoid(true);
								break;

							case 3:
								this.EnableVoid(true);
								this.EnableReset(true);
								break;							
							
							case 7:
								this.EnableReset(true);
								this.EnableReissue(true);
								break;

							case 9:
								this.EnableReset(true);
								break;
							// Any state not listed, such as 4 or 5, hides all four state-based
							// commands.
							default:
								this.EnableVoid(false);
								this.EnableReset(false);
								this.EnableReissue(false);
								EnableMarkVerified(false);
								break;
						}
					}
					else
					{
						this.EnableVoid(false);
					}
				}
				else
				{
					// Selecting more than one check only withdraws Void.
					this.EnableVoid(false);
				}
			}
			else
			{
				// With nothing selected, every selection-based command is withdrawn, whatever
				// CheckPrintingDisabled holds.
				buttonPrintSelected.Enabled = false;
				barItemClear.Enabled = false;
				barItemPrintSelected.Enabled = false;
				EnableVoid(false);
				EnableReset(false);
				EnableReissue(false);
				EnableMarkVerified(false);
			}
		}

		/// <summary>
		/// Amount cells are shown as currency. AmtNative uses the record's commissionCulture when
		/// local currency is on, and en-US otherwise. Child lineAmount cells always take the
		/// culture of their parent check.
		/// </summary>
		private void mainGrid_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
		{
			// Styles are also queried while the grid is unbound. This guard keeps record lookups
			// away from an empty grid.
			if (this.mainGrid.DataSource != null)
			{
				GridTableCellStyleInfo style = e.Style;
				
				if (style.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
				    style.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)

				{
					if (e.TableCellIdentity.Column.Name ==  "AmtNative")
					{
						// Format "c" is currency. The culture set below decides its symbol and
						// separators.
						e.Style.Format = "c";
															
						// The cell's row index maps to a display element. Its parent record is
						// then looked up in Records to read the culture.
						Element element =  
							this.mainGrid.Table.DisplayElements[e.TableCellIdentity.RowIndex];
							
						RecordRow elementRecordRow = element as RecordRow;
							
						if (element != null)
						{
							int index = this.mainGrid.Table.Records.IndexOf
								(elementRecordRow.ParentRecord);
							
							if (showLocalCurrency)
							{
								// With local currency on and no culture stored, the cell keeps the
								// grid's default culture.
								if (this.mainGrid.Table.Records[index].GetValue("commissionCulture") 
									!= DBNull.Value)
								{

									// An unknown culture name is ignored, and the cell keeps the
									// grid's default culture.
									try
									{
										CultureInfo cul = new CultureInfo(this.mainGrid.Table.Records
											[index].GetValue("commissionCulture").ToString());
								
										if (cul != null)
											e.Style.CultureInfo = cul;
									}
									catch{}
								}
							}
							else
							{
								e.Style.CultureInfo = defaultCulture;
							}
						}
					}

					if (e.TableCellIdentity.Column != null && 
						e.TableCellIdentity.Column.Name ==  "lineAmount" && 
						e.TableCellIdentity.DisplayElement is GridRecordRow)
					{													
						e.Style.Format = "c";
						
						// The chain walks from the detail row to its nested table and up to the
						// owning check record.
						object commissionCulture = 	
							e.TableCellIdentity.DisplayElement.ParentChildTable.ParentNestedTable.ParentRecord.GetValue("commissionCulture");
						if (commissionCulture != null)
						{	
							try
							{
								CultureInfo cul = new CultureInfo(commissionCulture.ToString());
								if (cul != null)
									e.Style.CultureInfo = cul;
							}
							catch{}
						}
					}
				}

				if (e.TableCellIdentity.TableCellType == GridTableCellType.FilterBarCell)
				{
					// ColIndexToField turns the grid column index into an index in VisibleColumns.
					int field = e.TableCellIdentity.Table.TableDescriptor.ColIndexToField(e.TableCellIdentity.ColIndex);			
					GridVisibleColumnDescriptor d = e.TableCellIdentity.Table.TableDescriptor.VisibleColumns[field];

					if (d.TableDescriptor.Columns[d.Name].AllowFilter)
					{										   			
						// Filter bar cells are not bound, so the text typed for a column is shown
						// again from saveValues.
						e.Style.CellValue = saveValues[e.Style.TableCellIdentity.Column.Name];
					}
					else
					{
						// Columns with filtering off get a grey, disabled filter cell. SetChecks
						// sets this state before rows exist.
						e.Style.Enabled = false;
						e.Style.BackColor = Color.LightGray;
					}
				}

				if (e.TableCellIdentity.TableCellType == GridTableCellType.SummaryFieldCell)
				{
					int field = e.TableCellIdentity.Table.TableDescriptor.ColIndexToField(e.TableCellIdentity.ColIndex);			
					GridVisibleColumnDescriptor d = e.TableCellIdentity.Table.TableDescriptor.VisibleColumns[field];
					
					if (d.Name == "AmtNative")
					{
						e.Style.HorizontalAlignment = GridHorizontalAlignment.Right;

						// The whole total is formatted with the culture of the first record, so
						// all checks are taken to share one culture, and at least one record must
						// exist. The summary text is parsed with the current culture. A culture
						// unknown to the system leaves the default one.
						CultureInfo cul = null;
						try
						{
							cul = new CultureInfo(this.mainGrid.Table.Records
								[0].GetValue("commissionCulture").ToString());
						}
						catch{}
				
						Decimal curValue = 
							Decimal.Parse(e.Style.Text);

						
						// With local currency on, the total uses the first record's culture.
						// Otherwise it is shown in en-US currency format.
						if (cul != null && showLocalCurrency)
							e.Style.Text = string.Format(cul, "{0:c}", curValue);
						else
							e.Style.Text = string.Format(defaultCulture, "{0:c}", curValue);

					}
				}


			}
		}
					
		/// <summary>
		/// A button in a nested detail caption raises NewItemRequested with the first column of the
		/// parent check's data row.
		/// </summary>
		private void mainGrid_TableControlCellButtonClicked(object sender, GridTableControlCellButtonClickedEventArgs e)
		{
			// Reads the style of the clicked cell to find which display element the button belongs
			// to.
			GridTableCellStyleInfo info = e.TableControl.GetTableViewStyleInfo(e.Inner.RowIndex, e.Inner.ColIndex);

			// Only caption rows are handled. Buttons in other cells raise nothing.
			if (info.TableCellIdentity.DisplayElement is GridCaptionRow)
			{
				GridCaptionRow captionRow =
					info.TableCellIdentity.DisplayElement as GridCaptionRow;				

				GridRecord recordRow = captionRow.ParentChildTable.ParentNestedTable.ParentRecord as GridRecord;

				if (recordRow != null)
				{					
					// GetData returns the bound DataRowView of the parent check.
					DataRowView data = recordRow.GetData() as DataRowView;	
					
					if (NewItemRequested != null)
					    NewItemRequested(
						    this, new CheckEventArgs(int.Parse(data[0].ToString())));					
				
				}
			}			

		}

		/// <summary>
		/// Top-level check rows are coloured by state: 2 light sky blue, 3 red, 6 light green, 7
		/// yellow. States 4, 5 and any others keep the default.
		/// </summary>
		private void mainGrid_TableControlPrepareViewStyleInfo(object sender, GridTableControlPrepareViewStyleInfoEventArgs e)
		{						
			if (this.mainGrid.DataSource != null)
			{								

				GridTableCellStyleInfo info = e.Inner.Style as GridTableCellStyleInfo;

				if (info.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
					info.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
				{
					// The designer names the top-level descriptor Check, so detail rows keep their
					// grey background.
					if (info.TableCellIdentity.Table.TableDescriptor.Name == "Check")
					{

						Element element =  
							this.mainGrid.Table.DisplayElements[e.Inner.RowIndex];
							
						RecordRow elementRecordRow = element as RecordRow;

						if (element != null)
						{
							// Same lookup as in mainGrid_QueryCellStyleInfo: display element, then
							// its parent record, then that record's index in Records.
							int index = this.mainGrid.Table.Records.IndexOf
								(elementRecordRow.ParentRecord);

							if (this.mainGrid.Table.Records[index].GetValue
								("commissionPayStateID") != DBNull.Value)
							{

								// Convert.ToInt32 takes the stored state whatever its integer
								// type, whereas the selection handler unboxes it as byte.
								int payState =
									Convert.ToInt32(this.mainGrid.Table.Records[index].GetValue
									("commissionPayStateID"));

								switch(payState)
								{
									case 4:
									case 5:
										break;

									case 2:
										e.Inner.Style.BackColor = Color.LightSkyBlue;
										break;

									case 3:
										e.Inner.Style.BackColor = Color.Red;
										break;

									case 6:
										e.Inner.Style.BackColor = Color.LightGreen;
										break;

									case 7:
										e.Inner.Style.BackColor = Color.Yellow;
										break;
								}
							}
						}

					}
				}			
			}
		}
			
		private void mainGrid_TableControlCurrentCellControlKeyMessage(
			object sender, GridTableControlCurrentCellControlKeyMessageEventArgs e)
		{
			// The sender is the grid itself, because the handler is attached to mainGrid in
			// MainForm_Load.
			GridGroupingControl grid = (GridGroupingControl)sender;

			// Check if we have a cell in Edit Mode and get current cell
			GridCurrentCell cell = grid.TableControl.CurrentCell;
			
			if (cell != null)
			{	
				// Check if we are handling filter bar cells
				GridTableCellStyleInfo info = grid.TableControl.Model[cell.RowIndex, cell.ColIndex];
				
				if (info != null && info.TableCellIdentity.TableCellType == GridTableCellType.FilterBarCell)
				{
					// 0x0101 is the Win32 WM_KEYUP message, so the filter is rebuilt after each
					// key release in a filter bar cell.
					if (e.Inner.Msg.Msg == 0x0101)
					{
						// Maps the current column to its visible descriptor, whose name is the key
						// in saveValues.
						int field = grid.TableDescriptor.ColIndexToField(cell.ColIndex);						
						GridVisibleColumnDescriptor d = grid.Table.TableDescriptor.VisibleColumns[field];

						if (d != null)
						{
							string fieldName = d.Name;

							// ControlText is the text in the editing control, including the key
							// just released.
							string filterValue = cell.Renderer.ControlText;
							
							// Holds the current cell while the filter changes, so typing stays in
							// the filter bar cell.
							cell.Lock();																					
					
							// saveValues maps column name to typed text. Clearing a cell removes
							// that column's condition.
							if (filterValue != null && filterValue.Length > 0)
							{
								if (saveValues.ContainsKey(fieldName))
									saveValues[fieldName] = filterValue;
								else
									saveValues.Add(fieldName, filterValue);
							}
							else
							{
								if (saveValues.ContainsKey(fieldName))
									saveValues.Remove(fieldName);
							}

							string filterExp = "";
							
							// Hashtable order is not defined, so the terms may come out in any
							// order; joining them with AND makes the order irrelevant. For
							// {agentname: "ab", city: "O'"} the result holds "[agentname] LIKE
							// 'ab*'" and "[city] LIKE 'O''*'" joined by AND.
							System.Collections.IEnumerator myEnumerator = saveValues.Keys.GetEnumerator();
							myEnumerator.Reset();
							while(myEnumerator.MoveNext())
							{
								// Builds one prefix match per column joined with AND. For
								// {agentname: "ab"} the string "[agentname] LIKE 'ab*' AND "
								// becomes "[agentname] LIKE 'ab*' AND" after Trim, and dropping
								// the last 4 characters leaves "[agentname] LIKE 'ab*'". A quote
								// in the text is doubled, so it stays inside the string.
								filterExp += 
									string.Format("[{0}] LIKE '{1}*'" , myEnumerator.Current,
									    saveValues[myEnumerator.Current].ToString().Replace("'", "''")) + " AND ";
							}							
							
							filterExp = filterExp.Trim();

							if (filterExp != null && filterExp.Length > 0)
								filterExp = filterExp.Substring(0, filterExp.Length - 4);
							
							// The expression is empty when saveValues has no entries, and then the
							// record filter is removed entirely.
							if (filterExp != null && filterExp.Length > 0)
							{
								// Only one record filter is kept, at index 0.
								if (grid.TableDescriptor.RecordFilters.Count == 0)
								{
									grid.TableDescriptor.RecordFilters.Add(filterExp);									
								}
								else
								{
									grid.TableDescriptor.RecordFilters[0].Expression = filterExp;
								}																
							}
							else
							{
								grid.TableDescriptor.RecordFilters.Clear();
							}
							
							// Releases the lock taken above once the filter is updated.
							cell.Unlock();							
						}						
					}				
				}											
			}									
		}

		private void mainGrid_TableControlCurrentCellKeyUp(object sender, GridTableControlKeyEventArgs e)
		{
			GridGroupingControl grid = (GridGroupingControl)sender;
			
			GridCurrentCell cell = grid.TableControl.CurrentCell;
			
			if (cell != null)
			{	
				// Check if we are handling filter bar cells
				GridTableCellStyleInfo info = grid.TableControl.Model[cell.RowIndex, cell.ColIndex];
				
				// Only keys released in a filter bar cell are handled. Other cells keep the grid's
				// own behaviour.
				if (info != null && info.TableCellIdentity.TableCellType == GridTableCellType.FilterBarCell)
				{
					// Tab and Shift+Tab act as Right and Left. Down ends the edit and leaves the
					// filter bar. Up is ignored.
					switch (e.Inner.KeyCode)
					{
						case Keys.Tab :	
							if (e.Inner.Shift == false)
							{
								goto case Keys.Right;
							}
							else
							{
								goto case Keys.Left;
							}						
						
						case Keys.Down :
							// Ending the edit first keeps the typed text before the cell leaves
							// the filter bar.
							cell.EndEdit();
							cell.MoveTo(cell.RowIndex + 1, cell.ColIndex);
							e.Inner.Handled = true;
							break;
						
						case Keys.Up :
							// Returns without marking the key handled, so Up gets the grid's
							// default handling.
							return;

						case Keys.Left :
							// Left never moves below column 1.
							if (cell.ColIndex >= 2)
							{
								cell.MoveTo(cell.RowIndex, cell.ColIndex - 1);
								cell.ScrollInView();
							}
						
							break;

						case Keys.Right :
							// The edit ends before the move, so the typed filter text is kept.
							cell.EndEdit();
							// Going right from column 1 skips column 2.
							if (cell.ColIndex == 1)
							{
								cell.MoveTo(cell.RowIndex, cell.ColIndex + 2);
							}
							else
							{
								cell.MoveTo(cell.RowIndex, cell.ColIndex + 1);
							}
							cell.ScrollInView();
							break;
					}
				}									
			}									
		}		

		private void mainGrid_TableControlCellClick(object sender, GridTableControlCellClickEventArgs e)
		{		  			
			// The same point locates the clicked cell and places the popup relative to mainGrid.
			Point mousePoint = new Point(e.Inner.MouseEventArgs.X, e.Inner.MouseEventArgs.Y); 			
			
			int colIndex = 0;
			int rowIndex = 0;
				
			e.TableControl.PointToRowCol(mousePoint, out rowIndex, out colIndex);
			GridTableCellStyleInfo cell = e.TableControl.Model[rowIndex, colIndex];
						
			// A right click on a record cell opens the context menu at the click point, and the
			// grid's own handling of the click is cancelled.
			if (e.Inner.MouseEventArgs.Button == MouseButtons.Right)
			{
				if (cell.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell ||
				    cell.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell)
				{
									
					popupMenu.Show(this.mainGrid, mousePoint);				
					e.Inner.Cancel = true;
				}
			}			
		}

		/// <summary>
		/// Both radio buttons share this handler, so it runs for the button being unchecked and for
		/// the one being checked. The last call sees the final state. radioButton1 is checked
		/// before the handler is attached, so dataMode keeps its field default until the user
		/// switches.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton1.Checked)
			{				
				comboBoxWeeks.Enabled = true;
				comboBoxStatus.Enabled = false;
				dateFrom.Enabled = false;
				dateTo.Enabled = false;
				// Week mode: only the pay-week drop-down is active.
				dataMode = GetDataMode.ByWeek;
			}
			else
			{				
				comboBoxWeeks.Enabled = false;
				comboBoxStatus.Enabled = true;
				dateFrom.Enabled = true;
				dateTo.Enabled = true;
				// Status mode: the status list and both date pickers are active, and the week
				// drop-down is off.
				dataMode = GetDataMode.ByStatus;
			}

		}
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// components owns the image list, the popup menu and the tool tip, which were
				// created with it in InitializeComponent. Child controls are disposed by the base
				// call.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The constructor replaces several values set here: checkDate, comboBoxWeeks.DisplayMember
		/// and the summary data member. Column order matters, because the constructor remaps
		/// Columns[12], the thirteenth descriptor added (AmtNative), and child column 2
		/// (lineAmount). popupMenu shows the items of parentBarItemContextMenu, so plugin context
		/// commands appear in the right-click menu. radioButton2's handler is attached before
		/// radioButton1 is checked, and radioButton1's handler after.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor2 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor3 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor4 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor5 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor6 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor7 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor8 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor9 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor10 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor11 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor12 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor13 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor14 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor15 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor16 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor17 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor18 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor19 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor20 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridRelationDescriptor gridRelationDescriptor1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridRelationDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor21 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor22 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor23 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor24 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
			Syncfusion.Windows.Forms.Grid.Grouping.GridSummaryColumnDescriptor gridSummaryColumnDescriptor1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridSummaryColumnDescriptor();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.gradientPanel2 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.commissionsLabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelTo = new System.Windows.Forms.Label();
			this.dateTo = new System.Windows.Forms.DateTimePicker();
			this.dateFrom = new System.Windows.Forms.DateTimePicker();
			this.comboBoxStatus = new System.Windows.Forms.ComboBox();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.comboBoxWeeks = new Syncfusion.Windows.Forms.Tools.MultiColumnComboBox();
			this.labelFrom = new System.Windows.Forms.Label();
			this.checkDate = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
			this.checkDateLabel = new System.Windows.Forms.Label();
			this.buttonNone = new Syncfusion.Windows.Forms.ButtonAdv();
			this.buttonAll = new Syncfusion.Windows.Forms.ButtonAdv();
			this.checkedListBoxCountries = new System.Windows.Forms.CheckedListBox();
			this.countriesLabel = new System.Windows.Forms.Label();
			this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.buttonReset = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.buttonVoid = new System.Windows.Forms.Button();
			this.buttonPrintSelected = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonGetData = new System.Windows.Forms.Button();
			this.buttonFinalize = new System.Windows.Forms.Button();
			this.mainGrid = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
			this.mainFrameBarManager = new Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager(this);
			this.bar1 = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(this.mainFrameBarManager, "MainMenu");
			this.parentBarItemFile = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.barItemExit = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.parentBarItemEdit = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.barItemCollapse = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemExpand = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemFind = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemFindNext = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemSelectAll = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemClear = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.parentBarItemTools = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.barItemOptions = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.parentBarItemHelp = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.barItemAbout = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.bar2 = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(this.mainFrameBarManager, "MainToolBar");
			this.barItemGetData = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemPrint = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemPrintSelected = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.parentBarItemContextMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.barItemViewHistory = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemVoid = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemReset = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemReissue = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.barItemMarkVerified = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelMode = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelCur = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelSpring = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelExecTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.popupMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel2)).BeginInit();
			this.gradientPanel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxWeeks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkDate.Calendar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainFrameBarManager)).BeginInit();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.mainGrid);
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.gradientPanel2);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.gradientPanel1);
			// 
			// gradientPanel2
			// 
			resources.ApplyResources(this.gradientPanel2, "gradientPanel2");
			this.gradientPanel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.SystemColors.ScrollBar, System.Drawing.Color.DodgerBlue);
			this.gradientPanel2.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.gradientPanel2.BorderColor = System.Drawing.Color.Black;
			this.gradientPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gradientPanel2.Controls.Add(this.commissionsLabel);
			this.gradientPanel2.Controls.Add(this.groupBox1);
			this.gradientPanel2.Controls.Add(this.checkDate);
			this.gradientPanel2.Controls.Add(this.checkDateLabel);
			this.gradientPanel2.Controls.Add(this.buttonNone);
			this.gradientPanel2.Controls.Add(this.buttonAll);
			this.gradientPanel2.Controls.Add(this.checkedListBoxCountries);
			this.gradientPanel2.Controls.Add(this.countriesLabel);
			this.gradientPanel2.Name = "gradientPanel2";
			// 
			// commissionsLabel
			// 
			this.commissionsLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.commissionsLabel, "commissionsLabel");
			this.commissionsLabel.Name = "commissionsLabel";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.labelTo);
			this.groupBox1.Controls.Add(this.dateTo);
			this.groupBox1.Controls.Add(this.dateFrom);
			this.groupBox1.Controls.Add(this.comboBoxStatus);
			this.groupBox1.Controls.Add(this.radioButton2);
			this.groupBox1.Controls.Add(this.radioButton1);
			this.groupBox1.Controls.Add(this.comboBoxWeeks);
			this.groupBox1.Controls.Add(this.labelFrom);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// labelTo
			// 
			resources.ApplyResources(this.labelTo, "labelTo");
			this.labelTo.BackColor = System.Drawing.Color.Transparent;
			this.labelTo.Name = "labelTo";
			// 
			// dateTo
			// 
			resources.ApplyResources(this.dateTo, "dateTo");
			this.dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTo.Name = "dateTo";
			// 
			// dateFrom
			// 
			resources.ApplyResources(this.dateFrom, "dateFrom");
			this.dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateFrom.Name = "dateFrom";
			// 
			// comboBoxStatus
			// 
			this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxStatus, "comboBoxStatus");
			this.comboBoxStatus.FormattingEnabled = true;
			this.comboBoxStatus.Name = "comboBoxStatus";
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Checked = true;
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabStop = true;
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// comboBoxWeeks
			// 
			this.comboBoxWeeks.DisplayMember = "commissionID";
			this.comboBoxWeeks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWeeks.DropDownWidth = 200;
			this.comboBoxWeeks.FlatBorderColor = System.Drawing.SystemColors.GrayText;
			this.comboBoxWeeks.FlatStyle = Syncfusion.Windows.Forms.Tools.ComboFlatStyle.Popup;
			this.comboBoxWeeks.IgnoreThemeBackground = true;
			resources.ApplyResources(this.comboBoxWeeks, "comboBoxWeeks");
			this.comboBoxWeeks.Name = "comboBoxWeeks";
			this.toolTip.SetToolTip(this.comboBoxWeeks, resources.GetString("comboBoxWeeks.ToolTip"));
			this.comboBoxWeeks.ValueMember = "commissionID";
			// 
			// labelFrom
			// 
			resources.ApplyResources(this.labelFrom, "labelFrom");
			this.labelFrom.BackColor = System.Drawing.Color.Transparent;
			this.labelFrom.Name = "labelFrom";
			// 
			// checkDate
			// 
			this.checkDate.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.checkDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// checkDate.Calendar
			// 
			this.checkDate.Calendar.AllowMultipleSelection = false;
			this.checkDate.Calendar.Culture = new System.Globalization.CultureInfo("");
			this.checkDate.Calendar.DaysFont = new System.Drawing.Font("Verdana", 8F);
			this.checkDate.Calendar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkDate.Calendar.Dock")));
			this.checkDate.Calendar.Font = ((System.Drawing.Font)(resources.GetObject("checkDate.Calendar.Font")));
			this.checkDate.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkDate.Calendar.Location = ((System.Drawing.Point)(resources.GetObject("checkDate.Calendar.Location")));
			this.checkDate.Calendar.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.checkDate.Calendar.Name = "monthCalendar";
			this.checkDate.Calendar.SelectedDates = new System.DateTime[0];
			this.checkDate.Calendar.Size = ((System.Drawing.Size)(resources.GetObject("checkDate.Calendar.Size")));
			this.checkDate.Calendar.SizeToFit = true;
			this.checkDate.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Default;
			this.checkDate.Calendar.TabIndex = ((int)(resources.GetObject("checkDate.Calendar.TabIndex")));
			this.checkDate.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
			this.checkDate.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
			this.checkDate.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
			this.checkDate.Calendar.NoneButton.Location = ((System.Drawing.Point)(resources.GetObject("checkDate.Calendar.NoneButton.Location")));
			this.checkDate.Calendar.NoneButton.Size = ((System.Drawing.Size)(resources.GetObject("checkDate.Calendar.NoneButton.Size")));
			this.checkDate.Calendar.NoneButton.Text = resources.GetString("checkDate.Calendar.NoneButton.Text");
			this.checkDate.Calendar.NoneButton.Visible = ((bool)(resources.GetObject("checkDate.Calendar.NoneButton.Visible")));
			this.checkDate.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
			this.checkDate.Calendar.TodayButton.Location = ((System.Drawing.Point)(resources.GetObject("checkDate.Calendar.TodayButton.Location")));
			this.checkDate.Calendar.TodayButton.Size = ((System.Drawing.Size)(resources.GetObject("checkDate.Calendar.TodayButton.Size")));
			this.checkDate.Calendar.TodayButton.Text = resources.GetString("checkDate.Calendar.TodayButton.Text");
			this.checkDate.DropDownImage = null;
			this.checkDate.EnableNullDate = false;
			this.checkDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.checkDate, "checkDate");
			this.checkDate.MinValue = new System.DateTime(((long)(0)));
			this.checkDate.Name = "checkDate";
			this.checkDate.ShowCheckBox = false;
			this.toolTip.SetToolTip(this.checkDate, resources.GetString("checkDate.ToolTip"));
			this.checkDate.Value = new System.DateTime(2006, 6, 1, 11, 23, 59, 411);
			// 
			// checkDateLabel
			// 
			this.checkDateLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.checkDateLabel, "checkDateLabel");
			this.checkDateLabel.Name = "checkDateLabel";
			// 
			// buttonNone
			// 
			this.buttonNone.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007Modified;
			this.buttonNone.BackColor = System.Drawing.Color.SpringGreen;
			this.buttonNone.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Expand;
			resources.ApplyResources(this.buttonNone, "buttonNone");
			this.buttonNone.Name = "buttonNone";
			this.toolTip.SetToolTip(this.buttonNone, resources.GetString("buttonNone.ToolTip"));
			this.buttonNone.UseVisualStyle = true;
			this.buttonNone.UseVisualStyleBackColor = true;
			this.buttonNone.Click += new System.EventHandler(this.buttonNone_Click);
			// 
			// buttonAll
			// 
			this.buttonAll.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007Modified;
			this.buttonAll.BackColor = System.Drawing.Color.SpringGreen;
			this.buttonAll.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Collapse;
			resources.ApplyResources(this.buttonAll, "buttonAll");
			this.buttonAll.Name = "buttonAll";
			this.toolTip.SetToolTip(this.buttonAll, resources.GetString("buttonAll.ToolTip"));
			this.buttonAll.UseVisualStyle = true;
			this.buttonAll.UseVisualStyleBackColor = true;
			this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
			// 
			// checkedListBoxCountries
			// 
			this.checkedListBoxCountries.CheckOnClick = true;
			this.checkedListBoxCountries.FormattingEnabled = true;
			resources.ApplyResources(this.checkedListBoxCountries, "checkedListBoxCountries");
			this.checkedListBoxCountries.Name = "checkedListBoxCountries";
			// 
			// countriesLabel
			// 
			this.countriesLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.countriesLabel, "countriesLabel");
			this.countriesLabel.Name = "countriesLabel";
			// 
			// gradientPanel1
			// 
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.SystemColors.ScrollBar, System.Drawing.Color.DodgerBlue);
			this.gradientPanel1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
			this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gradientPanel1.Controls.Add(this.buttonReset);
			this.gradientPanel1.Controls.Add(this.buttonVoid);
			this.gradientPanel1.Controls.Add(this.buttonPrintSelected);
			this.gradientPanel1.Controls.Add(this.buttonPrint);
			this.gradientPanel1.Controls.Add(this.buttonGetData);
			this.gradientPanel1.Controls.Add(this.buttonFinalize);
			this.gradientPanel1.Name = "gradientPanel1";
			// 
			// buttonReset
			// 
			resources.ApplyResources(this.buttonReset, "buttonReset");
			this.buttonReset.ImageList = this.imageList;
			this.buttonReset.Name = "buttonReset";
			this.toolTip.SetToolTip(this.buttonReset, resources.GetString("buttonReset.ToolTip"));
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "help.ico");
			this.imageList.Images.SetKeyName(1, "collapse.ico");
			this.imageList.Images.SetKeyName(2, "expand.ico");
			this.imageList.Images.SetKeyName(3, "find.ico");
			this.imageList.Images.SetKeyName(4, "findagain.ico");
			this.imageList.Images.SetKeyName(5, "print.ico");
			this.imageList.Images.SetKeyName(6, "printselected.ico");
			this.imageList.Images.SetKeyName(7, "getdata.ico");
			this.imageList.Images.SetKeyName(8, "void.ico");
			this.imageList.Images.SetKeyName(9, "history.ico");
			this.imageList.Images.SetKeyName(10, "reset.png");
			this.imageList.Images.SetKeyName(11, "reissue.ico");
			this.imageList.Images.SetKeyName(12, "Verify.gif");
			// 
			// buttonVoid
			// 
			resources.ApplyResources(this.buttonVoid, "buttonVoid");
			this.buttonVoid.ImageList = this.imageList;
			this.buttonVoid.Name = "buttonVoid";
			this.toolTip.SetToolTip(this.buttonVoid, resources.GetString("buttonVoid.ToolTip"));
			this.buttonVoid.UseVisualStyleBackColor = true;
			this.buttonVoid.Click += new System.EventHandler(this.buttonVoid_Click);
			// 
			// buttonPrintSelected
			// 
			resources.ApplyResources(this.buttonPrintSelected, "buttonPrintSelected");
			this.buttonPrintSelected.ImageList = this.imageList;
			this.buttonPrintSelected.Name = "buttonPrintSelected";
			this.toolTip.SetToolTip(this.buttonPrintSelected, resources.GetString("buttonPrintSelected.ToolTip"));
			this.buttonPrintSelected.UseVisualStyleBackColor = true;
			this.buttonPrintSelected.Click += new System.EventHandler(this.buttonPrintSelected_Click);
			// 
			// buttonPrint
			// 
			resources.ApplyResources(this.buttonPrint, "buttonPrint");
			this.buttonPrint.ImageList = this.imageList;
			this.buttonPrint.Name = "buttonPrint";
			this.toolTip.SetToolTip(this.buttonPrint, resources.GetString("buttonPrint.ToolTip"));
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonGetData
			// 
			resources.ApplyResources(this.buttonGetData, "buttonGetData");
			this.buttonGetData.ImageList = this.imageList;
			this.buttonGetData.Name = "buttonGetData";
			this.toolTip.SetToolTip(this.buttonGetData, resources.GetString("buttonGetData.ToolTip"));
			this.buttonGetData.UseVisualStyleBackColor = true;
			this.buttonGetData.Click += new System.EventHandler(this.buttonGetData_Click);
			// 
			// buttonFinalize
			// 
			resources.ApplyResources(this.buttonFinalize, "buttonFinalize");
			this.buttonFinalize.Name = "buttonFinalize";
			this.toolTip.SetToolTip(this.buttonFinalize, resources.GetString("buttonFinalize.ToolTip"));
			this.buttonFinalize.UseVisualStyleBackColor = true;
			this.buttonFinalize.Click += new System.EventHandler(this.buttonFinalize_Click);
			// 
			// mainGrid
			// 
			this.mainGrid.AllowResetTableDescriptorWhenDataSourceSetNull = false;
			this.mainGrid.BackColor = System.Drawing.SystemColors.Window;
			this.mainGrid.ChildGroupOptions.ShowCaptionPlusMinus = false;
			resources.ApplyResources(this.mainGrid, "mainGrid");
			this.mainGrid.Name = "mainGrid";
			this.mainGrid.ShowNavigationBar = true;
			this.mainGrid.TableDescriptor.AllowEdit = false;
			this.mainGrid.TableDescriptor.AllowNew = false;
			this.mainGrid.TableDescriptor.AllowRemove = false;
			this.mainGrid.TableDescriptor.Appearance.FilterBarCell.CellType = "TextBox";
			this.mainGrid.TableDescriptor.Appearance.FilterBarCell.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightGoldenrodYellow);
			this.mainGrid.TableDescriptor.Appearance.FilterBarCell.ShowButtons = Syncfusion.Windows.Forms.Grid.GridShowButtons.Hide;
			this.mainGrid.TableDescriptor.ChildGroupOptions.ShowCaptionPlusMinus = false;
			resources.ApplyResources(gridColumnDescriptor1, "gridColumnDescriptor1");
			gridColumnDescriptor1.MappingName = "comstatusID";
			resources.ApplyResources(gridColumnDescriptor2, "gridColumnDescriptor2");
			gridColumnDescriptor2.MappingName = "commissionID";
			resources.ApplyResources(gridColumnDescriptor3, "gridColumnDescriptor3");
			gridColumnDescriptor3.MappingName = "stateDescription";
			resources.ApplyResources(gridColumnDescriptor4, "gridColumnDescriptor4");
			gridColumnDescriptor4.MappingName = "stateChangeDescription";
			resources.ApplyResources(gridColumnDescriptor5, "gridColumnDescriptor5");
			gridColumnDescriptor5.MappingName = "agentID";
			resources.ApplyResources(gridColumnDescriptor6, "gridColumnDescriptor6");
			gridColumnDescriptor6.MappingName = "transactionID";
			gridColumnDescriptor7.Appearance.AnyRecordFieldCell.CellType = "Static";
			gridColumnDescriptor7.Appearance.AnyRecordFieldCell.Format = "d";
			resources.ApplyResources(gridColumnDescriptor7, "gridColumnDescriptor7");
			gridColumnDescriptor7.MappingName = "transactiondate";
			gridColumnDescriptor8.Appearance.AnyRecordFieldCell.CellType = "Static";
			resources.ApplyResources(gridColumnDescriptor8, "gridColumnDescriptor8");
			gridColumnDescriptor8.MappingName = "payDate";
			resources.ApplyResources(gridColumnDescriptor9, "gridColumnDescriptor9");
			gridColumnDescriptor9.MappingName = "agentname";
			resources.ApplyResources(gridColumnDescriptor10, "gridColumnDescriptor10");
			gridColumnDescriptor10.MappingName = "address1";
			resources.ApplyResources(gridColumnDescriptor11, "gridColumnDescriptor11");
			gridColumnDescriptor11.MappingName = "city";
			resources.ApplyResources(gridColumnDescriptor12, "gridColumnDescriptor12");
			gridColumnDescriptor12.MappingName = "region";
			resources.ApplyResources(gridColumnDescriptor13, "gridColumnDescriptor13");
			gridColumnDescriptor13.MappingName = "AmtNative";
			resources.ApplyResources(gridColumnDescriptor14, "gridColumnDescriptor14");
			gridColumnDescriptor14.MappingName = "bank1";
			resources.ApplyResources(gridColumnDescriptor15, "gridColumnDescriptor15");
			gridColumnDescriptor15.MappingName = "bank2";
			resources.ApplyResources(gridColumnDescriptor16, "gridColumnDescriptor16");
			gridColumnDescriptor16.MappingName = "bank3";
			resources.ApplyResources(gridColumnDescriptor17, "gridColumnDescriptor17");
			gridColumnDescriptor17.MappingName = "bank4";
			resources.ApplyResources(gridColumnDescriptor18, "gridColumnDescriptor18");
			gridColumnDescriptor18.MappingName = "bank5";
			resources.ApplyResources(gridColumnDescriptor19, "gridColumnDescriptor19");
			gridColumnDescriptor19.MappingName = "bank6";
			resources.ApplyResources(gridColumnDescriptor20, "gridColumnDescriptor20");
			gridColumnDescriptor20.MappingName = "CommissionPaymentMethodID";
			this.mainGrid.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] {gridColumnDescriptor1,
        gridColumnDescriptor2,
        gridColumnDescriptor3,
        gridColumnDescriptor4,
        gridColumnDescriptor5,
        gridColumnDescriptor6,
        gridColumnDescriptor7,
        gridColumnDescriptor8,
        gridColumnDescriptor9,
        gridColumnDescriptor10,
        gridColumnDescriptor11,
        gridColumnDescriptor12,
        gridColumnDescriptor13,
        gridColumnDescriptor14,
        gridColumnDescriptor15,
        gridColumnDescriptor16,
        gridColumnDescriptor17,
        gridColumnDescriptor18,
        gridColumnDescriptor19,
        gridColumnDescriptor20});
			this.mainGrid.TableDescriptor.Name = "Check";
			gridRelationDescriptor1.ChildTableDescriptor.AllowEdit = false;
			gridRelationDescriptor1.ChildTableDescriptor.AllowNew = false;
			gridRelationDescriptor1.ChildTableDescriptor.AllowRemove = false;
			gridRelationDescriptor1.ChildTableDescriptor.Appearance.AnyRecordFieldCell.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.DarkGray);
			gridRelationDescriptor1.ChildTableDescriptor.ChildGroupOptions.ShowCaptionPlusMinus = false;
			resources.ApplyResources(gridColumnDescriptor21, "gridColumnDescriptor21");
			gridColumnDescriptor21.MappingName = "lineQty";
			resources.ApplyResources(gridColumnDescriptor22, "gridColumnDescriptor22");
			gridColumnDescriptor22.MappingName = "lineDesc";
			resources.ApplyResources(gridColumnDescriptor23, "gridColumnDescriptor23");
			gridColumnDescriptor23.MappingName = "lineAmount";
			resources.ApplyResources(gridColumnDescriptor24, "gridColumnDescriptor24");
			gridColumnDescriptor24.MappingName = "PayTypeDescription";
			gridRelationDescriptor1.ChildTableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] {gridColumnDescriptor21,
        gridColumnDescriptor22,
        gridColumnDescriptor23,
        gridColumnDescriptor24});
			gridRelationDescriptor1.ChildTableDescriptor.TopLevelGroupOptions.ShowCaptionPlusMinus = false;
			gridRelationDescriptor1.MappingName = "CheckDetail";
			gridRelationDescriptor1.Name = "Detail";
			this.mainGrid.TableDescriptor.Relations.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridRelationDescriptor[] {gridRelationDescriptor1});
			gridSummaryColumnDescriptor1.DataMember = "amount";
			gridSummaryColumnDescriptor1.DisplayColumn = "AmtNative";
			gridSummaryColumnDescriptor1.Format = "{Sum}";
			gridSummaryColumnDescriptor1.Name = "Summary 1";
			gridSummaryColumnDescriptor1.SummaryType = Syncfusion.Grouping.SummaryType.DoubleAggregate;
			this.mainGrid.TableDescriptor.SummaryRows.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridSummaryRowDescriptor("Total", new Syncfusion.Windows.Forms.Grid.Grouping.GridSummaryColumnDescriptor[] {
						gridSummaryColumnDescriptor1}));
			this.mainGrid.TableDescriptor.TopLevelGroupOptions.ShowCaption = false;
			this.mainGrid.TableDescriptor.TopLevelGroupOptions.ShowFilterBar = true;
			this.mainGrid.TableOptions.ListBoxSelectionColorOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionColorOptions.OnlyActiveCell;
			this.mainGrid.TableOptions.ListBoxSelectionCurrentCellOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionCurrentCellOptions.None;
			this.mainGrid.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.mainGrid.VersionInfo = "4.402.0.51";
			// 
			// mainFrameBarManager
			// 
			this.mainFrameBarManager.BarPositionInfo = ((System.IO.MemoryStream)(resources.GetObject("mainFrameBarManager.BarPositionInfo")));
			this.mainFrameBarManager.Bars.Add(this.bar1);
			this.mainFrameBarManager.Bars.Add(this.bar2);
			this.mainFrameBarManager.Categories.Add(resources.GetString("mainFrameBarManager.Categories"));
			this.mainFrameBarManager.Categories.Add(resources.GetString("mainFrameBarManager.Categories1"));
			this.mainFrameBarManager.Categories.Add(resources.GetString("mainFrameBarManager.Categories2"));
			this.mainFrameBarManager.Categories.Add(resources.GetString("mainFrameBarManager.Categories3"));
			this.mainFrameBarManager.Categories.Add(resources.GetString("mainFrameBarManager.Categories4"));
			this.mainFrameBarManager.CurrentBaseFormType = "System.Windows.Forms.Form";
			this.mainFrameBarManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mainFrameBarManager.Form = this;
			this.mainFrameBarManager.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
        this.parentBarItemFile,
        this.barItemExit,
        this.barItemPrint,
        this.barItemPrintSelected,
        this.barItemGetData,
        this.parentBarItemEdit,
        this.barItemCollapse,
        this.barItemExpand,
        this.barItemFind,
        this.barItemFindNext,
        this.barItemSelectAll,
        this.barItemClear,
        this.parentBarItemTools,
        this.barItemOptions,
        this.parentBarItemHelp,
        this.barItemAbout,
        this.parentBarItemContextMenu,
        this.barItemViewHistory,
        this.barItemVoid,
        this.barItemReset,
        this.barItemReissue,
        this.barItemMarkVerified});
			this.mainFrameBarManager.ResetCustomization = false;
			// 
			// bar1
			// 
			this.bar1.AllowCustomizing = false;
			resources.ApplyResources(this.bar1, "bar1");
			this.bar1.BarStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle)((((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.AllowQuickCustomizing | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.IsMainMenu) | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.RotateWhenVertical) | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.Visible)));
			this.bar1.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
        this.parentBarItemFile,
        this.parentBarItemEdit,
        this.parentBarItemTools,
        this.parentBarItemHelp});
			this.bar1.Manager = this.mainFrameBarManager;
			// 
			// parentBarItemFile
			// 
			this.parentBarItemFile.CategoryIndex = 0;
			this.parentBarItemFile.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.parentBarItemFile.ID = "File";
			this.parentBarItemFile.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
        this.barItemExit});
			resources.ApplyResources(this.parentBarItemFile, "parentBarItemFile");
			// 
			// barItemExit
			// 
			this.barItemExit.CategoryIndex = 0;
			this.barItemExit.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemExit.ID = "Exit";
			resources.ApplyResources(this.barItemExit, "barItemExit");
			this.barItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// parentBarItemEdit
			// 
			this.parentBarItemEdit.CategoryIndex = 1;
			this.parentBarItemEdit.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.parentBarItemEdit.ID = "Edit";
			this.parentBarItemEdit.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
        this.barItemCollapse,
        this.barItemExpand,
        this.barItemFind,
        this.barItemFindNext,
        this.barItemSelectAll,
        this.barItemClear});
			this.parentBarItemEdit.SeparatorIndices.AddRange(new int[] {
        ((int)(resources.GetObject("parentBarItemEdit.SeparatorIndices"))),
        ((int)(resources.GetObject("parentBarItemEdit.SeparatorIndices1")))});
			resources.ApplyResources(this.parentBarItemEdit, "parentBarItemEdit");
			// 
			// barItemCollapse
			// 
			this.barItemCollapse.CategoryIndex = 1;
			this.barItemCollapse.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemCollapse.ID = "Collapse All";
			resources.ApplyResources(this.barItemCollapse, "barItemCollapse");
			this.barItemCollapse.ImageList = this.imageList;
			this.barItemCollapse.Click += new System.EventHandler(this.menuItemCollapse_Click);
			// 
			// barItemExpand
			// 
			this.barItemExpand.CategoryIndex = 1;
			this.barItemExpand.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemExpand.ID = "Expand All";
			resources.ApplyResources(this.barItemExpand, "barItemExpand");
			this.barItemExpand.ImageList = this.imageList;
			this.barItemExpand.Click += new System.EventHandler(this.menuItemExpand_Click);
			// 
			// barItemFind
			// 
			this.barItemFind.CategoryIndex = 1;
			this.barItemFind.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemFind.ID = "Find";
			resources.ApplyResources(this.barItemFind, "barItemFind");
			this.barItemFind.ImageList = this.imageList;
			this.barItemFind.Click += new System.EventHandler(this.menuItemFind_Click);
			// 
			// barItemFindNext
			// 
			this.barItemFindNext.CategoryIndex = 1;
			this.barItemFindNext.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemFindNext.ID = "Find Next";
			resources.ApplyResources(this.barItemFindNext, "barItemFindNext");
			this.barItemFindNext.ImageList = this.imageList;
			this.barItemFindNext.Click += new System.EventHandler(this.menuItemFindNext_Click);
			// 
			// barItemSelectAll
			// 
			this.barItemSelectAll.CategoryIndex = 1;
			this.barItemSelectAll.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemSelectAll.ID = "Select All";
			resources.ApplyResources(this.barItemSelectAll, "barItemSelectAll");
			this.barItemSelectAll.Click += new System.EventHandler(this.menuItemSelectAll_Click);
			// 
			// barItemClear
			// 
			this.barItemClear.CategoryIndex = 1;
			this.barItemClear.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemClear.ID = "Clear Selection";
			resources.ApplyResources(this.barItemClear, "barItemClear");
			this.barItemClear.Click += new System.EventHandler(this.menuItemClearSelection_Click);
			// 
			// parentBarItemTools
			// 
			this.parentBarItemTools.CategoryIndex = 2;
			this.parentBarItemTools.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.parentBarItemTools.ID = "Tools";
			this.parentBarItemTools.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
        this.barItemOptions});
			resources.ApplyResources(this.parentBarItemTools, "parentBarItemTools");
			// 
			// barItemOptions
			// 
			this.barItemOptions.CategoryIndex = 2;
			this.barItemOptions.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemOptions.ID = "Options";
			resources.ApplyResources(this.barItemOptions, "barItemOptions");
			this.barItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
			// 
			// parentBarItemHelp
			// 
			this.parentBarItemHelp.CategoryIndex = 3;
			this.parentBarItemHelp.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.parentBarItemHelp.ID = "Help";
			this.parentBarItemHelp.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
        this.barItemAbout});
			resources.ApplyResources(this.parentBarItemHelp, "parentBarItemHelp");
			// 
			// barItemAbout
			// 
			this.barItemAbout.CategoryIndex = 3;
			this.barItemAbout.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemAbout.ID = "About";
			resources.ApplyResources(this.barItemAbout, "barItemAbout");
			this.barItemAbout.ImageList = this.imageList;
			this.barItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// bar2
			// 
			resources.ApplyResources(this.bar2, "bar2");
			this.bar2.BarStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle)(((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.AllowQuickCustomizing | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.RotateWhenVertical) | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.Visible)));
			this.bar2.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
        this.barItemGetData,
        this.barItemPrint,
        this.barItemPrintSelected,
        this.barItemCollapse,
        this.barItemExpand,
        this.barItemFind});
			this.bar2.Manager = this.mainFrameBarManager;
			// 
			// barItemGetData
			// 
			this.barItemGetData.CategoryIndex = 0;
			this.barItemGetData.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemGetData.ID = "Get Data";
			resources.ApplyResources(this.barItemGetData, "barItemGetData");
			this.barItemGetData.ImageList = this.imageList;
			this.barItemGetData.Click += new System.EventHandler(this.buttonGetData_Click);
			// 
			// barItemPrint
			// 
			this.barItemPrint.CategoryIndex = 0;
			this.barItemPrint.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemPrint.ID = "Print";
			resources.ApplyResources(this.barItemPrint, "barItemPrint");
			this.barItemPrint.ImageList = this.imageList;
			this.barItemPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// barItemPrintSelected
			// 
			this.barItemPrintSelected.CategoryIndex = 0;
			this.barItemPrintSelected.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemPrintSelected.ID = "Print Selected";
			resources.ApplyResources(this.barItemPrintSelected, "barItemPrintSelected");
			this.barItemPrintSelected.ImageList = this.imageList;
			this.barItemPrintSelected.Click += new System.EventHandler(this.buttonPrintSelected_Click);
			// 
			// parentBarItemContextMenu
			// 
			this.parentBarItemContextMenu.CategoryIndex = 4;
			this.parentBarItemContextMenu.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.parentBarItemContextMenu.ID = "Context Menu";
			this.parentBarItemContextMenu.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
        this.barItemViewHistory,
        this.barItemVoid,
        this.barItemReset,
        this.barItemReissue,
        this.barItemMarkVerified});
			resources.ApplyResources(this.parentBarItemContextMenu, "parentBarItemContextMenu");
			// 
			// barItemViewHistory
			// 
			this.barItemViewHistory.CategoryIndex = 4;
			this.barItemViewHistory.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemViewHistory.ID = "View History";
			resources.ApplyResources(this.barItemViewHistory, "barItemViewHistory");
			this.barItemViewHistory.ImageList = this.imageList;
			this.barItemViewHistory.Click += new System.EventHandler(this.menuItemViewHistory_Click);
			// 
			// barItemVoid
			// 
			this.barItemVoid.CategoryIndex = 4;
			this.barItemVoid.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemVoid.ID = "Void";
			resources.ApplyResources(this.barItemVoid, "barItemVoid");
			this.barItemVoid.ImageList = this.imageList;
			this.barItemVoid.Click += new System.EventHandler(this.buttonVoid_Click);
			// 
			// barItemReset
			// 
			this.barItemReset.CategoryIndex = 4;
			this.barItemReset.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemReset.ID = "Reset";
			resources.ApplyResources(this.barItemReset, "barItemReset");
			this.barItemReset.ImageList = this.imageList;
			this.barItemReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// barItemReissue
			// 
			this.barItemReissue.CategoryIndex = 4;
			this.barItemReissue.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemReissue.ID = "Reissue";
			resources.ApplyResources(this.barItemReissue, "barItemReissue");
			this.barItemReissue.ImageList = this.imageList;
			this.barItemReissue.Click += new System.EventHandler(this.menuItemReissue_Click);
			// 
			// barItemMarkVerified
			// 
			this.barItemMarkVerified.CategoryIndex = 4;
			this.barItemMarkVerified.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barItemMarkVerified.ID = "MarkVerified";
			resources.ApplyResources(this.barItemMarkVerified, "barItemMarkVerified");
			this.barItemMarkVerified.ImageList = this.imageList;
			this.barItemMarkVerified.Click += new System.EventHandler(this.barItemMarkVerified_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMode,
            this.toolStripStatusLabelCur,
            this.toolStripStatusLabelSpring,
            this.toolStripStatusLabelExecTime});
			resources.ApplyResources(this.statusStrip, "statusStrip");
			this.statusStrip.Name = "statusStrip";
			// 
			// toolStripStatusLabelMode
			// 
			this.toolStripStatusLabelMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabelMode.Name = "toolStripStatusLabelMode";
			resources.ApplyResources(this.toolStripStatusLabelMode, "toolStripStatusLabelMode");
			// 
			// toolStripStatusLabelCur
			// 
			this.toolStripStatusLabelCur.Name = "toolStripStatusLabelCur";
			resources.ApplyResources(this.toolStripStatusLabelCur, "toolStripStatusLabelCur");
			// 
			// toolStripStatusLabelSpring
			// 
			this.toolStripStatusLabelSpring.Name = "toolStripStatusLabelSpring";
			resources.ApplyResources(this.toolStripStatusLabelSpring, "toolStripStatusLabelSpring");
			this.toolStripStatusLabelSpring.Spring = true;
			// 
			// toolStripStatusLabelExecTime
			// 
			this.toolStripStatusLabelExecTime.Name = "toolStripStatusLabelExecTime";
			resources.ApplyResources(this.toolStripStatusLabelExecTime, "toolStripStatusLabelExecTime");
			// 
			// popupMenu
			// 
			this.popupMenu.ParentBarItem = this.parentBarItemContextMenu;
			// 
			// toolTip
			// 
			this.toolTip.IsBalloon = true;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip);
			this.Name = "MainForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel2)).EndInit();
			this.gradientPanel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxWeeks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkDate.Calendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainFrameBarManager)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
