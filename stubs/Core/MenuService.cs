// Stand-in for ICSharpCode.Core's MenuService and ToolbarService: they build Windows Forms menus and
// toolbars from the codons under an add-in tree path. Each item keeps its codon's conditions and is
// enabled or hidden by them; a click creates the codon's command, sets its Owner and runs it.
using System;
using System.Linq;
using System.Windows.Forms;

namespace ICSharpCode.Core
{
	public static class MenuService
	{
		public static ContextMenuStrip CreateContextMenu(object owner, string path)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.AddRange(CreateItems(owner, path));
			menu.Opening += delegate { UpdateItems(menu.Items); };
			return menu;
		}

		internal static ToolStripItem[] CreateItems(object owner, string path)
		{
			return AddInTree.GetCodons(path).Select(codon => CreateItem(owner, codon)).ToArray();
		}

		static ToolStripItem CreateItem(object owner, Codon codon)
		{
			ToolStripItem item;
			if (codon.Name == "ToolbarItem")
			{
				item = new ToolStripButton(codon.Label);
			}
			else
			{
				item = new ToolStripMenuItem(codon.Label, null, CreateItems(owner, codon.SubPath));
			}
			if (codon.ClassName.Length > 0)
			{
				item.Click += delegate
				{
					AbstractCommand command = (AbstractCommand)AddInTree.CreateObject(codon.ClassName);
					command.Owner = owner;
					command.Run();
				};
			}
			// The item's Tag re-evaluates its conditions against the owner.
			Action update = delegate
			{
				Condition failed = codon.Conditions.FirstOrDefault(c => !c.IsValid(owner));
				item.Enabled = failed == null || failed.Action != ConditionFailedAction.Disable;
				item.Visible = failed == null || failed.Action != ConditionFailedAction.Exclude;
			};
			item.Tag = update;
			update();
			return item;
		}

		internal static void UpdateItems(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				((Action)item.Tag)();
				if (item is ToolStripMenuItem)
				{
					UpdateItems(((ToolStripMenuItem)item).DropDownItems);
				}
			}
		}
	}

	public static class ToolbarService
	{
		/// <summary>One ToolStrip for each toolbar node directly under path.</summary>
		public static ToolStrip[] CreateToolbars(object owner, string path)
		{
			return AddInTree.GetChildPaths(path).Select(delegate(string toolbarPath)
			{
				ToolStrip toolStrip = new ToolStrip();
				toolStrip.Items.AddRange(MenuService.CreateItems(owner, toolbarPath));
				return toolStrip;
			}).ToArray();
		}

		public static void UpdateToolbar(ToolStrip toolStrip)
		{
			MenuService.UpdateItems(toolStrip.Items);
		}
	}
}
