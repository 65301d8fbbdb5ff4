using BrabeVex.Documents;

namespace BrabeVex.CalculationsServices
{
    /// <summary>
    /// Docked preview of the loads report; it can float or dock on the sides.
    /// </summary>
    public class CalculationsLoadsForm : MigraDocPreviewForm
    {
        private MigraDocCore.DocumentObjectModel.Document doc;

        public override ViewType ViewType
        {
            get { return ViewType.CalculationsLoads; }
        }

        public CalculationsLoadsForm(MigraDocCore.DocumentObjectModel.Document doc)
            : base(doc)
        {
            this.doc = doc;
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft
                | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight | WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Name = "CalculationsLoadsForm";
        }

        /// <summary>
        /// Rebuilds the report from the active project and shows it.
        /// </summary>
        public void UpdateProjectData()
        {
            var calculationsLoads = new CalculationsLoads();
            doc = calculationsLoads.MakeDoc();
            WriteContent(doc);
        }
    }
}
