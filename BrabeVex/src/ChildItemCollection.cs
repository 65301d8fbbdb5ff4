using System;
using System.Collections.ObjectModel;

namespace BrabeVex
{
	/// <summary>
	/// A list that keeps the parent of its items: adding or inserting an item sets its Parent to
	/// the owner, removing it clears it. XmlSerializer fills it through Add as a get-only
	/// collection.
	/// </summary>
	[Serializable]
	public class ChildItemCollection<TParent, TChild> : Collection<TChild>
		where TParent : class
		where TChild : class, IChildItem<TParent>
	{
		private readonly TParent owner;

		public ChildItemCollection()
		{
		}

		public ChildItemCollection(TParent owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, TChild item)
		{
			base.InsertItem(index, item);
			item.Parent = owner;
		}

		protected override void SetItem(int index, TChild item)
		{
			this[index].Parent = null;
			base.SetItem(index, item);
			item.Parent = owner;
		}

		protected override void RemoveItem(int index)
		{
			this[index].Parent = null;
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (TChild item in this)
				item.Parent = null;
			base.ClearItems();
		}
	}
}
