using System.Windows.Forms;
namespace BrabeVex.Commands
{
    /// <summary>
    ///   Opens a form that allows to modify the project's name and other common 
    ///   properties.
    /// </summary>
    [HelpString("Affiche une boite de dialogue qui permet de modifier les informa" +
        "tions du projet (nom, numéro...).")]
    internal class EditProjectInformations : ICommand
    {
        #region ICommand Members
        /// <summary>
        ///   Executes the command and opens the edit window for project's 
        ///   informations.
        /// </summary>
        public void Execute()
        {
            // The using block disposes the modal form after it closes, since ShowDialog does not
            // dispose it.
            using (var form = new ProjectInfoForm(Application.ProjectManager.ActiveProject))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The main window is refreshed only when the dialog is confirmed; cancelling
                    // leaves it untouched. The parts-list page shows the name, number and
                    // companies, so its revision changes.
                    Application.ProjectManager.ActiveProject.PartsList.Revision++;
                    Program.MainForm.UpdateProject(false);
                }
            }
        }
        #endregion
    }
}
