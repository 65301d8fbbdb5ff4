/*
 * Lets the user choose which views of the project's first scaffolding get drawings, and the paper
 * size for them. On load, the available list gets the fixed views plus one section per bay side
 * and per level; any view whose name is already in the scaffolding's views is left out, since
 * those fill the to-generate list instead. Buttons and double-clicks move views between the two
 * lists. The project changes only when the dialog closes with a result other than Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrabeVex
{
  public partial class ChooseDrawingsForm : Form
  {
    readonly Project project;

    public ChooseDrawingsForm(Project project)
    {
      InitializeComponent();
      this.project = project;
    }

    private void ChooseDrawingsForm_Load(object sender, EventArgs e)
    {
      // The combo index is the PaperSizes value cast to int, so the enum order must match the
      // order of the combo's items.
      this.cbPaperSizes.SelectedIndex = (int)project.DrawingsPaperSize;

      this.lbxAvailableViews.BeginUpdate();

      AddView(View.CreateFront());
      AddView(View.CreateTop());
      AddView(View.CreateLeft());
      AddView(View.Create3D());

      // Needs at least one scaffolding, and only the first one is ever read or written.
      for (int i = 0; i < project.Scaffoldings[0].BaysSides.Count; i++)
      {
        AddView(View.CreateBaySideSection(i));
      }

      decimal[] levels = project.Scaffoldings[0].Levels;
      for (int i = 0; i < levels.Length; i++)
      {
        AddView(View.CreateLevelSection(i, levels[i]));
      }

      this.lbxAvailableViews.EndUpdate();

      this.lbxViewsToGenerate.BeginUpdate();
      foreach (View view in project.Scaffoldings[0].Views)
        this.lbxViewsToGenerate.Items.Add(view);
      this.lbxViewsToGenerate.EndUpdate();
    }

    /// <summary>
    /// Duplicates are found by Name, not by reference, because the views made here are new objects.
    /// </summary>
    private void AddView(View view)
    {
      foreach (View v in project.Scaffoldings[0].Views)
      {
        if (v.Name == view.Name)
          return;
      }

      this.lbxAvailableViews.Items.Add(view);
    }

    private void ChooseDrawingsForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // On Cancel the paper size and the views are left exactly as they were.
      if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
        return;
      project.DrawingsPaperSize = (PaperSizes)this.cbPaperSizes.SelectedIndex;

      #region Views
      // The stored list is replaced as a whole, so its order becomes the order shown in the
      // to-generate list.
      project.Scaffoldings[0].Views.Clear();
      foreach (View view in this.lbxViewsToGenerate.Items)
        project.Scaffoldings[0].Views.Add(view);
      #endregion
    }

    private void MoveViews(ListBox from, ListBox to)
    {
      from.BeginUpdate();
      to.BeginUpdate();

      // The loop walks backwards so that removals do not shift the items still to visit. Each view
      // is inserted at index 0, so the moved block keeps its order: selected A, B, C goes in as C,
      // then B, then A, giving A, B, C at the top.
      for (int i = from.SelectedItems.Count - 1; i >= 0; i--)
      {
        View view = (View)from.SelectedItems[i];
        to.Items.Insert(0, view);
        from.Items.Remove(view);
      }

      from.EndUpdate();
      to.EndUpdate();
    }

    private void Include(object sender, EventArgs e)
    {
      MoveViews(this.lbxAvailableViews, this.lbxViewsToGenerate);
    }

    private void Exclude(object sender, EventArgs e)
    {
      MoveViews(this.lbxViewsToGenerate, this.lbxAvailableViews);
    }

    private void MoveAllViews(ListBox from, ListBox to)
    {
      from.BeginUpdate();
      to.BeginUpdate();

      for (int i = from.Items.Count - 1; i >= 0; i--)
      {
        View view = (View)from.Items[i];
        to.Items.Insert(0, view);
        from.Items.Remove(view);
      }

      from.EndUpdate();
      to.EndUpdate();
    }

    private void btIncludeAll_Click(object sender, EventArgs e)
    {
      MoveAllViews(this.lbxAvailableViews, this.lbxViewsToGenerate);
    }

    private void btExcludeAll_Click(object sender, EventArgs e)
    {
      MoveAllViews(this.lbxViewsToGenerate, this.lbxAvailableViews);
    }

    private void DrawItem(object sender, DrawItemEventArgs e)
    {
      if (e.Index < 0)
        return;

      e.DrawBackground();
      e.DrawFocusRectangle();

      ListBox list = (ListBox)sender;
      View view = (View)list.Items[e.Index];
      Image image;
      // Both indices at -1 marks a fixed view, whose icon is found by name; a name with no
      // matching key gives a null image, and then no icon is drawn.
      if (view.BaySideIndex == -1 && view.Level == -1)
      {
        switch (view.Name)
        {
          case "Street side":
            image = this.ilViews.Images["front.png"];
            break;
          case "Wall side":
            image = this.ilViews.Images["back.png"];
            break;
          default:
            image = this.ilViews.Images[view.Name.ToLower() + ".png"];
            break;
        }
      }
      else
        if (view.BaySideIndex >= 0)
        {
          image = this.ilViews.Images["section.png"];
        }
        else
        {
          image = this.ilViews.Images["top-section.png"];
        }

      if (image != null)
      e.Graphics.DrawImage(image, e.Bounds.Left + 2, e.Bounds.Top + 2);

      using StringFormat format = new StringFormat();
      using SolidBrush brush = new SolidBrush(e.ForeColor);
      format.LineAlignment = StringAlignment.Center;
      // The text starts right of the icon. The Top + 10 offset with centred alignment places it
      // mid-row in the 20-pixel height set by MeasureItem.
      e.Graphics.DrawString(list.Items[e.Index].ToString(), e.Font, brush, e.Bounds.Left + 20, e.Bounds.Top + 10, format);

    }

    private void MeasureItem(object sender, MeasureItemEventArgs e)
    {
      // A fixed height for every row, which the offsets in DrawItem rely on.
      e.ItemHeight = 20;
    }
  }
}
