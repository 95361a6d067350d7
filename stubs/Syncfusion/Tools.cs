// Stand-in for the Syncfusion Windows Forms controls: the brush, the buttons and the Tools controls
// (gradient panel, multi-column combo, date picker, double text box, auto complete, splash),
// built on the standard Windows Forms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Drawing
{
	/// <summary>
	/// Replaces the brush, the button and the Tools controls with standard Windows Forms controls.
	/// BrushInfo.Fill paints the background of both GradientPanel and SplashPanel, either as a
	/// solid colour or as a linear gradient at 90 or 135 degrees. DoubleTextBox refuses keys that
	/// are not digits, separators, the negative sign or parentheses, and restores the last accepted
	/// text when a parsed value leaves MinValue..MaxValue. It also reformats the text with "N" on
	/// leave. AutoComplete adds each validated, trimmed text to its box's custom source. With
	/// AutoSerialize it writes that list to a file named after the form and the box, and reads the
	/// file back in EndInit. SplashControl places the panel in one reused borderless window,
	/// centred on the host form or on the primary screen.
	/// </summary>
	public enum GradientStyle { None, Vertical, BackwardDiagonal }

	/// <summary>A plain colour, or a gradient from BackColor to ForeColor.</summary>
	public class BrushInfo
	{
		public BrushInfo(Color color) { BackColor = color; }
		public BrushInfo(GradientStyle style, Color from, Color to) { Style = style; BackColor = from; ForeColor = to; }
		public GradientStyle Style { get; }
		public Color BackColor { get; }
		public Color ForeColor { get; }

		internal void Fill(Graphics g, Rectangle r)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			if (Style == GradientStyle.None)
			{
				using (Brush b = new SolidBrush(BackColor))
					g.FillRectangle(b, r);
				return;
			}
			float angle = Style == GradientStyle.Vertical ? 90 : 135;
			using (Brush b = new LinearGradientBrush(r, BackColor, ForeColor, angle))
				g.FillRectangle(b, r);
		}
	}
}

namespace Syncfusion.Windows.Forms
{
	public enum ButtonAppearance { Office2007, Office2007Modified }
	public enum VisualStyle { Default }

	public class ButtonAdv : Button
	{
		public ButtonAppearance Appearance { get; set; }
		public Tools.ButtonTypes ButtonType { get; set; }
		public bool UseVisualStyle { get; set; }
	}
}

namespace Syncfusion.Windows.Forms.Tools
{
	public enum ButtonTypes { Expand, Collapse }
	public enum ComboFlatStyle { Popup }
	public enum AutoCompleteModes { Disabled, AutoSuggest }
	public enum SplashBorderType { None, Dots }
	public enum SplashAlignment { BottomRight }

	/// <summary>A panel whose background is the BackgroundColor brush.</summary>
	public class GradientPanel : Panel, ISupportInitialize
	{
		private BrushInfo backgroundColor;
		public BrushInfo BackgroundColor { get { return backgroundColor; } set { backgroundColor = value; Invalidate(); } }
		public Color BorderColor { get; set; }
		public Border3DStyle Border3DStyle { get; set; }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (backgroundColor == null)
				base.OnPaintBackground(e);
			else
				backgroundColor.Fill(e.Graphics, ClientRectangle);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>The drop-down list of a MultiColumnComboBox; its grid settings are kept only.</summary>
	public class GridListControl
	{
		public GridControlBase Grid { get; } = new GridControlBase();
	}

	/// <summary>A combo box; the drop-down is the plain list of DisplayMember.</summary>
	public class MultiColumnComboBox : ComboBox, ISupportInitialize
	{
		public Color FlatBorderColor { get; set; }
		public new ComboFlatStyle FlatStyle { get; set; }
		public bool IgnoreThemeBackground { get; set; }
		public GridListControl ListBox { get; } = new GridListControl();
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>The calendar settings of a DateTimePickerAdv, kept only.</summary>
	public class MonthCalendarAdv : Control, ISupportInitialize
	{
		public bool AllowMultipleSelection { get; set; }
		public CultureInfo Culture { get; set; }
		public Font DaysFont { get; set; }
		public Font HeaderFont { get; set; }
		public Font WeekFont { get; set; }
		public DateTime MinValue { get; set; }
		public DateTime[] SelectedDates { get; set; }
		public bool SizeToFit { get; set; }
		public VisualStyle Style { get; set; }
		public BrushInfo WeekInterior { get; set; }
		public ButtonAdv NoneButton { get; } = new ButtonAdv();
		public ButtonAdv TodayButton { get; } = new ButtonAdv();
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A date picker; MinValue below the picker's own minimum is taken as that minimum.</summary>
	public class DateTimePickerAdv : DateTimePicker, ISupportInitialize
	{
		public Color BorderColor { get; set; }
		public BorderStyle BorderStyle { get; set; }
		public MonthCalendarAdv Calendar { get; } = new MonthCalendarAdv();
		public Image DropDownImage { get; set; }
		public bool EnableNullDate { get; set; }

		public DateTime MinValue
		{
			get { return MinDate; }
			set { MinDate = value < MinimumDateTime ? MinimumDateTime : value; }
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>
	/// A text box for a number in Culture with NumberDecimalDigits decimals. Typing that would take
	/// the value outside MinValue..MaxValue is refused; text that does not parse makes DoubleValue
	/// throw a FormatException.
	/// </summary>
	public class DoubleTextBox : TextBox, ISupportInitialize
	{
		private CultureInfo culture;
		private string lastText = "";
		private double minValue = double.MinValue, maxValue = double.MaxValue;

		public CultureInfo Culture { get { return culture ?? CultureInfo.CurrentCulture; } set { culture = value; } }
		public int NumberDecimalDigits { get; set; } = 2;
		public int NumberNegativePattern { get; set; } = 1;
		public string NegativeSign { get; set; } = "-";
		public string NullString { get; set; }
		public bool CurrentCultureRefresh { get; set; }
		public bool NegativeInputPendingOnSelectAll { get; set; }
		public double MinValue { get { return minValue; } set { minValue = value; } }
		public double MaxValue { get { return maxValue; } set { maxValue = value; } }

		private NumberFormatInfo Format
		{
			get
			{
				NumberFormatInfo f = (NumberFormatInfo)Culture.NumberFormat.Clone();
				f.NumberDecimalDigits = NumberDecimalDigits;
				f.NumberNegativePattern = NumberNegativePattern >= 0 && NumberNegativePattern <= 4 ? NumberNegativePattern : 1;
				f.NegativeSign = NegativeSign;
				return f;
			}
		}

		public double DoubleValue
		{
			get { return Text.Trim().Length == 0 ? 0 : double.Parse(Text, NumberStyles.Number | NumberStyles.AllowParentheses, Format); }
			set { Text = Math.Max(minValue, Math.Min(maxValue, value)).ToString("N", Format); }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			NumberFormatInfo f = Format;
			string c = e.KeyChar.ToString();
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && c != f.NumberDecimalSeparator &&
				c != f.NumberGroupSeparator && c != f.NegativeSign && c != "(" && c != ")")
				e.Handled = true;
			base.OnKeyPress(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			double v;
			if (double.TryParse(Text, NumberStyles.Number | NumberStyles.AllowParentheses, Format, out v) && (v < minValue || v > maxValue))
			{
				Text = lastText;
				SelectionStart = Text.Length;
				return;
			}
			lastText = Text;
			base.OnTextChanged(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			double v;
			if (double.TryParse(Text, NumberStyles.Number | NumberStyles.AllowParentheses, Format, out v))
				Text = v.ToString("N", Format);
			base.OnLeave(e);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>
	/// Remembers what was typed in the text boxes given to SetAutoComplete (when they are
	/// validated) and suggests it there; with AutoSerialize the history is kept in a file under the
	/// user's local application data.
	/// </summary>
	public class AutoComplete : Component, ISupportInitialize
	{
		private readonly Dictionary<TextBox, string> boxes = new Dictionary<TextBox, string>();

		public string AccessibleDescription { get; set; }
		public string AccessibleName { get; set; }
		public AccessibleRole AccessibleRole { get; set; }
		public bool AdjustHeightToItemCount { get; set; }
		public bool AutoAddItem { get; set; }
		public bool AutoSerialize { get; set; }
		public string CategoryName { get; set; }
		public Form ParentForm { get; set; }
		public int PreferredHeight { get; set; }
		public int SelectedIndex { get; set; }
		public object SelectedValue { get; set; }
		public bool ShowCloseButton { get; set; }
		public bool ShowGripper { get; set; }

		private string FileOf(TextBox box)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AutoComplete",
				(ParentForm != null ? ParentForm.Name : "") + "." + box.Name + ".txt");
		}

		public void SetAutoComplete(Control control, AutoCompleteModes mode)
		{
			TextBox box = control as TextBox;
			if (box == null || mode == AutoCompleteModes.Disabled)
				return;
			boxes[box] = null;
			box.AutoCompleteSource = AutoCompleteSource.CustomSource;
			box.AutoCompleteMode = AutoCompleteMode.Suggest;
			box.Validated += delegate
			{
				string text = box.Text.Trim();
				if (text.Length > 0 && !box.AutoCompleteCustomSource.Contains(text))
				{
					box.AutoCompleteCustomSource.Add(text);
					Save(box);
				}
			};
		}

		private void Save(TextBox box)
		{
			if (!AutoSerialize || box.Name.Length == 0)
				return;
			string file = FileOf(box);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			string[] lines = new string[box.AutoCompleteCustomSource.Count];
			box.AutoCompleteCustomSource.CopyTo(lines, 0);
			File.WriteAllLines(file, lines);
		}

		/// <summary>Forgets everything remembered.</summary>
		public void ResetHistory()
		{
			foreach (TextBox box in boxes.Keys)
			{
				box.AutoCompleteCustomSource.Clear();
				Save(box);
			}
		}

		public void BeginInit() { }

		/// <summary>Loads the kept history, once the text boxes have their names.</summary>
		public void EndInit()
		{
			foreach (TextBox box in boxes.Keys)
				if (AutoSerialize && File.Exists(FileOf(box)))
					box.AutoCompleteCustomSource.AddRange(File.ReadAllLines(FileOf(box)));
		}
	}

	/// <summary>The panel a SplashControl shows: BackgroundColor behind its controls, dotted border.</summary>
	public class SplashPanel : Panel
	{
		public int AnimationSpeed { get; set; }
		public BrushInfo BackgroundColor { get; set; }
		public SplashBorderType BorderType { get; set; }
		public SplashAlignment DesktopAlignment { get; set; }
		public Point DiscreetLocation { get; set; }
		public bool ShowAnimation { get; set; }
		public bool SuspendAutoCloseWhenMouseOver { get; set; }
		public int TimerInterval { get; set; }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (BackgroundColor == null)
				base.OnPaintBackground(e);
			else
				BackgroundColor.Fill(e.Graphics, ClientRectangle);
			if (BorderType == SplashBorderType.Dots)
				using (Pen p = new Pen(ForeColor) { DashStyle = DashStyle.Dot })
					e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
		}
	}

	/// <summary>Shows the CustomSplashPanel in a small borderless window.</summary>
	public class SplashControl : Component
	{
		private Form window;

		public bool AutoMode { get; set; }
		public SplashPanel CustomSplashPanel { get; set; }
		public bool UseCustomSplashPanel { get; set; }
		public Form HostForm { get; set; }
		public FormWindowState HostFormWindowState { get; set; }
		public int TimerInterval { get; set; }
		public bool IsShowing { get { return window != null && window.Visible; } }

		/// <summary>Centred on HostForm when onHost is set and there is a visible host; else on the screen.</summary>
		public void ShowSplash(bool onHost)
		{
			if (window == null || window.IsDisposed)
			{
				window = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
			}
			SplashPanel panel = CustomSplashPanel ?? new SplashPanel();
			panel.Dock = DockStyle.Fill;
			window.ClientSize = panel.Size;
			window.Controls.Add(panel);
			Rectangle area = onHost && HostForm != null && HostForm.Visible ? HostForm.Bounds : Screen.PrimaryScreen.WorkingArea;
			window.Location = new Point(area.X + (area.Width - window.Width) / 2, area.Y + (area.Height - window.Height) / 2);
			window.Show();
			window.Refresh();
		}

		public void HideSplash()
		{
			if (window != null)
				window.Hide();
		}
	}
}
