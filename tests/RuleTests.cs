/*
 * Checks the rules the commands rest on: the delete and property condition evaluators, which list
 * button is disabled, how a unit rename reaches officer and car rows, the XML store's read-back
 * and save, and how a failed write is reported. The UI tests drive the tree and list through
 * helpers inherited from Harness, such as Select, Click, Answer and Wait.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility.Database;
using Xunit;

namespace OrganizationManager.Tests
{
	/// <summary>The rules and branches that the jobs rest on.</summary>
	public class RuleTests : Harness
	{
		/// <summary>
		/// Puts the selection on a child of the "top" node, so the evaluators see a non-root item
		/// carrying the given tag.
		/// </summary>
		static TreeView TreeWith(object tag)
		{
			TreeView tree = new TreeView();
			tree.Nodes.Add("top");
			tree.SelectedNode = tree.Nodes[0].Nodes.Add("unit");
			tree.SelectedNode.Tag = tag;
			return tree;
		}

		[Theory]
		[InlineData("child")]
		[InlineData("popedom")]
		[InlineData("fuzz")]
		[InlineData("car")]
		[InlineData("root")]
		public void UnitWithContentsOrEmptyIdCannotBeDeleted(string content)
		{
			// The "root" case gets an empty ID, and the first assert is skipped for it; every
			// other case starts with ID "7" and empty collections, which must be deletable.
			Organization org = new Organization { ID = content == "root" ? "" : "7" };
			DeleteOrganizationConditionEvaluator evaluator = new DeleteOrganizationConditionEvaluator();
			Assert.True(content == "root" || evaluator.IsValid(TreeWith(org), null));
			// Adding a single child unit, popedom, fuzz or car is enough to block deletion, while
			// "root" adds nothing and is still refused because of its empty ID.
			switch (content)
			{
				case "child": org.ChildOrganizations.Add(new Organization()); break;
				case "popedom": org.Popedoms.Add(new OrgPopedom()); break;
				case "fuzz": org.Fuzzs.Add(new Fuzz()); break;
				case "car": org.ProwlCars.Add(new ProwlCar()); break;
			}
			Assert.False(evaluator.IsValid(TreeWith(org), null));
		}

		[Fact]
		public void PropertyNeedsASelectedItemThatIsNotTheRootNode()
		{
			ShowResourcePropertyConditionEvaluator evaluator = new ShowResourcePropertyConditionEvaluator();
			TreeView tree = TreeWith(new Organization());
			Assert.True(evaluator.IsValid(tree, null));
			// A cleared selection, a tag that is not an Organization, and a sender that is not a
			// TreeView must each be rejected.
			tree.SelectedNode = null;
			Assert.False(evaluator.IsValid(tree, null));
			Assert.False(evaluator.IsValid(TreeWith("not an item"), null));
			Assert.False(evaluator.IsValid(new ListView(), null));
		}

		[Theory]
		[InlineData("辖区")]
		[InlineData("警员")]
		public void OnlyTheShownKindIsDisabled(string kind)
		{
			Select("市局");
			// 辖区 is reached by clicking 座驾 first; 警员 is clicked directly.
			foreach (string step in kind == "辖区" ? new[] { "座驾", kind } : new[] { kind })
			{
				Click(List, step);
				Wait();
			}
			foreach (string other in new[] { "辖区", "警员", "座驾" })
			{
				// Each button is enabled exactly when it is not the kind clicked last.
				Assert.Equal(other != kind, Button(List, other).Enabled);
			}
		}

		[Theory]
		[InlineData("警员", "东区分局", "李四")]
		[InlineData("座驾", "西区分局", "京A004")]
		public void RenamedUnitRewritesTheUnitCellOfOfficersAndCars(string kind, string unit, string row)
		{
			Select(unit);
			Click(List, kind);
			Answer(Edit<Organization>(o => o.Name = "改名"));
			Click(Tree, "机构属性");
			// Column 0 still holds the row's own key, and column 3 must show the new unit name.
			Assert.Equal(row, Row(0)[0]);
			Assert.Equal("改名", Row(0)[3]);
		}

		[Fact]
		public void StoreReadsBackNestedUnitsAndEachKindAndWritesOnlyStoredItems()
		{
			Organization city = Organization.RootOrganizations[0];
			Organization east = city.ChildOrganizations[0];
			Assert.Equal("街道", east.ChildOrganizations[0].Popedoms[0].Name);
			Assert.Same(east, east.ChildOrganizations[0].ParentOrganization);
			Assert.Equal(Sex.Female, east.Fuzzs[0].Sex);
			ProwlCar car = city.ChildOrganizations[1].ProwlCars[0];
			Assert.Equal(new[] { "京A004", "大众", "轿车" }, new[] { car.CarID, car.Brand, car.Type });

			// This popedom stays in memory only, so it must not come back after the reload.
			east.Popedoms.Add(new OrgPopedom { Name = "未存", ParentOrganization = east });
			OrgPopedom stored = new OrgPopedom { Name = "已存", Description = "描述", ParentOrganization = east };
			east.Popedoms.Add(stored);
			XmlDatabase.Save(stored);
			// Resetting FileName and reading RootOrganizations again must give 东区 and 已存 only,
			// with ID and Description kept.
			XmlDatabase.FileName = DataFile;
			east = Organization.RootOrganizations[0].ChildOrganizations[0];
			Assert.Equal(new[] { "东区", "已存" }, east.Popedoms.Select(p => p.Name));
			Assert.Equal(stored.ID, east.Popedoms[1].ID);
			Assert.Equal("描述", east.Popedoms[1].Description);
		}

		[Fact]
		public void CommandErrorIsShownAsAnErrorMessage()
		{
			Select("市局");
			SelectRow(0);
			Wait();
			// A directory put in place of the data file makes the save fail; the finally block
			// removes it again.
			File.Delete(DataFile);
			Directory.CreateDirectory(DataFile);
			try
			{
				Answer(Edit<OrgPopedom>(p => p.Name = "写不了"), Yes);
				Click(List, "资源属性");
				// The property dialog comes first, then the error message.
				Assert.Equal(new[] { "属性", "错误" }, Dialogs);
			}
			finally
			{
				Directory.Delete(DataFile);
			}
		}
	}
}
