/*
 * Three commands switch the ResourceView that hosts the owning list to Popedom, Fuzz or ProwlCar
 * display by setting its ShowType; they differ only in the value they set.
 */
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Utility.Database;
using TORTAVIA.NetView.Utility;
using TORTAVIA.NetView.AddIn;

namespace OrganizationManager
{
	/// <summary>
	/// Description of ShowPopedomCommand.
	/// </summary>
	public class ShowPopedomCommand : CatchedExceptionCommand
	{
		public ShowPopedomCommand()
		{
		}
		protected override void InternalRun()
		{
			if (this.Owner is ListView)
			{
				ListView list = this.Owner as ListView;
				// The list's Parent is cast to ResourceView, and NewResourceCommand and the
				// matching condition evaluators read the ShowType set here.
				ResourceView view = list.Parent as ResourceView;
				view.ShowType = ShowType.Popedom;
			}
		}
	}

	/// <summary>
	/// Same steps as ShowPopedomCommand, selecting Fuzz.
	/// </summary>
	public class ShowFuzzCommand : CatchedExceptionCommand
	{
		public ShowFuzzCommand() { }
		protected override void InternalRun()
		{
			if (this.Owner is ListView)
			{
				ListView list = this.Owner as ListView;
				ResourceView view = list.Parent as ResourceView;
				view.ShowType = ShowType.Fuzz;
			}
		}
	}

	/// <summary>
	/// Same steps as ShowPopedomCommand, selecting ProwlCar.
	/// </summary>
	public class ShowProwlCarCommand : CatchedExceptionCommand
	{
		public ShowProwlCarCommand() { }
		protected override void InternalRun()
		{
			if (this.Owner is ListView)
			{
				ListView list = this.Owner as ListView;
				ResourceView view = list.Parent as ResourceView;
				view.ShowType = ShowType.ProwlCar;
			}
		}
	}
}
