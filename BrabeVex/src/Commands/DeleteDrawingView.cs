/*
 * Removes the drawing shown in the active tab from the first scaffolding's views and closes that
 * tab. With no active project, no active tab, or a tab that is not a drawing, it returns without
 * doing anything.
 */
#region Using directives

using BrabeVex.DrawingServices;

#endregion

namespace BrabeVex.Commands
{
    [HelpString( "Supprime le plan actif du projet." )]
    internal class DeleteDrawingView : ICommand
    {
        #region Public methods

        public void Execute()
        {
            if( Application.ProjectManager.ActiveProject == null )
                return;

            ViewTab viewTab = Application.MainWindow.ActiveViewTab;
            if( viewTab == null )
                return;

            if( viewTab.ViewType != ViewType.Drawing )
                return;

            // The cast depends on a Drawing tab being a DrawingWindow. The window closes only when
            // Remove reports success; otherwise an error message is shown.
            DrawingWindow drawingWindow = ( DrawingWindow )viewTab;
            if( Application.ProjectManager.ActiveProject.Scaffoldings[ 0 ].Views.Remove( drawingWindow.View ) )
                drawingWindow.Close();
            else
                Program.Messenger.Error( "Le plan n'a pas pu être supprimé pour une raison inconnue." );
        }

        #endregion
    }
}
