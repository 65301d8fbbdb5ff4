/*
 * Exports the active project's parts list to a CSV file picked in a save dialog, then tries to
 * open that file with its associated program. Without an active project it throws a
 * CommandException, and cancelling the dialog ends the command before anything is written.
 */
#region Using directives

using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

#endregion

namespace BrabeVex.Commands
{
    [HelpString( "Exporte la liste de matériel au format CSV qui peut être ensuite importé dans MS Excel." )]
    internal class CsvExportPartsList : ICommand
    {
        #region Public methods

        public void Execute()
        {
            if( Application.ProjectManager.ActiveProject == null )
                throw new CommandException( "Aucun projet ouvert.", "CsvExportPartsList" );

            using SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = BrabeVexStrings.CsvFilter };
            string projectFileName = Application.ProjectManager.ActiveProject.FullFileName;
            // A project that has a file name proposes its folder and its name with a .csv
            // extension, e.g. Site.xyz suggests Site.csv beside it; otherwise the dialog keeps its
            // defaults.
            if( !string.IsNullOrEmpty( projectFileName ) )
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName( projectFileName );
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension( projectFileName ) + ".csv";
            }
            if( saveFileDialog.ShowDialog() != DialogResult.OK )
                return;

            Application.ProjectManager.ActiveProject.PartsList.CsvExport( saveFileDialog.FileName );

            try
            {
                Process.Start( saveFileDialog.FileName );
            }
            catch( Win32Exception )
            {
                Messages.Error( BrabeVexStrings.CsvFileCanNotBeDisplayed, System.Windows.Forms.Application.ProductName );
            }
        }

        #endregion
    }
}
