/*
 * Adds an icon button to grouping-grid header cells. The cell model's CreateRenderer builds a
 * renderer, and that renderer attaches one MyCellButton only if ButtonVisible is set. The button
 * loads its icon from an embedded resource when it is built and draws it over a standard button
 * face.
 */
using System;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid.Grouping;

using Syncfusion.Windows.Forms.Grid;

using Syncfusion.Windows.Forms.Tools;

namespace Com.CalvaZa.RemotePayment
{
	[Serializable]
	public class CustomCaptionCell : GridTableRowHeaderCellModel
	{
		/// <summary>
		/// Defaults to true, so the button appears unless this is turned off first.
		/// </summary>
		private bool buttonVisible=true;

		public CustomCaptionCell(GridModel grid) : base(grid)
		{
			this.ButtonBarSize = new System.Drawing.Size(25, 18);
		}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new MyHeaderCellRenderer(control, this);
		}


		public bool ButtonVisible
		{
			get {return this.buttonVisible;}
			set {this.buttonVisible = value;}
		}

	}

	public class MyHeaderCellRenderer : GridTableColumnHeaderCellRenderer
	{
		public MyHeaderCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
			: base(grid, cellModel)
		{
			CustomCaptionCell customCell = cellModel as CustomCaptionCell;

			// The flag is read only here, when the renderer is built. A model that is not a
			// CustomCaptionCell gets no button.
			if (customCell!=null && customCell.ButtonVisible)
			{
				this.AddButton(new MyCellButton(this));
			}

		}


	}

	public class MyCellButton: GridCellButton
	{
		private System.Drawing.Icon icn;

		public MyCellButton(MyHeaderCellRenderer renderer)
			: base(renderer)
		{
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The resource name is the assembly's simple name plus this path. If that resource is
			// absent, icn stays null and the button draws without an icon.
			System.IO.Stream bitmapStream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".Icons.add.ico");
			if (bitmapStream != null && bitmapStream.CanRead)
			{
				icn = new System.Drawing.Icon(bitmapStream);
			}											
		}

		public override void MouseDown(System.Windows.Forms.MouseEventArgs e, GridCellHitTestInfo ht)
		{
			base.MouseDown (e, ht);
		}



		public override void DrawButton(System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Windows.Forms.ButtonState buttonState, GridStyleInfo style)
		{

			if (g!=null)
			{
				System.Windows.Forms.ControlPaint.DrawButton(g, rect, buttonState);

				if (icn!=null)
				{
					g.DrawIcon(icn, rect.X + 5, rect.Y + 1);
				}
			}
		}

	}
}
