/*
 * Deletes the Organization tagged on the tree's selected node after a yes/no prompt, but returns
 * silently while it still has child organizations, Popedoms, ProwlCars or Fuzzs; any exception is
 * shown as an error message.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.Core;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Utility.Database;
using TORTAVIA.NetView.AddIn;

namespace OrganizationManager
{
	/// <summary>
	/// Description of DeleteOrganizationCommand.
	/// </summary>
	public class DeleteOrganizationCommand : CatchedExceptionCommand
	{
		public DeleteOrganizationCommand()
		{
		}
		protected override void InternalRun()
		{
			try
			{
				if (this.Owner is TreeView)
				{
					TreeView tree = this.Owner as TreeView;
					Organization org = tree.SelectedNode.Tag as Organization;
					// The non-short-circuit | reads all four collections, and a single non-empty
					// one ends the command without any message.
					if (org.ChildOrganizations.Count > 0 | org.Popedoms.Count > 0 | org.ProwlCars.Count > 0 | org.Fuzzs.Count > 0)
					{
						return;
					}
					if (MessageService.AskQuestion("删除该组织", org.Name))
					{
						org.Delete();
					}
				}
			}
			catch (Exception e)
			{
				MessageService.ShowError(e.Message);
			}
		}
	}
}
