/*
 * Deletes the resource behind the first selected item of the shared organization view's list after
 * a yes/no prompt, showing any exception as an error message.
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
	/// Description of DeleteResourceCommand.
	/// </summary>
	public class DeleteResourceCommand : CatchedExceptionCommand
	{
		public DeleteResourceCommand()
		{
		}
		protected override void InternalRun()
		{
			try
			{
				if (this.Owner is ListView)
				{
					// The selection is read from OrganizationViewContent.Instance rather than from
					// Owner, and only the first selected item is deleted even when several are
					// selected.
					if (OrganizationViewContent.Instance.ListView.SelectedItems.Count > 0)
					{
						BaseItem item = OrganizationViewContent.Instance.ListView.SelectedItems[0].Tag as BaseItem;
						if (MessageService.AskQuestion("删除该资源", item.Name))
						{
							item.Delete();
						}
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
