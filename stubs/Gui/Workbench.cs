// Plain stand-in for the ICSharpCode.SharpDevelop.Gui workbench, the host program that loads this
// add-in: a main window whose main menu comes from the add-in tree path
// "/Galnolio/Workbench/MainMenu" and which shows each view content in a tab titled with its TitleName.
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.Core;

namespace ICSharpCode.SharpDevelop.Gui
{
	public interface IWorkbenchWindow
	{
		void SelectWindow();
		void CloseWindow();
	}

	public interface IViewContent
	{
		Control Control { get; }
		string TitleName { get; set; }
		IWorkbenchWindow WorkbenchWindow { get; set; }
	}

	public abstract class AbstractViewContent : IViewContent
	{
		public abstract Control Control { get; }
		public string TitleName { get; set; }
		public IWorkbenchWindow WorkbenchWindow { get; set; }
	}

	public static class WorkbenchSingleton
	{
		static DefaultWorkbench workbench;

		/// <summary>Created on first use, after the host has loaded its add-ins.</summary>
		public static DefaultWorkbench Workbench
		{
			get
			{
				if (workbench == null)
				{
					workbench = new DefaultWorkbench();
				}
				return workbench;
			}
		}
	}

	public class DefaultWorkbench : Form
	{
		readonly TabControl tabControl = new TabControl();
		public readonly List<IViewContent> ViewContentCollection = new List<IViewContent>();

		public DefaultWorkbench()
		{
			Text = "Galnolio";
			Size = new System.Drawing.Size(900, 600);
			tabControl.Dock = DockStyle.Fill;
			// Mono's TabControl, when it takes the focus as its last page is removed, asks for a
			// page that is gone; out of the tab order it is not given the focus.
			tabControl.TabStop = false;
			Controls.Add(tabControl);
			MainMenuStrip = new MenuStrip();
			MainMenuStrip.Items.AddRange(MenuService.CreateItems(this, "/Galnolio/Workbench/MainMenu"));
			Controls.Add(MainMenuStrip);
		}

		public void ShowView(IViewContent content)
		{
			WorkbenchWindow window = new WorkbenchWindow(this, content);
			content.WorkbenchWindow = window;
			ViewContentCollection.Add(content);
			tabControl.TabPages.Add(window);
			window.SelectWindow();
		}

		class WorkbenchWindow : TabPage, IWorkbenchWindow
		{
			readonly DefaultWorkbench workbench;
			readonly IViewContent content;

			public WorkbenchWindow(DefaultWorkbench workbench, IViewContent content) : base(content.TitleName)
			{
				this.workbench = workbench;
				this.content = content;
				Controls.Add(content.Control);
			}

			public void SelectWindow()
			{
				workbench.tabControl.SelectedTab = this;
			}

			public void CloseWindow()
			{
				workbench.tabControl.TabPages.Remove(this);
				workbench.ViewContentCollection.Remove(content);
				// A closed window is released together with its view.
				Dispose();
			}
		}
	}
}
