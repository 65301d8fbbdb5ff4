/*
 * Exports the active project's parts list to a text file the user names, then opens that file with
 * the program associated with its type. When the project has a file name, the save dialog starts
 * in the project's folder with its base name plus .txt. Cancelling writes nothing.
 */
#region Using directives

using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

#endregion

namespace BrabeVex.Commands
{
    /// <summary>
    /// Asks for a target file, writes the parts list there as text (one part code and quantity
    /// per line, the format Fichier › Importer reads), then opens it.
    /// </summary>
    [HelpString( "Exporte la liste de matériel dans un fichier texte (un code et une quantité par ligne) qui peut être ensuite réimporté." )]
    internal class TxtExportPartsListCommand : ICommand
    {
        #region Public methods

        public void Execute()
        {
            if( Application.ProjectManager.ActiveProject == null )
                throw new CommandException( "Aucun projet ouvert.", "TxtExportPartsListCommand" );

            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = BrabeVexStrings.TextFileFilter };
            string projectFileName = Application.ProjectManager.ActiveProject.FullFileName;
            if( !string.IsNullOrEmpty( projectFileName ) )
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName( projectFileName );
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension( projectFileName ) + ".txt";
            }
            if( saveFileDialog.ShowDialog() != DialogResult.OK )
                return;

            // The file is written before the open attempt, so it remains even if no program can
            // display it.
            Application.ProjectManager.ActiveProject.PartsList.TxtExport( saveFileDialog.FileName );

            try
            {
                Process.Start( saveFileDialog.FileName );
            }
            catch( Win32Exception )
            {
                Messages.Error( BrabeVexStrings.FileCanNotBeDisplayed, System.Windows.Forms.Application.ProductName );
            }
        }

        #endregion
    }
}
