/*
 * Opens a modal editor over the active project's parts list and equipment type, and on OK
 * refreshes the parts list view if one is open. The form is kept in a field so that its FormClosed
 * handler can unhook itself, dispose the form and clear the field.
 */
#region Using directives

using System.Windows.Forms;
using BrabeVex.PartsListServices;

#endregion

namespace BrabeVex.Commands
{
    [HelpString( "Modification de la liste de matériel (modification des quantités, masquage ou ajout de lignes)." )]
    internal class EditPartsList : ICommand
    {
        #region Public methods

        private EditPartsListForm form;
        public void Execute()
        {
            if( Application.ProjectManager.ActiveProject == null )
                throw new CommandException( "Cette commande ne peut pas être lancée si il n'y a pas de projet actif.", "EDITPARTSLIST" );

            form = new EditPartsListForm( Application.ProjectManager.ActiveProject.PartsList, Application.ProjectManager.ActiveProject.Type );
            form.FormClosed += form_FormClosed;
            // ShowDialog returns only after FormClosed has disposed the form and nulled the field,
            // so the returned result is used and the field is not touched again.
            if( form.ShowDialog() == DialogResult.OK )
            {
                PartsListWindow partsListWindow = ( PartsListWindow )Application.MainWindow.FindView( ViewType.PartsList );
                // When no parts list view is open there is nothing to refresh.
                if( partsListWindow != null )
                    partsListWindow.UpdateContent();
            }
            
            
        }

        void form_FormClosed( object sender, FormClosedEventArgs e )
        {
            form.FormClosed -= form_FormClosed; 
            form.Dispose();
            form = null;
        }

        #endregion
    }
}
