#region Using directives

using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BrabeVex.RendererServices;

#endregion

namespace BrabeVex.Commands
{
    /// <summary>
    /// Asks for a target file, writes the parts list there as an Excel workbook, then opens it
    /// with the program associated with .xlsx.
    /// </summary>
    [HelpString( "Exporte la liste de matériel dans un classeur Microsoft Excel (.xlsx)." )]
    internal class ExcelExportPartsList : ICommand
    {
        #region Public methods

        public void Execute()
        {
            if( Application.ProjectManager.ActiveProject == null )
                throw new CommandException( "Aucun projet ouvert.", "ExcelExportPartsList" );

            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = BrabeVexStrings.ExcelWorkbookFilter };
            string projectFileName = Application.ProjectManager.ActiveProject.FullFileName;
            if( !string.IsNullOrEmpty( projectFileName ) )
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName( projectFileName );
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension( projectFileName ) + ".xlsx";
            }
            if( saveFileDialog.ShowDialog() != DialogResult.OK )
                return;

            // The renderer may complete the name; the one it leaves is the file opened.
            string fileName = saveFileDialog.FileName;
            new XlsxRenderer( Application.ProjectManager.ActiveProject ).Render( ref fileName, false );

            try
            {
                Process.Start( fileName );
            }
            catch( Win32Exception )
            {
                Messages.Error( BrabeVexStrings.FileCanNotBeDisplayed, System.Windows.Forms.Application.ProductName );
            }
        }

        #endregion
    }
}
