using ICSharpCode.Core;
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;

namespace OrganizationManager
{
	/// <summary>
	/// Description of ShowResourcePropertyConditionEvaluator.
	/// </summary>
	public class ShowResourcePropertyConditionEvaluator : IConditionEvaluator
	{
		public ShowResourcePropertyConditionEvaluator()
		{
		}
		#region IConditionEvaluator 成员

		/// <summary>
		/// A tree caller needs a selected node that carries a BaseItem and is not the root node. A
		/// list caller needs its first selected item to carry a BaseItem.
		/// </summary>
		public bool IsValid(object caller, Condition condition)
		{
			if (caller is TreeView)
			{
				TreeView tree = caller as TreeView;
				if (tree.SelectedNode == null)
				{
					return false;
				}
				if (tree.SelectedNode.Tag is BaseItem)
				{
					// Nodes[0] is the root, whatever part of the tree is scrolled into view.
					if(tree.SelectedNode == tree.Nodes[0])
					{
						return false;
					}
					else
					{
						return true;
					}
				}
				else
				{
					return false;
				}
			}
			else if (caller is ListView)
			{
				ListView list = caller as ListView;
				if (list.SelectedItems.Count > 0 && list.SelectedItems[0].Tag is BaseItem)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			return false;
		}

		#endregion
	}

	public class ShowPopedomConditionEvaluator : IConditionEvaluator
	{
		public ShowPopedomConditionEvaluator() { }

		#region IConditionEvaluator 成员

		/// <summary>
		/// Disables the item while the list already shows Popedoms. Any caller that is not a list
		/// leaves it enabled.
		/// </summary>
		public bool IsValid(object caller, Condition condition)
		{
			if (caller is ListView)
			{
				// The list's direct parent is assumed to be a ResourceView.
				ResourceView view = (caller as ListView).Parent as ResourceView;
				if (view.ShowType == ShowType.Popedom)
				{
					return false;
				}
			}
			return true;
		}

		#endregion
	}

	public class ShowFuzzConditionEvaluator : IConditionEvaluator
	{
		public ShowFuzzConditionEvaluator() { }

		#region IConditionEvaluator 成员

		/// <summary>
		/// The same rule as ShowPopedomConditionEvaluator, for the Fuzz view.
		/// </summary>
		public bool IsValid(object caller, Condition condition)
		{
			if (caller is ListView)
			{
				ResourceView view = (caller as ListView).Parent as ResourceView;
				if (view.ShowType == ShowType.Fuzz)
				{
					return false;
				}
			}
			return true;
		}

		#endregion
	}

	public class ShowProwlCarConditionEvaluator : IConditionEvaluator
	{
		public ShowProwlCarConditionEvaluator() { }

		#region IConditionEvaluator 成员

		/// <summary>
		/// The same rule as ShowPopedomConditionEvaluator, for the ProwlCar view.
		/// </summary>
		public bool IsValid(object caller, Condition condition)
		{
			if (caller is ListView)
			{
				ResourceView view = (caller as ListView).Parent as ResourceView;
				if (view.ShowType == ShowType.ProwlCar)
				{
					return false;
				}
			}
			return true;
		}

		#endregion
	}
}
