using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Utility.Database;

namespace TORTAVIA.NetView.Module.Entity
{
	/// <summary>
	/// An item of the store. Its ID is empty until the item is first stored.
	/// </summary>
	public abstract class BaseItem
	{
		private string m_ID = "";
		private string m_Name = "";

		[ReadOnly(true)]
		public string ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

		[DisplayName("名称")]
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>The unit that holds this item; null for a top-level unit read from the store.</summary>
		[Browsable(false)]
		public Organization ParentOrganization { get; set; }

		/// <summary>
		/// Removes the item from the store and from its parent's collection, then raises
		/// ItemDeleted. A store that cannot be written throws and leaves the item in place.
		/// </summary>
		public void Delete()
		{
			XmlDatabase.Delete(this);
			ModuleManager.Instance.OnItemDeleted(this);
		}
	}

	public enum Sex
	{
		Male,
		Female
	}

	/// <summary>
	/// 组织机构
	/// </summary>
	public class Organization : BaseItem
	{
		private List<Organization> m_ChildOrganizations = new List<Organization>();
		private List<OrgPopedom> m_Popedoms = new List<OrgPopedom>();
		private List<ProwlCar> m_ProwlCars = new List<ProwlCar>();
		private List<Fuzz> m_Fuzzs = new List<Fuzz>();

		/// <summary>The stored units that have no parent unit.</summary>
		public static List<Organization> RootOrganizations
		{
			get { return XmlDatabase.RootOrganizations; }
		}

		[Browsable(false)]
		public List<Organization> ChildOrganizations
		{
			get { return m_ChildOrganizations; }
		}

		[Browsable(false)]
		public List<OrgPopedom> Popedoms
		{
			get { return m_Popedoms; }
		}

		[Browsable(false)]
		public List<ProwlCar> ProwlCars
		{
			get { return m_ProwlCars; }
		}

		[Browsable(false)]
		public List<Fuzz> Fuzzs
		{
			get { return m_Fuzzs; }
		}

		/// <summary>The collection of this unit that holds items of item's kind.</summary>
		internal IList ListOf(BaseItem item)
		{
			if (item is Organization)
			{
				return m_ChildOrganizations;
			}
			if (item is OrgPopedom)
			{
				return m_Popedoms;
			}
			if (item is Fuzz)
			{
				return m_Fuzzs;
			}
			return m_ProwlCars;
		}
	}

	/// <summary>
	/// 辖区
	/// </summary>
	public class OrgPopedom : BaseItem
	{
		[DisplayName("描述")]
		public string Description { get; set; }
	}

	/// <summary>
	/// 警员
	/// </summary>
	public class Fuzz : BaseItem
	{
		[DisplayName("警员ID")]
		public string FuzzID { get; set; }

		[DisplayName("性别")]
		public Sex Sex { get; set; }
	}

	/// <summary>
	/// 座驾
	/// </summary>
	public class ProwlCar : BaseItem
	{
		[DisplayName("车牌号")]
		public string CarID { get; set; }

		[DisplayName("车品牌")]
		public string Brand { get; set; }

		[DisplayName("车类型")]
		public string Type { get; set; }
	}
}
