/*
 * Opens the item editor on the Organization tagged on the owning tree's selected node; an owner
 * that is not a TreeView does nothing.
 */
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility;
using TORTAVIA.NetView.AddIn;

namespace OrganizationManager
{
	/// <summary>
	/// Description of ShowOrganizationPropertyCommand.
	/// </summary>
	public class ShowOrganizationPropertyCommand : CatchedExceptionCommand
	{
		public ShowOrganizationPropertyCommand()
		{
		}
		protected override void InternalRun()
		{
			if (this.Owner is TreeView)
			{
				TreeView tree = this.Owner as TreeView;
				Organization org = tree.SelectedNode.Tag as Organization;
				DefaultItemEditor.Show(org);
			}
		}
	}
}
