/*
 * Lays out the organization tree on the left and a ResourceView on the right, divided by a
 * splitter. Choosing an organization in the tree hands it to the ResourceView, which is disabled
 * when that organization's ID is empty. A timer refreshes the resource view's toolbar every 500
 * ms. The constructor selects the first tree node last, after the selection handler is attached.
 */
using System;
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Module;

namespace OrganizationManager
{
	/// <summary>
	/// 公安管理主界面
	/// </summary>
	public class OrganizationView : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;

		internal OrganizationExplorer Explorer = new OrganizationExplorer();
		internal ResourceView View = new ResourceView();
		public OrganizationView()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			this.SuspendLayout();

			//左边的树TreeView
			Explorer.Dock = DockStyle.Fill;
			this.panel1.Controls.Add(Explorer);

			//右边视图
			View.Dock = DockStyle.Fill;
			this.panel2.Controls.Add(View);
			this.ResumeLayout();

			//右边视图初始化完成后建立定时器每0.5秒更新一次右边视图界面。
			this.timer1 = new System.Windows.Forms.Timer();
			this.timer1.Interval = 500;
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			this.timer1.Enabled = true;
			Explorer.ItemSelectChanged += new EventHandler<EntityEventArgs<Organization>>(Explorer_ItemSelectChanged);
			// Nodes[0] must already exist here, and the handler is attached just above so this
			// first selection can reach the ResourceView.
			Explorer.TreeView.SelectedNode = Explorer.TreeView.Nodes[0];
		}


		private void Explorer_ItemSelectChanged(object sender, EntityEventArgs<Organization> e)
		{
			View.Organization = e.Entity;
			// An empty ID marks the placeholder root from OrganizationExplorer.Init, so the right
			// view cannot be used while it is selected.
			if (e.Entity.ID.Length == 0)
			{
				View.Enabled = false;
			}
			else
			{
				View.Enabled = true;
			}
		}
		private void timer1_Tick(object sender, EventArgs e)
		{
			View.UpdateToolBar();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is not among the components, so it is stopped and released here.
				timer1.Dispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(191, 380);
			this.panel1.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(191, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 380);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(196, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(183, 380);
			this.panel2.TabIndex = 2;
			// 
			// OrganizationView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Name = "OrganizationView";
			this.Size = new System.Drawing.Size(379, 380);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
