/*
 * Shows one kind of resource (popedoms, prowl cars or fuzzs) for an organization and every
 * organization below it in a details-mode ListView. It keeps that list in step with
 * ModuleManager's create, update and delete events. Setting Organization or ShowType clears the
 * list, relabels the columns and rebuilds it from the organization tree; the event handlers then
 * add, patch or remove single rows, matching rows to model objects through ListViewItem.Tag. The
 * builders, the Add methods and the update code share one row layout, with image indexes 0, 1 and
 * 2 meaning popedom, fuzz and prowl car. Toolbars and a context menu come from add-in tree paths,
 * and the event subscriptions made in the constructor are removed on disposal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TORTAVIA.NetView.Module;
using ICSharpCode.Core;
using TORTAVIA.NetView.Utility;
using TORTAVIA.NetView.Module.Entity;

namespace OrganizationManager
{
    /// <summary>
    /// Each value picks the Show method run by both setters and the only item kind
    /// Instance_ItemCreated will append.
    /// </summary>
    enum ShowType
    {
        /// <summary>
        /// 显示辖区
        /// </summary>
        Popedom = 1,
        /// <summary>
        /// 显示座驾信息
        /// </summary>
        ProwlCar = 2,
        /// <summary>
        /// 显示警员
        /// </summary>
        Fuzz = 3
    }

	/// <summary>
	/// Holds the shown organization and view kind as shared state read by every builder and event
	/// handler below.
	/// </summary>
	public class ResourceView : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Add-in tree path read by CreateToolBars; when no node exists there the control gets no
        /// toolbars.
        /// </summary>
        private readonly string ToolBarPath = "/Galnolio/Workbench/OrganizationManager/ResourceView/ToolBars";

        /// <summary>
        /// Kept so UpdateToolBar can refresh the strips later; stays null when ToolBarPath has no
        /// node.
        /// </summary>
        ToolStrip[] ToolBars = null;

        /// <summary>
        /// 上下文菜单的路径
        /// </summary>
        private readonly string ContextMenuPath = "/Galnolio/Workbench/OrganizationManager/ResourceView/ContextMenu";


        /// <summary>
        /// Root of the shown tree; Instance_ItemCreated compares each new item's ancestor chain
        /// against it, so items outside this subtree never get rows.
        /// </summary>
        Organization m_Organization = null;

        /// <summary>
        /// Defaults to Popedom, so the first organization set shows popedoms unless ShowType was
        /// changed before.
        /// </summary>
        ShowType m_ShowType = ShowType.Popedom;      
        #region 用于响应事件
        /// <summary>
        /// InitializeComponent must run first because the image list, the toolbars and the context
        /// menu all use listView1.
        /// </summary>
        public ResourceView()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

            // Icons are added in a fixed order, so ImageIndex 0 is the popedom icon, 1 the fuzz
            // icon and 2 the prowl car icon; every row builder and UpdateItem rely on these
            // indexes.
            ImageList imagelist = new ImageList();
            imagelist.ColorDepth = ColorDepth.Depth32Bit;
            imagelist.Images.Add(ResourceService.GetIcon("GongAnResourceManager.Popedom"));
            imagelist.Images.Add(ResourceService.GetIcon("GongAnResourceManager.Fuzz"));
            imagelist.Images.Add(ResourceService.GetIcon("GongAnResourceManager.Prowlcar"));
            listView1.SmallImageList = imagelist;
            // ModuleManager.Instance is shared, so these subscriptions keep the control reachable
            // until the parameterless Dispose removes all three.
            ModuleManager.Instance.ItemUpdated += new EventHandler<ItemEventArgs>(Instance_ItemUpdated);
            ModuleManager.Instance.ItemDeleted += new EventHandler<ItemEventArgs>(Instance_ItemDeleted);
            ModuleManager.Instance.ItemCreated += new EventHandler<ItemEventArgs>(Instance_ItemCreated);

            // listView1 is passed as the owner for both the toolbars and the context menu.
            ToolBars = CreateToolBars();
            CreateContextMenuStrip(listView1, ContextMenuPath);
		}

        private ToolStrip[] CreateToolBars()
        {
            // Bars are built only if the add-in tree has the node; otherwise null is returned and
            // UpdateToolBar skips its loop.
            if (AddInTree.ExistsTreeNode(ToolBarPath))
            {
                ToolStrip[] bars = ToolbarService.CreateToolbars(listView1, ToolBarPath);
                if (bars != null)
                {
                    foreach (ToolStrip bar in bars)
                    {
                        Controls.Add(bar);
                    }
                }
                return bars;
            }
            return null;
        }
        /// <summary>
        /// 创建上下文菜单
        /// </summary>
        /// <param name="c">上下文菜单所属的控件</param>
        /// <param name="path">建立菜单所需的插件的树中树的路径</param>
        private void CreateContextMenuStrip(Control c, string path)
        {
            //判断指定的路径是否存在该插件
            if (AddInTree.ExistsTreeNode(path))
            {
                //如果存在建立上下文菜单
                ContextMenuStrip contextMenuStrip = MenuService.CreateContextMenu(c, path);
                // An empty menu is not attached, so the list keeps no context menu when the path
                // yields no items.
                if (contextMenuStrip != null && contextMenuStrip.Items.Count > 0)
                    c.ContextMenuStrip = contextMenuStrip;
            }
        }
        /// <summary>
        /// 组织机构 如果组织机构被设置(不为空且ID不为空)则按当前显示类型显示组织机构下的信息
        /// 如果组织机构为空或组织机构ID为空则不显示任何内容表示没有信息可以被编辑
        /// </summary>
        internal Organization Organization
        {
            get
            {
                return m_Organization;
            }
            set
            {
                // Reassigning the same organization does nothing, so it does not refresh the list;
                // a rebuild needs a different instance or a ShowType change.
                if (m_Organization != value)
                {
                    m_Organization = value;
                    // A null organization, or one with an empty ID, clears the list and disables
                    // the control. Otherwise the control is enabled and the list is rebuilt for the
                    // current ShowType.
                    if (m_Organization != null && m_Organization.ID.Length > 0)
                    {
                        Enabled = true;
                        // Each Show method clears the list before adding rows, so rows from the
                        // previous organization never remain.
                        switch (m_ShowType)
                        {
                            case ShowType.Popedom:
                                ShowPopedoms();
                                break;
                            case ShowType.ProwlCar:
                                ShowProwlCars();
                                break;
                            case ShowType.Fuzz:
                                ShowFuzzs();
                                break;
                        }
                    }
                    else
                    {
                        listView1.Items.Clear();
                        Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 必需资源管理窗体才能改变显示
        /// </summary>
        internal ShowType ShowType
        {
            get
            {
                return m_ShowType;
            }
            set
            {
                // Changing the view rebuilds the whole list from m_Organization, if one is set.
                // Setting the same value again does nothing.
                if (m_ShowType != value)
                {
                    m_ShowType = value;
                    // Without an organization only the stored value changes; the next Organization
                    // assignment builds the list using it.
                    if (m_Organization != null)
                    {
                        switch (m_ShowType)
                        {
                            case ShowType.Popedom:
                                ShowPopedoms();
                                break;
                            case ShowType.ProwlCar:
                                ShowProwlCars();
                                break;
                            case ShowType.Fuzz:
                                ShowFuzzs();
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 递归显示org下面子机构所有的辖区信息
        /// </summary>
        /// <param name="org"></param>
        private void ShowAllPopedoms(Organization org)
        {
            // Walks depth first: a child's popedoms are added, then its whole subtree, before the
            // next sibling. For root R with children A (which has child A1) and B, the calls add
            // rows for A, A1, then B. A null ChildOrganizations ends the recursion.
            if (org.ChildOrganizations != null)
            {
                for (int i = 0; i < org.ChildOrganizations.Count; i++)
                {                    
                    Organization childOrganization = org.ChildOrganizations[i];
                    foreach(OrgPopedom popedom in childOrganization.Popedoms)
                    {
                        ListViewItem listViewItem = listView1.Items.Add(popedom.Name);
                        listViewItem.ImageIndex = 0;
                        listViewItem.SubItems.Add(popedom.ID);
                        // The child's name, not the root's, fills the owner column, so each row
                        // names the organization that directly holds it.
                        listViewItem.SubItems.Add(childOrganization.Name);
                        listViewItem.Tag = popedom;
                    }
                    ShowAllPopedoms(childOrganization);
                }
            }
        }
        /// <summary>
        /// 递归显示org下面子机构所有的座驾信息
        /// </summary>
        /// <param name="org"></param>
        private void ShowAllProwlCars(Organization org)
        {
            // Same depth-first walk as ShowAllPopedoms, writing CarID, Brand, Type and the holding
            // organization's name.
            if (org.ChildOrganizations != null)
            {
                for (int i = 0; i < org.ChildOrganizations.Count; i++)
                {
                    Organization childOrganization = org.ChildOrganizations[i];
                    foreach (ProwlCar prowlCar in childOrganization.ProwlCars)
                    {
                        ListViewItem listViewItem = listView1.Items.Add(prowlCar.CarID);
                        listViewItem.ImageIndex = 2;
                        listViewItem.SubItems.Add(prowlCar.Brand);
                        listViewItem.SubItems.Add(prowlCar.Type);
                        listViewItem.SubItems.Add(childOrganization.Name);
                        listViewItem.Tag = prowlCar;
                    }
                    ShowAllProwlCars(childOrganization);
                }
            }
        }
        /// <summary>
        /// 递归显示org下面子机构所有的警员信息
        /// </summary>
        /// <param name="org"></param>
        private void ShowAllFuzzs(Organization org)
        {
            // Same walk again for fuzzs; the owner name goes to SubItems[3], matching the
            // ShowFuzzs layout.
            if (org.ChildOrganizations != null)
            {
                for (int i = 0; i < org.ChildOrganizations.Count; i++)
                {
                    Organization childOrganization = org.ChildOrganizations[i];
                    foreach (Fuzz fuzz in childOrganization.Fuzzs)
                    {
                        ListViewItem listViewItem = listView1.Items.Add(fuzz.Name);
                        listViewItem.ImageIndex = 1;
                        listViewItem.SubItems.Add(fuzz.FuzzID);
                        // Any Sex value other than Male shows the second string.
                        listViewItem.SubItems.Add(fuzz.Sex == Sex.Male ? "男" : "女");
                        listViewItem.SubItems.Add(childOrganization.Name);
                        listViewItem.Tag = fuzz;
                    }
                    ShowAllFuzzs(childOrganization);
                }
            }
        }

        /// <summary>
        /// 显示辖区信息
        /// </summary>
        private void ShowPopedoms()
        {
            // Headers are rewritten on every rebuild because the three views share one set of four
            // columns. Rows built here fill only up to SubItems[2], leaving the columnHeader3
            // description column blank, while AddPopedom also fills it.
            listView1.Items.Clear();
            columnHeader1.Text = "辖区名称";
            columnHeader2.Text = "辖区ID";
            columnHeader4.Text = "所属机构名称";
            columnHeader3.Text = "描述";

            // The root's own popedoms come first; ShowAllPopedoms then appends those of every
            // descendant.
            foreach (OrgPopedom popedom in m_Organization.Popedoms)
            {
                ListViewItem listViewItem = listView1.Items.Add(popedom.Name);
                listViewItem.ImageIndex = 0;
                listViewItem.SubItems.Add(popedom.ID);
                listViewItem.SubItems.Add(m_Organization.Name);               
                listViewItem.Tag = popedom;
            }
            ShowAllPopedoms(m_Organization);
        }
        /// <summary>
        /// 显示座驾信息
        /// </summary>
        private void ShowProwlCars()
        {
            // Columns display in the order 1, 2, 4, 3, so SubItems 1, 2 and 3 fall under
            // columnHeader2, columnHeader4 and columnHeader3; hence brand, type and organization
            // name here.
            listView1.Items.Clear();
            columnHeader1.Text = "车牌号";
            columnHeader2.Text = "车品牌";
            columnHeader4.Text = "车类型";
            columnHeader3.Text = "所属机构名称";
            
            foreach (ProwlCar prowlCar in m_Organization.ProwlCars)
            {
                ListViewItem listViewItem = listView1.Items.Add(prowlCar.CarID);
                listViewItem.ImageIndex = 2;
                listViewItem.SubItems.Add(prowlCar.Brand);
                listViewItem.SubItems.Add(prowlCar.Type);
                listViewItem.SubItems.Add(m_Organization.Name);
                listViewItem.Tag = prowlCar;
            }
            ShowAllProwlCars(m_Organization);
        }

        /// <summary>
        /// 显示警员
        /// </summary>
        private void ShowFuzzs()
        {
            // Same mapping as for prowl cars: SubItems 1, 2 and 3 hold fuzz ID, sex and
            // organization name.
            listView1.Items.Clear();
            columnHeader1.Text = "姓名";
            columnHeader2.Text = "警员ID";
            columnHeader4.Text = "性别";
            columnHeader3.Text = "所属机构名称";
            
            foreach (Fuzz fuzz in m_Organization.Fuzzs)
            {
                ListViewItem listViewItem = listView1.Items.Add(fuzz.Name);
                listViewItem.ImageIndex = 1;
                listViewItem.SubItems.Add(fuzz.FuzzID);
                listViewItem.SubItems.Add(fuzz.Sex == Sex.Male?"男":"女");                
                listViewItem.SubItems.Add(m_Organization.Name);
                listViewItem.Tag = fuzz;
            }
            ShowAllFuzzs(m_Organization);
        }

        private void Instance_ItemCreated(object sender, ItemEventArgs e)
        {
            BaseItem item = e.Item;
            // A new item is appended only when it belongs to the shown organization or one of its
            // descendants and its kind matches the view currently shown. Other items are ignored
            // until the view is rebuilt.
            Organization owner = item.ParentOrganization;
            // Climbs ParentOrganization links until it reaches the shown organization or runs out.
            // Null means the item is outside the shown subtree, which is also the result when no
            // organization is set. Example: a fuzz in A1 under A under shown root R visits A1, A,
            // R and stops.
            while (owner != null && owner != m_Organization)
            {
                owner = owner.ParentOrganization;
            }
            if (owner == null)
            {
                return;
            }
            // Rows are appended at the end, not placed in tree order, so a new item may sit apart
            // from its organization's other rows until the next rebuild.
            if (item is OrgPopedom && m_ShowType == ShowType.Popedom)//增加新的辖区
            {
                AddPopedom(item as OrgPopedom);
            }
            else if (item is Fuzz && m_ShowType == ShowType.Fuzz)//增加新的警员
            {
                AddFuzz(item as Fuzz);
            }
            else if (item is ProwlCar && m_ShowType == ShowType.ProwlCar)//增加新的座驾
            {
                AddProwlCar(item as ProwlCar);
            }
        }
        /// <summary>
        /// 增加座驾
        /// </summary>
        /// <param name="prowlCar"></param>
        private void AddProwlCar(ProwlCar prowlCar)
        {
            ListViewItem listviewItem = listView1.Items.Add(prowlCar.CarID);
            listviewItem.Tag = prowlCar;
            listviewItem.ImageIndex = 2;
            listviewItem.SubItems.Add(prowlCar.Brand);
            listviewItem.SubItems.Add(prowlCar.Type);
            // The owner column comes from the item's own ParentOrganization, the same name the
            // tree builders write.
            listviewItem.SubItems.Add(prowlCar.ParentOrganization.Name);
        }
        /// <summary>
        /// 增加警员
        /// </summary>
        /// <param name="fuzz"></param>
        private void AddFuzz(Fuzz fuzz)
        {
            ListViewItem listviewItem = listView1.Items.Add(fuzz.Name);
            listviewItem.Tag = fuzz;
            listviewItem.ImageIndex = 1;
            listviewItem.SubItems.Add(fuzz.FuzzID);
            listviewItem.SubItems.Add(fuzz.Sex == Sex.Male?"男":"女");
            listviewItem.SubItems.Add(fuzz.ParentOrganization.Name);
        }
        /// <summary>
        /// 增加辖区
        /// </summary>
        /// <param name="popedom"></param>
        private void AddPopedom(OrgPopedom popedom)
        {
            ListViewItem listviewItem = listView1.Items.Add(popedom.Name);
            listviewItem.Tag = popedom;
            listviewItem.ImageIndex = 0;
            listviewItem.SubItems.Add(popedom.ID);
            listviewItem.SubItems.Add(popedom.ParentOrganization.Name);
            // A fourth subitem is filled with Description, under the columnHeader3 column.
            listviewItem.SubItems.Add(popedom.Description);
        }

        private void Instance_ItemDeleted(object sender, ItemEventArgs e)
        {
            // Only the first row whose Tag is the deleted object is removed, and the loop stops
            // right after so Items is not enumerated once it has changed.
            foreach (ListViewItem listviewitem in listView1.Items)
            {
                if (listviewitem.Tag == e.Item)
                {
                    listView1.Items.Remove(listviewitem);
                    break;
                }
            }
        }

        private void Instance_ItemUpdated(object sender, ItemEventArgs e)
        {
            // Rows are matched to the updated object by Tag. For an updated Organization, only
            // rows whose item it directly holds change, because those are the rows showing its
            // name.
            foreach (ListViewItem listviewitem in listView1.Items)
            {
                if (listviewitem.Tag == e.Item)
                {
                    UpdateItem(listviewitem, e.Item);
                }
                else if (e.Item is Organization)//如果一个辖区或者警员所属机构名称被修改
                {
                    if (listviewitem.Tag is OrgPopedom)
                    {
                        OrgPopedom popedom = listviewitem.Tag as OrgPopedom;
                        if (popedom != null&&popedom.ParentOrganization==e.Item)
                        {
                            // Popedom rows keep the organization name at SubItems[2], while prowl
                            // car and fuzz rows keep it at SubItems[3].
                            listviewitem.SubItems[2].Text = popedom.ParentOrganization.Name;
                        }
                    }
                    else if(listviewitem.Tag is Fuzz)
                    {
                        Fuzz fuzz=listviewitem.Tag as Fuzz;
                        if (fuzz != null && fuzz.ParentOrganization == e.Item)
                        {
                            listviewitem.SubItems[3].Text=fuzz.ParentOrganization.Name;
                        }
                    }
                    else if (listviewitem.Tag is ProwlCar)
                    {
                        ProwlCar prowlCar = listviewitem.Tag as ProwlCar;
                        if (prowlCar != null && prowlCar.ParentOrganization == e.Item)
                        {
                            listviewitem.SubItems[3].Text = prowlCar.ParentOrganization.Name;
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Rewrites text, icon and subitems in place at the positions the builders use, so the row
        /// must already have the subitems its kind needs. Rows built in this class meet that. The
        /// popedom description subitem is left as it was.
        /// </summary>
        private void UpdateItem(ListViewItem lvi, BaseItem item)
        {
            if (item is OrgPopedom)
            {
                OrgPopedom popedom = item as OrgPopedom;
                lvi.Text = popedom.Name;
                lvi.ImageIndex = 0;
                lvi.SubItems[1].Text = popedom.ID;
                lvi.SubItems[2].Text = popedom.ParentOrganization.Name;
            }
            else if (item is ProwlCar)
            {
                ProwlCar prowlCar = item as ProwlCar;
                lvi.Text = prowlCar.CarID;
                lvi.ImageIndex = 2;
                lvi.SubItems[1].Text = prowlCar.Brand;
                lvi.SubItems[2].Text = prowlCar.Type;
                lvi.SubItems[3].Text = prowlCar.ParentOrganization.Name;
            }
            else if (item is Fuzz)
            {
                Fuzz fuzz = item as Fuzz;
                lvi.Text = fuzz.Name;
                lvi.ImageIndex = 1;
                lvi.SubItems[1].Text = fuzz.FuzzID;
                lvi.SubItems[2].Text = fuzz.Sex == Sex.Male ? "男" : "女";
                lvi.SubItems[3].Text = fuzz.ParentOrganization.Name;
            }
        }
        /// <summary>
        /// 更新工具条状体
        /// </summary>
        public void UpdateToolBar()
        {
            // For each strip, ToolbarService.UpdateToolbar updates the state of its items, then
            // Refresh repaints it.
            if (ToolBars != null)
            {
                foreach (ToolStrip toolStrip in ToolBars)
                {
                    ToolbarService.UpdateToolbar(toolStrip);

                    toolStrip.Refresh();
                }
            }
        }
        #endregion

        #region 资源清除
        /// <summary>
        /// Inside this class the name Dispose() binds to this method, so Dispose(bool) calls it to
        /// remove the three ModuleManager handlers. Removing through new delegates works because
        /// delegates with the same target and method compare equal.
        /// </summary>
        void Dispose()
        {
            ModuleManager.Instance.ItemUpdated -= new EventHandler<ItemEventArgs>(Instance_ItemUpdated);
            ModuleManager.Instance.ItemDeleted -= new EventHandler<ItemEventArgs>(Instance_ItemDeleted);
            ModuleManager.Instance.ItemCreated -= new EventHandler<ItemEventArgs>(Instance_ItemCreated);
        }
        #endregion

        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking opens the editor for the first selected row's model object, read
            // back from Tag.
            if (listView1.SelectedItems.Count > 0)
            {
                BaseItem item = listView1.SelectedItems[0].Tag as BaseItem;
                DefaultItemEditor.Show(item);
            }
        }

        #region 清楚正在使用的资源.
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The parameterless Dispose() removes the ModuleManager subscriptions, then the
            // designer's components are released.
            if (disposing)
            {
                Dispose();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader4,
            this.columnHeader3});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(474, 377);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 109;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "ID";
            this.columnHeader2.Width = 115;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "所属机构名称";
            this.columnHeader4.Width = 116;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "描述";
            this.columnHeader3.Width = 104;
            // 
            // ResourceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Name = "ResourceView";
            this.Size = new System.Drawing.Size(474, 377);
            this.ResumeLayout(false);

		}
		#endregion
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its columns are added in the order columnHeader1, columnHeader2, columnHeader4,
        /// columnHeader3, so subitem 2 appears under columnHeader4 and subitem 3 under
        /// columnHeader3.
        /// </summary>
        internal ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader3;        
    }
}
