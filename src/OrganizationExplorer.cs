/*
 * Shows the organization hierarchy as a tree under a placeholder root and keeps a selected
 * Organization in step with it. Init builds the tree from Organization.RootOrganizations,
 * recursing through ChildOrganizations, then hooks AfterSelect, which feeds each node's
 * Organization into SelectedItem. The setter raises ItemSelectChanged and moves the tree selection
 * to the matching node. Organizations created elsewhere arrive through Instance_ItemCreated and
 * are appended under their parent's node.
 */
using System;
using System.Windows.Forms;
using TORTAVIA.NetView.AddIn;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility;
using ICSharpCode.Core;

namespace OrganizationManager
{
	/// <summary>
	/// Description of OrganizationExplorer.
	/// </summary>
	public class OrganizationExplorer : AbstractTreeViewControl
	{
		/// <summary>
		/// Starts as null, so the first non-null Organization assigned counts as a change and
		/// raises ItemSelectChanged.
		/// </summary>
		private Organization m_SelectedItem = null;

		internal TreeView TreeView
		{
			get
			{
				return treeView;
			}
		}

		public OrganizationExplorer()
		{
		}

		/// <summary>
		/// A node without an Organization tag leaves SelectedItem as it was, but the toolbar is
		/// refreshed on every selection.
		/// </summary>
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node != null)
			{
				Organization org = e.Node.Tag as Organization;
				if (org != null)
				{
					this.SelectedItem = org;
				}
			}
			base.UpdateToolbar();
		}
		
		protected override void Init()
		{
			base.Init();

			//载入资源管理视图需要的图标
			ImageList imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.Images.Add(ResourceService.GetIcon("GongAnResourceManager.Organization"));

			this.treeView.ImageList = imageList;

			//初始化组织结构树
			Organization rootOrg = new Organization();
			// The root is a placeholder Organization with an empty ID; OrganizationView disables
			// the resource view for it, and the delete evaluator refuses it.
			rootOrg.Name = "公安组织机构";
			rootOrg.ID = "";
			TreeNode root = this.treeView.Nodes.Add(rootOrg.Name);
			root.Tag = rootOrg;
			//增加第一层结点
			foreach (Organization org in Organization.RootOrganizations)
			{
				TreeNode tn = root.Nodes.Add(org.Name);
				root.ImageIndex = 0;
				tn.Tag = org;
				//增加第二层及以下结点
				this.FillTree(tn, org);
			}
			//展开第一个结点
			root.Expand();
			this.treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
		}

		/// <summary>
		/// Depth-first: each child node is tagged and filled with its whole subtree before its next
		/// sibling is added.
		/// </summary>
		private void FillTree(TreeNode tn, Organization o)
		{
			foreach (Organization childOrganization in o.ChildOrganizations)
			{
				TreeNode childTn = tn.Nodes.Add(childOrganization.Name);
				childTn.Tag = childOrganization;
				FillTree(childTn, childOrganization);
			}
		}

		protected override string ContextMenuPath
		{
			get
			{
				return "/Galnolio/Workbench/OrganizationManager/OrganizationExplorer/ContextMenu";
			}
		}

		protected override string ToolBarsPath
		{
			get
			{
				return "/Galnolio/Workbench/OrganizationManager/OrganizationExplorer/ToolBars";
			}
		}

		public Organization SelectedItem
		{
			get
			{
				return m_SelectedItem;
			}
			set
			{
				// Only an actual change raises the event and moves the tree selection; a node
				// change then raises AfterSelect, which assigns the same Organization and stops at
				// this check.
				if (m_SelectedItem != value)
				{
					m_SelectedItem = value;
                    if (ItemSelectChanged != null)
                        ItemSelectChanged(m_SelectedItem, new EntityEventArgs<Organization>(m_SelectedItem));
                    this.treeView.SelectedNode = TreeViewHelper.GetNodeByTag(this.treeView, value);
				}
			}
		}

        public event EventHandler<EntityEventArgs<Organization>> ItemSelectChanged;

		protected override void Instance_ItemCreated(object sender, ItemEventArgs e)
		{
			try
			{
				if (e.Item is Organization)
				{
					// When no node carries the parent Organization, the created organization is
					// not added to the tree.
					TreeNode parentNode = TreeViewHelper.GetNodeByTag(treeView, (e.Item as Organization).ParentOrganization);
					if (parentNode != null)
					{
						TreeNode n = parentNode.Nodes.Add(e.Item.Name);
						n.Tag = e.Item;
						parentNode.Expand();
					}
				}
			}
			catch (Exception exc)
			{
				MessageService.ShowError(exc.Message);
			}
		}
	}
}
