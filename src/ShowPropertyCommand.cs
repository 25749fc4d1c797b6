/*
 * Opens the item editor on the BaseItem behind the first selected item of the owning ListView;
 * with several selected, only the first is edited.
 */
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility;
using TORTAVIA.NetView.AddIn;

namespace OrganizationManager
{
	/// <summary>
	/// Description of ShowPropertyCommand.
	/// </summary>
	public class ShowPropertyCommand : CatchedExceptionCommand
	{
		public ShowPropertyCommand()
		{
		}
		protected override void InternalRun()
		{
			if (this.Owner is ListView)
			{
				ListView list = this.Owner as ListView;
				DefaultItemEditor.Show(list.SelectedItems[0].Tag as BaseItem);
			}
		}
	}
}
