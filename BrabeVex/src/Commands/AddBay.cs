/*
 * Appends a bay after the last one on the active project's first scaffolding and refreshes the
 * main form. Without an active project it throws a CommandException tagged ADDBAY.
 */
#region Using directives



#endregion

namespace BrabeVex.Commands
{
    [HelpString( "Ajoute une travée à l'échafaudage." )]
    internal class AddBay : ICommand
    {
        #region Public methods

        public void Execute()
        {
            if( Application.ProjectManager.ActiveProject == null )
                throw new CommandException( BrabeVexStrings.CommandCanNotBeExecutedBecauseNoActiveProject, "ADDBAY" );

            Scaffolding scaffolding = Application.ProjectManager.ActiveProject.Scaffoldings[ 0 ];
            // Passing the current bay count as the index puts the new bay at the end, e.g. index 3
            // when there are three bays.
            scaffolding.InsertBay( scaffolding.Bays.Count );
            Program.MainForm.UpdateProject( false );
        }

        #endregion
    }
}
