using System;
using System.Windows.Forms;
using ICSharpCode.Core;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Utility;

namespace TORTAVIA.NetView.AddIn
{
	/// <summary>
	/// A command whose exceptions are shown as an error message instead of leaving Run.
	/// </summary>
	public abstract class CatchedExceptionCommand : AbstractCommand
	{
		public override void Run()
		{
			try
			{
				InternalRun();
			}
			catch (Exception e)
			{
				MessageService.ShowError(e.Message);
			}
		}

		protected abstract void InternalRun();
	}

	/// <summary>
	/// Views whose class carries this attribute are closed when the user logs out.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LogoutClosedAttribute : Attribute
	{
	}

	/// <summary>
	/// A tree with the toolbars and context menu that the add-in tree holds under the subclass's
	/// paths. A node follows the update of its item and goes with the item's deletion.
	/// </summary>
	public abstract class AbstractTreeViewControl : UserControl
	{
		protected TreeView treeView = new TreeView();
		private ToolStrip[] m_ToolBars;

		protected AbstractTreeViewControl()
		{
			treeView.Dock = DockStyle.Fill;
			treeView.HideSelection = false;
			this.Controls.Add(treeView);
			Init();
			ModuleManager.Instance.ItemCreated += new EventHandler<ItemEventArgs>(Instance_ItemCreated);
			ModuleManager.Instance.ItemUpdated += new EventHandler<ItemEventArgs>(Instance_ItemUpdated);
			ModuleManager.Instance.ItemDeleted += new EventHandler<ItemEventArgs>(Instance_ItemDeleted);
		}

		protected abstract string ToolBarsPath { get; }

		protected abstract string ContextMenuPath { get; }

		protected virtual void Init()
		{
			m_ToolBars = ToolbarService.CreateToolbars(treeView, ToolBarsPath);
			this.Controls.AddRange(m_ToolBars);
			treeView.ContextMenuStrip = MenuService.CreateContextMenu(treeView, ContextMenuPath);
		}

		protected void UpdateToolbar()
		{
			foreach (ToolStrip toolStrip in m_ToolBars)
			{
				ToolbarService.UpdateToolbar(toolStrip);
			}
		}

		/// <summary>Removes the subscriptions to the shared ModuleManager, so a disposed tree is let go.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ModuleManager.Instance.ItemCreated -= new EventHandler<ItemEventArgs>(Instance_ItemCreated);
				ModuleManager.Instance.ItemUpdated -= new EventHandler<ItemEventArgs>(Instance_ItemUpdated);
				ModuleManager.Instance.ItemDeleted -= new EventHandler<ItemEventArgs>(Instance_ItemDeleted);
			}
			base.Dispose(disposing);
		}

		protected virtual void Instance_ItemCreated(object sender, ItemEventArgs e)
		{
		}

		private void Instance_ItemUpdated(object sender, ItemEventArgs e)
		{
			TreeNode node = TreeViewHelper.GetNodeByTag(treeView, e.Item);
			if (node != null)
			{
				node.Text = e.Item.Name;
			}
		}

		private void Instance_ItemDeleted(object sender, ItemEventArgs e)
		{
			TreeNode node = TreeViewHelper.GetNodeByTag(treeView, e.Item);
			if (node != null)
			{
				node.Remove();
			}
		}
	}
}
