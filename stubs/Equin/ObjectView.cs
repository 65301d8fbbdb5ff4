// Stand-in for Equin.ApplicationFramework.ObjectView<T> (the library is not served):
// the wrapper a BindingListView<T> hands to bound controls, exposing the properties of T.
using System;
using System.ComponentModel;

namespace Equin.ApplicationFramework
{
	/// <summary>
	/// One item of a BindingListView: the wrapped object, described by the properties of T.
	/// </summary>
	public class ObjectView<T> : ICustomTypeDescriptor
	{
		internal readonly BindingListView<T> Parent;

		internal ObjectView(T obj, BindingListView<T> parent)
		{
			Object = obj;
			Parent = parent;
		}

		/// <summary>
		/// The wrapped object.
		/// </summary>
		public T Object { get; private set; }

		public override string ToString()
		{
			return Object == null ? "" : Object.ToString();
		}

		#region ICustomTypeDescriptor

		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(typeof(T)); }
		string ICustomTypeDescriptor.GetClassName() { return typeof(T).Name; }
		string ICustomTypeDescriptor.GetComponentName() { return null; }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return null; }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return null; }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return null; }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return EventDescriptorCollection.Empty; }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return Parent.GetItemProperties(null); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return Parent.GetItemProperties(null); }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }

		#endregion
	}

	/// <summary>
	/// A property of T read and written through the ObjectView that wraps the object.
	/// </summary>
	internal class ObjectViewPropertyDescriptor<T> : PropertyDescriptor
	{
		private readonly PropertyDescriptor inner;
		private readonly BindingListView<T> view;

		public ObjectViewPropertyDescriptor(PropertyDescriptor inner, BindingListView<T> view)
			: base(inner)
		{
			this.inner = inner;
			this.view = view;
		}

		internal PropertyDescriptor Inner { get { return inner; } }

		public override Type ComponentType { get { return typeof(ObjectView<T>); } }
		public override bool IsReadOnly { get { return inner.IsReadOnly; } }
		public override Type PropertyType { get { return inner.PropertyType; } }
		public override bool CanResetValue(object component) { return false; }
		public override void ResetValue(object component) { }
		public override bool ShouldSerializeValue(object component) { return false; }

		public override object GetValue(object component)
		{
			return inner.GetValue(Unwrap(component));
		}

		public override void SetValue(object component, object value)
		{
			inner.SetValue(Unwrap(component), value);
			var objectView = component as ObjectView<T>;
			if (objectView != null)
				view.OnItemChanged(objectView);
		}

		private static object Unwrap(object component)
		{
			var objectView = component as ObjectView<T>;
			return objectView != null ? (object)objectView.Object : component;
		}
	}
}
