/*
 * Enables the delete-organization command only for a TreeView caller whose selected node carries
 * an Organization with no child organizations or resources and a non-empty ID.
 */
using ICSharpCode.Core;
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;

namespace OrganizationManager
{
	/// <summary>
	/// Description of DeleteOrganizationConditionEvaluator.
	/// </summary>
	public class DeleteOrganizationConditionEvaluator : IConditionEvaluator
	{
		public DeleteOrganizationConditionEvaluator()
		{
		}
		#region IConditionEvaluator 成员

		public bool IsValid(object caller, Condition condition)
		{
			TreeView tree = caller as TreeView;
			if (tree != null && tree.SelectedNode != null)
			{
				if (tree.SelectedNode.Tag is Organization)
				{
					Organization org = tree.SelectedNode.Tag as Organization;
					// The placeholder root built in OrganizationExplorer.Init has ID "", so this
					// check keeps the root from being offered for deletion.
					if (org.ChildOrganizations.Count > 0 | org.Popedoms.Count > 0| org.ProwlCars.Count > 0 | org.Fuzzs.Count > 0 | org.ID == "")
					{
						return false;
					}
					else
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion
	}
}
