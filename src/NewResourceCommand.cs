/*
 * Adds a resource to the organization shown by the ResourceView that hosts the owning list,
 * building an OrgPopedom, Fuzz or ProwlCar to match the view's ShowType. Each new item joins the
 * organization's matching collection before DefaultItemEditor opens and is removed again unless
 * the dialog returns OK.
 */
using System.Windows.Forms;
using TORTAVIA.NetView.Module.Entity;
using TORTAVIA.NetView.Utility;
using TORTAVIA.NetView.AddIn;

namespace OrganizationManager
{
	/// <summary>
	/// Description of NewResourceCommand.
	/// </summary>
	public class NewResourceCommand : CatchedExceptionCommand
	{
		public NewResourceCommand()
		{
		}
		protected override void InternalRun()
		{
			if (this.Owner is ListView)
			{
				ListView list = this.Owner as ListView;
				// The list's Parent is cast to ResourceView, and its Organization is the owner of
				// whatever item is created.
				ResourceView view = list.Parent as ResourceView;
				if (view.ShowType == ShowType.Popedom)
				{
					OrgPopedom popedom = new OrgPopedom();
					popedom.ParentOrganization = view.Organization;
					view.Organization.Popedoms.Add(popedom);
					if (DefaultItemEditor.Show(popedom) != DialogResult.OK)
					{
						view.Organization.Popedoms.Remove(popedom);
					}
				}
				// Each test compares ShowType with a different member, so for one value at most
				// one branch runs; any other value creates nothing.
				if (view.ShowType == ShowType.Fuzz)
				{
					Fuzz fuzz = new Fuzz();
					fuzz.ParentOrganization = view.Organization;
					view.Organization.Fuzzs.Add(fuzz);
					if (DefaultItemEditor.Show(fuzz) != DialogResult.OK)
					{
						view.Organization.Fuzzs.Remove(fuzz);
					}
				}
				if (view.ShowType == ShowType.ProwlCar)
				{
					ProwlCar car = new ProwlCar();
					car.ParentOrganization = view.Organization;
					view.Organization.ProwlCars.Add(car);
					if (DefaultItemEditor.Show(car) != DialogResult.OK)
					{
						view.Organization.ProwlCars.Remove(car);
					}
				}
			}
		}
	}
}
