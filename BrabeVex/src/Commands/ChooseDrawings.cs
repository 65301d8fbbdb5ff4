/*
 * Opens a modal dialog built over the active project for picking which drawings to add or remove,
 * then shows the drawings in the main form.
 */
#region Using directives

using System.Windows.Forms;

#endregion

namespace BrabeVex.Commands
{
    internal class ChooseDrawings : ICommand
    {
        #region Public static properties

        public static string HelpString
        {
            get { return "Affiche une boîte de dialogue qui permet de sélectionner les plans à ajouter ou à retirer du projet."; }
        }

        #endregion

        #region ICommand Members

        public void Execute()
        {
            using( ChooseDrawingsForm chooseDrawingsForm = new ChooseDrawingsForm( Application.ProjectManager.ActiveProject ) )
            {
                // Any dialog result other than Cancel, not only OK, reaches ShowDrawings, and the
                // using block disposes the dialog on both paths.
                if( chooseDrawingsForm.ShowDialog() == DialogResult.Cancel )
                    return;

                MainForm.ShowDrawings();
            }
        }

        #endregion
    }
}
