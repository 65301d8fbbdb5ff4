using System.Windows.Forms;
namespace BrabeVex.Commands
{
    using BrabeVex.RendererServices;
    using System.IO;
    /// <summary>
    ///   Exports the 3D model to a text file.
    /// </summary>
    [HelpString(
        "Exporte le modèle 3D dans un fichier texte qui peut ensuite être" +
        " importé dans AutoCAD ou Google Sketch'UP.")]
    internal class Export3DModel : ICommand
    {
        #region ICommand Members
        /// <summary>
        ///   Executes the command and exports the 3D model to a .txt file
        ///   for AutoCAD or other 3D tools.
        /// </summary>
        public void Execute()
        {
            var saveFile = new SaveFileDialog { Filter = BrabeVexStrings.TextFileFilter };
            
            Project project = Application.ProjectManager.ActiveProject;

            // A project that has never been saved has no file name, so the dialog then opens with
            // its default folder and name.
            if (!string.IsNullOrEmpty(project?.FullFileName))
            {
                saveFile.InitialDirectory = Path.GetDirectoryName(project.FullFileName);
                // For a project file "site.pvx", the suggested name becomes "site.txt" in the same
                // folder.
                saveFile.FileName = Path.GetFileNameWithoutExtension(project.FullFileName) + ".txt";
            }
            
            // Nothing is written when the user cancels.
            if (saveFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Disposing the target closes the text file even if rendering throws.
            using (var target = new TextRenderTarget(saveFile.FileName))
            {
                var renderer = new ScaffoldingRenderer(project);
                renderer.RenderTo(target);
            }
        }
        #endregion
    }
}
