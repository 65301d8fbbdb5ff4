using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrabeVex
{
    /// <summary>
    /// Page de démarrage : propose de créer un échafaudage ou une liste de matériel, d'ouvrir un
    /// projet ou d'importer une liste. Chaque choix ferme la page avec OK et laisse l'action dans
    /// <see cref="Action"/>.
    /// </summary>
    public class StartupWizardForm : Form
    {
        public enum Actions
        {
            Import,
            Open,
            NewScaffolding,
            NewPartsList
        }

        private Button btNewScaffolding;
        private Button btNewPartsList;
        private Button btOpen;
        private Button btImport;
        private Button btClose;
        private Label lbTitle;

        public StartupWizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Le choix de l'utilisateur, valable quand DialogResult vaut OK.
        /// </summary>
        public Actions Action { get; private set; }

        private void Choose(Actions action)
        {
            Action = action;
            // Setting DialogResult before Close makes ShowDialog return OK. Fermer and the close
            // box return Cancel and leave Action at its default, Import, so read Action only after
            // OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private Button CreateChoiceButton(string text, int top, Actions action)
        {
            var button = new Button
            {
                Location = new Point(24, top),
                Size = new Size(296, 36),
                Text = text,
                TextAlign = ContentAlignment.MiddleLeft
            };
            // The lambda captures this call's action parameter, so each button reports its own
            // choice.
            button.Click += (sender, e) => Choose(action);
            return button;
        }

        private void InitializeComponent()
        {
            lbTitle = new Label
            {
                AutoSize = true,
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold),
                Location = new Point(20, 16),
                Text = "Que voulez-vous faire ?"
            };
            btNewScaffolding = CreateChoiceButton("Nouvel échafaudage...", 56, Actions.NewScaffolding);
            btNewPartsList = CreateChoiceButton("Nouvelle liste de matériel", 100, Actions.NewPartsList);
            btOpen = CreateChoiceButton("Ouvrir un projet existant...", 144, Actions.Open);
            btImport = CreateChoiceButton("Importer une liste de matériel...", 188, Actions.Import);
            btClose = new Button
            {
                DialogResult = DialogResult.Cancel,
                Location = new Point(245, 240),
                Size = new Size(75, 23),
                Text = "Fermer"
            };

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btClose;
            ClientSize = new Size(344, 280);
            Controls.AddRange(new Control[] { lbTitle, btNewScaffolding, btNewPartsList, btOpen, btImport, btClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StartupWizardForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Démarrer";
        }
    }
}
