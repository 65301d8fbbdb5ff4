/*
 * Dialog that lists the file names in a folder under the program's Resources directory, sorted
 * case-insensitively in the current culture. A double-click, the Open button or Enter hands the
 * selected file to the shell. The constructor is protected, so a subclass supplies the folder and
 * the title. A failure to open is logged and shown, not thrown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BrabeVex
{
    /// <summary>
    /// Liste les fichiers d'un dossier de Resources à côté du programme et ouvre celui choisi avec
    /// le programme associé, comme le menu Catalogues › CGV ouvre Resources\CGV.pdf.
    /// </summary>
    /// <seealso cref="UsefulTextsForm"/>
    /// <seealso cref="Instruction"/>
    public class ResourceFolderForm : Form
    {
        private Label lbFolder;
        private ListBox lbFiles;
        private Button btOpen;
        private Button btClose;

        protected ResourceFolderForm(string folderName, string title)
        {
            InitializeComponent();

            Text = title;
            // For example, folderName "CGV" gives <startup folder>\Resources\CGV.
            FolderPath = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources"), folderName);
            lbFolder.Text = "Fichiers du dossier " + FolderPath + " :";
            // A missing folder leaves the list empty instead of throwing; the label still shows
            // the path.
            if (Directory.Exists(FolderPath))
            {
                string[] files = Directory.GetFiles(FolderPath);
                Array.Sort(files, StringComparer.CurrentCultureIgnoreCase);
                foreach (string file in files)
                {
                    // Only bare names are stored; OpenSelectedFile joins them back onto
                    // FolderPath.
                    lbFiles.Items.Add(Path.GetFileName(file));
                }
            }
            // With an empty list Open stays disabled. Otherwise the first file is selected, so
            // Enter opens it at once.
            btOpen.Enabled = lbFiles.Items.Count > 0;
            if (lbFiles.Items.Count > 0)
            {
                lbFiles.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Le dossier listé.
        /// </summary>
        public string FolderPath { get; private set; }

        /// <summary>
        /// Les noms des fichiers listés.
        /// </summary>
        public ListBox.ObjectCollection Files
        {
            get { return lbFiles.Items; }
        }

        private void OpenSelectedFile()
        {
            if (lbFiles.SelectedItem == null)
            {
                return;
            }
            string filePath = Path.Combine(FolderPath, (string)lbFiles.SelectedItem);
            try
            {
                // Starting a document path lets the shell open it with its associated program.
                Process.Start(filePath);
            }
            catch (Exception err)
            {
                // A file with no associated program or one deleted since listing ends here, and
                // the dialog stays open.
                Trace.WriteLine(err);
                MessageBox.Show(err.Message, BrabeVexStrings.ErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// btOpen has no DialogResult, so opening a file leaves the dialog open; only Fermer or
        /// Escape closes it.
        /// </summary>
        private void InitializeComponent()
        {
            lbFolder = new Label
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                AutoEllipsis = true,
                Location = new Point(12, 9),
                Size = new Size(400, 18)
            };
            lbFiles = new ListBox
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                IntegralHeight = false,
                Location = new Point(12, 30),
                Size = new Size(400, 260)
            };
            lbFiles.DoubleClick += (sender, e) => OpenSelectedFile();
            btOpen = new Button
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                Location = new Point(256, 300),
                Size = new Size(75, 23),
                Text = "Ouvrir"
            };
            btOpen.Click += (sender, e) => OpenSelectedFile();
            btClose = new Button
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                DialogResult = DialogResult.Cancel,
                Location = new Point(337, 300),
                Size = new Size(75, 23),
                Text = "Fermer"
            };

            AcceptButton = btOpen;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btClose;
            ClientSize = new Size(424, 335);
            Controls.AddRange(new Control[] { lbFolder, lbFiles, btOpen, btClose });
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
