namespace BrabeVex.Documents
{
	partial class MigraDocPreviewForm
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStripContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer.ContentPanel
			// 
			this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size( 681, 692 );
			this.toolStripContainer.Size = new System.Drawing.Size( 681, 692 );
			// 
			// MigraDocPreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 681, 692 );
			this.CloseButton = false;
			this.CloseButtonVisible = false;
			this.Name = "MigraDocPreviewForm";
			this.Text = "Aperçu MigraDoc";
			this.Load += new System.EventHandler( this.MigraDocPreviewForm_Load );
			this.toolStripContainer.ResumeLayout( false );
			this.toolStripContainer.PerformLayout();
			this.ResumeLayout( false );

		}

		#endregion

	}
}
