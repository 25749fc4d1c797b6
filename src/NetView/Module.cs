/*
 * Carries item changes and the logout from the code that makes them to every view that subscribes.
 * DefaultItemEditor and BaseItem.Delete call the internal On methods after the store has been
 * written, and each raises the matching event with the item wrapped in ItemEventArgs. Logout
 * closes the views marked [LogoutClosed] before telling Logouted subscribers.
 */
using System;
using System.Linq;
using ICSharpCode.SharpDevelop.Gui;
using TORTAVIA.NetView.AddIn;
using TORTAVIA.NetView.Module.Entity;

namespace TORTAVIA.NetView.Module
{
	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(BaseItem item)
		{
			this.Item = item;
		}

		public BaseItem Item { get; private set; }
	}

	public class EntityEventArgs<T> : EventArgs
	{
		public EntityEventArgs(T entity)
		{
			this.Entity = entity;
		}

		public T Entity { get; private set; }
	}

	/// <summary>
	/// Tells every view of the items that are created, updated and deleted, and of the logout.
	/// </summary>
	public class ModuleManager
	{
		/// <summary>
		/// Views subscribe here and must unsubscribe when disposed, as AbstractTreeViewControl
		/// does; otherwise this static instance keeps them reachable and they go on reacting to
		/// changes.
		/// </summary>
		public static readonly ModuleManager Instance = new ModuleManager();

		public event EventHandler<ItemEventArgs> ItemCreated;
		public event EventHandler<ItemEventArgs> ItemUpdated;
		public event EventHandler<ItemEventArgs> ItemDeleted;
		public event EventHandler<EventArgs> Logouted;

		internal void OnItemCreated(BaseItem item)
		{
			Raise(ItemCreated, item);
		}

		internal void OnItemUpdated(BaseItem item)
		{
			Raise(ItemUpdated, item);
		}

		internal void OnItemDeleted(BaseItem item)
		{
			Raise(ItemDeleted, item);
		}

		private void Raise(EventHandler<ItemEventArgs> handler, BaseItem item)
		{
			// With no subscriber the event field is null, so nothing is raised and no
			// ItemEventArgs is built.
			if (handler != null)
			{
				handler(this, new ItemEventArgs(item));
			}
		}

		/// <summary>
		/// Closes every open view whose class carries [LogoutClosed], then raises Logouted.
		/// </summary>
		public void Logout()
		{
			// ToArray copies the views first because CloseWindow removes each one from
			// ViewContentCollection, and changing a List while enumerating it throws.
			foreach (IViewContent content in WorkbenchSingleton.Workbench.ViewContentCollection.ToArray())
			{
				// With inherit true, a subclass of a marked class is closed too.
				if (content.GetType().IsDefined(typeof(LogoutClosedAttribute), true))
				{
					content.WorkbenchWindow.CloseWindow();
				}
			}
			if (Logouted != null)
			{
				Logouted(this, EventArgs.Empty);
			}
		}
	}
}
