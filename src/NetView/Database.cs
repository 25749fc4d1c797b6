using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using TORTAVIA.NetView.Module.Entity;

namespace TORTAVIA.NetView.Utility.Database
{
	/// <summary>
	/// The store: one XML data file holding the top-level units, each with its child units and
	/// resources nested in it. It is read when the units are first asked for and written whole on
	/// every create, update and delete.
	/// </summary>
	public static class XmlDatabase
	{
		private static string m_FileName = "OrganizationManager.xml";
		private static List<Organization> m_RootOrganizations;

		/// <summary>The data file; setting it makes the next access read the new file.</summary>
		public static string FileName
		{
			get { return m_FileName; }
			set
			{
				m_FileName = value;
				m_RootOrganizations = null;
			}
		}

		internal static List<Organization> RootOrganizations
		{
			get
			{
				if (m_RootOrganizations == null)
				{
					m_RootOrganizations = new List<Organization>();
					if (File.Exists(m_FileName))
					{
						foreach (XElement element in XDocument.Load(m_FileName).Root.Elements())
						{
							m_RootOrganizations.Add((Organization)ReadItem(element, null));
						}
					}
				}
				return m_RootOrganizations;
			}
		}

		private static BaseItem ReadItem(XElement element, Organization parent)
		{
			BaseItem item = (BaseItem)Activator.CreateInstance(typeof(BaseItem).Assembly.GetType(typeof(BaseItem).Namespace + "." + element.Name.LocalName));
			item.ParentOrganization = parent;
			foreach (XAttribute attribute in element.Attributes())
			{
				PropertyInfo property = item.GetType().GetProperty(attribute.Name.LocalName);
				property.SetValue(item, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value), null);
			}
			foreach (XElement child in element.Elements())
			{
				BaseItem childItem = ReadItem(child, (Organization)item);
				((Organization)item).ListOf(childItem).Add(childItem);
			}
			return item;
		}

		/// <summary>The stored items among items, leaving out skip, as elements.</summary>
		private static IEnumerable<XElement> WriteItems(IEnumerable<BaseItem> items, BaseItem skip)
		{
			foreach (BaseItem item in items.Where(i => i.ID.Length > 0 && i != skip))
			{
				XElement element = new XElement(item.GetType().Name);
				foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(item, new Attribute[] { BrowsableAttribute.Yes }))
				{
					element.SetAttributeValue(property.Name, property.Converter.ConvertToInvariantString(property.GetValue(item)));
				}
				Organization org = item as Organization;
				if (org != null)
				{
					element.Add(WriteItems(org.ChildOrganizations, skip), WriteItems(org.Popedoms, skip), WriteItems(org.Fuzzs, skip), WriteItems(org.ProwlCars, skip));
				}
				yield return element;
			}
		}

		private static void Write(BaseItem skip)
		{
			new XDocument(new XElement("Organizations", WriteItems(RootOrganizations, skip))).Save(m_FileName);
		}

		/// <summary>
		/// Stores a new or changed item. A new item gets a unique ID; a new unit whose parent is
		/// missing or unstored (the tree's placeholder root) becomes a top-level unit.
		/// </summary>
		public static void Save(BaseItem item)
		{
			if (item.ID.Length == 0)
			{
				item.ID = Guid.NewGuid().ToString("N");
			}
			Organization org = item as Organization;
			if (org != null && (org.ParentOrganization == null || org.ParentOrganization.ID.Length == 0) && !RootOrganizations.Contains(org))
			{
				RootOrganizations.Add(org);
			}
			Write(null);
		}

		/// <summary>
		/// Writes the store without item, then removes item from its parent's collection.
		/// </summary>
		public static void Delete(BaseItem item)
		{
			Write(item);
			RootOrganizations.Remove(item as Organization);
			if (item.ParentOrganization != null)
			{
				item.ParentOrganization.ListOf(item).Remove(item);
			}
		}
	}
}
