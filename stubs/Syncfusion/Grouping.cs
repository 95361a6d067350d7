// Stand-in for Syncfusion Grouping and Grid.Grouping: the records and display elements of a
// grouping grid, its descriptors, and GridGroupingControl, an owner-drawn grid over a DataTable
// whose records expand to their child rows, with a filter bar and a summary row.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace Syncfusion.Grouping
{
	/// <summary>A row of an expanded record's child table is a Record too, of the child table.</summary>
	public enum DisplayElementKind { None, ColumnHeader, FilterBar, Record, Caption, Summary }
	public enum SummaryType { DoubleAggregate }

	/// <summary>A display row.</summary>
	public class Element
	{
		internal GridTable Table;
		public DisplayElementKind Kind { get; internal set; }
		public ChildTable ParentChildTable { get; internal set; }
		public GridTableDescriptor ParentTableDescriptor { get { return Table.TableDescriptor; } }

		/// <summary>A record row of the bound table, not of a child table</summary>
		internal bool IsTopRecord { get { return Kind == DisplayElementKind.Record && ParentChildTable == null; } }
	}

	public class ChildTable
	{
		public NestedTable ParentNestedTable { get; internal set; }
	}

	public class NestedTable
	{
		public Record ParentRecord { get; internal set; }
	}

	/// <summary>A row of the bound table (or of a child table).</summary>
	public class Record : Element
	{
		internal DataRow Row;
		internal DataRowView View;
		internal int Index;
		internal bool Selected, Expanded;
		internal RecordRow RecordRow;
		internal ChildTable Nested;

		public object GetValue(string name)
		{
			return Row.Table.Columns.Contains(name) ? Row[name] : null;
		}

		public object GetData()
		{
			return (object)View ?? Row;
		}

		public bool IsSelected()
		{
			return Selected;
		}

		public void SetSelected(bool value)
		{
			Table.Select(this, value);
		}

		public bool IsExpanded
		{
			get { return Expanded; }
			set
			{
				if (Expanded != value)
				{
					Expanded = value;
					Table.Changed();
				}
			}
		}
	}

	public class RecordRow : Element
	{
		public Record ParentRecord { get; internal set; }

		public Record GetRecord()
		{
			return ParentRecord;
		}
	}

	public class CaptionRow : Element
	{
		internal string Text;
	}

	public class SelectedRecord
	{
		public Record Record { get; internal set; }
	}

	/// <summary>SelectedRecord: the only selected record when one is left, else the one that changed.</summary>
	public class SelectedRecordsChangedEventArgs : EventArgs
	{
		public SelectedRecord SelectedRecord { get; internal set; }
	}

	public delegate void SelectedRecordsChangedEventHandler(object sender, SelectedRecordsChangedEventArgs e);
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
	public class GridRecord : Record { }
	public class GridRecordRow : RecordRow { }
	public class GridCaptionRow : CaptionRow { }

	public enum GridTableCellType { None, RowHeaderCell, RecordRowHeaderCell, ColumnHeaderCell, FilterBarCell, RecordFieldCell, AlternateRecordFieldCell, GroupCaptionCell, SummaryFieldCell }
	public enum GridListBoxSelectionColorOptions { OnlyActiveCell }
	public enum GridListBoxSelectionCurrentCellOptions { None }

	public class GridTableCellStyleInfoIdentity
	{
		public GridTableCellType TableCellType { get; internal set; }
		public int RowIndex { get; internal set; }
		public int ColIndex { get; internal set; }
		public GridColumnDescriptor Column { get; internal set; }
		public Element DisplayElement { get; internal set; }
		public GridTable Table { get; internal set; }
	}

	public class GridTableCellStyleInfo : GridStyleInfo
	{
		public GridTableCellStyleInfoIdentity TableCellIdentity { get; } = new GridTableCellStyleInfoIdentity();
	}

	public class GridTableCellAppearance
	{
		public GridTableCellStyleInfo AnyRecordFieldCell { get; } = new GridTableCellStyleInfo();
		public GridTableCellStyleInfo FilterBarCell { get; } = new GridTableCellStyleInfo();
		public GridTableCellStyleInfo GroupCaptionCell { get; } = new GridTableCellStyleInfo();
	}

	public class GridGroupOptionsStyleInfo
	{
		public bool ShowCaption { get; set; } = true;
		public bool ShowCaptionPlusMinus { get; set; }
		public bool ShowFilterBar { get; set; }
	}

	public class GridTableOptionsStyleInfo
	{
		public GridListBoxSelectionColorOptions ListBoxSelectionColorOptions { get; set; }
		public GridListBoxSelectionCurrentCellOptions ListBoxSelectionCurrentCellOptions { get; set; }
		/// <summary>
		/// ListBoxSelectionMode, like the two other options above, is only stored: whatever it
		/// holds, a click selects one record, Ctrl+click toggles one more and Shift+click selects a
		/// range. In Syncfusion, None turns record selection off and One keeps a single record
		/// selected.
		/// </summary>
		public SelectionMode ListBoxSelectionMode { get; set; }
	}

	/// <summary>A column; its Name stays the first MappingName given, unless set.</summary>
	public class GridColumnDescriptor
	{
		private string mappingName;
		internal int Width;

		public string Name { get; set; }
		public string HeaderText { get; set; }
		public bool AllowFilter { get; set; } = true;
		public GridTableCellAppearance Appearance { get; } = new GridTableCellAppearance();

		public string MappingName
		{
			get { return mappingName; }
			set
			{
				mappingName = value;
				if (Name == null)
					Name = value;
			}
		}
	}

	public class GridColumnDescriptorCollection : List<GridColumnDescriptor>
	{
		public GridColumnDescriptor this[string name]
		{
			get { return Find(c => c.Name == name); }
		}
	}

	public class GridVisibleColumnDescriptor
	{
		public string Name { get; internal set; }
		public GridTableDescriptor TableDescriptor { get; internal set; }
	}

	/// <summary>A child table shown under each record, from the DataRelation named MappingName.</summary>
	public class GridRelationDescriptor
	{
		public string Name { get; set; }
		public string MappingName { get; set; }
		public GridTableDescriptor ChildTableDescriptor { get; } = new GridTableDescriptor();
	}

	public class GridRelationDescriptorCollection : List<GridRelationDescriptor>, ICloneable
	{
		internal GridTableDescriptor Owner;

		public void Reset()
		{
			Clear();
			if (Owner != null)
				Owner.OnChanged();
		}

		public object Clone()
		{
			GridRelationDescriptorCollection c = new GridRelationDescriptorCollection();
			c.AddRange(this);
			return c;
		}
	}

	/// <summary>A filter in DataView RowFilter syntax over the column names.</summary>
	public class RecordFilterDescriptor
	{
		private string expression;
		internal GridTableDescriptor Owner;

		public string Expression
		{
			get { return expression; }
			set { expression = value; Owner.OnChanged(); }
		}
	}

	public class RecordFilterDescriptorCollection : List<RecordFilterDescriptor>
	{
		internal GridTableDescriptor Owner;

		public void Add(string expression)
		{
			Add(new RecordFilterDescriptor { Owner = Owner });
			this[Count - 1].Expression = expression;
		}

		public new void Clear()
		{
			base.Clear();
			Owner.OnChanged();
		}
	}

	public class GridSummaryColumnDescriptor
	{
		public string Name { get; set; }
		public string DataMember { get; set; }
		public string DisplayColumn { get; set; }
		public string Format { get; set; }
		public SummaryType SummaryType { get; set; }
	}

	public class GridSummaryRowDescriptor
	{
		public GridSummaryRowDescriptor(string name, GridSummaryColumnDescriptor[] summaryColumns)
		{
			Name = name;
			SummaryColumns = summaryColumns;
		}

		public string Name { get; set; }
		public GridSummaryColumnDescriptor[] SummaryColumns { get; }
	}

	public class GridTableDescriptor
	{
		private GridRelationDescriptorCollection relations;
		internal event Action Changed;

		public GridTableDescriptor()
		{
			relations = new GridRelationDescriptorCollection { Owner = this };
			RecordFilters.Owner = this;
		}

		public string Name { get; set; }
		/// <summary>
		/// AllowEdit, AllowNew and AllowRemove are only stored here: the table control never edits
		/// a record cell in place, shows no row for adding a record and removes none. In Syncfusion
		/// these default to true, and the grid then edits record cells in place and shows an
		/// add-new row.
		/// </summary>
		public bool AllowEdit { get; set; }
		public bool AllowNew { get; set; }
		public bool AllowRemove { get; set; }
		public GridTableCellAppearance Appearance { get; } = new GridTableCellAppearance();
		public GridGroupOptionsStyleInfo ChildGroupOptions { get; } = new GridGroupOptionsStyleInfo();
		public GridGroupOptionsStyleInfo TopLevelGroupOptions { get; } = new GridGroupOptionsStyleInfo();
		public GridColumnDescriptorCollection Columns { get; } = new GridColumnDescriptorCollection();
		public RecordFilterDescriptorCollection RecordFilters { get; } = new RecordFilterDescriptorCollection();
		/// <summary>
		/// Nothing in this stub reads SortedColumns, so records always keep the row order of the
		/// bound table's DataView; in Syncfusion, columns added to SortedColumns sort the records
		/// by those columns.
		/// </summary>
		public List<GridColumnDescriptor> SortedColumns { get; } = new List<GridColumnDescriptor>();
		public List<GridSummaryRowDescriptor> SummaryRows { get; } = new List<GridSummaryRowDescriptor>();

		public GridRelationDescriptorCollection Relations
		{
			get { return relations; }
			set
			{
				// Takes over the items; the collection given stays the caller's, as MainForm's copy must
				relations.Clear();
				relations.AddRange(value);
				OnChanged();
			}
		}

		public List<GridVisibleColumnDescriptor> VisibleColumns
		{
			get { return Columns.ConvertAll(c => new GridVisibleColumnDescriptor { Name = c.Name, TableDescriptor = this }); }
		}

		public int ColIndexToField(int colIndex)
		{
			return colIndex - 1;
		}

		internal void OnChanged()
		{
			if (Changed != null)
				Changed();
		}
	}

	public class RecordsInTableCollection : List<Record>
	{
		public new int IndexOf(Record record)
		{
			return record != null && record.Index < Count && this[record.Index] == record ? record.Index : -1;
		}
	}

	public class SelectedRecordsCollection
	{
		internal readonly List<Record> List = new List<Record>();
		internal GridTable Table;

		public int Count { get { return List.Count; } }

		public void Clear()
		{
			Table.ClearSelection();
		}
	}

	/// <summary>
	/// The records of the bound table, those that pass RecordFilters, the selection and the display
	/// rows: column header, filter bar, each record (followed, when expanded, by its child table's
	/// caption, column header and rows), and the summary row. A display row's index is its row index.
	/// </summary>
	public class GridTable
	{
		private readonly GridGroupingControl grid;
		private List<Element> display;
		private List<Record> filtered = new List<Record>();
		private Dictionary<DataRow, Record> byRow = new Dictionary<DataRow, Record>();
		private readonly Dictionary<GridTableDescriptor, GridTable> children = new Dictionary<GridTableDescriptor, GridTable>();
		private readonly List<DataTable> watched = new List<DataTable>();
		private DataView view;
		internal bool HasChildren;

		internal GridTable(GridGroupingControl grid, GridTableDescriptor descriptor)
		{
			this.grid = grid;
			TableDescriptor = descriptor;
			descriptor.Changed += Changed;
			SelectedRecords.Table = this;
		}

		public GridTableDescriptor TableDescriptor { get; }
		public RecordsInTableCollection Records { get; } = new RecordsInTableCollection();
		public SelectedRecordsCollection SelectedRecords { get; } = new SelectedRecordsCollection();
		public Record CurrentRecord { get; internal set; }

		public List<Record> FilteredRecords
		{
			get { Build(); return filtered; }
		}

		public List<Element> DisplayElements
		{
			get { Build(); return display; }
		}

		internal void Changed()
		{
			display = null;
			if (grid.TableControl != null)
				grid.TableControl.Invalidate();
		}

		private void Changed(object sender, EventArgs e)
		{
			Changed();
		}

		/// <summary>Binds a table (or none): selection, current record and expansion start afresh.</summary>
		internal void Bind(DataTable table)
		{
			ClearSelection();
			CurrentRecord = null;
			if (view != null)
				view.ListChanged -= ListChanged;
			foreach (DataTable t in watched)
			{
				t.RowChanged -= Changed;
				t.RowDeleted -= Changed;
			}
			watched.Clear();
			byRow.Clear();
			view = table == null ? null : new DataView(table);
			if (view != null)
			{
				view.ListChanged += ListChanged;
				if (table.DataSet != null)
					foreach (DataTable t in table.DataSet.Tables)
						if (t != table)
						{
							t.RowChanged += Changed;
							t.RowDeleted += Changed;
							watched.Add(t);
						}
			}
			LoadRecords();
		}

		private void ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged)
				Changed();
			else
				LoadRecords();
		}

		/// <summary>Makes the records from the table's rows, keeping the state of rows still there.</summary>
		private void LoadRecords()
		{
			Dictionary<DataRow, Record> old = byRow;
			byRow = new Dictionary<DataRow, Record>();
			Records.Clear();
			for (int i = 0; view != null && i < view.Count; i++)
			{
				Record r;
				if (!old.TryGetValue(view[i].Row, out r))
					r = NewRecord(view[i].Row, null);
				r.View = view[i];
				r.Index = i;
				byRow[r.Row] = r;
				Records.Add(r);
			}
			foreach (Record r in SelectedRecords.List.ToArray())
				if (!byRow.ContainsKey(r.Row))
					Select(r, false);
			if (CurrentRecord != null && !byRow.ContainsKey(CurrentRecord.Row))
				CurrentRecord = null;
			Changed();
		}

		private Record NewRecord(DataRow row, ChildTable parent)
		{
			GridRecord r = new GridRecord { Row = row, Table = this, Kind = DisplayElementKind.Record };
			r.RecordRow = new GridRecordRow { ParentRecord = r, Table = this, ParentChildTable = parent, Kind = DisplayElementKind.Record };
			r.Nested = new ChildTable { ParentNestedTable = new NestedTable { ParentRecord = r } };
			return r;
		}

		/// <summary>The filter expression, with each "[column] LIKE" comparing the column's text.</summary>
		private string Filter()
		{
			List<string> parts = new List<string>();
			foreach (RecordFilterDescriptor f in TableDescriptor.RecordFilters)
				parts.Add("(" + Regex.Replace(f.Expression, @"\[([^\]]+)\]\s+LIKE", m =>
				{
					GridColumnDescriptor c = TableDescriptor.Columns[m.Groups[1].Value];
					return "Convert([" + (c != null ? c.MappingName : m.Groups[1].Value) + "], 'System.String') LIKE";
				}, RegexOptions.IgnoreCase) + ")");
			return string.Join(" AND ", parts.ToArray());
		}

		private void Build()
		{
			if (display != null)
				return;
			display = new List<Element>();
			filtered = new List<Record>();
			display.Add(new Element { Kind = DisplayElementKind.ColumnHeader, Table = this });
			if (TableDescriptor.TopLevelGroupOptions.ShowFilterBar)
				display.Add(new Element { Kind = DisplayElementKind.FilterBar, Table = this });
			// Only the first relation is ever shown under an expanded record, and further
			// relations are never displayed; in Syncfusion each relation of the table descriptor
			// gives its own nested table under the record.
			GridRelationDescriptor rel = TableDescriptor.Relations.Count > 0 ? TableDescriptor.Relations[0] : null;
			DataRelation dr = view != null && rel != null && view.Table.ChildRelations.Contains(rel.MappingName) ? view.Table.ChildRelations[rel.MappingName] : null;
			HasChildren = dr != null;
			DataView shown = view;
			if (view != null && TableDescriptor.RecordFilters.Count > 0)
				try
				{
					shown = new DataView(view.Table, Filter(), null, DataViewRowState.CurrentRows);
				}
				catch (Exception)
				{
					// An expression the data can't evaluate filters nothing.
				}
			for (int i = 0; shown != null && i < shown.Count; i++)
			{
				Record r;
				if (!byRow.TryGetValue(shown[i].Row, out r))
					continue;
				filtered.Add(r);
				display.Add(r.RecordRow);
				if (r.Expanded && dr != null)
				{
					GridTable child;
					if (!children.TryGetValue(rel.ChildTableDescriptor, out child))
						children[rel.ChildTableDescriptor] = child = new GridTable(grid, rel.ChildTableDescriptor);
					DataRow[] rows = r.Row.GetChildRows(dr);
					display.Add(new GridCaptionRow { Kind = DisplayElementKind.Caption, Table = child, ParentChildTable = r.Nested, Text = (rel.Name ?? rel.MappingName) + " - " + rows.Length + " Items" });
					display.Add(new Element { Kind = DisplayElementKind.ColumnHeader, Table = child, ParentChildTable = r.Nested });
					foreach (DataRow row in rows)
						display.Add(child.NewRecord(row, r.Nested).RecordRow);
				}
			}
			if (TableDescriptor.SummaryRows.Count > 0)
				display.Add(new Element { Kind = DisplayElementKind.Summary, Table = this });
			if (CurrentRecord != null && grid.TableControl != null && !grid.TableControl.EditBox.Visible)
				grid.TableControl.CurrentCell.RowIndex = display.IndexOf(CurrentRecord.RecordRow);
		}

		internal void Select(Record r, bool on)
		{
			if (r.Selected == on)
				return;
			r.Selected = on;
			if (on)
				SelectedRecords.List.Add(r);
			else
				SelectedRecords.List.Remove(r);
			SelectionChanged(r);
		}

		internal void ClearSelection()
		{
			if (SelectedRecords.Count == 0)
				return;
			foreach (Record r in SelectedRecords.List)
				r.Selected = false;
			SelectedRecords.List.Clear();
			SelectionChanged(null);
		}

		internal void SelectOnly(Record r)
		{
			if (!r.Selected || SelectedRecords.Count > 1)
			{
				ClearSelection();
				Select(r, true);
			}
		}

		/// <summary>Selects the filtered records from a to b.</summary>
		internal void SelectRange(Record a, Record b)
		{
			int i = filtered.IndexOf(a), j = filtered.IndexOf(b);
			if (i < 0)
				i = j;
			ClearSelection();
			for (int k = Math.Min(i, j); k <= Math.Max(i, j); k++)
				Select(filtered[k], true);
		}

		private void SelectionChanged(Record r)
		{
			if (SelectedRecords.Count == 1)
				r = SelectedRecords.List[0];
			if (grid.TableControl != null)
				grid.TableControl.Invalidate();
			grid.TableModel.OnSelectedRecordsChanged(new SelectedRecordsChangedEventArgs { SelectedRecord = r == null ? null : new SelectedRecord { Record = r } });
		}
	}

	public class GridTableRowHeaderCellModel : GridCellModelBase
	{
		public GridTableRowHeaderCellModel(GridModel grid) : base(grid) { }
	}

	public class GridTableColumnHeaderCellRenderer : GridCellRendererBase
	{
		public GridTableColumnHeaderCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
	}

	/// <summary>The grouping grid's model: cell models by cell type, cell styles, selection event.</summary>
	public class GridTableModel : GridModel
	{
		private readonly GridGroupingControl grid;

		internal GridTableModel(GridGroupingControl grid)
		{
			this.grid = grid;
			ColWidths.Fit = r => grid.TableControl.Fit(r);
		}

		public Dictionary<string, GridCellModelBase> CellModels { get; } = new Dictionary<string, GridCellModelBase>();
		public event SelectedRecordsChangedEventHandler SelectedRecordsChanged;

		public GridTableCellStyleInfo this[int rowIndex, int colIndex]
		{
			get { return grid.TableControl.GetTableViewStyleInfo(rowIndex, colIndex); }
		}

		internal void OnSelectedRecordsChanged(SelectedRecordsChangedEventArgs e)
		{
			if (SelectedRecordsChanged != null)
				SelectedRecordsChanged(this, e);
		}
	}

	public class GridTableCellStyleInfoEventArgs : EventArgs
	{
		public GridTableCellStyleInfoEventArgs(GridTableCellStyleInfo style)
		{
			Style = style;
		}

		public GridTableCellStyleInfo Style { get; }
		public GridTableCellStyleInfoIdentity TableCellIdentity { get { return Style.TableCellIdentity; } }
	}

	/// <summary>An event of the table control: the control and the grid's own event arguments.</summary>
	public class GridTableControlEventArgs<T> : EventArgs
	{
		public GridTableControl TableControl { get; internal set; }
		public T Inner { get; internal set; }
	}

	public class GridTableControlCellButtonClickedEventArgs : GridTableControlEventArgs<GridCellButtonClickedEventArgs> { }
	public class GridTableControlPrepareViewStyleInfoEventArgs : GridTableControlEventArgs<GridPrepareViewStyleInfoEventArgs> { }
	public class GridTableControlCurrentCellControlKeyMessageEventArgs : GridTableControlEventArgs<GridCurrentCellControlKeyMessageEventArgs> { }
	public class GridTableControlKeyEventArgs : GridTableControlEventArgs<KeyEventArgs> { }
	public class GridTableControlCellClickEventArgs : GridTableControlEventArgs<GridCellClickEventArgs> { }

	public delegate void GridTableCellStyleInfoEventHandler(object sender, GridTableCellStyleInfoEventArgs e);
	public delegate void GridTableControlCellButtonClickedEventHandler(object sender, GridTableControlCellButtonClickedEventArgs e);
	public delegate void GridTableControlPrepareViewStyleInfoEventHandler(object sender, GridTableControlPrepareViewStyleInfoEventArgs e);
	public delegate void GridTableControlCurrentCellControlKeyMessageEventHandler(object sender, GridTableControlCurrentCellControlKeyMessageEventArgs e);
	public delegate void GridTableControlKeyEventHandler(object sender, GridTableControlKeyEventArgs e);
	public delegate void GridTableControlCellClickEventHandler(object sender, GridTableControlCellClickEventArgs e);

	/// <summary>
	/// A grid over DataSource (a DataTable) in TableDescriptor's columns. Row header (column 0): a
	/// +/- that expands a record to its child rows. Click, Ctrl+click and Shift+click select records,
	/// Up and Down move the current record, Right and Left expand and collapse it; a click in a filter
	/// bar cell edits it in a text box.
	/// </summary>
	public class GridGroupingControl : Control, ISupportInitialize
	{
		private object dataSource;

		public GridGroupingControl()
		{
			TableModel = new GridTableModel(this);
			Table = new GridTable(this, TableDescriptor);
			TableControl = new GridTableControl(this) { Dock = DockStyle.Fill };
			Controls.Add(TableControl);
		}

		public GridTableDescriptor TableDescriptor { get; } = new GridTableDescriptor();
		public GridTable Table { get; }
		public GridTableModel TableModel { get; }
		public GridTableControl TableControl { get; }
		public GridTableCellAppearance Appearance { get; } = new GridTableCellAppearance();
		public GridGroupOptionsStyleInfo ChildGroupOptions { get; } = new GridGroupOptionsStyleInfo();
		public GridTableOptionsStyleInfo TableOptions { get; } = new GridTableOptionsStyleInfo();
		/// <summary>
		/// ShowNavigationBar is only stored, and no navigation bar is ever drawn; in Syncfusion,
		/// true shows a record navigation bar at the bottom of the grid.
		/// </summary>
		public bool ShowNavigationBar { get; set; }
		public bool AllowResetTableDescriptorWhenDataSourceSetNull { get; set; }
		public string VersionInfo { get; set; }

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				TableControl.Reset();
				Table.Bind(value as DataTable);
			}
		}

		public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;
		public event GridTableControlCellButtonClickedEventHandler TableControlCellButtonClicked;
		public event GridTableControlPrepareViewStyleInfoEventHandler TableControlPrepareViewStyleInfo;
		public event GridTableControlCurrentCellControlKeyMessageEventHandler TableControlCurrentCellControlKeyMessage;
		public event GridTableControlKeyEventHandler TableControlCurrentCellKeyUp;
		public event GridTableControlCellClickEventHandler TableControlCellClick;

		internal void OnQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
		{
			if (QueryCellStyleInfo != null) QueryCellStyleInfo(this, e);
		}

		internal void OnCellButtonClicked(GridTableControlCellButtonClickedEventArgs e)
		{
			if (TableControlCellButtonClicked != null) TableControlCellButtonClicked(this, e);
		}

		internal void OnPrepareViewStyleInfo(GridTableControlPrepareViewStyleInfoEventArgs e)
		{
			if (TableControlPrepareViewStyleInfo != null) TableControlPrepareViewStyleInfo(this, e);
		}

		internal void OnControlKeyMessage(GridTableControlCurrentCellControlKeyMessageEventArgs e)
		{
			if (TableControlCurrentCellControlKeyMessage != null) TableControlCurrentCellControlKeyMessage(this, e);
		}

		internal void OnCurrentCellKeyUp(GridTableControlKeyEventArgs e)
		{
			if (TableControlCurrentCellKeyUp != null) TableControlCurrentCellKeyUp(this, e);
		}

		internal void OnCellClick(GridTableControlCellClickEventArgs e)
		{
			if (TableControlCellClick != null) TableControlCellClick(this, e);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>Draws the grid's display rows and takes the mouse and the keyboard.</summary>
	public class GridTableControl : GridControlBase
	{
		private const int HeaderWidth = 22, Indent = 20;
		private readonly GridGroupingControl grid;
		private readonly VScrollBar vbar = new VScrollBar { Dock = DockStyle.Right };
		private readonly HScrollBar hbar = new HScrollBar { Dock = DockStyle.Bottom };
		private readonly Dictionary<GridCellModelBase, GridCellRendererBase> renderers = new Dictionary<GridCellModelBase, GridCellRendererBase>();
		private GridCellButton pressed;
		private Rectangle pressedBounds;
		private Record anchor;
		private bool grew;

		internal GridTableControl(GridGroupingControl grid) : base(grid.TableModel)
		{
			this.grid = grid;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			EditBox = new TextBox { BorderStyle = BorderStyle.None, Visible = false };
			Controls.AddRange(new Control[] { EditBox, vbar, hbar });
			vbar.ValueChanged += delegate { PlaceEditBox(); Invalidate(); };
			hbar.ValueChanged += delegate { PlaceEditBox(); Invalidate(); };
			EditBox.PreviewKeyDown += delegate(object s, PreviewKeyDownEventArgs e) { if (e.KeyCode == Keys.Tab) e.IsInputKey = true; };
			EditBox.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Tab) e.SuppressKeyPress = true; };
			EditBox.KeyUp += delegate(object s, KeyEventArgs e)
			{
				grid.OnControlKeyMessage(new GridTableControlCurrentCellControlKeyMessageEventArgs { TableControl = this, Inner = new GridCurrentCellControlKeyMessageEventArgs { Msg = Message.Create(EditBox.Handle, 0x0101, (IntPtr)e.KeyValue, IntPtr.Zero) } });
				grid.OnCurrentCellKeyUp(new GridTableControlKeyEventArgs { TableControl = this, Inner = e });
			};
		}

		public new GridTableModel Model { get { return (GridTableModel)base.Model; } }
		private GridTable Table { get { return grid.Table; } }
		private int RowHeight { get { return Font.Height + 6; } }
		private int Frozen { get { return Table.TableDescriptor.TopLevelGroupOptions.ShowFilterBar ? 2 : 1; } }
		private Rectangle Area { get { return new Rectangle(0, 0, ClientSize.Width - vbar.Width, ClientSize.Height - hbar.Height); } }
		private int FirstRow { get { return Frozen + vbar.Value; } }
		private int VisibleRows { get { return Math.Max(1, Area.Height / RowHeight - Frozen); } }

		private static int ColWidth(GridColumnDescriptor c)
		{
			return c.Width > 0 ? c.Width : 80;
		}

		private int Measure(string text)
		{
			return TextRenderer.MeasureText(text ?? "", Font).Width + 10;
		}

		internal void Reset()
		{
			EndEdit();
			CurrentCell.RowIndex = CurrentCell.ColIndex = -1;
			anchor = null;
			vbar.Value = hbar.Value = 0;
		}

		/// <summary>The top of a display row on the control, or -1 when it is scrolled out of view.</summary>
		private int RowTop(int row)
		{
			return row < Frozen ? row * RowHeight : row >= FirstRow ? (Frozen + row - FirstRow) * RowHeight : -1;
		}

		private int TableWidth(GridTable t)
		{
			int w = HeaderWidth;
			foreach (GridColumnDescriptor c in t.TableDescriptor.Columns)
				w += ColWidth(c);
			return w;
		}

		public Rectangle CellRect(int row, int col)
		{
			Element el = Table.DisplayElements[row];
			int x = (el.Table != Table ? Indent : 0) - hbar.Value, y = RowTop(row);
			if (col == 0)
				return new Rectangle(x, y, HeaderWidth, RowHeight);
			x += HeaderWidth;
			if (el.Kind == DisplayElementKind.Caption)
				return new Rectangle(x, y, TableWidth(el.Table) - HeaderWidth, RowHeight);
			GridColumnDescriptorCollection cols = el.Table.TableDescriptor.Columns;
			for (int c = 1; c < col; c++)
				x += ColWidth(cols[c - 1]);
			return new Rectangle(x, y, ColWidth(cols[col - 1]), RowHeight);
		}

		public bool PointToRowCol(Point pt, out int rowIndex, out int colIndex)
		{
			rowIndex = colIndex = -1;
			int y = pt.Y / RowHeight, row = y < Frozen ? y : FirstRow + y - Frozen;
			if (pt.Y < 0 || row >= Table.DisplayElements.Count || !Area.Contains(pt))
				return false;
			Element el = Table.DisplayElements[row];
			int n = el.Kind == DisplayElementKind.Caption ? 1 : el.Table.TableDescriptor.Columns.Count;
			for (int c = 0; c <= n; c++)
				if (CellRect(row, c).Contains(pt))
				{
					rowIndex = row;
					colIndex = c;
					return true;
				}
			return false;
		}

		/// <summary>The style of a cell, after QueryCellStyleInfo.</summary>
		public GridTableCellStyleInfo GetTableViewStyleInfo(int rowIndex, int colIndex)
		{
			GridTableCellStyleInfo s = new GridTableCellStyleInfo();
			GridTableCellStyleInfoIdentity id = s.TableCellIdentity;
			id.RowIndex = rowIndex;
			id.ColIndex = colIndex;
			List<Element> els = Table.DisplayElements;
			if (rowIndex < 0 || rowIndex >= els.Count || colIndex < 0)
				return s;
			Element el = els[rowIndex];
			GridTableDescriptor td = el.Table.TableDescriptor;
			id.DisplayElement = el;
			id.Table = el.Table;
			bool caption = el.Kind == DisplayElementKind.Caption;
			if (colIndex > (caption ? 1 : td.Columns.Count))
				return s;
			if (colIndex == 0)
			{
				id.TableCellType = el is RecordRow ? GridTableCellType.RecordRowHeaderCell : GridTableCellType.RowHeaderCell;
				return s;
			}
			GridColumnDescriptor col = caption ? null : td.Columns[colIndex - 1];
			id.Column = col;
			switch (el.Kind)
			{
				case DisplayElementKind.ColumnHeader:
					id.TableCellType = GridTableCellType.ColumnHeaderCell;
					s.Text = col.HeaderText ?? col.Name;
					break;
				case DisplayElementKind.FilterBar:
					id.TableCellType = GridTableCellType.FilterBarCell;
					s.Apply(td.Appearance.FilterBarCell);
					break;
				case DisplayElementKind.Caption:
					id.TableCellType = GridTableCellType.GroupCaptionCell;
					s.Apply(grid.Appearance.GroupCaptionCell);
					s.CellValue = ((CaptionRow)el).Text;
					break;
				case DisplayElementKind.Summary:
					id.TableCellType = GridTableCellType.SummaryFieldCell;
					foreach (GridSummaryRowDescriptor sr in td.SummaryRows)
						foreach (GridSummaryColumnDescriptor sc in sr.SummaryColumns)
							if (sc.DisplayColumn == col.Name && Table.Records.Count > 0)
							{
								decimal sum = 0;
								foreach (Record r in Table.FilteredRecords)
								{
									object v = r.GetValue(sc.DataMember);
									if (v != null && v != DBNull.Value)
										sum += Convert.ToDecimal(v);
								}
								// Only the {Sum} placeholder is filled, and the total is always a
								// decimal sum of the filtered records, whatever SummaryType holds;
								// other DoubleAggregate placeholders that Syncfusion fills, such
								// as {Average}, {Minimum}, {Maximum} or {Count}, stay as literal
								// text here. When the bound table has no records, the cell gets no
								// value at all.
								s.CellValue = (sc.Format ?? "{Sum}").Replace("{Sum}", sum.ToString());
							}
					break;
				default:
					id.TableCellType = GridTableCellType.RecordFieldCell;
					s.Apply(grid.Appearance.AnyRecordFieldCell);
					s.Apply(td.Appearance.AnyRecordFieldCell);
					s.Apply(col.Appearance.AnyRecordFieldCell);
					s.CellValue = ((RecordRow)el).ParentRecord.GetValue(col.MappingName);
					break;
			}
			grid.OnQueryCellStyleInfo(new GridTableCellStyleInfoEventArgs(s));
			return s;
		}

		/// <summary>Fits the columns to their headers and to the texts of the given display rows.</summary>
		internal void Fit(GridRangeInfo range)
		{
			List<Element> els = Table.DisplayElements;
			List<GridTableDescriptor> tables = new List<GridTableDescriptor> { Table.TableDescriptor };
			foreach (GridRelationDescriptor r in Table.TableDescriptor.Relations)
				tables.Add(r.ChildTableDescriptor);
			foreach (GridTableDescriptor td in tables)
				foreach (GridColumnDescriptor c in td.Columns)
					c.Width = Measure(c.HeaderText ?? c.Name);
			int from = Math.Max(range.Top, 0), to = range.Bottom < 0 ? els.Count - 1 : Math.Min(range.Bottom, els.Count - 1);
			for (int i = from; i <= to; i++)
			{
				if (els[i].Kind == DisplayElementKind.Caption)
					continue;
				GridColumnDescriptorCollection cols = els[i].Table.TableDescriptor.Columns;
				for (int c = 0; c < cols.Count; c++)
					cols[c].Width = Math.Max(cols[c].Width, Measure(GetTableViewStyleInfo(i, c + 1).Text));
			}
			Invalidate();
		}

		private void UpdateBars()
		{
			int w = TableWidth(Table);
			foreach (GridRelationDescriptor r in Table.TableDescriptor.Relations)
				w = Math.Max(w, Indent + HeaderWidth + TableWidthOf(r.ChildTableDescriptor));
			hbar.Maximum = Math.Max(0, w);
			hbar.LargeChange = Math.Max(1, Area.Width);
			vbar.Maximum = Math.Max(0, Table.DisplayElements.Count - Frozen - 1);
			vbar.LargeChange = VisibleRows;
			SetBar(vbar, vbar.Value);
			SetBar(hbar, hbar.Value);
		}

		private static int TableWidthOf(GridTableDescriptor td)
		{
			int w = 0;
			foreach (GridColumnDescriptor c in td.Columns)
				w += ColWidth(c);
			return w;
		}

		private static void SetBar(ScrollBar bar, int value)
		{
			value = Math.Max(0, Math.Min(value, bar.Maximum - bar.LargeChange + 1));
			if (bar.Value != value)
				bar.Value = value;
		}

		private GridCellRendererBase RendererOf(string cellType)
		{
			GridCellModelBase m;
			GridCellRendererBase r = null;
			if (cellType != null && Model.CellModels.TryGetValue(cellType, out m) && !renderers.TryGetValue(m, out r))
				renderers[m] = r = m.CreateRenderer(this);
			return r;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			UpdateBars();
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			g.SetClip(Area);
			List<Element> els = Table.DisplayElements;
			grew = false;
			for (int i = 0; i < els.Count; i++)
			{
				if (i == Frozen)
					i = FirstRow;
				if (i >= els.Count || RowTop(i) > Area.Bottom)
					break;
				DrawRow(g, i, els[i]);
			}
			if (grew)
				Invalidate();
		}

		private void DrawRow(Graphics g, int row, Element el)
		{
			Rectangle r = CellRect(row, 0);
			g.FillRectangle(SystemBrushes.Control, r);
			ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
			Record rec = el.IsTopRecord ? ((RecordRow)el).ParentRecord : null;
			if (rec != null && Table.HasChildren)
			{
				Rectangle b = new Rectangle(r.X + (r.Width - 9) / 2, r.Y + (r.Height - 9) / 2, 8, 8);
				g.FillRectangle(SystemBrushes.Window, b);
				g.DrawRectangle(SystemPens.ControlDarkDark, b);
				g.DrawLine(SystemPens.ControlText, b.X + 2, b.Y + 4, b.Right - 2, b.Y + 4);
				if (!rec.Expanded)
					g.DrawLine(SystemPens.ControlText, b.X + 4, b.Y + 2, b.X + 4, b.Bottom - 2);
			}
			int n = el.Kind == DisplayElementKind.Caption ? 1 : el.Table.TableDescriptor.Columns.Count;
			for (int c = 1; c <= n; c++)
			{
				r = CellRect(row, c);
				if (r.Right >= 0 && r.Left <= Area.Right)
					DrawCell(g, row, c, r, el, rec);
			}
		}

		private void DrawCell(Graphics g, int row, int col, Rectangle r, Element el, Record rec)
		{
			GridTableCellStyleInfo s = GetTableViewStyleInfo(row, col);
			grid.OnPrepareViewStyleInfo(new GridTableControlPrepareViewStyleInfoEventArgs { TableControl = this, Inner = new GridPrepareViewStyleInfoEventArgs(row, col, s) });
			bool plain = el is RecordRow || el.Kind == DisplayElementKind.FilterBar;
			using (Brush b = new SolidBrush(!s.BackColor.IsEmpty ? s.BackColor : plain ? SystemColors.Window : SystemColors.Control))
				g.FillRectangle(b, r);
			if (s.BackgroundImage != null && s.BackColor.IsEmpty)
				using (TextureBrush b = new TextureBrush(s.BackgroundImage))
					g.FillRectangle(b, r);
			if (rec != null && rec.Selected)
				using (Brush b = new SolidBrush(Color.FromArgb(100, SystemColors.Highlight)))
					g.FillRectangle(b, r);
			Rectangle text = r;
			GridCellRendererBase renderer = el.Kind == DisplayElementKind.Caption ? RendererOf(s.CellType) : null;
			if (renderer != null)
				text = renderer.DrawButtons(g, r, s, pressed != null && pressedBounds.IntersectsWith(r) ? pressed : null);
			TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix |
				(s.HorizontalAlignment == GridHorizontalAlignment.Right ? TextFormatFlags.Right : s.HorizontalAlignment == GridHorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : 0);
			string t = s.Text;
			if (el.Kind != DisplayElementKind.FilterBar || !EditBox.Visible || row != CurrentCell.RowIndex || col != CurrentCell.ColIndex)
				TextRenderer.DrawText(g, t, Font, Rectangle.Inflate(text, -3, 0), s.Enabled ? ForeColor : SystemColors.GrayText, f);
			g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			g.DrawLine(SystemPens.ControlDark, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
			if (row == CurrentCell.RowIndex && col == CurrentCell.ColIndex && Focused)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(r, -1, -1));
			if (el is RecordRow && !el.IsTopRecord && Measure(t) > el.Table.TableDescriptor.Columns[col - 1].Width)
			{
				el.Table.TableDescriptor.Columns[col - 1].Width = Measure(t);
				grew = true;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int row, col;
			if (!PointToRowCol(e.Location, out row, out col))
				return;
			Element el = Table.DisplayElements[row];
			Record rec = el.IsTopRecord ? ((RecordRow)el).ParentRecord : null;
			if (e.Button == MouseButtons.Right && rec != null && !rec.Selected)
				Go(rec, row, col, false);
			GridTableControlCellClickEventArgs click = new GridTableControlCellClickEventArgs { TableControl = this, Inner = new GridCellClickEventArgs { RowIndex = row, ColIndex = col, MouseEventArgs = e } };
			grid.OnCellClick(click);
			if (click.Inner.Cancel || e.Button != MouseButtons.Left)
				return;
			if (el.Kind == DisplayElementKind.FilterBar)
				MoveCurrentCell(row, col);
			else if (el.Kind == DisplayElementKind.Caption)
			{
				Rectangle r = CellRect(row, col);
				GridCellRendererBase renderer = RendererOf(GetTableViewStyleInfo(row, col).CellType);
				for (int i = 0; renderer != null && i < renderer.Buttons.Count; i++)
					if (renderer.ButtonBounds(r, i).Contains(e.Location))
					{
						pressed = renderer.Buttons[i];
						pressedBounds = renderer.ButtonBounds(r, i);
						pressed.MouseDown(e, new GridCellHitTestInfo { RowIndex = row, ColIndex = col });
						Invalidate();
					}
			}
			else if (rec != null && col == 0 && Table.HasChildren)
				rec.IsExpanded = !rec.IsExpanded;
			else if (rec != null && (ModifierKeys & Keys.Control) != 0)
			{
				rec.SetSelected(!rec.Selected);
				anchor = Table.CurrentRecord = rec;
				SetCurrent(row, col);
			}
			else if (rec != null)
				Go(rec, row, col, (ModifierKeys & Keys.Shift) != 0);
			else
				SetCurrent(row, col);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (pressed == null)
				return;
			GridCellButton b = pressed;
			pressed = null;
			Invalidate();
			int row, col;
			if (pressedBounds.Contains(e.Location) && PointToRowCol(e.Location, out row, out col))
				grid.OnCellButtonClicked(new GridTableControlCellButtonClickedEventArgs { TableControl = this, Inner = new GridCellButtonClickedEventArgs { RowIndex = row, ColIndex = col, Button = b } });
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			SetBar(vbar, vbar.Value - e.Delta / 40);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys k = keyData & Keys.KeyCode;
			return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			List<Record> recs = Table.FilteredRecords;
			Record cur = Table.CurrentRecord;
			int i = recs.IndexOf(cur), col = Math.Max(1, CurrentCell.ColIndex);
			if (e.KeyCode == Keys.Down && i + 1 < recs.Count)
				Go(recs[i + 1], Table.DisplayElements.IndexOf(recs[i + 1].RecordRow), col, e.Shift);
			else if (e.KeyCode == Keys.Up && i > 0)
				Go(recs[i - 1], Table.DisplayElements.IndexOf(recs[i - 1].RecordRow), col, e.Shift);
			else if (e.KeyCode == Keys.Up && Frozen > 1)
				MoveCurrentCell(1, col);
			else if ((e.KeyCode == Keys.Right || e.KeyCode == Keys.Left) && cur != null)
				cur.IsExpanded = e.KeyCode == Keys.Right;
			else
				return;
			e.Handled = true;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			grid.OnCurrentCellKeyUp(new GridTableControlKeyEventArgs { TableControl = this, Inner = e });
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		/// <summary>Makes a record current; selects it alone or (extend) the range from the anchor.</summary>
		private void Go(Record rec, int row, int col, bool extend)
		{
			if (extend && anchor != null)
				Table.SelectRange(anchor, rec);
			else
			{
				anchor = rec;
				Table.SelectOnly(rec);
			}
			Table.CurrentRecord = rec;
			SetCurrent(row, col);
			ScrollCurrentCellInView();
		}

		private void SetCurrent(int row, int col)
		{
			EndEdit();
			CurrentCell.RowIndex = row;
			CurrentCell.ColIndex = col;
			Invalidate();
		}

		internal override void MoveCurrentCell(int row, int col)
		{
			List<Element> els = Table.DisplayElements;
			if (row < 0 || row >= els.Count)
				return;
			Element el = els[row];
			col = Math.Max(1, Math.Min(col, el.Table.TableDescriptor.Columns.Count));
			if (el.IsTopRecord)
			{
				Go(((RecordRow)el).ParentRecord, row, col, false);
				return;
			}
			SetCurrent(row, col);
			GridTableCellStyleInfo s = GetTableViewStyleInfo(row, col);
			if (el.Kind == DisplayElementKind.FilterBar && s.Enabled)
			{
				EditBox.Text = s.Text;
				EditBox.BackColor = s.BackColor.IsEmpty ? SystemColors.Window : s.BackColor;
				EditBox.Visible = true;
				PlaceEditBox();
				EditBox.Focus();
				EditBox.SelectionStart = EditBox.Text.Length;
			}
		}

		private void PlaceEditBox()
		{
			if (!EditBox.Visible)
				return;
			Rectangle r = CellRect(CurrentCell.RowIndex, CurrentCell.ColIndex);
			EditBox.Bounds = new Rectangle(r.X + 3, r.Y + (r.Height - EditBox.Height) / 2, r.Width - 6, EditBox.Height);
		}

		internal override void EndEdit()
		{
			if (!EditBox.Visible)
				return;
			bool focused = EditBox.Focused;
			EditBox.Visible = false;
			if (focused)
				Focus();
			Invalidate();
		}

		internal override void ScrollCurrentCellInView()
		{
			int row = CurrentCell.RowIndex;
			if (row < 0 || row >= Table.DisplayElements.Count)
				return;
			UpdateBars();
			if (row >= Frozen && row < FirstRow)
				SetBar(vbar, row - Frozen);
			else if (row >= FirstRow + VisibleRows)
				SetBar(vbar, row - Frozen - VisibleRows + 1);
			Rectangle r = CellRect(row, Math.Max(0, CurrentCell.ColIndex));
			if (r.Right > Area.Right)
				SetBar(hbar, hbar.Value + r.Right - Area.Right);
			if (r.Left < 0)
				SetBar(hbar, hbar.Value + r.Left);
			PlaceEditBox();
			Invalidate();
		}

		/// <summary>Finds the next record cell after the current cell whose shown text contains text.</summary>
		internal override bool FindNext(string text)
		{
			List<Element> els = Table.DisplayElements;
			int start = Math.Max(0, CurrentCell.RowIndex);
			for (int k = 0; k <= els.Count; k++)
			{
				int row = (start + k) % els.Count;
				Element el = els[row];
				if (!(el is RecordRow))
					continue;
				for (int c = k == 0 ? CurrentCell.ColIndex + 1 : 1; c <= el.Table.TableDescriptor.Columns.Count; c++)
					if (GetTableViewStyleInfo(row, c).Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
					{
						if (el.IsTopRecord)
							Go(((RecordRow)el).ParentRecord, row, c, false);
						else
						{
							SetCurrent(row, c);
							ScrollCurrentCellInView();
						}
						return true;
					}
			}
			return false;
		}
	}
}
