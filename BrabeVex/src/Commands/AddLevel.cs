/*
 * Adds a level to the first scaffolding of the active project and refreshes the main form,
 * throwing a CommandException tagged ADDLEVEL when no project is active.
 */
#region Using directives



#endregion

namespace BrabeVex.Commands
{
    [HelpString( "Ajoute un niveau à l'échafaudage." )]
    internal class AddLevel : ICommand
    {
        #region Public methods

        public void Execute()
        {
            if( Application.ProjectManager.ActiveProject == null )
                throw new CommandException( "Cette commande ne peut pas être lancée si il n'y a pas de projet actif.", "ADDLEVEL" );

            Application.ProjectManager.ActiveProject.Scaffoldings[ 0 ].AddLevel();
            Program.MainForm.UpdateProject( false );
        }

        #endregion
    }
}
