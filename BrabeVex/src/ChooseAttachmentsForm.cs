/*
 * Dialog where the user ticks which documents go with a message. On load the list gets four fixed
 * export formats at positions 0–3. For scaffolding projects it then gets a loads page entry and
 * the names of the first scaffolding's views, except the 3D model page. The first four ticks are
 * restored from a saved bitmask. On a non-cancel close, the ticks are read back into that bitmask
 * and the ticked extra entries into docToSend. Closing is refused if the business proposal entry
 * is ticked together with any part list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BrabeVex.Properties;

namespace BrabeVex
{
	public class ChooseAttachmentsForm : Form
	{
		private IContainer components;
		private Button btSend;
		private Button btCancel;
		private CheckedListBox clbFormats;
		/// <summary>
		/// Null until the dialog closes with a non-cancel result; then holds the text of each
		/// ticked entry from position 4 on, in list order.
		/// </summary>
		public List<string> docToSend;

		public ChooseAttachmentsForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the flags from the current ticks by position, so it relies on the load order
		/// putting the four formats first; no ticks gives 0.
		/// </summary>
		public ExportType ExportTypes
		{
			get
			{
				ExportType exportType = 0;
				for(int i = 0; i < this.clbFormats.Items.Count; i++)
				{
					if(this.clbFormats.GetItemChecked(i))
					{
						// Positions 4 and up are not formats and fall through without adding a
						// flag.
						switch(i)
						{
							case 0:
								exportType = exportType | ExportType.PartList_FullColor;
								break;
							case 1:
								exportType = exportType | ExportType.PartList_Color;
								break;
							case 2:
								exportType = exportType | ExportType.PartList_BlackWhite;
								break;
							case 3:
								exportType = exportType | ExportType.Offer;
								break;
						}
					}
				}
			
				return exportType;
			}
		}

		public CheckedListBox.CheckedItemCollection CheckItemCollection
		{
			get {return this.clbFormats.CheckedItems;}
		}

		private void ChooseAttachmentsForm_Load(object sender, System.EventArgs e)
		{

			this.clbFormats.Items.Clear();
			this.clbFormats.BeginUpdate();
			this.clbFormats.Items.Add(Render.GetPartListExportType(ExportType.PartList_FullColor), false);
			this.clbFormats.Items.Add(Render.GetPartListExportType(ExportType.PartList_Color), false);
			this.clbFormats.Items.Add(Render.GetPartListExportType(ExportType.PartList_BlackWhite), false);
			this.clbFormats.Items.Add(Render.GetPartListExportType(ExportType.Offer), false);
			
			Project project = Application.ProjectManager.ActiveProject;
			// Only scaffolding projects get entries beyond position 3, so for other projects
			// docToSend stays empty.
			if (project.Type == ProjectType.Scaffolding)
			{
				this.clbFormats.Items.Add(BrabeVexStrings.CalculationsLoadsPageTitle, false);
				foreach (View view in project.Scaffoldings[0].Views)
				{
					if (view.LocalName != BrabeVexStrings.Model3dPageTitle)
					{
						this.clbFormats.Items.Add(view.LocalName, false);
					}
				}
			}

			this.clbFormats.EndUpdate();

			// Ticks 0–3 from the saved flags; e.g. a saved value with only Offer set ticks
			// position 3 alone.
			int saveSelection = Settings.Default.ExportType;

			if ((saveSelection & (int)ExportType.PartList_FullColor) != 0)
			{
				this.clbFormats.SetItemChecked(0, true);
			}
			if ((saveSelection & (int)ExportType.PartList_Color) != 0)
			{
				this.clbFormats.SetItemChecked(1, true);
			}
			if ((saveSelection & (int)ExportType.PartList_BlackWhite) != 0)
			{
				this.clbFormats.SetItemChecked(2, true);
			}
			if ((saveSelection & (int)ExportType.Offer) != 0)
			{
				this.clbFormats.SetItemChecked(3, true);
			}
		}

		/// <summary>
		/// Cancel leaves docToSend null and the saved selection untouched.
		/// </summary>
		private void ChooseAttachmentsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			//If the dialog was cancelled, exit immediately
			if (this.DialogResult == DialogResult.Cancel)
			{
				return;
			}

			ExportType exportType = 0;
			// Only the three part list formats count here; a ticked Offer alone does not block the
			// business proposal.
			bool partlist = false;
			if(this.clbFormats.GetItemChecked(0))
			{
				exportType |= ExportType.PartList_FullColor; partlist = true;
			}
			if(this.clbFormats.GetItemChecked(1))
			{
				exportType |= ExportType.PartList_Color; partlist = true;
			}
			if(this.clbFormats.GetItemChecked(2))
			{
				partlist = true; exportType |= ExportType.PartList_BlackWhite;
			}
			if(this.clbFormats.GetItemChecked(3))
			{
				exportType |= ExportType.Offer;
			}

			this.docToSend = new List<string>();
			// Starts at 4 because positions 0–3 are already encoded in the bitmask above.
			for (int i = 4; i < this.clbFormats.Items.Count; i++)
			{
				if(this.clbFormats.GetItemChecked(i))
				{
					string view = this.clbFormats.Items[i].ToString();
					// Compared by displayed text, so it matches a view whose local name equals
					// this string; e.Cancel keeps the dialog open for the user to change the
					// ticks.
					if (view == BrabeVexStrings.BusinessProposal && partlist)
					{
						MessageBox.Show(BrabeVexStrings.PartsListInside, BrabeVexStrings.PartsListCloned, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						e.Cancel = true;
						return;
					}

					this.docToSend.Add(view);
				}
			}

			// Reached only after validation passes, so a refused close does not overwrite the
			// saved selection.
			Settings.Default.ExportType = (int)exportType;
			Settings.Default.Save();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btSend = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.clbFormats = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// btSend
			// 
			this.btSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btSend.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btSend.Location = new System.Drawing.Point(176, 137);
			this.btSend.Name = "btSend";
			this.btSend.Size = new System.Drawing.Size(75, 23);
			this.btSend.TabIndex = 10;
			this.btSend.Text = "&Envoyer";
			this.btSend.UseVisualStyleBackColor = true;
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(257, 137);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 11;
			this.btCancel.Text = "&Annuler";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// clbFormats
			// 
			this.clbFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clbFormats.CheckOnClick = true;
			this.clbFormats.FormattingEnabled = true;
			this.clbFormats.Location = new System.Drawing.Point(12, 13);
			this.clbFormats.Name = "clbFormats";
			this.clbFormats.Size = new System.Drawing.Size(320, 109);
			this.clbFormats.TabIndex = 12;
			// 
			// ChooseAttachmentsForm
			// 
			this.AcceptButton = this.btSend;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(344, 172);
			this.Controls.Add(this.clbFormats);
			this.Controls.Add(this.btSend);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChooseAttachmentsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Fichiers à joindre au message";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChooseAttachmentsForm_FormClosing);
			this.Load += new System.EventHandler(this.ChooseAttachmentsForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
