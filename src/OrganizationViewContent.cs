/*
 * Wraps OrganizationView as a workbench view content held in a lazily created static instance. The
 * constructor subscribes to ModuleManager's Logouted event, and the handler clears the instance
 * and unsubscribes, so the next Instance access after logout builds new views. It also exposes the
 * explorer's tree and the resource list, and it holds a selected BaseItem that raises
 * ItemSelectChanged when it changes.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using TORTAVIA.NetView.AddIn;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Module.Entity;

namespace OrganizationManager
{
	/// <summary>
	/// 公安管理平台主界面
	/// </summary>
	[LogoutClosed()]
	public class OrganizationViewContent : AbstractViewContent
	{
		private static OrganizationViewContent m_Instance = null;
		public static OrganizationViewContent Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new OrganizationViewContent();
				}
				return m_Instance;
			}
		}
		private OrganizationView OrgView = new OrganizationView();

		public override Control Control
		{
			get
			{
				return OrgView;
			}
		}

		private OrganizationViewContent()
		{
			this.TitleName = "公安资源管理";
			this.Control.Dock = DockStyle.Fill;
			ModuleManager.Instance.Logouted += new EventHandler<EventArgs>(Instance_Logouted);
		}

		/// <summary>
		/// 系统退出后将导航视图实例置空
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Instance_Logouted(object sender, EventArgs e)
		{
			m_Instance = null;
			// A newly built delegate removes the subscription because delegates for the same
			// method and target compare equal.
			ModuleManager.Instance.Logouted -= new EventHandler<EventArgs>(Instance_Logouted);
		}
	
		private BaseItem m_SelectedItem;
		public BaseItem SelectedItem
		{
			get
			{
				return m_SelectedItem;
			}
			set
			{
				// Only a real change notifies subscribers, and the new item is passed both as
				// sender and in the event arguments.
				if (m_SelectedItem != value)
				{
					m_SelectedItem = value;
                    if (ItemSelectChanged != null)
						ItemSelectChanged(m_SelectedItem, new EntityEventArgs<BaseItem>(m_SelectedItem));//told all the views that selected item has been changed.
				}
			}
		}

        public event EventHandler<EntityEventArgs<BaseItem>> ItemSelectChanged;

		public TreeView TreeView
		{
			get
			{
				return OrgView.Explorer.TreeView;
			}
		}

		public ListView ListView
		{
			get
			{
				return OrgView.View.listView1;
			}
		}
	}
}
