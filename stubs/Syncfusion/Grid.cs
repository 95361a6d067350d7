// Stand-in for the Syncfusion Windows Forms Grid: styles, the grid model and control base, cell
// models, renderers and buttons, the current cell and the find dialog, built on Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridScrollbarMode { Automatic, Disabled, ScrollOnly }
	public enum GridResizeToFitOptions { None, NoSelectCurrentCell }
	public enum GridShowButtons { Show, Hide }
	public enum GridHorizontalAlignment { Left, Center, Right }

	/// <summary>A range of rows; -1 stands for all rows.</summary>
	public class GridRangeInfo
	{
		internal int Top, Bottom;

		public static GridRangeInfo Auto(int row, int col)
		{
			return new GridRangeInfo { Top = row, Bottom = row };
		}

		public static GridRangeInfo Row(int row)
		{
			return Auto(row, -1);
		}
	}

	/// <summary>
	/// What a cell shows. Text is the set text, or else CellValue formatted with Format in
	/// CultureInfo.
	/// </summary>
	public class GridStyleInfo
	{
		private string text;

		public object CellValue { get; set; }
		public string Format { get; set; }
		public CultureInfo CultureInfo { get; set; }
		public Color BackColor { get; set; }
		public GridHorizontalAlignment HorizontalAlignment { get; set; }
		public bool Enabled { get; set; } = true;
		public string CellType { get; set; }
		public GridShowButtons ShowButtons { get; set; }
		public Image BackgroundImage { get; set; }

		public BrushInfo Interior
		{
			set { BackColor = value.BackColor; }
		}

		public string Text
		{
			get
			{
				if (text != null)
					return text;
				IFormattable f = CellValue as IFormattable;
				IFormatProvider p = (IFormatProvider)CultureInfo ?? CultureInfo.CurrentCulture;
				return f != null && !string.IsNullOrEmpty(Format) ? f.ToString(Format, p) : Convert.ToString(CellValue, p);
			}
			set { text = value; }
		}

		/// <summary>Takes over what an appearance style sets.</summary>
		internal void Apply(GridStyleInfo s)
		{
			if (s.Format != null) Format = s.Format;
			if (!s.BackColor.IsEmpty) BackColor = s.BackColor;
			if (s.CellType != null) CellType = s.CellType;
			if (s.BackgroundImage != null) BackgroundImage = s.BackgroundImage;
		}
	}

	public class GridModelColWidths
	{
		internal readonly Dictionary<int, int> Widths = new Dictionary<int, int>();
		internal Action<GridRangeInfo> Fit;

		public int this[int col]
		{
			get { int w; return Widths.TryGetValue(col, out w) ? w : 65; }
			set { Widths[col] = value; }
		}

		/// <summary>Fits the column widths to the texts of the given rows and the column headers.</summary>
		public void ResizeToFit(GridRangeInfo range, GridResizeToFitOptions options)
		{
			if (Fit != null)
				Fit(range);
		}
	}

	public class GridModelCols
	{
		public Dictionary<int, bool> Hidden { get; } = new Dictionary<int, bool>();
	}

	public class GridModel
	{
		public GridModelColWidths ColWidths { get; } = new GridModelColWidths();
		public GridModelCols Cols { get; } = new GridModelCols();
	}

	public delegate void GridPrepareViewStyleInfoEventHandler(object sender, GridPrepareViewStyleInfoEventArgs e);

	public class GridPrepareViewStyleInfoEventArgs : EventArgs
	{
		public GridPrepareViewStyleInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Style = style;
		}

		public int RowIndex { get; }
		public int ColIndex { get; }
		public GridStyleInfo Style { get; }
	}

	public class GridCellButtonClickedEventArgs : EventArgs
	{
		public int RowIndex { get; internal set; }
		public int ColIndex { get; internal set; }
		public GridCellButton Button { get; internal set; }
	}

	public class GridCellClickEventArgs : EventArgs
	{
		public int RowIndex { get; internal set; }
		public int ColIndex { get; internal set; }
		public MouseEventArgs MouseEventArgs { get; internal set; }
		public bool Cancel { get; set; }
	}

	public class GridCurrentCellControlKeyMessageEventArgs : EventArgs
	{
		public Message Msg { get; internal set; }
	}

	public class GridCellHitTestInfo
	{
		public int RowIndex { get; internal set; }
		public int ColIndex { get; internal set; }
	}

	/// <summary>
	/// A grid control. The base keeps the model and the scroll settings (a MultiColumnComboBox's list
	/// grid only keeps them, and its PrepareViewStyleInfo is not raised); the grouping grid's table
	/// control does the drawing.
	/// </summary>
	public class GridControlBase : Control
	{
		internal TextBox EditBox;

		public GridControlBase() : this(new GridModel()) { }

		internal GridControlBase(GridModel model)
		{
			Model = model;
			CurrentCell = new GridCurrentCell(this);
		}

		public GridModel Model { get; }
		public GridCurrentCell CurrentCell { get; }
		public GridScrollbarMode HScrollBehavior { get; set; }
		public GridScrollbarMode VScrollBehavior { get; set; }
		public event GridPrepareViewStyleInfoEventHandler PrepareViewStyleInfo;

		internal virtual void MoveCurrentCell(int row, int col) { }
		internal virtual void EndEdit() { }
		internal virtual void ScrollCurrentCellInView() { }
		internal virtual bool FindNext(string text) { return false; }
	}

	/// <summary>The current cell: where the keyboard works, and the filter bar cell being edited.</summary>
	public class GridCurrentCell
	{
		private readonly GridControlBase grid;
		private int locks;

		internal GridCurrentCell(GridControlBase grid)
		{
			this.grid = grid;
			Renderer = new GridCellRendererBase(grid, null);
		}

		public int RowIndex { get; internal set; } = -1;
		public int ColIndex { get; internal set; } = -1;
		public GridCellRendererBase Renderer { get; }

		public void Lock() { locks++; }
		public void Unlock() { if (locks > 0) locks--; }
		public void EndEdit() { grid.EndEdit(); }
		public void MoveTo(int rowIndex, int colIndex) { grid.MoveCurrentCell(rowIndex, colIndex); }
		public void ScrollInView() { grid.ScrollCurrentCellInView(); }
	}

	/// <summary>A kind of cell; CreateRenderer gives what draws it in a grid.</summary>
	public class GridCellModelBase
	{
		public GridCellModelBase(GridModel grid)
		{
			Model = grid;
		}

		public GridModel Model { get; }
		public Size ButtonBarSize { get; set; }

		public virtual GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new GridCellRendererBase(control, this);
		}
	}

	/// <summary>Draws a cell of its model: the buttons at the left, then the text.</summary>
	public class GridCellRendererBase
	{
		internal readonly List<GridCellButton> Buttons = new List<GridCellButton>();

		public GridCellRendererBase(GridControlBase grid, GridCellModelBase cellModel)
		{
			Grid = grid;
			Model = cellModel;
		}

		public GridControlBase Grid { get; }
		public GridCellModelBase Model { get; }

		/// <summary>The text in the cell's edit box while the current cell is edited.</summary>
		public string ControlText
		{
			get { return Grid.EditBox != null && Grid.EditBox.Visible ? Grid.EditBox.Text : null; }
		}

		protected void AddButton(GridCellButton button)
		{
			Buttons.Add(button);
		}

		/// <summary>The button areas in a cell, side by side from the left.</summary>
		internal Rectangle ButtonBounds(Rectangle cell, int i)
		{
			Size s = Model.ButtonBarSize.IsEmpty ? new Size(18, 18) : Model.ButtonBarSize;
			return new Rectangle(cell.X + 2 + i * (s.Width + 2), cell.Y + Math.Max(0, (cell.Height - s.Height) / 2), s.Width, Math.Min(s.Height, cell.Height));
		}

		/// <summary>Draws the buttons and returns the rest of the cell for the text.</summary>
		internal Rectangle DrawButtons(Graphics g, Rectangle cell, GridStyleInfo style, GridCellButton pressed)
		{
			Rectangle r = cell;
			for (int i = 0; i < Buttons.Count; i++)
			{
				r = ButtonBounds(cell, i);
				Buttons[i].DrawButton(g, r, Buttons[i] == pressed ? ButtonState.Pushed : ButtonState.Normal, style);
			}
			return Buttons.Count == 0 ? cell : Rectangle.FromLTRB(r.Right + 4, cell.Top, cell.Right, cell.Bottom);
		}
	}

	/// <summary>A button in a cell; a click on it raises the grid's cell button clicked event.</summary>
	public class GridCellButton
	{
		public GridCellButton(GridCellRendererBase control)
		{
			Renderer = control;
		}

		public GridCellRendererBase Renderer { get; }

		public virtual void MouseDown(MouseEventArgs e, GridCellHitTestInfo ht)
		{
		}

		public virtual void DrawButton(Graphics g, Rectangle rect, ButtonState buttonState, GridStyleInfo style)
		{
			ControlPaint.DrawButton(g, rect, buttonState);
		}
	}

	/// <summary>Connects the find dialog to a grid.</summary>
	public class GridFindReplaceDialogSink
	{
		public GridFindReplaceDialogSink(GridControlBase grid)
		{
			Grid = grid;
		}

		internal GridControlBase Grid { get; }
	}

	/// <summary>
	/// The shared find dialog: Find Next looks for the next cell after the current one whose shown
	/// text contains the text (ignoring case). The grid is read-only, so the replace part is
	/// disabled.
	/// </summary>
	public class GridFindReplaceDialog : Form
	{
		private static GridFindReplaceDialog instance;
		private readonly TextBox findText = new TextBox { Location = new Point(80, 12), Width = 200 };
		private GridFindReplaceDialogSink sink;

		private GridFindReplaceDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ClientSize = new Size(390, 110);
			StartPosition = FormStartPosition.CenterScreen;
			Button next = new Button { Text = "Find Next", Location = new Point(295, 10), Width = 85 };
			next.Click += delegate { FindNext(); };
			Button close = new Button { Text = "Close", Location = new Point(295, 40), Width = 85 };
			close.Click += delegate { Hide(); };
			GroupBox replace = new GroupBox { Text = "Replace", Location = new Point(8, 42), Size = new Size(280, 58), Enabled = false };
			replace.Controls.Add(new Label { Text = "Replace with:", Location = new Point(6, 24), AutoSize = true });
			replace.Controls.Add(new TextBox { Location = new Point(90, 20), Width = 180 });
			Controls.AddRange(new Control[] { new Label { Text = "Find what:", Location = new Point(8, 15), AutoSize = true }, findText, next, close, replace });
			AcceptButton = next;
			CancelButton = close;
		}

		public static GridFindReplaceDialog Instance
		{
			get
			{
				if (instance == null || instance.IsDisposed)
					instance = new GridFindReplaceDialog();
				return instance;
			}
		}

		public void SetState(GridFindReplaceDialogSink sink, string text, bool selectionOnly)
		{
			this.sink = sink;
			findText.Text = text;
			Owner = sink.Grid.FindForm();
		}

		public void FindNext()
		{
			if (sink != null && findText.Text.Length > 0 && !sink.Grid.FindNext(findText.Text))
				MessageBox.Show("'" + findText.Text + "' was not found.", "Find");
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
