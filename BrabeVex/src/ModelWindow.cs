/*
 * The partial class behind a docked 3D scaffolding view turns left clicks in the view into a
 * selected cell and draws that selection as a bounding box in the view's display list. It routes
 * context-menu and toolbar commands to the selected cell, its bay, its level or the first
 * scaffolding of the active project. The selection itself lives in the main form's
 * boundingBoxSelection, and every menu handler reads the selected item's Tag as a Cell. The
 * context menu's Opening check for an empty selection is therefore what keeps those handlers from
 * running without a cell. After changing the model, the handlers call
 * Program.MainForm.UpdateProject(false). The view is initialised in the Shown handler, and its
 * device is disposed when the form closes.
 */
using System;
using System.Windows.Forms;
using BrabeVex.Geometry;
using BrabeVex.GraphicsSystem.Control;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.GraphicsSystem.SlimDX.Components;
using BrabeVex.Properties;
using Welrotix.UnitsOfMeasure;
using System.Drawing;
using Color = System.Drawing.Color;

namespace BrabeVex
{
  public partial class ModelWindow : ViewTab
  {
    /// <summary>
    /// Name of the display-list component definition that holds the selection box. SelectItem sets
    /// it and ClearSelection resets it to null.
    /// </summary>
    private string selectionComponentDefinitionName;

    public ModelWindow()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Runs four checks on the first scaffolding of the active project and adds one grid row per
    /// failed check, with its checkbox ticked. Each row is tagged 1 to 4 so that the matching
    /// repair can be chosen after the dialog closes. Without an active project it returns at once.
    /// </summary>
    private void CheckScaffolding()
    {
      if (Application.ProjectManager.ActiveProject == null) return;
      var scaffolding = Application.ProjectManager.ActiveProject.Scaffoldings[0];
      using var lForm = new ScaffoldingCheckForm();
      if (!scaffolding.CheckCrossBraces())
      {
        var row = lForm.dataGridView.Rows.Add("Il manque des diagonales. Il faut une diagonale sur chaque niveau toutes les 5 travées.", true);
        lForm.dataGridView.Rows[row].Tag = 1;
      }
      if (!scaffolding.CheckGuardRails())
      {
        var row = lForm.dataGridView.Rows.Add("Il manque des gardes-corps.", true);
        lForm.dataGridView.Rows[row].Tag = 2;
      }
      if (!scaffolding.CheckLadders())
      {
        var row = lForm.dataGridView.Rows.Add("Il manque des accès.", true);
        lForm.dataGridView.Rows[row].Tag = 3;
      }
      // CheckTies returns a collection, and any entry in it counts as missing ties.
      if (scaffolding.CheckTies().Count > 0)
      {
        var row = lForm.dataGridView.Rows.Add("Il manque des amarrages.", true);
        lForm.dataGridView.Rows[row].Tag = 4;
      }
      // The dialog appears only when at least one check failed, and Cancel applies no repair at
      // all.
      if (lForm.dataGridView.Rows.Count > 0)
      {
        if (lForm.ShowDialog() == DialogResult.Cancel) return;
        foreach (DataGridViewRow row in lForm.dataGridView.Rows)
        {
          // Only rows whose second column is still ticked are repaired, in grid order. Tag 1
          // places cross braces, 2 guard rails, 3 boards and ladders, and 4 ties.
          if ((bool)row.Cells[1].Value)
            switch ((int)row.Tag)
            {
              case 1:
                scaffolding.PlaceCrossBraces();
                break;
              case 2:
                scaffolding.PlaceGuardRails();
                break;
              case 3:
                scaffolding.PlaceBoardsAndLadders();
                break;
              case 4:
                scaffolding.PlaceTies();
                break;
            }
        }
      }
    }

    /// <summary>
    /// Removes the selection box from the display list and empties the shared selection. The caller
    /// is responsible for redrawing the view.
    /// </summary>
    public void ClearSelection()
    {
      view.DisplayList.RemoveComponentDefinition(selectionComponentDefinitionName);
      selectionComponentDefinitionName = null;
      Program.MainForm.boundingBoxSelection.Clear();
    }

    /// <summary>
    /// Cancels the menu when nothing is selected, otherwise shows or hides items to fit the
    /// selected cell. Level height appears only on a bottom cell, and the console menus only above
    /// the bottom. The width item matching the bay is ticked, so a 1.5 m bay ticks miBayWidth15.
    /// </summary>
    private void cmCell_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (Program.MainForm.boundingBoxSelection.SelectedItem.IsEmpty)
      {
        e.Cancel = true;
        return;
      }
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      // If the cell has no scaffolding, the bay and level delete items keep whatever visibility
      // they had at the previous opening. Bay delete needs more than one bay; level delete needs a
      // top cell and a level count other than one.
      if (cell.Scaffolding != null)
      {
        miBayDelete.Visible = cell.Scaffolding.Bays.Count > 1;
        miLevelDelete.Visible = cell.Scaffolding.Levels.Length != 1 && cell.IsTop;
      }
      miLevelHeight.Visible = cell.IsBottom;
      miBayWidth07.Checked = MathUtility.ApproximatelyEqual(cell.Bay.Width.Meter, 0.7m);
      miBayWidth10.Checked = MathUtility.ApproximatelyEqual(cell.Bay.Width.Meter, 1.0m);
      miBayWidth15.Checked = MathUtility.ApproximatelyEqual(cell.Bay.Width.Meter, 1.5m);
      miBayWidth20.Checked = MathUtility.ApproximatelyEqual(cell.Bay.Width.Meter, 2.0m);
      miBayWidth25.Checked = MathUtility.ApproximatelyEqual(cell.Bay.Width.Meter, 2.5m);
      miBayWidth30.Checked = MathUtility.ApproximatelyEqual(cell.Bay.Width.Meter, 3.0m);
      miLevelFacadeConsoles.Visible = miLevelStreetConsoles.Visible = !cell.IsBottom;
    }

    /// <summary>
    /// Does nothing without a selection. On OK it reruns the scaffolding checks before refreshing
    /// the project, so the repair dialog can appear after an edit.
    /// </summary>
    private void EditCell()
    {
      if (Program.MainForm.boundingBoxSelection.SelectedItem.IsEmpty) return;
      using (var lForm = new EditCellForm((Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag))
      {
        if (lForm.ShowDialog() == DialogResult.Cancel) return;
        CheckScaffolding();
        Program.MainForm.UpdateProject(false);
      }
    }

    /// <summary>
    /// The index is a position in the scaffolding's bay list. Left insert passes the cell's own bay
    /// index, and right insert passes that index plus one.
    /// </summary>
    private static void InsertBay(int index)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      cell.Bay.Scaffolding.InsertBay(index);
      Program.MainForm.UpdateProject(false);
    }

    private void miBayInsertLeft_Click(object sender, EventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      InsertBay(cell.Bay.Index);
    }

    private void miBayRemove_Click(object sender, EventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      cell.Scaffolding?.RemoveBayAt(cell.Bay.Index);
      Program.MainForm.UpdateProject(false);
    }

    /// <summary>
    /// The width is parsed from the last two characters of the item name, in tenths of a metre. For
    /// example, miBayWidth07 gives 7 / 10 = 0.7 m and miBayWidth25 gives 2.5 m. Items whose name
    /// does not end in two digits change nothing, so new items must follow this naming.
    /// </summary>
    private void miBayWidth_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      var widthItem = (ToolStripMenuItem)e.ClickedItem;
      int width;
      if (int.TryParse(widthItem.Name.Substring(widthItem.Name.Length - 2), out width))
      {
        cell.Bay.Width = Length.FromMeter((decimal)width / 10);
        Program.MainForm.UpdateProject(false);
      }
    }

    private void miCellEdit_Click(object sender, EventArgs e)
    {
      EditCell();
    }

    /// <summary>
    /// A bay with exactly two cells refuses removal. Otherwise a top cell is removed from its bay,
    /// and a lower cell with a board loses its board and guard rails. A lower cell without a board
    /// only gets a message and no project update.
    /// </summary>
    private void miCellRemove_Click(object sender, EventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      if (cell == null)
        return;
      if (cell.Bay.Cells.Count == 2)
      {
        MessageBox.Show(BrabeVexStrings.CanNotRemoveCell, BrabeVexStrings.CanBeDeleted, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      if (cell.IsTop)
        cell.Bay.RemoveCell(cell);
      else if (cell.Board != BoardType.None)
        cell.RemoveBoardAndGuardRails();
      else
      {
        MessageBox.Show(BrabeVexStrings.NoBoardsAndNoGuardRailsToDelete, BrabeVexStrings.NothingToDelete, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      Program.MainForm.UpdateProject(false);
    }

    private void miInsertBayRight_Click(object sender, EventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      InsertBay(cell.Bay.Index + 1);
    }

    private void miLaddersInsert_Click(object sender, EventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      cell.Bay.InsertLadders();
      Program.MainForm.UpdateProject(false);
    }

    private void miLaddersRemove_Click(object sender, EventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      cell.Bay.RemoveLadders();
      Program.MainForm.UpdateProject(false);
    }

    /// <summary>
    /// The level to remove is identified by the selected cell's board height in metres.
    /// </summary>
    private void miLevelDelete_Click(object sender, EventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      cell.Scaffolding?.RemoveLevel(cell.BoardZ.Meter);
      Program.MainForm.UpdateProject(false);
    }

    /// <summary>
    /// Every item other than the 40 and 70 cm ones, including "Aucune", maps to ConsoleType.None.
    /// That value is then applied to the frontage side of the cell's level.
    /// </summary>
    private void miLevelFacadeConsoles_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      var consoleType = ConsoleType.None;
      if (e.ClickedItem.Name == miLevelFacadeConsole40.Name)
        consoleType = ConsoleType.Width40;
      else if (e.ClickedItem.Name == miLevelFacadeConsole70.Name)
        consoleType = ConsoleType.Width70;
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      cell.Scaffolding?.PlaceConsolesOnLevel(cell.BoardZ.Meter, consoleType, FsSide.Frontage);
      Program.MainForm.UpdateProject(false);
    }

    /// <summary>
    /// The height is parsed from the last three characters of the item name as centimetres, so
    /// miLevelHeight150 gives 150 cm, that is 1.5 m. Levels[1] is taken as the current height. Each
    /// bay's MoveCells receives that height and the difference, for example 1.0 m to 1.5 m passes
    /// +0.5 m.
    /// </summary>
    private void miLevelHeight_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      var heightItem = (ToolStripMenuItem)e.ClickedItem;
      int height;
      if (int.TryParse(heightItem.Name.Substring(heightItem.Name.Length - 3), out height))
      {
        var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
        if (cell.Scaffolding != null)
        {
          var oldHeight = cell.Scaffolding.Levels[1];
          foreach (var bay in cell.Scaffolding.Bays)
            bay.MoveCells(oldHeight, Length.FromCentimeter(height).Meter - oldHeight);
        }
        Program.MainForm.UpdateProject(false);
      }
    }

    private void miLevelInsert_Click(object sender, EventArgs e)
    {
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      cell.Scaffolding?.AddLevel();
      Program.MainForm.UpdateProject(false);
    }

    /// <summary>
    /// Same mapping as the frontage handler, applied to the street side of the cell's level.
    /// </summary>
    private void miLevelStreetConsoles_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      var consoleType = ConsoleType.None;
      if (e.ClickedItem.Name == miLevelStreetConsole40.Name)
        consoleType = ConsoleType.Width40;
      else if (e.ClickedItem.Name == miLevelStreetConsole70.Name)
        consoleType = ConsoleType.Width70;
      var cell = (Cell)Program.MainForm.boundingBoxSelection.SelectedItem.Tag;
      if (cell.Scaffolding != null)
        cell.Scaffolding.PlaceConsolesOnLevel(cell.BoardZ.Meter, consoleType, FsSide.Street);
      Program.MainForm.UpdateProject(false);
    }

    /// <summary>
    /// Releases the view's graphics device when the window closes, and tolerates a missing view or
    /// device.
    /// </summary>
    private void ModelWindow_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      view?.Device?.Dispose();
    }

    /// <summary>
    /// Initialises the view using the vertex-processing and texture settings. On failure it writes
    /// the exception to the trace, shows the message and invalidates the view.
    /// </summary>
    private void ModelWindow_Shown(object sender, EventArgs e)
    {
      if (view != null)
      {
        try
        {
          view.Init(Settings.Default.HardwareVertexProcessing);
          view.DisplayList.ShowTextures = Settings.Default.ShowTextures;
        }
        catch (Exception ex)
        {
          System.Diagnostics.Trace.WriteLine(ex);
          MessageBox.Show(ex.Message, BrabeVexStrings.ErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
          view.Invalidate();
        }
      }
    }

    /// <summary>
    /// Clears any earlier selection, then casts a ray through the clicked pixel and asks the shared
    /// bounding-box selection for the hit item. A hit becomes the new selection. OnSelectCell fires
    /// in every case, passing null when nothing was hit, and the view is redrawn only if the
    /// selection changed.
    /// </summary>
    private void SelectAtPoint(Point point)
    {
      if (view.Viewport == null) return;
      var redrawNeeded = false;
      if (Program.MainForm.boundingBoxSelection.SelectedItem.Tag != null)
      {
        ClearSelection();
        redrawNeeded = true;
      }
      var ray = view.Viewport.MakeRay(point);
      var item = Program.MainForm.boundingBoxSelection.GetObject(ray);
      if (item.Tag != null)
      {
        SelectItem(item);
        redrawNeeded = true;
      }
      OnSelectCell?.Invoke((Cell)item.Tag);
      if (redrawNeeded)
        view.Invalidate();
    }

    /// <summary>
    /// Returns silently while the view has no device, that is before initialisation, and throws on
    /// an empty item. It does not remove an existing box, so callers clear the selection first.
    /// </summary>
    public void SelectItem(BoundingBoxSelectionItem item)
    {
      if (view.Viewport.DisplayList.Device == null) return;
      if (item.IsEmpty)
        throw new ApplicationException("L'élément sélectionné ne peut pas être vide.");
      var bb = new BoundingBox(item.BoundingBox);
      selectionComponentDefinitionName = bb.ComponentDefinitionName = "Sélection";
      bb.AddTo(view.Viewport.DisplayList);
      Program.MainForm.boundingBoxSelection.SelectedItem = item;
    }

    private void tdbDrawing_Click(object sender, EventArgs e)
    {
      Editor.ExecuteCommand(typeof(Commands.ChooseDrawings));
    }

    /// <summary>
    /// Each view button sets the camera and then zooms to extents so the whole model fits, followed
    /// by a repaint.
    /// </summary>
    private void tsbFront_Click(object sender, EventArgs e)
    {
      view.Viewport.Camera.FrontView();
      view.Viewport.ZoomExtents();
      view.Invalidate();
    }

    private void tsbGlobalOptions_Click(object sender, EventArgs e)
    {
      if (Application.ProjectManager.ActiveProject != null)
      {
        using (var lForm = new EditGlobalParamsForm(Application.ProjectManager.ActiveProject.Scaffoldings[0]))
        {
          if (lForm.ShowDialog(this) == DialogResult.Cancel) return;
          Program.MainForm.UpdateProject(false);
        }
      }
    }

    /// <summary>
    /// Makes the four mode buttons act as a radio group: the clicked button sets the view's mouse
    /// mode and stays checked, and the others are unchecked. Because the buttons use CheckOnClick,
    /// clicking the active one would otherwise uncheck it, so it is checked again here.
    /// </summary>
    private void tsbMode_Click(object sender, EventArgs e)
    {
      var button = (ToolStripButton)sender;
      if (button == tsbSelect)
      {
        view.MouseMode = MouseMode.None;
        tsbSelect.Checked = true;
      }
      else tsbSelect.Checked = false;
      if (button == tsbPan)
      {
        view.MouseMode = MouseMode.Pan;
        tsbPan.Checked = true;
      }
      else tsbPan.Checked = false;
      if (button == tsbOrbit)
      {
        view.MouseMode = MouseMode.Orbit;
        tsbOrbit.Checked = true;
      }
      else tsbOrbit.Checked = false;
      if (button == tsbZoomRealTime)
      {
        view.MouseMode = MouseMode.Zoom;
        tsbZoomRealTime.Checked = true;
      }
      else tsbZoomRealTime.Checked = false;
    }

    private void tsbSW_Click(object sender, EventArgs e)
    {
      view.Viewport.Camera.SWView();
      view.Viewport.ZoomExtents();
      view.Invalidate();
    }

    private void tsbZoomExtents_Click(object sender, EventArgs e)
    {
      view.Viewport.ZoomExtents();
      view.Invalidate();
    }

    private void tssLeft_Click(object sender, EventArgs e)
    {
      view.Viewport.Camera.LeftView();
      view.Viewport.ZoomExtents();
      view.Invalidate();
    }

    private void tssTop_Click(object sender, EventArgs e)
    {
      view.Viewport.Camera.TopView();
      view.Viewport.ZoomExtents();
      view.Invalidate();
    }

    /// <summary>
    /// In select mode, the MouseDown that comes before a double-click has already selected the cell
    /// under the pointer.
    /// </summary>
    private void view_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
        EditCell();
    }

    private void view_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      // In the other mouse modes the view handles the drag itself, so selection happens only in
      // select mode (MouseMode.None).
      if (view.MouseMode != MouseMode.None) return;
      SelectAtPoint(e.Location);
    }

    private void view_MouseEnter(object sender, EventArgs e)
    {
      Program.MainForm.DefaultStatusText = "Sélectionnez une maille et utilisez le menu contextuel (bouton droit de la souris) pour modifier votre échafaudage.";
    }

    /// <summary>
    /// Clears the visible status text when the pointer leaves the view.
    /// </summary>
    private void view_MouseLeave(object sender, EventArgs e)
    {
      Program.MainForm.tssStatus.Text = "";
    }

    /// <summary>
    /// Raised on each selection attempt from a click, with the hit cell or null.
    /// </summary>
    public event SelectCellEventHandler OnSelectCell;
  }
}
