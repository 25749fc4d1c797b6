/*
 * Shared setup for the UI tests. The static constructor loads the add-in and shows the workbench
 * once per run. Each test instance writes Seed into a fresh temporary file, points XmlDatabase at
 * it and opens the manager from the main menu. ShowDialog blocks the test thread, so a Windows
 * Forms timer, which still ticks inside the modal loop, applies the queued Answer steps to the
 * open modal form. Helpers find nodes, rows and toolbar buttons by their text, and Stored reads
 * the file back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using OrganizationManager;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OrganizationManager.Tests
{
	/// <summary>
	/// Each test gets its own data file, opens the manager through the main menu of the workbench
	/// stand-in, and logs out at the end. Dialogs are answered as a user would, by a timer.
	/// </summary>
	public abstract class Harness : IDisposable
	{
		/// <summary>
		/// Two top-level units: 市局, with a three-level subtree holding popedoms, officers and a
		/// car, and the empty 空单位. Each item has an ID, so tests can check where a change was
		/// stored.
		/// </summary>
		protected const string Seed = @"<Organizations>
  <Organization ID='1' Name='市局'>
    <Organization ID='2' Name='东区分局'>
      <Organization ID='3' Name='东区派出所'><OrgPopedom ID='p3' Name='街道' /></Organization>
      <OrgPopedom ID='p2' Name='东区' />
      <Fuzz ID='f2' Name='李四' FuzzID='002' Sex='Female' />
    </Organization>
    <Organization ID='4' Name='西区分局'>
      <OrgPopedom ID='p4' Name='西区' />
      <ProwlCar ID='c4' CarID='京A004' Brand='大众' Type='轿车' />
    </Organization>
    <OrgPopedom ID='p1' Name='市中心' />
    <Fuzz ID='f1' Name='张三' FuzzID='001' Sex='Male' />
  </Organization>
  <Organization ID='5' Name='空单位' />
</Organizations>";

		static Harness()
		{
			// Runs once per process because AddInTree.Load appends to static tables; a second load
			// would add every codon again.
			AddInTree.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OrganizationManager.addin"));
			WorkbenchSingleton.Workbench.Show();
		}

		protected readonly string DataFile = Path.GetTempFileName();
		private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
		protected readonly List<string> Dialogs = new List<string>();
		private readonly Timer timer = new Timer { Interval = 50 };

		protected Harness()
		{
			File.WriteAllText(DataFile, Seed);
			// The setter drops the cached units, so the next read comes from this test's file.
			XmlDatabase.FileName = DataFile;
			timer.Tick += delegate
			{
				// The most recently opened modal form is answered. A step is taken only while a
				// dialog is open, so answers queued before a click wait for the dialog it opens.
				// The title is recorded first, so tests can check which dialogs appeared and in
				// what order.
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (dialog != null && answers.Count > 0)
				{
					Dialogs.Add(dialog.Text);
					answers.Dequeue()(dialog);
				}
			};
			timer.Start();
			OpenManager();
		}

		public void Dispose()
		{
			timer.Dispose();
			// Closes the manager's view, so the next test's OpenManager builds a new one from its
			// own file.
			ModuleManager.Instance.Logout();
			File.Delete(DataFile);
		}

		protected static void OpenManager()
		{
			MenuItem("公安资源管理").PerformClick();
			// Pumps the messages queued by the click before the test inspects the view.
			Application.DoEvents();
		}

		protected static ToolStripMenuItem MenuItem(string text)
		{
			// Searches only the items of each top-level menu; Single fails the test if the label
			// is missing or appears twice.
			return WorkbenchSingleton.Workbench.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripMenuItem>()).Single(i => i.Text == text);
		}

		protected static TreeView Tree
		{
			get { return OrganizationViewContent.Instance.TreeView; }
		}

		protected static ListView List
		{
			get { return OrganizationViewContent.Instance.ListView; }
		}

		protected static TreeNode Node(string name)
		{
			// Single makes a missing or repeated name fail, so the names that tests use must be
			// unique in the tree.
			return Nodes(Tree.Nodes).Single(n => n.Text == name);
		}

		protected static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			// Depth-first, with each node listed before its children.
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
		}

		protected static void Select(string name)
		{
			Tree.SelectedNode = Node(name);
		}

		protected static void SelectRow(int index)
		{
			// Clearing first leaves exactly one row selected.
			List.SelectedIndices.Clear();
			List.Items[index].Selected = true;
		}

		/// <summary>The toolbar button with this label in the tree's or the list's toolbars.</summary>
		protected static ToolStripItem Button(Control owner, string text)
		{
			// Looks among the ToolStrips that sit beside owner in its parent control.
			return owner.Parent.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == text);
		}

		protected static void Click(Control owner, string text)
		{
			ToolStripItem item = Button(owner, text);
			// A disabled item ignores PerformClick, so the test fails loudly instead.
			Assert.True(item.Enabled, text + " is disabled");
			item.PerformClick();
		}

		/// <summary>The next dialogs that open are handled by these steps, in order.</summary>
		protected void Answer(params Action<Form>[] steps)
		{
			foreach (Action<Form> step in steps)
			{
				answers.Enqueue(step);
			}
		}

		/// <summary>
		/// These press the form's AcceptButton or CancelButton, so they work on any dialog that
		/// sets both.
		/// </summary>
		protected static Action<Form> Yes = f => f.AcceptButton.PerformClick();
		protected static Action<Form> No = f => f.CancelButton.PerformClick();

		/// <summary>Sets a value of the edited item, then presses OK or Cancel.</summary>
		protected static Action<Form> Edit<T>(Action<T> change, bool ok = true)
		{
			return f =>
			{
				// SelectedObject is the edited item itself, so the change is made on the live
				// object.
				change((T)f.Controls.OfType<PropertyGrid>().Single().SelectedObject);
				(ok ? f.AcceptButton : f.CancelButton).PerformClick();
			};
		}

		/// <summary>Pumps messages long enough for the resource view's 0.5 s toolbar timer.</summary>
		protected static void Wait()
		{
			// 700 ms leaves a margin over the timer's period; the DoEvents calls in the loop are
			// what let the timer tick on this thread.
			DateTime end = DateTime.Now.AddMilliseconds(700);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
			}
		}

		protected static string[] Row(int index)
		{
			// Returns every cell, e.g. {"东区", "p2", "东区分局"} for row 1 after 市局 is selected.
			return List.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		protected static string[] Column(int index)
		{
			return List.Items.Cast<ListViewItem>().Select(i => i.SubItems[index].Text).ToArray();
		}

		protected XElement Stored(string name)
		{
			// Null when no element has that Name; SingleOrDefault throws if two stored items share
			// it.
			return XDocument.Load(DataFile).Descendants().SingleOrDefault(e => (string)e.Attribute("Name") == name);
		}
	}
}
