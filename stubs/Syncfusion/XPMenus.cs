// Stand-in for the Syncfusion XP menus (bar manager, bars, bar items, popup menu), built on the
// standard MenuStrip, ToolStrip and ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	[Flags]
	public enum BarStyle { None = 0, AllowQuickCustomizing = 1, IsMainMenu = 2, RotateWhenVertical = 4, Visible = 8 }

	/// <summary>
	/// A command. It may be shown in several places (menu, toolbar, context menu); each place
	/// follows its Enabled and Visible, and a click on any of them raises Click.
	/// </summary>
	public class BarItem : Component
	{
		private bool enabled = true, visible = true;
		private readonly List<ToolStripItem> views = new List<ToolStripItem>();

		public string ID { get; set; }
		public string Text { get; set; }
		public int ImageIndex { get; set; } = -1;
		public ImageList ImageList { get; set; }
		public int CategoryIndex { get; set; }
		public Font CustomTextFont { get; set; }
		public event EventHandler Click;

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; foreach (ToolStripItem v in views) v.Enabled = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; foreach (ToolStripItem v in views) v.Visible = value; }
		}

		internal Image Image
		{
			get { return ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count ? ImageList.Images[ImageIndex] : null; }
		}

		/// <summary>A menu item (or, on a toolbar, a button) for this command.</summary>
		internal virtual ToolStripItem CreateView(bool onToolBar)
		{
			ToolStripItem v = onToolBar ? (ToolStripItem)new ToolStripButton() : new ToolStripMenuItem();
			v.Text = Text;
			v.Image = Image;
			v.ToolTipText = Text;
			v.Click += delegate(object s, EventArgs e) { if (Click != null) Click(this, e); };
			Attach(v);
			return v;
		}

		protected void Attach(ToolStripItem v)
		{
			v.Enabled = enabled;
			v.Visible = visible;
			views.Add(v);
		}
	}

	/// <summary>A submenu; SeparatorIndices hold the indices of the items that start a group.</summary>
	public class ParentBarItem : BarItem
	{
		public List<BarItem> Items { get; } = new List<BarItem>();
		public List<int> SeparatorIndices { get; } = new List<int>();

		public void BeginGroupAt(BarItem item)
		{
			SeparatorIndices.Add(Items.IndexOf(item));
		}

		internal void Fill(ToolStripItemCollection target)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				if (SeparatorIndices.Contains(i) && i > 0)
					target.Add(new ToolStripSeparator());
				target.Add(Items[i].CreateView(false));
			}
		}

		internal override ToolStripItem CreateView(bool onToolBar)
		{
			ToolStripMenuItem v = new ToolStripMenuItem(Text, Image);
			Fill(v.DropDownItems);
			Attach(v);
			return v;
		}
	}

	public class Bar
	{
		public Bar(MainFrameBarManager manager, string barName)
		{
			Manager = manager;
		}

		public string Text { get; set; }
		public BarStyle BarStyle { get; set; } = BarStyle.Visible;
		public bool AllowCustomizing { get; set; }
		public List<BarItem> Items { get; } = new List<BarItem>();
		public MainFrameBarManager Manager { get; set; }
	}

	/// <summary>
	/// Puts its bars on the form when the form loads (so that items added before then are shown): the
	/// main menu bar as a MenuStrip, the others as ToolStrips, docked at the top.
	/// </summary>
	public class MainFrameBarManager : Component, ISupportInitialize
	{
		private Form form;

		public MainFrameBarManager(Form form)
		{
			Form = form;
		}

		public List<Bar> Bars { get; } = new List<Bar>();
		public List<BarItem> Items { get; } = new List<BarItem>();
		public List<string> Categories { get; } = new List<string>();
		public string CurrentBaseFormType { get; set; }
		public Font Font { get; set; }
		public bool ResetCustomization { get; set; }
		public MemoryStream BarPositionInfo { get; set; }

		public Form Form
		{
			get { return form; }
			set
			{
				if (form != null)
					form.Load -= FormLoad;
				form = value;
				if (form != null)
					form.Load += FormLoad;
			}
		}

		private void FormLoad(object sender, EventArgs e)
		{
			MenuStrip menu = null;
			foreach (Bar bar in Bars)
			{
				if ((bar.BarStyle & BarStyle.Visible) == 0)
					continue;
				bool isMenu = (bar.BarStyle & BarStyle.IsMainMenu) != 0;
				ToolStrip strip = isMenu ? new MenuStrip() : new ToolStrip();
				strip.Text = bar.Text;
				if (Font != null)
					strip.Font = Font;
				foreach (BarItem item in bar.Items)
					strip.Items.Add(item.CreateView(!isMenu));
				if (isMenu)
					menu = (MenuStrip)strip;
				else
					form.Controls.Add(strip);
			}
			if (menu != null)
			{
				form.Controls.Add(menu);
				form.MainMenuStrip = menu;
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A context menu of ParentBarItem's items, opened by Show.</summary>
	public class PopupMenu : Component
	{
		private ContextMenuStrip strip;

		public PopupMenu(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public ParentBarItem ParentBarItem { get; set; }

		public void Show(Control control, Point point)
		{
			if (strip == null)
			{
				strip = new ContextMenuStrip();
				ParentBarItem.Fill(strip.Items);
			}
			strip.Show(control, point);
		}
	}
}
