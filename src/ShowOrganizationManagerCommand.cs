/*
 * Brings the organization manager to the front if the workbench already shows it, and otherwise
 * shows OrganizationViewContent.Instance.
 */
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using TORTAVIA.NetView.AddIn;

namespace OrganizationManager
{
	/// <summary>
	/// Description of ShowOrganizationManagerCommand.
	/// </summary>
	public class ShowOrganizationManagerCommand : CatchedExceptionCommand
	{
		public ShowOrganizationManagerCommand() : base()
		{
		}
		protected override void InternalRun()
		{
			foreach (IViewContent item in WorkbenchSingleton.Workbench.ViewContentCollection)
			{
				if (item is OrganizationViewContent)
				{
					item.WorkbenchWindow.SelectWindow();
					// Stopping at the first match keeps a second copy of the view from being
					// opened.
					return;
				}
			}
			WorkbenchSingleton.Workbench.ShowView(OrganizationViewContent.Instance);
		}
	}
}
