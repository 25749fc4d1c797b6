// The host's part, and no more: picks the data file, loads the add-in, and shows the workbench
// window with its main menu and a logout item.
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Utility.Database;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		if (args.Length > 0)
		{
			XmlDatabase.FileName = args[0];
		}
		AddInTree.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OrganizationManager.addin"));
		DefaultWorkbench workbench = WorkbenchSingleton.Workbench;
		workbench.MainMenuStrip.Items.Add("注销", null, delegate { ModuleManager.Instance.Logout(); });
		Application.Run(workbench);
	}
}
