/*
 * Holds the views of one scaffolding behind the IList interface. Adding, inserting and removing
 * mark the project modified when one is reachable. Each removal raises ViewRemoved with the view
 * that was taken out. Replacing a view through the indexer does neither.
 */
using System.Collections.Generic;
namespace BrabeVex {
public class ViewManager : IList<View> {
public delegate void ViewEventHandler(object sender, ViewEventArgs e);
public event ViewEventHandler ViewRemoved;
private readonly List<View> views = new List<View>();
private readonly Scaffolding scaffolding;
public ViewManager(Scaffolding scaffolding) {
	this.scaffolding = scaffolding;
}
public IEnumerator<View> 		GetEnumerator() 							{ return ((IEnumerable<View>)views).GetEnumerator(); }
System.Collections.IEnumerator
System.Collections.IEnumerable.	GetEnumerator() 							{ return this.GetEnumerator();}
/// <summary>
/// Unlike the other mutators, this reads scaffolding.Project without checking scaffolding for null.
/// </summary>
public void 					Add(View item) 								{ views.Add(item); if(scaffolding.Project != null) scaffolding.Project.Modified = true;}
/// <summary>
/// Removes from the front one view at a time, so a separate ViewRemoved event is raised for every
/// view.
/// </summary>
public void 					Clear() 									{ while (views.Count > 0) { View view = views[0]; views.Remove(view); if(scaffolding != null && scaffolding.Project != null) scaffolding.Project.Modified = true; if(this.ViewRemoved != null) ViewRemoved(this, new ViewEventArgs{View = view}); } }
public bool 					Contains(View item) 						{ return views.Contains(item); }
public void 					CopyTo(View[] array, int arrayIndex) 		{ views.CopyTo(array, arrayIndex); }
/// <summary>
/// Returns false and raises nothing when the view is not in the list.
/// </summary>
public bool 					Remove(View item) 							{ if(views.Remove(item)) { if(scaffolding != null && scaffolding.Project != null) scaffolding.Project.Modified = true; if(this.ViewRemoved != null) ViewRemoved(this, new ViewEventArgs{View = item}); return true; } return false; }
public int 						Count 										{ get { return views.Count; } }
public bool 					IsReadOnly 									{ get { return false; } }
public int IndexOf(View item) { return views.IndexOf(item); }
public void Insert(int index, View item) { views.Insert(index, item); if(scaffolding != null && scaffolding.Project != null) scaffolding.Project.Modified = true; }
/// <summary>
/// Keeps a reference to the view before removing it, so the event can carry it.
/// </summary>
public void RemoveAt(int index) { View view = views[index]; views.RemoveAt(index); if(scaffolding != null && scaffolding.Project != null) scaffolding.Project.Modified = true; if(this.ViewRemoved != null) ViewRemoved(this, new ViewEventArgs{View = view}); }
public View this[int index] { get { return views[index]; } set { views[index] = value; } }
}
public class ViewEventArgs { public View View { get; internal set; } }
}
