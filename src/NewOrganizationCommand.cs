/*
 * Creates an Organization under the Organization on the selected tree node and opens it in the
 * item editor; when that node carries no Organization, it creates one with no parent instead.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility;
using TORTAVIA.NetView.AddIn;

namespace OrganizationManager
{
	/// <summary>
	/// Description of NewOrganizationCommand.
	/// </summary>
	public class NewOrganizationCommand : CatchedExceptionCommand
	{
		public NewOrganizationCommand()
		{
		}
		protected override void InternalRun()
		{
			TreeView tree = this.Owner as TreeView;
			if (tree != null  && tree.SelectedNode != null)
			{
				if (tree.SelectedNode.Tag is Organization)
				{
					Organization parent_org = tree.SelectedNode.Tag as Organization;
					if (parent_org != null)
					{
						Organization org = new Organization();
						org.ParentOrganization = parent_org;
						// The new unit is in the parent's ChildOrganizations before the editor
						// opens, so it is already there while it is being edited.
						parent_org.ChildOrganizations.Add(org);
						// Unless the dialog returns OK, the unsaved unit leaves its parent again.
						if (DefaultItemEditor.Show(org) != DialogResult.OK)
						{
							parent_org.ChildOrganizations.Remove(org);
						}
					}
				}
				else
				{
					// This branch adds the new unit to no collection, so a cancelled editor leaves
					// nothing to undo.
					Organization org = new Organization();
					org.ParentOrganization = null;
					DefaultItemEditor.Show(org);
				}
			}
		}
	}
}
