/*
 * Enables the new-organization command whenever the caller is a TreeView with a selected node,
 * whatever that node carries.
 */
using ICSharpCode.Core;
using System.Windows.Forms;

namespace OrganizationManager
{
	/// <summary>
	/// Description of NewOrganizationConditionEvaluator.
	/// </summary>
	public class NewOrganizationConditionEvaluator : IConditionEvaluator
	{
		public NewOrganizationConditionEvaluator()
		{
		}
		#region IConditionEvaluator 成员

		public bool IsValid(object caller, Condition condition)
		{
			TreeView tree = caller as TreeView;
			if (tree != null && tree.SelectedNode != null)
			{
				return true;
			}
			return false;
		}

		#endregion
	}
}
