using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility.Database;

namespace TORTAVIA.NetView.Utility
{
	/// <summary>
	/// Edits an item's own values in a property grid.
	/// </summary>
	public static class DefaultItemEditor
	{
		/// <summary>
		/// OK stores the item and raises ItemCreated for a new one, ItemUpdated for a stored one;
		/// Cancel puts the item's values back as they were.
		/// </summary>
		public static DialogResult Show(BaseItem item)
		{
			PropertyDescriptor[] properties = TypeDescriptor.GetProperties(item, new Attribute[] { BrowsableAttribute.Yes }).Cast<PropertyDescriptor>().Where(p => !p.IsReadOnly).ToArray();
			object[] values = properties.Select(p => p.GetValue(item)).ToArray();
			using (Form form = new Form())
			{
				form.Text = "属性";
				form.StartPosition = FormStartPosition.CenterParent;
				form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = item });
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
				form.CancelButton = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
				form.AcceptButton = new Button { Text = "确定", DialogResult = DialogResult.OK };
				buttons.Controls.AddRange(new Control[] { (Button)form.CancelButton, (Button)form.AcceptButton });
				form.Controls.Add(buttons);
				DialogResult result = form.ShowDialog();
				if (result == DialogResult.OK)
				{
					bool isNew = item.ID.Length == 0;
					XmlDatabase.Save(item);
					if (isNew)
					{
						ModuleManager.Instance.OnItemCreated(item);
					}
					else
					{
						ModuleManager.Instance.OnItemUpdated(item);
					}
				}
				else
				{
					for (int i = 0; i < properties.Length; i++)
					{
						properties[i].SetValue(item, values[i]);
					}
				}
				return result;
			}
		}
	}

	public static class TreeViewHelper
	{
		/// <summary>The node at any depth whose Tag is tag, else null.</summary>
		public static TreeNode GetNodeByTag(TreeView tree, object tag)
		{
			return GetNodeByTag(tree.Nodes, tag);
		}

		private static TreeNode GetNodeByTag(TreeNodeCollection nodes, object tag)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag == tag)
				{
					return node;
				}
				TreeNode found = GetNodeByTag(node.Nodes, tag);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
