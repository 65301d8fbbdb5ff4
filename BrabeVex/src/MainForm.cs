/*
 * Manages the active project's life in the main window: creating it (wizard or empty parts list),
 * opening a .pvx file, importing a text file, saving it and closing it, plus the docked tabs that
 * show it. Every path that brings in a project first calls CloseCurrentProject, which may ask to
 * save and can cancel. It then sets Application.ProjectManager.ActiveProject and builds tabs
 * through ShowProject or ShowPartsList, which use FindOrCreateView. UpdateProject then refreshes
 * the loads tab, the 3D display list, the visible drawings and the parts list.
 * projectCatalogIsUpToDate acts as a read-only flag and is shared by the save prompt, SaveProject,
 * the save buttons and the title. UpdateUI shows project-only commands whenever a project is
 * active.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BrabeVex.DrawingServices;
using BrabeVex.RendererServices;
using BrabeVex.GraphicsSystem.Control;
using BrabeVex.PartsListServices;
using BrabeVex.CalculationsServices;
using BrabeVex.Properties;
using WeifenLuo.WinFormsUI.Docking;
using System.Collections.Generic;
using BrabeVex.Exceptions;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.Geometry.Double;

namespace BrabeVex
{
    /// <summary>
    /// Fenêtre principale de l'application.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Indique si la page Demarrer popsera au demarrage de PV
        /// </summary>
        private bool showStartupWizard = true;

        /// <summary>
        /// Indique si un clic sur le menu ou la barre d'outils est en cours.
        /// Pour éviter l'exécution du clic si l'utilisateur l'effectue plusieurs fois de suite.
        /// </summary>
        /// <see cref="CloseCurrentProject"/>
        private Boolean @lock = false;

        /// <summary>
        /// Texte affiché dans la barre d'état par défaut.
        /// </summary>
        private string defaultStatusText;

        /// <summary>
        /// indicateur des fichiers ouverts en lecture seule
        /// </summary>
        private bool projectCatalogIsUpToDate = true;

        /// <summary>
        /// Rebuilt from scratch by each UpdateModelView call. It holds one item per cell of the
        /// first scaffolding's bays; each item has the cell's extents converted to a
        /// single-precision box and the Cell itself as its Tag.
        /// </summary>
        public BoundingBoxSelection boundingBoxSelection;

        public ViewType activeDockType;

        /// <summary>
        /// Only builds the designer controls; actionPanel stays null until MainForm_Load creates
        /// it, so FindOrCreateView, CloseCurrentProject and DockPanel_ActiveDocumentChanged depend
        /// on Load having run first.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        // ==================================================================

        public ViewTab ActiveViewTab
        {
            // Returns null whenever no project is active, even if tabs are still docked; otherwise
            // the active content as a ViewTab, which is also null when the active pane is some
            // other kind of content.
            get
            {
                if (Application.ProjectManager.ActiveProject == null)
                {
                    return null;
                }
                return dockPanel.ActiveContent as ViewTab;
            }
        }

        /// <summary>
        /// Only stored; the text reaches the status bar when ResetStatusText is called, not when
        /// this is set.
        /// </summary>
        public string DefaultStatusText
        {
            set
            {
                defaultStatusText = value;
            }
        }

        /// <summary>
        /// Goes through FindOrCreateView, so reading this property creates the 3D tab when none
        /// exists, which also reshows the action panel; if that creation failed and was caught
        /// there, the cast yields null.
        /// </summary>
        public ModelWindow ModelWindow
        {
            get
            {
                return (ModelWindow)FindOrCreateView(ViewType.Model3d);
            }
        }

        /// <summary>
        /// Texte affiché dans la barre d'état.
        /// </summary>
        public string StatusText
        {
            get
            {
                return tssStatus.Text;
            }
            set
            {
                tssStatus.Text = value;
            }
        }

        /// <summary>
        /// Generation des vues 3D
        /// </summary>
        public void Show3DModel()
        {
            try
            {
                FindOrCreateView(ViewType.Model3d).Show(dockPanel);
            }
            catch (BadImageFormatException err)
            {
                // A missing or mismatched SlimDX assembly gets its own message and no trace entry;
                // any other assembly gets a generic message naming the file, plus a trace entry.
                if (err.FileName.Contains("SlimDX"))
                {
                    Messages.Error(BrabeVexStrings.SlimDXNotFound,System.Windows.Forms.Application.ProductName);
                    return;
                }
                Messages.Error(string.Format("Le composant {0} n'a pas été trouvé.", err.FileName),System.Windows.Forms.Application.ProductName);
                System.Diagnostics.Trace.WriteLine(err);
            }
            catch (Exception err)
            {
                Messages.Error(BrabeVexStrings.ErrorOccuredWhenDisplayingModel,System.Windows.Forms.Application.ProductName);
                System.Diagnostics.Trace.WriteLine(err);
            }
        }

        /// <summary>
        /// Restores whatever DefaultStatusText last stored; until that setter runs, the stored
        /// value is null.
        /// </summary>
        public void ResetStatusText()
        {
            tssStatus.Text = defaultStatusText;
        }

        /// <summary>
        /// Confirme la sauvegarde du projet et ferme toutes les fenêtres ouvertes.
        /// </summary>
        /// <returns>false, si l'utilisateur a choisi d'annuler.</returns>
        /// <seealso cref="MainForm.miClose_Click"/>
        public bool CloseCurrentProject()
        {
            //\\if a project is already opened and modified... ask to save it| this is not the case if you open a project in read only
            if (Application.ProjectManager.ActiveProject != null && Application.ProjectManager.ActiveProject.Modified && projectCatalogIsUpToDate)
            {
                // Reached only for a modified project whose catalog matches the installed one; a
                // read-only project skips this prompt and its changes are dropped on close. Yes
                // saves through SaveProject(false), which asks for a file name only if the project
                // has never been saved; No falls through and discards.
                DialogResult res = MessageBox.Show(Translate.ProjectNotSaved,BrabeVexStrings.ProjectSave,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);

                if (res == DialogResult.Yes)
                {
                    SaveProject(false);
                    // Un projet encore modifié n'a pas été enregistré (nom de fichier annulé
                    // ou écriture refusée) : la fermeture est annulée.
                    if (Application.ProjectManager.ActiveProject.Modified)
                    {
                        return false;
                    }
                }
                else if (res == DialogResult.Cancel)
                {
                    // Cancel keeps the project and every tab open; OpenProject, the New commands,
                    // ImportTxt and MainForm_FormClosing all treat false as an abort.
                    return false;
                }
            }

            // The tabs are snapshotted with DocumentsToArray because closing one changes the
            // panel's document collection. HideOnClose is set to false first so that Close really
            // closes each tab instead of hiding it; a hidden tab would stay among
            // dockPanel.Contents and be found by FindView for the next project.
            if (dockPanel.DocumentsCount > 0)
            {
                IDockContent[] contents = dockPanel.DocumentsToArray();
                if (contents != null)
                {
                    for (int i = 0; i < contents.Length; i++)
                    {
                        var tab = (DockContent)contents[i];
                        tab.HideOnClose = false;
                        tab.Close();
                    }
                }
            }

            // The action panel is hidden rather than closed, and FindOrCreateView shows it again
            // when the next view is created. The save commands are re-enabled because
            // ActiveProjectProjectModified may have disabled them for the previous project.
            actionPanel.Hide();
            // Clearing the project before UpdateUI makes UpdateUI hide every project-only menu and
            // toolbar item.
            Application.ProjectManager.ActiveProject = null;
            tsbSave.Enabled = true;
            miSave.Enabled = miSaveAs.Enabled = true;

            UpdateUI();

            return true;
        }

        // ==================================================================
        /// <summary>
        /// Trouve la première vue d'un type donné.
        /// </summary>
        /// <param name="viewType">Le type de la vue.</param>
        /// <returns>La vue ou null si la vue n'existe pas.</returns>
        public DockContent FindView(ViewType viewType)
        {
            // Scans all contents of the panel, docked or not, in the panel's order and returns the
            // first ViewTab whose ViewType matches; contents that are not ViewTabs are passed
            // over.
            foreach (var document in dockPanel.Contents)
            {
                var content = (DockContent)document;
                var tab = content as ViewTab;
                if (content is ViewTab && tab.ViewType == viewType)
                {
                    return content;
                }
            }
            return null;
        }

        /// <summary>
        /// Mettre à jour le DisplayList du modèle 3D
        /// </summary>
        /// <param name="zoomExtents">si renvoi à vrai, ajuste le zoom pour tout voir à l'écran</param>
        private void UpdateModelView(BrabeVex.GraphicsSystem.Control.View view, bool zoomExtents)
        {
            // With no project the display list is left as it is, not cleared.
            if (Application.ProjectManager.ActiveProject == null)
            {
                return;
            }

            // The list is rebuilt rather than patched: cleared, then refilled by
            // ScaffoldingRenderer through a render target that is also given the catalog
            // directory.
            view.DisplayList.Clear();

            var renderTarget = new GraphicsSystemRenderTarget(view.DisplayList, Program.CatalogDirectory);

            var scaffoldingRenderer = new ScaffoldingRenderer(Application.ProjectManager.ActiveProject);
            scaffoldingRenderer.RenderTo(renderTarget);

            // Layer visibility is taken from a new View made by CreateSWIsometric, not from the
            // view being refreshed.
            View.CreateSWIsometric().ApplyLayersState(view.DisplayList);

            // The bounding box is computed from the fresh contents before ZoomExtents, so the zoom
            // fits the geometry just rendered; Invalidate then asks the control to repaint.
            view.DisplayList.ComputeBoundingBox(view.Viewport);
            if (zoomExtents)
            {
                view.Viewport.ZoomExtents();
            }

            view.Invalidate();

            // The selection index covers only Scaffoldings[0], so at least one scaffolding must
            // exist. Each cell's double-precision extents are cast to float for the SlimDX box,
            // and the Cell is kept as Tag so that a hit leads back to the model.
            boundingBoxSelection = new BoundingBoxSelection();

            // selection box
            foreach (Bay bay in Application.ProjectManager.ActiveProject.Scaffoldings[0].Bays)
            {
                foreach (Cell cell in bay.Cells.Values)
                {
                    Extents3d extents = cell.Extents3D;

                    var boundingBoxSelectionItem = new BoundingBoxSelectionItem()
                    {
                        BoundingBox = new SlimDX.BoundingBox(
                            new SlimDX.Vector3((float)extents.MinPoint.X, (float)extents.MinPoint.Y, (float)extents.MinPoint.Z),
                            new SlimDX.Vector3((float)extents.MaxPoint.X, (float)extents.MaxPoint.Y, (float)extents.MaxPoint.Z)
                        ),
                        Tag = cell
                    };
                    boundingBoxSelection.Items.Add(boundingBoxSelectionItem);
                }
            }
        }

        /// <summary>
        /// Mettre à jour les vue (3D et nomenclature) du projet courant.
        /// </summary>
        /// <param name="zoomExtents">si renvoi à vrai, ajuste le zoom pour tout voir à l'écran</param>
        public void UpdateProject(bool zoomExtents)
        {
            // Returns before the cursor or status bar is touched when there is no project.
            if (Application.ProjectManager.ActiveProject == null)
            {
                return;
            }

            // The cursor and status text are saved here and restored in finally, so an exception
            // in any update step still leaves them as they were; DoEvents lets the updating
            // message paint before the blocking work starts.
            bool oldUseWaitCursor = UseWaitCursor;
            UseWaitCursor = true;
            string oldStatusText = StatusText;
            tssStatus.Text = BrabeVexStrings.UpdatingProject;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // The order matters. Loads come first, then the 3D display list, then drawings
                // with regen3D true, then the parts list. Drawings are rendered from
                // modelWindow.view.DisplayList, so they have to follow the rebuild of that list.
                UpdateCalculationsLoads();

                // FindView rather than FindOrCreateView, so an update never creates a missing 3D
                // tab; without one, the model step is skipped.
                var modelWindow = (ModelWindow)FindView(ViewType.Model3d);
                if (modelWindow != null)
                {
                    UpdateModelView(modelWindow.view, zoomExtents);
                }

                UpdateDrawingsIfVisible(true);
                UpdatePartsListIfVisible();
            }
            finally
            {
                UseWaitCursor = oldUseWaitCursor;
                Cursor.Position = Cursor.Position; // forcer la mise à jour du curseur de souris 
                StatusText = oldStatusText;
            }
        }

        /// <summary>
        /// The parts list is recomputed only when the user can see it: it is the active content, it
        /// floats, or it is the front tab of a document-style pane. A tab that is out of sight is
        /// left stale and gets refreshed by DockPanel_ActiveDocumentChanged when it becomes active.
        /// </summary>
        private void UpdatePartsListIfVisible()
        {
            PartsListWindow partsListWindow = (PartsListWindow)FindView(ViewType.PartsList);
            if (partsListWindow == null)
            {
                return;
            }
            if (partsListWindow == dockPanel.ActiveContent || partsListWindow.DockState == DockState.Float)
            {
                partsListWindow.UpdateContent();
            }
            else
            {
                foreach (DockPane pane in dockPanel.Panes)
                {
                    // Recherche si l'onglet de la nomenclature n'est pas présent dans les tiroirs inférieurs
                    if (pane.Appearance == DockPane.AppearanceStyle.Document && partsListWindow == pane.ActiveContent)
                    {
                        partsListWindow.UpdateContent();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Two passes: the first only decides whether any drawing window is active or floating, and
        /// the second refreshes each one that is. A drawing that is merely the front tab of an
        /// inactive pane does not count; it catches up through DockPanel_ActiveDocumentChanged when
        /// activated.
        /// </summary>
        private void UpdateDrawingsIfVisible(bool regen3D)
        {
            bool drawingIsVisible = false;
            foreach (IDockContent dockContent in dockPanel.Contents)
            {
                DrawingWindow drawingWindow = dockContent as DrawingWindow;
                if (drawingWindow != null)
                {
                    if (drawingWindow == dockPanel.ActiveContent || drawingWindow.DockState == DockState.Float)
                    {
                        // Il y a au moins une vue visible à l'ecran
                        drawingIsVisible = true;
                        break;
                    }
                }
            }

            if (!drawingIsVisible)
            {
                return;
            }

            foreach (IDockContent dockContent in dockPanel.Contents)
            {
                DrawingWindow drawingWindow = dockContent as DrawingWindow;
                if (drawingWindow != null)
                {
                    if (drawingWindow == dockPanel.ActiveContent || drawingWindow.DockState == DockState.Float)
                    {
                        if (regen3D)
                        {
                            // The 3D part is regenerated only when the caller says the model
                            // changed; Refresh by itself just repaints the window.
                            drawingWindow.DrawingRenderer.Invalidate3D();
                        }
                        // On pourrait Update les vues 2D
                        drawingWindow.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Met à jour les onglets selon le projet courant.
        /// </summary>
        public void UpdateCalculationsLoads()
        {
            // Uses FindView, so the loads tab is refreshed but never created; with no such tab
            // nothing happens.
            var form = (CalculationsLoadsForm)FindView(ViewType.CalculationsLoads);
            if (form != null)
            {
                form.UpdateProjectData();
            }
        }

        /// <summary>
        /// Affiche la boîte de dialogue du catalogue.
        /// </summary>
        public void ShowCatalog()
        {
            // Modal; the using block disposes the form once the dialog closes.
            using (var formCatalog = new CatalogForm())
            {
                formCatalog.ShowDialog();
            }
        }

        /// <summary>
        /// Tabs are matched by their View object, so there is at most one drawing tab per View. New
        /// tabs are document-only and have no close button, so they go away only through
        /// ShowDrawings or CloseCurrentProject.
        /// </summary>
        public void CreateDrawingTabIfNotExists(View view)
        {
            foreach (IDockContent dockContent in dockPanel.Contents)
            {
                DrawingWindow drawingWindow = dockContent as DrawingWindow;
                if (drawingWindow != null && drawingWindow.View == view)
                {
                    return;
                }
            }

            var drawingTab = new DrawingWindow()
            {
                CloseButtonVisible = false,
                DockAreas = DockAreas.Document,
                Icon = System.Drawing.Icon.FromHandle(Resources.DrawingTab.GetHicon()),
                ShowHint = DockState.Document,
                Text = view.LocalName,
                View = view
            };
            // Every drawing renders from the 3D tab's display list, so the 3D tab is created here
            // if it is missing; that creation also reshows the action panel.
            var modelWindow = (ModelWindow)Application.MainWindow.FindOrCreateView(ViewType.Model3d);
            // The renderer is bound to the project active at creation time and is not rebuilt when
            // an existing tab is found above.
            drawingTab.DrawingRenderer = new DrawingRenderer(modelWindow.view.DisplayList, view, Application.ProjectManager.ActiveProject);

            drawingTab.Show(dockPanel);

        }

        /// <summary>
        /// Trouve la première vue d'un type donné ou la crée si elle n'existe pas.
        /// </summary>
        /// <param name="viewType">Le type de la vue.</param>
        /// <returns>La référence sur la boîte de dialogue.</returns>
        public DockContent FindOrCreateView(ViewType viewType)
        {
            // An existing view is returned as is, without being shown or activated; callers call
            // Show themselves.
            DockContent content = FindView(viewType);

            // These steps run only when a view is created. They set the left dock portion to
            // 220/Width of the form, for example 0.2 at a width of 1100 pixels, and show the
            // action panel again, even when the switch left content null.
            if (content == null)
            {
                switch (viewType)
                {
                    case ViewType.CalculationsLoads:
                        // Each view wraps a document made by MakeDoc on a new calculator object.
                        // The parts list is filled at once, while the loads form and 3D window get
                        // their content later through UpdateProjectData and view_OnCreateDevice.
                        var calculationsLoads = new CalculationsLoads();
                        content = new CalculationsLoadsForm(calculationsLoads.MakeDoc())
                        {
                            Icon = System.Drawing.Icon.FromHandle(Resources.CalculationsLoadsTab.GetHicon()),
                            Text = BrabeVexStrings.CalculationsLoadsPageTitle
                        };
                        break;
                    case ViewType.PartsList:
                        var materialList = new MaterialList();
                        content = new PartsListWindow(materialList.MakeDoc())
                            {
                                Icon = System.Drawing.Icon.FromHandle(Resources.PartsListTab.GetHicon()),
                                Text = BrabeVexStrings.PartsListPageTitle
                            };
                        ((PartsListWindow)content).UpdateContent();
                        break;
                    case ViewType.Model3d:
                        // If building the 3D window throws, the message is shown, the exception is
                        // traced, and content stays null and is returned to the caller.
                        try
                        {
                            var modelWindow = new ModelWindow
                                {
                                    Icon = System.Drawing.Icon.FromHandle(Resources.Model3dTab.GetHicon())
                                };

                            content = modelWindow;
                            // The display list can only be filled once the control's device
                            // exists; the handler then runs UpdateModelView with zoomExtents true,
                            // so a new 3D tab opens fitted to the scaffolding.
                            modelWindow.view.OnCreateDevice += view_OnCreateDevice;
                        }
                        catch (Exception err)
                        {
                            Trace.WriteLine(err);
                            MessageBox.Show(err.Message, BrabeVexStrings.ErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        break;
                }

                //\\resize the tab
                dockPanel.DockLeftPortion = 220.0 / Width;

                //\\reactive the actionpanel
                actionPanel.Show(dockPanel);
            }

            return content;
        }

        private void view_OnCreateDevice(BrabeVex.GraphicsSystem.Control.View view)
        {
            // Every device creation rebuilds the display list and the selection boxes, and resets
            // the zoom to the extents.
            UpdateModelView(view, true);
        }

        /// <summary>
        /// Affiche la boîte de dialogue de la nomenclature.
        /// </summary>
        private void ShowPartsList()
        {
            // Failures in creating or showing the tab are reported and traced but not rethrown, so
            // ShowProject goes on with the other views.
            try
            {
                FindOrCreateView(ViewType.PartsList).Show(dockPanel);
            }
            catch (Exception err)
            {
                Messages.Error(BrabeVexStrings.ErrorOccuredWhenDisplayingPartsList,System.Windows.Forms.Application.ProductName);
                Trace.WriteLine(err);
            }
        }

        /// <summary>
        /// Ouvre un nouveau projet par affichage de la boîte de dialogue d'ouverture de fichier.
        /// </summary>
        /// <seealso cref="MainForm.OpenProject(String)"/>
        public void OpenProject()
        {
            // Ne pas prendre en compte le "DefaultExt" de l'objet "OpenFileDialog"
       
            openFileDialog.Filter = BrabeVexStrings.Project + " " + System.Windows.Forms.Application.ProductName + " (*.pvx)|*.pvx";


            // Affiche la boite de dialogue d'Ouverture de fichier.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                // A cancelled dialog leaves the current project open and untouched, because
                // closing happens only in the overload.
                return;
            }

            OpenProject(openFileDialog.FileName);
        }

        /// <summary>
        /// Ouverture du projet à partir du fichier spécifié.
        /// </summary>
        /// <param name="fileName"></param>
        private void OpenProject(string fileName)
        {
            // @lock drops re-entrant opens, for instance clicks queued and then pumped by the
            // DoEvents calls below. It is released on every exit: here when the close is refused,
            // and otherwise in finally.
            if (@lock)
            {
                return;
            }
            @lock = true;

            // The current project is closed before the file is read, so if the read then fails the
            // user is left with no project.
            if (!CloseCurrentProject())
            {
                @lock = false;
                return;
            }

            string message ="Ouverture du fichier \"" + fileName + "\"...";
            Trace.WriteLine(message);
            tssStatus.Text = message;
            bool oldUseWaitCursor = UseWaitCursor;
            UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                // A read that throws skips straight to the catch. The path the user chose becomes
                // FullFileName, which SaveProject later reuses for a plain save.
                Application.ProjectManager.ActiveProject = ProjectXmlReader.Read(fileName);
                Application.ProjectManager.ActiveProject.FullFileName = fileName;


                if(Application.ProjectManager.ActiveProject != null)
                    ShowProject();

                // Modified is cleared after ShowProject has built the views, so the freshly loaded
                // file counts as unmodified.
                Application.ProjectManager.ActiveProject.ProjectModified += ActiveProjectProjectModified;
                Application.ProjectManager.ActiveProject.Modified = false;

                // A project whose recorded catalog hash differs from the installed catalog's opens
                // read-only. The false flag blocks SaveProject, skips the save prompt in
                // CloseCurrentProject, keeps the save commands disabled and adds the read-only
                // mark to the title.
                if (Application.ProjectManager.ActiveProject.MD5CatalogFile != Settings.Default.MD5CatalogFile)
                {
                    Messages.Stop(string.Format(BrabeVexStrings.NotSameCatalog, Application.ProjectManager.ActiveProject.Name));
                    projectCatalogIsUpToDate = false;
                }
                else
                {
                    projectCatalogIsUpToDate = true;
                }
            }
            catch (Exception e)
            {
                // The return still passes through finally, which restores the cursor, clears the
                // status text, releases @lock and calls UpdateUI. If the read succeeded and a
                // later step threw, ActiveProject is already set.
                Messages.Error("Une erreur est survenue lors de l'ouverture du fichier : " + fileName,System.Windows.Forms.Application.ProductName);
                Trace.WriteLine(e);
                return;
            }
            finally
            {
                UseWaitCursor = oldUseWaitCursor;
                Cursor.Position = Cursor.Position; // forcer la mise à jour du curseur de souris 
                tssStatus.Text = "";
                @lock = false;
                UpdateUI();
            }

        }

        /// <summary>
        /// Affichage la vue de nomenclature et les différentes vues de l'onglet vue.
        /// </summary>
        public void ShowProject()
        {
             

            // The parts list tab is shown for every project, and the loads, 3D model and drawing
            // tabs only for scaffolding projects. The 3D model comes before the drawings because
            // each drawing tab renders from its display list. ShowDrawings does not catch errors,
            // so only the finally here restores the cursor.
            bool oldUseWaitCursor = UseWaitCursor;
            UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                ShowPartsList();
                if (Application.ProjectManager.ActiveProject != null && Application.ProjectManager.ActiveProject.Type == ProjectType.Scaffolding)
                {
                    ShowCalculationsLoads();
                    Show3DModel();
                    ShowDrawings();
                }
                UpdateUI();
            }
            finally
            {
                UseWaitCursor = oldUseWaitCursor;
                Cursor.Position = Cursor.Position; // forcer la mise à jour du curseur de souris 
            }
        }

        /// <summary>
        /// Affiche la boîte de dialogue du calcul de charges.
        /// </summary>
        private void ShowCalculationsLoads()
        {
            try
            {
                FindOrCreateView(ViewType.CalculationsLoads).Show(dockPanel);
            }
            catch (Exception err)
            {
                // Errors are shown and traced but not rethrown, so ShowProject continues with the
                // 3D model and drawings.
                MessageBox.Show(BrabeVexStrings.ErrorOccuredWhenDisplayingLoads, BrabeVexStrings.Error,MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Trace.WriteLine(err);
            }
        }

        /// <summary>
        /// Sauvegarde le projet. Une variable globale indique si le projet est nouveau ou non et s'il a été modifié.
        /// </summary>
        /// <param name="askForFileName"> True si l'utiisateur souhaite enregistrer sous </param>
        private void SaveProject(bool askForFileName)
        {

            // Silently does nothing without a project.
            if (Application.ProjectManager.ActiveProject == null)
            {
                return;
            }

            // A read-only project is never written, not even through Save As.
            if (!projectCatalogIsUpToDate)
            {
                Messages.Info("Le projet est en lecture seule.");

                return;
            }

            // unique identifier for the catalog this project was saved with
            Application.ProjectManager.ActiveProject.MD5CatalogFile = Settings.Default.MD5CatalogFile;


            // The catalog hash is stamped before any dialog, so a cancelled dialog still leaves it
            // set on the in-memory project. A file name is asked for on Save As or when the
            // project has never been saved. The suggestion is the project name with characters not
            // allowed in file names replaced, or the Project string when there is no name, plus
            // .pvx.
            if (askForFileName || String.IsNullOrEmpty(Application.ProjectManager.ActiveProject.FullFileName))
            {
                saveFileDialog.FileName = String.IsNullOrEmpty(Application.ProjectManager.ActiveProject.Name) ?
                   BrabeVexStrings.Project + ".pvx" :
                    PathUtilities.ReplaceInvalidCharsForFileName(Application.ProjectManager.ActiveProject.Name) + ".pvx";
                saveFileDialog.Filter = BrabeVexStrings.Project + " " + System.Windows.Forms.Application.ProductName + " (*.pvx)|*.pvx";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                //\\write the file XML

                try
                {
                    // Only UnauthorizedAccessException is handled here; other write errors
                    // propagate to the caller.
                    ProjectXmlWriter.Write(Application.ProjectManager.ActiveProject, saveFileDialog.FileName);
                }
                catch (UnauthorizedAccessException)
                {
                    Program.Messenger.Error("L'accés au fichier " + saveFileDialog.FileName +
                        " est refusé.\n\n" +
                        "Essayez d'enregistrer votre fichier à un autre emplacement.");
                    // Rien n'est écrit : le projet garde son nom de fichier et reste modifié.
                    return;
                }


                // FullFileName changes only after a successful write, so a failed Save As keeps
                // the previous path.
                Application.ProjectManager.ActiveProject.FullFileName = saveFileDialog.FileName;
                // The estimate counter advances only when the project's number equals what
                // getNextNumberproject returns at this moment. A project numbered 42, saved while
                // that call returns 42, increments EstimateLastUsedNumber; a project numbered 17
                // leaves it alone. Within this class the setting is persisted by
                // Settings.Default.Save in MainForm_FormClosing.
                if (Application.ProjectManager.ActiveProject.Number == Estimate.getNextNumberproject())
                {
                    Settings.Default.EstimateLastUsedNumber++;

                }
            }
            else
            {

                //\\rewrite the file XML
                try
                {
                    ProjectXmlWriter.Write(Application.ProjectManager.ActiveProject, Application.ProjectManager.ActiveProject.FullFileName);
                }
                catch (UnauthorizedAccessException)
                {
                    Program.Messenger.Error("L'accés au fichier " + Application.ProjectManager.ActiveProject.FullFileName +
                        " est refusé.\n\n" +
                        "Essayez d'enregistrer votre fichier à un autre emplacement.");
                    // Returning before Modified is cleared keeps the project marked modified,
                    // which is what makes CloseCurrentProject cancel a close after a failed save.
                    return;
                }
            }
            //\\suppress the modification tag
            Application.ProjectManager.ActiveProject.Modified = false;
            // Modified is cleared only after a successful write; the title is rebuilt so that a
            // newly chosen path appears.
            UpdateWindowTitle();
        }

        public void UpdateUI()
        {
            // Skips every update while miSave is not attached to a menu.
            if (miSave.Parent == null)
            {
                return;
            }

            UpdateWindowTitle();

            // All project-only commands follow one rule: they are visible exactly when a project
            // is active. Enabled is managed separately, by ActiveProjectProjectModified and
            // CloseCurrentProject.
            miSave.Visible = miSaveAs.Visible = miExport.Visible = miClose.Visible = miPrintSep.Visible = miPrint.Visible = Application.ProjectManager.ActiveProject != null;


            miProject.Visible = Application.ProjectManager.ActiveProject != null;
            tsbSave.Visible = Application.ProjectManager.ActiveProject != null;
            tssPrint.Visible = Application.ProjectManager.ActiveProject != null;
            tsbPrint.Visible = Application.ProjectManager.ActiveProject != null;
            tsbPrintToPDF.Visible = Application.ProjectManager.ActiveProject != null;
            tsbPrintToRTF.Visible = Application.ProjectManager.ActiveProject != null;
            tsbSendMail.Visible = Application.ProjectManager.ActiveProject != null;
            tssEdit.Visible = Application.ProjectManager.ActiveProject != null;
        }

        public void UsefulTexts()
        {
            using (UsefulTextsForm f = new UsefulTextsForm())
            {
                f.ShowDialog();
            }
        }

        private void miCatalog_Click(object sender, EventArgs e)
        {
            ShowCatalog();
        }

        private void miUsefulTexts_Click(object sender, EventArgs e)
        {
            UsefulTexts();
        }

        private void miAddresses_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            // The using declaration disposes the form when the method ends, after the wait cursor
            // is cleared.
            using var form = new AddressBookForm(AddressBookForm.Mode.Manage);
            form.ShowDialog();
            UseWaitCursor = false;
        }

        private void miCatalogAndInstructions_Click(object sender, EventArgs e)
        {
            using (Instruction f = new Instruction())
            {
                f.ShowDialog();
            }

        }

        /// <summary>
        /// Closing the window runs the same save prompt as File &gt; Close, so Cancel or a failed
        /// save keeps the application open. The window state is stored only when closing goes
        /// ahead. IO and configuration errors from saving the settings are swallowed so they cannot
        /// block the exit.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !CloseCurrentProject();

            if (!e.Cancel)
            {
                Settings.Default.MainFormWindowState = WindowState;
                try
                {
                    Settings.Default.Save();
                }
                catch (IOException)
                {
                }
                catch (ConfigurationErrorsException)
                {
                }

            }

        }

        /// <summary>
        /// Créé un nouveau projet en affichant la boîte de dialogue de synthèse.
        /// </summary>
        /// <seealso cref="MainForm.miNewScaffolding_Click"/>
        public void NewScaffoldingProject()
        {
            // The wait cursor is set inside the try, so finally restores it on every path: a
            // refused close, a cancelled wizard, success or an exception.
            bool oldUseWaitCursor = UseWaitCursor;
            StatusText = "";
            System.Windows.Forms.Application.DoEvents();
            try
            {
                UseWaitCursor = true;
                // The old project is closed before the wizard opens, so cancelling the wizard
                // leaves no project active.
                if (!CloseCurrentProject())
                {
                    return;
                }
                // The wizard edits a default scaffolding project, and its Project becomes the
                // active one only on OK.
                using (var scaffoldingWizard = new ScaffoldingWizardForm(Project.CreateDefaultScaffolding()))
                {
                    if (scaffoldingWizard.ShowDialog() != DialogResult.OK)
                    {
                        // L'utilisateur a annulé la boîte de dialogue
                        return;
                    }
                    Application.ProjectManager.ActiveProject = scaffoldingWizard.Project;
                    if (Application.ProjectManager.ActiveProject != null)
                    {
                        Application.ProjectManager.ActiveProject.ProjectModified += ActiveProjectProjectModified;
                    }
                    
                    
                }

                // The creation date, the fixed cost per ton from the settings and the next
                // estimate number are applied to the project the wizard returned.
                // projectCatalogIsUpToDate is reset because a previous read-only project may have
                // left it false.
                if (Application.ProjectManager.ActiveProject != null)
                {
                    Application.ProjectManager.ActiveProject.CreatedOn = DateTime.Now;
                    Application.ProjectManager.ActiveProject.FixedCostPerTon = BrabeVex.Properties.Settings.Default.FixedCostPerTon;
                    // indiquer le prochain numero de projet
                    Application.ProjectManager.ActiveProject.Number = Estimate.getNextNumberproject();
                    // indicateur de lecture seule passe a Faux
                    projectCatalogIsUpToDate = true;
                }

                StatusText = BrabeVexStrings.ProjectCreation;
                System.Windows.Forms.Application.DoEvents();

                // ShowProject runs even if the wizard returned no project; then it shows only the
                // parts list tab.
                ShowProject();
                return;
            }
            catch (Exception e)
            {
                // Any exception from the wizard or from building the views is traced and reported;
                // finally still restores the cursor.
                Trace.WriteLine(e);
                Messages.Error(Translate.ScaffoldingCreationError,System.Windows.Forms.Application.ProductName);

                return;
            }
            finally
            {
                UseWaitCursor = oldUseWaitCursor;
                Cursor.Position = Cursor.Position; // forcer la mise à jour du curseur de souris
            }
        }

        /// <summary>
        /// The save commands are enabled only while the project is both modified and not read-only,
        /// so a read-only project keeps them disabled whatever Modified says.
        /// </summary>
        private void ActiveProjectProjectModified(object sender, EventArgs e)
        {
            if (Application.ProjectManager.ActiveProject != null)
                tsbSave.Enabled = miSave.Enabled = miSaveAs.Enabled = projectCatalogIsUpToDate && Application.ProjectManager.ActiveProject.Modified;
        }

        /// <summary>
        /// Follows the same close-then-create order as the scaffolding path, without a wizard. The
        /// new project gets the next estimate number and the modified handler, and is not
        /// read-only. ShowProject adds the loads, 3D and drawing tabs only when its Type is
        /// Scaffolding.
        /// </summary>
        public void NewPartsListProject()
        {
            if (!CloseCurrentProject())
            {
                return;
            }

            Application.ProjectManager.ActiveProject = Project.CreatePartsList();
            if (Application.ProjectManager.ActiveProject != null)
            {
                Application.ProjectManager.ActiveProject.Number = Estimate.getNextNumberproject();
                Application.ProjectManager.ActiveProject.ProjectModified += ActiveProjectProjectModified;
                projectCatalogIsUpToDate = true;
            }
            
            
            ShowProject();
            UpdateUI();
        }

        /// <summary>
        /// Menu Fichier / Fermer.
        /// Ferme le projet actif et réinitialise toutes les vues.
        /// </summary>
        private void miClose_Click(object sender, EventArgs e)
        {
            // The result needs no handling here: after a cancelled close, nothing has changed.
            CloseCurrentProject();
        }

        /// <summary>
        /// Correspond à MainForm.miNewScaffolding_Click.
        /// </summary>
        /// <see cref="MainForm.miNewScaffolding_Click"/>
        private void tsbNew_ButtonClick(object sender, EventArgs e)
        {
            NewScaffoldingProject();
        }

        /// <summary>
        /// The title is built as optional path, then optional read-only mark, then product name and
        /// version, joined by " - ". An opened read-only file a.pvx gives its full path, the
        /// ReadOnly text and then the product and version; a project never saved shows just the
        /// product and version.
        /// </summary>
        private void UpdateWindowTitle()
        {
            Text = "";
            //\\update the window title
            if (Application.ProjectManager.ActiveProject != null && !String.IsNullOrEmpty(Application.ProjectManager.ActiveProject.FullFileName))
            {
                // projet ouvert normalement
                Text = Application.ProjectManager.ActiveProject.FullFileName + " - ";
            }
            if (!projectCatalogIsUpToDate)
            {
                Text += BrabeVexStrings.ReadOnly + " - ";
            }
            Text += System.Windows.Forms.Application.ProductName + " " + Program.Version;
            
        }

        #region Parts List


        /// <summary>
        /// Workload associé au chargement du formulaire.
        /// </summary>

        private void MainForm_Load(object sender, EventArgs e)
        {
            // A saved minimized state is not restored, so the window never starts minimized.
            if (Settings.Default.MainFormWindowState != FormWindowState.Minimized)
            {
                WindowState = Settings.Default.MainFormWindowState;
            }

            // The action panel is created here, before the command line is handled, because
            // opening a file creates views that show it.
            actionPanel = new ActionPanel();

            // When the arguments have already finished start-up, UpdateUI is skipped here;
            // OpenProject already ran it in its finally.
            if (ProcessCommandLineArguments())
            {
                return;
            }

            UpdateUI();

        }

        /// <summary>
        /// S'occupe des arguments de la ligne de commande.
        /// Si plus d'un argument, on ignore ceux d'après le premier.
        /// </summary>
        /// <returns>True si le processus de démarrage à déjà créé un projet et ouvert un fichier, false si le processus de démarrage doit encore le faire</returns>
        /// <remarks>Il y a encore du travail à faire pour faire en sorte que l'ouverture soit harmonisée avec une ouverture par l'utilisateur : il manque la gestion des mauvais noms de fichiers.</remarks>
        private bool ProcessCommandLineArguments()
        {
            // GetCommandLineArgs puts the executable path at index 0, so Length 2 means one user
            // argument and Length 3 means two. "app.exe plan.pvx" has Length 2 and is opened;
            // "app.exe /P plan.pvx" has Length 3 and is opened and then printed. Any other count
            // is ignored, and false is returned.
            String[] commandLineArgs = Environment.GetCommandLineArgs();

            switch (commandLineArgs.Length)
            {
                case 2:
                    {
                        //First argument: if a file..open it
                        String fileNameToOpen = commandLineArgs[1];
                        String fileExtension = Path.GetExtension(fileNameToOpen);
                        // A name without an extension is rejected before dispatch; the extension
                        // is lower-cased, so ".PVX" also opens.
                        if (String.IsNullOrEmpty(fileExtension))
                        {
                            Messages.Error("Le deuxième argument de la ligne de commande devrait être un nom de fichier avec une extension .pvx ou .txt","Erreur");
                            return false;
                        }
                        fileExtension = fileExtension.ToLowerInvariant();
                        switch (fileExtension)
                        {
                            case ".pvx":
                                // showStartupWizard is cleared first so MainForm_Shown does not
                                // put the start page over the file. This branch still returns
                                // false, so MainForm_Load also calls UpdateUI.
                                showStartupWizard = false;
                                OpenProject(fileNameToOpen);
                                break;
                            case ".txt":
                                showStartupWizard = false;
                                ImportTxt(fileNameToOpen);
                                break;
                            default:
                                Messages.Error("Ce type de fichier (" + fileExtension + ") en peut pas être ouvert avec BrabeVex.",BrabeVexStrings.CmdLineArgInvalid);
                                break;
                        }
                    }
                    break;
                case 3:
                    //first argument: if /P, print the file
                    if (commandLineArgs[1].Equals("/P", StringComparison.OrdinalIgnoreCase))
                    {
                        //second argument is the file to open
                        String fileNameToOpen = commandLineArgs[2];

                        //Ensure it is a document that can be opened!
                        String fileExtension = Path.GetExtension(fileNameToOpen);
                        // The /P switch is matched case-insensitively, and only .pvx files are
                        // printed. The print selection dialog opens during Load, before the main
                        // window is first shown, and only if a project was actually loaded.
                        if (fileExtension != null && fileExtension.Equals(".pvx", StringComparison.OrdinalIgnoreCase))
                        {
                            showStartupWizard = false;
                            OpenProject(fileNameToOpen);
                            // A file that could not be opened leaves no project to print.
                            if (Application.ProjectManager.ActiveProject != null)
                                ShowDocumentSelectionDialog(DocumentSelectionForm.PrintExportType.Print, BrabeVexStrings.Print);
                            // True tells MainForm_Load that start-up is complete, whether or not
                            // the file opened.
                            return true;
                        }
                        Messages.Error("Ce type de fichier (" + fileExtension + ") en peut pas être ouvert avec BrabeVex.",BrabeVexStrings.CmdLineArgInvalid);
                    }
                    else
                    {
                        // An unknown switch is reported and start-up continues normally.
                        Messages.Error("Argument de ligne de commande non supporté (" + commandLineArgs[1] + ").",BrabeVexStrings.CmdLineArgInvalid);
                    }
                    break;
            }
            return false;
        }


        #endregion
        #region Parts List

        private void miPrefs_Click(object sender, EventArgs e)
        {
            using var form = new PrefsForm();
            form.ShowDialog();
        }

        private void miSendPartsList_Click(object sender, EventArgs e)
        {
            // Runs the same command as the toolbar mail button.
            Editor.ExecuteCommand(typeof(Commands.SendEmail));
        }

        private void miPartsListExport_Click(object sender, EventArgs e)
        {
            if (Application.ProjectManager.ActiveProject == null)
            {
                return;
            }

            // For a saved project the dialog starts in the project's folder, with its file name
            // minus the extension.
            if (!String.IsNullOrEmpty(Application.ProjectManager.ActiveProject.FullFileName))
            {
                partsListExportFileDialog.InitialDirectory = Path.GetDirectoryName(Application.ProjectManager.ActiveProject.FullFileName);
                partsListExportFileDialog.FileName = Path.GetFileNameWithoutExtension(Application.ProjectManager.ActiveProject.FullFileName);
            }

            if (partsListExportFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string fileName = partsListExportFileDialog.FileName;

            try
            {
                // The format follows the lower-cased extension of the chosen name. .csv and .txt
                // are written by the parts list itself and .xlsx by XlsxRenderer, which takes
                // fileName by ref, so the path opened below is whatever the renderer leaves in it.
                switch (Path.GetExtension(fileName).ToLowerInvariant())
                {
                    case ".csv":
                        Application.ProjectManager.ActiveProject.PartsList.CsvExport(fileName);

                        break;
                    case ".txt":
                        Application.ProjectManager.ActiveProject.PartsList.TxtExport(fileName);
                        break;
                    case ".xlsx":
                        new XlsxRenderer(Application.ProjectManager.ActiveProject).Render(ref fileName, false);
                        break;
                }

                try
                {
                    // The exported file is opened by the shell. A Win32Exception only produces a
                    // message; the export itself stands.
                    Process.Start(fileName);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    Messages.Error(BrabeVexStrings.FileCanNotBeDisplayed, System.Windows.Forms.Application.ProductName);
                }
            }
            catch (Exception err)
            {
                // Any export failure is traced and its message shown; no file is opened.
                Trace.WriteLine(err);
                Messages.Error(err.Message, System.Windows.Forms.Application.ProductName);
            }
        }
        #endregion

        private void miSaveAs_Click(object sender, EventArgs e)
        {
            SaveProject(true);
        }

        private void miChooseDrawings_Click(object sender, EventArgs e)
        {
            Editor.ExecuteCommand(typeof(Commands.ChooseDrawings));
        }

        private void miNewScaffolding_Click(object sender, EventArgs e)
        {
            NewScaffoldingProject();
        }

        private void miNewPartsList_Click(object sender, EventArgs e)
        {
            NewPartsListProject();
        }

        private void miImport_Click(object sender, EventArgs e)
        {
            ImportTxt();
        }

        private void ImportTxt()
        {
            // A cancelled dialog does nothing; otherwise the chosen path goes to the overload.
            if (ofdImport.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ImportTxt(ofdImport.FileName);
        }

        private void ImportTxt(string inputFullPath)
        {
            if (String.IsNullOrEmpty(inputFullPath))
            {
                // An empty or null path throws before the try, so the exception reaches the caller
                // instead of the error dialogs.
                throw new ArgumentNullException("inputFullPath");
            }
            try
            {
                // The file is parsed into a new parts-list project before the current one is
                // closed, so a bad file leaves the current project open, and the user can still
                // cancel at the close prompt.
                Project projectToCreate = Project.CreatePartsList();
                var txtImport = new TxtImport(projectToCreate.PartsList);
                txtImport.Import(inputFullPath);
                if (!CloseCurrentProject())
                {
                    return;
                }
                // Unlike NewPartsListProject, no estimate number or ProjectModified handler is set
                // here, so the save buttons keep the enabled state CloseCurrentProject gave them.
                Application.ProjectManager.ActiveProject = projectToCreate;
                // Le projet importé n'est pas en lecture seule, quel que soit le précédent.
                projectCatalogIsUpToDate = true;

                ShowPartsList();
                UpdateUI();
            }
            catch (UserException userEx)
            {
                //on n'affiche que le message, car l'exception peut contenir des informations qui peuvent intéresser un développeur mais pas un utilisateur final.
                Messages.Error(userEx);
            }
            catch (Exception error)
            {
                // The message includes the full exception text, stack trace included, as
                // Exception.ToString gives it.
                Trace.WriteLine(error);
                Messages.Error("Une erreur est survenue lors de l'importation du fichier " + inputFullPath + ".\n\n" + error,System.Windows.Forms.Application.ProductName);
            }

        }

        /// <summary>
        /// Affiche la fenêtre d'accueil au démarrage du programme.
        /// </summary>
        /// <seealso cref="BrabeVex.Properties.Settings.ShowStartupWizard"/>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The start page appears only when no command-line file was handled and the user
            // setting allows it; the flag is cleared on both paths, so it shows at most once.
            if (showStartupWizard && Settings.Default.ShowStartupWizard)
            {
                using(var formStartPage = new StartupWizardForm { Owner = this })
                {
                    formStartPage.ShowDialog();
                    showStartupWizard = false;
                    //Affiche au choix : nouveau, ouvrir ou importer
                    if (formStartPage.DialogResult == DialogResult.OK)
                    {
                        // Each action goes through Program.MainForm. A non-OK result or any other
                        // action leaves the window without a project.
                        switch (formStartPage.Action)
                        {
                            case StartupWizardForm.Actions.Import:
                                Program.MainForm.ImportTxt();
                                break;
                            case StartupWizardForm.Actions.Open:
                                Program.MainForm.OpenProject();
                                break;
                            case StartupWizardForm.Actions.NewScaffolding:
                                Program.MainForm.NewScaffoldingProject();
                                break;
                            case StartupWizardForm.Actions.NewPartsList:
                                Program.MainForm.NewPartsListProject();
                                break;
                            default:
                                break;
                        }
                    }
                }
                
            }
            showStartupWizard = false;
        }

        private void DockPanel_ActiveDocumentChanged(object sender, EventArgs e)
        {
            // Only ViewTab documents are acted on; activating any other document leaves the action
            // panel and status bar as they were. Activation is also where a parts list or drawing
            // tab gets its deferred UpdateContent, which complements the visible-only refresh in
            // UpdateProject.
            var viewTab = dockPanel.ActiveDocument as ViewTab;

            if (viewTab == null)
            {
                return;
            }
            // affiche l'onglet demandé
            actionPanel.SetToolStripsVisibility(viewTab.ViewType);

            // modifier la barre de status si model 3D ou autres
            if (viewTab.ViewType == ViewType.Model3d)
            {
                StatusText = "Pour modifier l'échafaudage, sélectionnez une maille, puis cliquez avec le bouton droit de la souris pour faire apparaître le menu contextuel.";
            }
            else
            {
                StatusText = "";
            }

            (viewTab as PartsListWindow)?.UpdateContent(); // Update content si besoin
            (viewTab as DrawingWindow)?.UpdateContent(); // Update content si besoin
        }

        private void miExportModel_Click(object sender, EventArgs e)
        {
            // Export of the 3D model runs as an editor command, like the other project commands.
            Editor.ExecuteCommand(typeof(Commands.Export3DModel));
        }

        private void miOpenProject_Click(object sender, EventArgs e)
        {
            //Désactivation du MenuItem "Open File" pour prévenir un doubleclick involontaire
            var item = (MenuItem)sender;
            // The item is re-enabled in finally so that an exception from OpenProject cannot leave
            // it disabled; @lock in the overload guards the same re-entry from other paths.
            item.Enabled = false;
            try
            {
                OpenProject();
            }
            finally
            {
                item.Enabled = true;
            }
        }

        private void miSave_Click(object sender, EventArgs e)
        {
            SaveProject(false);
        }

        /// <summary>
        /// Close raises FormClosing, which runs the save prompt and can cancel the exit.
        /// </summary>
        private void miQuit_Click(object sender, EventArgs e)
        {
            //\\close level 2
            Close();
        }

        private void miProjectInfo_Click(object sender, EventArgs e)
        {
            Editor.ExecuteCommand(typeof(Commands.EditProjectInformations));
        }

        private void miAbout_Click(object sender, EventArgs e)
        {
            using (AboutForm f = new AboutForm())
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Ouvre un nouveau projet par affichage de la boîte de dialogue d'ouverture de fichier.
        /// </summary>
        /// <seealso cref="MainForm.OpenProject(String)"/>
        ///
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            //Désactivation du MenuItem "Open File" pour prévenir un doubleclick involontaire
            var item = (ToolStripButton)sender;
            // The same guard as the File > Open item, applied to the toolbar button and restored
            // in finally.
            item.Enabled = false;
            try
            {
                OpenProject();
            }
            finally
            {
                item.Enabled = true;
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            SaveProject(false);
        }

        /// <summary>
        /// Shared by print, PDF, RTF and the /P command line; the mode selects what the dialog
        /// produces and the title becomes its caption.
        /// </summary>
        private static void ShowDocumentSelectionDialog(DocumentSelectionForm.PrintExportType printExportType, string title)
        {
            using(var form = new DocumentSelectionForm(printExportType) { Text = title })
            {
                form.ShowDialog();
            }
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // With no printer installed, the selection dialog is not opened at all; the /P
            // command-line path calls the dialog without this check.
            if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
            {
                Program.Messenger.Error("L'impression ne peut pas se poursuivre car il n'y a pas d'imprimante installée sur cet ordinateur.");
                return;
            }
            ShowDocumentSelectionDialog(DocumentSelectionForm.PrintExportType.Print, BrabeVexStrings.Print);
        }

        private void tsbPrintToPDF_Click(object sender, EventArgs e)
        {
            ShowDocumentSelectionDialog(DocumentSelectionForm.PrintExportType.PDF, BrabeVexStrings.ExportToPDF);
        }

        private void tsbPrintToRTF_Click(object sender, EventArgs e)
        {
            ShowDocumentSelectionDialog(DocumentSelectionForm.PrintExportType.RTF, BrabeVexStrings.ExportToRTF);
        }

        private void menuItemCSR_Click(object sender, EventArgs e)
        {
            // The PDF is looked up in a Resources folder beside the executable. A missing file
            // gets a message and no attempt to open it, and errors while opening it are traced and
            // shown.
            var strFilePath = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources"), "CGV.pdf");

            //on verifi que le fichier existe bien

           if(!File.Exists(strFilePath))
           {
               MessageBox.Show(String.Format("Le fichier {0} n'a pas été trouvé.", strFilePath), 
                   BrabeVexStrings.ErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);           
               return;
           }


            //on l'affiche avec l'explorateur par defaut
            try
            {
                Process.Start(strFilePath);
            }
            catch (Exception err)
            {
                Trace.WriteLine(err);
                MessageBox.Show(err.Message,
                                BrabeVexStrings.ErrorOccured,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        private void tsbSendMail_Click(object sender, EventArgs e)
        {
            // Runs the same command as Project > send parts list.
            Editor.ExecuteCommand(typeof(Commands.SendEmail));
        }

        /// <summary>
        /// Static, and works through Application.MainWindow and Program.MainForm. It keeps the
        /// drawing tabs matched to the first scaffolding's View list: it first creates a tab for
        /// each View that lacks one, then closes every drawing tab whose View is no longer in the
        /// list.
        /// </summary>
        public static void ShowDrawings()
        {
            bool oldUseWaitCursor = Application.MainWindow.UseWaitCursor;
            string oldStatusText = Application.MainWindow.StatusText;
            try
            {
                Application.MainWindow.UseWaitCursor = true;
                Application.MainWindow.StatusText = "Mise à jour des plans...";
                System.Windows.Forms.Application.DoEvents();
                // Without a project, only the cursor and status text are changed and restored.
                if (Application.ProjectManager.ActiveProject != null)
                {
                    // Mise à jour instantanée des vues
                    ViewManager newViews = Application.ProjectManager.ActiveProject.Scaffoldings[0].Views;
                    foreach (View view in newViews)
                    {
                        Program.MainForm.CreateDrawingTabIfNotExists(view);
                    }

                    List<DrawingWindow> drawingWindowsToClose = new List<DrawingWindow>();
                    foreach (IDockContent dockContent in Program.MainForm.dockPanel.Documents)
                    {
                        DrawingWindow drawingWindow = dockContent as DrawingWindow;
                        // A tab survives only while its View is still found by IndexOf. With views
                        // A and B and tabs for A, B and C, no tab is created and the tab for C is
                        // closed.
                        if (drawingWindow != null && newViews.IndexOf(drawingWindow.View) == -1)
                        {
                            // Marquer l'onglet pour fermeture ultérieure
                            drawingWindowsToClose.Add(drawingWindow);
                        }
                    }

                    while (drawingWindowsToClose.Count > 0)
                    {
                        // Il ne faut pas fermer l'onglet pendant l'itération sur les onglets
                        drawingWindowsToClose[0].Close();
                        drawingWindowsToClose.RemoveAt(0);
                    }
                }
            }
            finally
            {
                Application.MainWindow.UseWaitCursor = oldUseWaitCursor;
                Cursor.Position = Cursor.Position; // forcer la mise à jour du curseur de souris
                Application.MainWindow.StatusText = oldStatusText;
            }
        }

        private void miExportMTX_Click(object sender, EventArgs e)
        {
            // Runs the MTX export as an editor command.
            Editor.ExecuteCommand(typeof(Commands.MtxExportCommand));
        }
    }
}

#pragma warning restore 1591
