/*
 * Drives the manager only through its menus, toolbars and dialogs, then checks the tree, the list
 * and the XML file on disk. Each test starts from Seed in a new file with a newly opened view.
 * Every dialog is answered in advance, with Answer, before the click that opens it. Tests call
 * Wait after changing the selection whenever a list button's enabled state is then checked.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility.Database;
using Xunit;

namespace OrganizationManager.Tests
{
	/// <summary>One test for each job of the manager.</summary>
	public class JobTests : Harness
	{
		[Fact]
		public void OpenManagerShowsTreeAndOpensOneTab()
		{
			// The two seeded top-level units hang under one root node that is not stored, and that
			// root starts expanded.
			TreeNode root = Tree.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("公安组织机构", root.Text);
			Assert.True(root.IsExpanded);
			Assert.Equal(new[] { "市局", "空单位" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Equal("东区派出所", Node("东区分局").Nodes[0].Text);
			Assert.Empty(List.Items);
			Assert.False(List.Parent.Enabled);

			// Opening the manager a second time must reuse the open view, so there is still only
			// one tab.
			OpenManager();
			IViewContent view = WorkbenchSingleton.Workbench.ViewContentCollection.Single();
			Assert.Equal("公安资源管理", view.TitleName);
		}

		[Fact]
		public void SelectingUnitListsItsAndDescendantsPopedomsDepthFirst()
		{
			Select("市局");
			// Depth-first: 市局's own popedom, then 东区分局's, then its child 东区派出所's, then 西区分局's. 空单位
			// adds nothing.
			Assert.Equal(new[] { "市中心", "东区", "街道", "西区" }, Column(0));
			// A popedom row holds the name, the ID and the name of the owning unit.
			Assert.Equal(new[] { "东区", "p2", "东区分局" }, Row(1));
			Assert.True(List.Parent.Enabled);

			// The root lists nothing and disables the list's panel.
			Select("公安组织机构");
			Assert.Empty(List.Items);
			Assert.False(List.Parent.Enabled);
		}

		[Fact]
		public void ShowCommandsSwitchColumnsRowsAndDisableTheShownKind()
		{
			Select("市局");
			Click(List, "警员");
			Assert.Equal(new[] { "姓名", "警员ID", "性别", "所属机构名称" }, List.Columns.Cast<ColumnHeader>().Select(c => c.Text));
			// Male and Female show as 男 and 女, and the last cell is the owning unit.
			Assert.Equal(new[] { "张三", "001", "男", "市局" }, Row(0));
			Assert.Equal(new[] { "李四", "002", "女", "东区分局" }, Row(1));

			Click(List, "座驾");
			Assert.Equal(new[] { "京A004", "大众", "轿车", "西区分局" }, Row(0));
			Wait();
			// The button for the kind already shown is disabled; Wait lets the timed toolbar
			// update run first.
			Assert.Equal(new[] { true, true, false }, new[] { "辖区", "警员", "座驾" }.Select(t => Button(List, t).Enabled));
		}

		[Fact]
		public void NewUnitIsStoredUnderSelectedNodeOrAtTopLevel()
		{
			Select("东区分局");
			Answer(Edit<Organization>(o => o.Name = "新所"));
			Click(Tree, "新建机构");
			// The new node goes under the selected unit, which is then expanded, and the file
			// nests the new element inside the one with ID 2.
			Assert.Same(Node("东区分局"), Node("新所").Parent);
			Assert.True(Node("东区分局").IsExpanded);
			Assert.Equal("2", (string)Stored("新所").Parent.Attribute("ID"));

			Select("公安组织机构");
			Answer(Edit<Organization>(o => o.Name = "新局"));
			// Showing the context menu runs its Opening update before the click. With the root
			// selected, the new unit becomes top-level, a direct child of Organizations in the
			// file.
			Tree.ContextMenuStrip.Show(Tree, Point.Empty);
			Tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "新建机构").PerformClick();
			Assert.Same(Tree.Nodes[0], Node("新局").Parent);
			Assert.Equal("Organizations", Stored("新局").Parent.Name.LocalName);

			Select("空单位");
			// Cancel adds nothing to the selected unit.
			Answer(Edit<Organization>(o => o.Name = "取消的", false));
			Click(Tree, "新建机构");
			Assert.Empty(((Organization)Tree.SelectedNode.Tag).ChildOrganizations);
		}

		[Fact]
		public void UnitPropertiesRenameNodeAndUnitCells()
		{
			Select("东区分局");
			Answer(Edit<Organization>(o => o.Name = "东区局"));
			Click(Tree, "机构属性");
			Assert.Equal("东区局", Tree.SelectedNode.Text);
			// 东区分局's list shows its own popedom and its child's, so only the first row's unit cell
			// takes the new name.
			Assert.Equal(new[] { "东区局", "东区派出所" }, Column(2));
			// The stored element keeps ID 2, so the item was updated and not added again.
			Assert.Equal("2", (string)Stored("东区局").Attribute("ID"));
		}

		[Fact]
		public void DeleteUnitAsksAndRemovesOnlyOnYes()
		{
			Select("东区派出所");
			// Disabled for 东区派出所, which holds a popedom, and enabled for the empty 空单位.
			Assert.False(Button(Tree, "删除机构").Enabled);
			Select("空单位");
			Answer(No);
			Click(Tree, "删除机构");
			// The question box is titled with the unit's name; No leaves the stored element in
			// place.
			Assert.Equal("空单位", Dialogs.Single());
			Assert.NotNull(Stored("空单位"));

			Answer(Yes);
			Click(Tree, "删除机构");
			// Yes removes both the stored element and the node.
			Assert.Null(Stored("空单位"));
			Assert.DoesNotContain(Nodes(Tree.Nodes), n => n.Text == "空单位");
		}

		[Fact]
		public void NewResourceIsStoredOnOkAndNothingOnCancel()
		{
			Select("西区分局");
			Organization org = (Organization)Tree.SelectedNode.Tag;
			Answer(Edit<OrgPopedom>(p => p.Name = "新区"));
			Click(List, "新建资源");
			// The new popedom follows 西区 and is stored under the unit with ID 4.
			Assert.Equal(new[] { "西区", "新区" }, Column(0));
			Assert.Equal("4", (string)Stored("新区").Parent.Attribute("ID"));

			// Cancel must leave the file exactly as it was and add nothing to the unit or the
			// list.
			string before = File.ReadAllText(DataFile);
			Answer(Edit<OrgPopedom>(p => p.Name = "取消的", false));
			Click(List, "新建资源");
			Assert.Equal(2, org.Popedoms.Count);
			Assert.Equal(2, List.Items.Count);
			Assert.Equal(before, File.ReadAllText(DataFile));
		}

		[Fact]
		public void ResourcePropertiesStoreOnOkAndRestoreOnCancel()
		{
			Select("市局");
			// Row 1 is 东区, ID p2.
			SelectRow(1);
			Wait();
			Answer(Edit<OrgPopedom>(p => p.Name = "东城"));
			Click(List, "资源属性");
			Assert.Equal("东城", List.Items[1].Text);
			Assert.Equal("p2", (string)Stored("东城").Attribute("ID"));

			Answer(Edit<OrgPopedom>(p => p.Name = "不要", false));
			Click(List, "资源属性");
			// Cancel puts the name back on the live item, so the row's Tag still reads 东城.
			Assert.Equal("东城", ((BaseItem)List.Items[1].Tag).Name);
		}

		[Fact]
		public void DeleteResourceAsksAndRemovesRowAndStoredItem()
		{
			Select("市局");
			SelectRow(0);
			Wait();
			Answer(Yes);
			Click(List, "删除资源");
			// Row 0 was 市中心, and it leaves both the list and the file.
			Assert.Equal(new[] { "东区", "街道", "西区" }, Column(0));
			Assert.Null(Stored("市中心"));
		}

		[Fact]
		public void ToolbarsFollowTheSelection()
		{
			Select("公安组织机构");
			Assert.False(Button(Tree, "删除机构").Enabled);
			Assert.False(Button(Tree, "机构属性").Enabled);
			Select("空单位");
			Assert.True(Button(Tree, "删除机构").Enabled);
			Assert.True(Button(Tree, "机构属性").Enabled);
			// A unit scrolled to the top of a short window is still not the root.
			WorkbenchSingleton.Workbench.Height = 200;
			Tree.ExpandAll();
			Tree.TopNode = Node("市局");
			Select("市局");
			Assert.True(Button(Tree, "机构属性").Enabled);
			// Restored so later steps and tests see the normal size.
			WorkbenchSingleton.Workbench.Height = 600;

			Select("市局");
			Wait();
			// With no row selected, 删除资源 stays disabled until a row is selected and the timer has
			// run.
			Assert.False(Button(List, "删除资源").Enabled);
			SelectRow(0);
			Wait();
			Assert.True(Button(List, "删除资源").Enabled);
		}

		[Fact]
		public void LogoutClosesTheManagerAndReopeningBuildsAFreshView()
		{
			OrganizationViewContent old = OrganizationViewContent.Instance;
			Select("西区分局");
			TreeNode oldNode = Tree.SelectedNode;
			ListView oldList = List;
			ModuleManager.Instance.Logout();
			// No view is left open after Logout.
			Assert.Empty(WorkbenchSingleton.Workbench.ViewContentCollection);

			// The closed view no longer follows the changes made in the new one.
			OpenManager();
			Select("西区分局");
			// Two answers for the two clicks that follow, used in order.
			Answer(Edit<Organization>(o => o.Name = "西区局"), Edit<OrgPopedom>(p => p.Name = "新区"));
			Click(Tree, "机构属性");
			Click(List, "新建资源");
			// Checked on the node and list captured before Logout.
			Assert.Equal("西区分局", oldNode.Text);
			Assert.Equal("西区分局", oldList.Items.Cast<ListViewItem>().Single().SubItems[2].Text);
			ModuleManager.Instance.Logout();

			// Setting FileName to the same path is still needed: only the setter drops the cached
			// units, so the rewritten file is read.
			File.WriteAllText(DataFile, "<Organizations><Organization ID='9' Name='新库' /></Organizations>");
			XmlDatabase.FileName = DataFile;
			OpenManager();
			// A new view instance that shows the new file's only unit.
			Assert.NotSame(old, WorkbenchSingleton.Workbench.ViewContentCollection.Single());
			Assert.Equal("新库", Tree.Nodes[0].Nodes[0].Text);
		}

		[Fact]
		public void StoredChangesAreThereAfterARestart()
		{
			Select("空单位");
			Answer(Edit<Organization>(o => o.Name = "新所"));
			Click(Tree, "新建机构");
			Select("新所");
			Click(List, "警员");
			Answer(Edit<Fuzz>(f => { f.Name = "王五"; f.Sex = Sex.Female; }));
			Click(List, "新建资源");

			ModuleManager.Instance.Logout();
			// Clears the cache, so the view is rebuilt from what was written, as on a restart.
			XmlDatabase.FileName = DataFile;
			OpenManager();
			Select("新所");
			Click(List, "警员");
			// FuzzID was never set, so its cell is empty, and Female shows as 女.
			Assert.Equal(new[] { "王五", "", "女", "新所" }, Row(0));
		}

		[Fact]
		public void DeleteThatCannotWriteShowsAnErrorAndKeepsTheUnit()
		{
			File.Delete(DataFile);
			// A directory at the data file's path makes the write fail. XmlDatabase.Delete writes
			// before removing anything, so after the error box the unit is still in the tree and
			// still selected.
			Directory.CreateDirectory(DataFile);
			try
			{
				Select("空单位");
				Answer(Yes, Yes);
				Click(Tree, "删除机构");
				Assert.Equal(new[] { "空单位", "错误" }, Dialogs);
				Assert.Same(Node("空单位"), Tree.SelectedNode);
			}
			finally
			{
				// Removed in finally, so Dispose's File.Delete does not meet a directory.
				Directory.Delete(DataFile);
			}
		}
	}
}
