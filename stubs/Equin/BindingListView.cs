// Stand-in for Equin.ApplicationFramework.BindingListView<T> (the library is not served):
// a sortable, bindable view over an IList<T>, with the members BrabeVex uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Equin.ApplicationFramework
{
	/// <summary>
	/// A view of a list of T that a DataGridView can bind to, showing the columns of T.
	/// Each item is an ObjectView&lt;T&gt;; the source list is not changed by sorting.
	/// </summary>
	public class BindingListView<T> : IBindingList, ITypedList
	{
		private readonly IList<T> sourceList;
		private readonly List<ObjectView<T>> items = new List<ObjectView<T>>();
		private PropertyDescriptorCollection itemProperties;
		private List<KeyValuePair<PropertyDescriptor, ListSortDirection>> sort = new List<KeyValuePair<PropertyDescriptor, ListSortDirection>>();

		public BindingListView(IList<T> list)
		{
			if (list == null)
				throw new ArgumentNullException("list");
			sourceList = list;
			Build();
		}

		public event ListChangedEventHandler ListChanged;

		/// <summary>
		/// Sorts the view by a list of properties, e.g. "Name ASC, Price DESC".
		/// </summary>
		public void ApplySort(string sortExpression)
		{
			var newSort = new List<KeyValuePair<PropertyDescriptor, ListSortDirection>>();
			if (!string.IsNullOrEmpty(sortExpression))
			{
				foreach (string part in sortExpression.Split(','))
				{
					string[] words = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0)
						continue;
					PropertyDescriptor property = GetItemProperties(null).Find(words[0], true);
					if (property == null)
						throw new ArgumentException("Propriété inconnue : " + words[0], "sortExpression");
					ListSortDirection direction = words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)
						? ListSortDirection.Descending
						: ListSortDirection.Ascending;
					newSort.Add(new KeyValuePair<PropertyDescriptor, ListSortDirection>(property, direction));
				}
			}
			sort = newSort;
			Build();
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Reads the source list again (items added or removed there) and sorts it.
		/// </summary>
		public void Refresh()
		{
			Build();
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		internal void OnItemChanged(ObjectView<T> item)
		{
			int index = items.IndexOf(item);
			if (index >= 0)
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
		}

		protected virtual void OnListChanged(ListChangedEventArgs e)
		{
			ListChangedEventHandler handler = ListChanged;
			if (handler != null)
				handler(this, e);
		}

		private void Build()
		{
			// Wraps the source items anew on each call, and the source is read only here. The
			// library follows the ListChanged events of a source that implements IBindingList;
			// this stub does not, so items added to or removed from the source appear only after
			// Refresh or a new sort.
			IEnumerable<ObjectView<T>> views = sourceList.Select(o => new ObjectView<T>(o, this)).ToList();
			IOrderedEnumerable<ObjectView<T>> ordered = null;
			foreach (KeyValuePair<PropertyDescriptor, ListSortDirection> key in sort)
			{
				PropertyDescriptor property = key.Key;
				Func<ObjectView<T>, object> selector = v => property.GetValue(v);
				if (ordered == null)
					ordered = key.Value == ListSortDirection.Ascending
						? views.OrderBy(selector, Comparer<object>.Default)
						: views.OrderByDescending(selector, Comparer<object>.Default);
				else
					ordered = key.Value == ListSortDirection.Ascending
						? ordered.ThenBy(selector, Comparer<object>.Default)
						: ordered.ThenByDescending(selector, Comparer<object>.Default);
			}
			items.Clear();
			items.AddRange(ordered ?? views);
		}

		#region ITypedList

		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			if (itemProperties == null)
			{
				var properties = new List<PropertyDescriptor>();
				foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(typeof(T)))
					properties.Add(new ObjectViewPropertyDescriptor<T>(property, this));
				itemProperties = new PropertyDescriptorCollection(properties.ToArray(), true);
			}
			return itemProperties;
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			return typeof(T).Name;
		}

		#endregion

		#region IBindingList

		public bool AllowEdit { get { return true; } }
		public bool AllowNew { get { return false; } }
		public bool AllowRemove { get { return false; } }
		public bool IsSorted { get { return sort.Count > 0; } }
		public ListSortDirection SortDirection { get { return sort.Count > 0 ? sort[0].Value : ListSortDirection.Ascending; } }
		public PropertyDescriptor SortProperty { get { return sort.Count > 0 ? sort[0].Key : null; } }
		public bool SupportsChangeNotification { get { return true; } }
		public bool SupportsSearching { get { return true; } }
		public bool SupportsSorting { get { return true; } }

		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			if (!(property is ObjectViewPropertyDescriptor<T>))
				property = GetItemProperties(null).Find(property.Name, false);
			sort = new List<KeyValuePair<PropertyDescriptor, ListSortDirection>> { new KeyValuePair<PropertyDescriptor, ListSortDirection>(property, direction) };
			Build();
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		public void RemoveSort()
		{
			sort.Clear();
			Build();
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		public int Find(PropertyDescriptor property, object key)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (Equals(property.GetValue(items[i]), key))
					return i;
			}
			return -1;
		}

		public object AddNew() { throw new NotSupportedException(); }
		public void AddIndex(PropertyDescriptor property) { }
		public void RemoveIndex(PropertyDescriptor property) { }

		#endregion

		#region IList

		public ObjectView<T> this[int index] { get { return items[index]; } }
		object IList.this[int index] { get { return items[index]; } set { throw new NotSupportedException(); } }
		public int Count { get { return items.Count; } }
		public bool IsFixedSize { get { return true; } }
		public bool IsReadOnly { get { return false; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }

		public bool Contains(object value) { return items.Contains(value as ObjectView<T>); }
		public int IndexOf(object value) { return items.IndexOf(value as ObjectView<T>); }
		public void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		int IList.Add(object value) { throw new NotSupportedException(); }
		void IList.Clear() { throw new NotSupportedException(); }
		void IList.Insert(int index, object value) { throw new NotSupportedException(); }
		void IList.Remove(object value) { throw new NotSupportedException(); }
		void IList.RemoveAt(int index) { throw new NotSupportedException(); }

		#endregion
	}
}
