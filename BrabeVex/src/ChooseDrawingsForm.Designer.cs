namespace BrabeVex
{
	partial class ChooseDrawingsForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseDrawingsForm));
			this.ilViews = new System.Windows.Forms.ImageList(this.components);
			this.lbAvailableDrawings = new System.Windows.Forms.Label();
			this.btInclude = new System.Windows.Forms.Button();
			this.btExclude = new System.Windows.Forms.Button();
			this.lbDrawingsToGenerate = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cbPaperSizes = new System.Windows.Forms.ComboBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.btIncludeAll = new System.Windows.Forms.Button();
			this.btExcludeAll = new System.Windows.Forms.Button();
			this.lbxViewsToGenerate = new System.Windows.Forms.ListBox();
			this.lbxAvailableViews = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// ilViews
			// 
			this.ilViews.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilViews.ImageStream")));
			this.ilViews.TransparentColor = System.Drawing.Color.Transparent;
			this.ilViews.Images.SetKeyName(0, "front.png");
			this.ilViews.Images.SetKeyName(1, "left.png");
			this.ilViews.Images.SetKeyName(2, "right.png");
			this.ilViews.Images.SetKeyName(3, "section.png");
			this.ilViews.Images.SetKeyName(4, "top.png");
			this.ilViews.Images.SetKeyName(5, "back.png");
			this.ilViews.Images.SetKeyName(6, "top-section.png");
			this.ilViews.Images.SetKeyName(7, "3d.png");
			// 
			// lbAvailableDrawings
			// 
			resources.ApplyResources(this.lbAvailableDrawings, "lbAvailableDrawings");
			this.lbAvailableDrawings.Name = "lbAvailableDrawings";
			// 
			// btInclude
			// 
			resources.ApplyResources(this.btInclude, "btInclude");
			this.btInclude.Name = "btInclude";
			this.btInclude.Click += new System.EventHandler(this.Include);
			// 
			// btExclude
			// 
			resources.ApplyResources(this.btExclude, "btExclude");
			this.btExclude.Name = "btExclude";
			this.btExclude.Click += new System.EventHandler(this.Exclude);
			// 
			// lbDrawingsToGenerate
			// 
			resources.ApplyResources(this.lbDrawingsToGenerate, "lbDrawingsToGenerate");
			this.lbDrawingsToGenerate.Name = "lbDrawingsToGenerate";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// cbPaperSizes
			// 
			this.cbPaperSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPaperSizes.Items.AddRange(new object[] {
            resources.GetString("cbPaperSizes.Items"),
            resources.GetString("cbPaperSizes.Items1")});
			resources.ApplyResources(this.cbPaperSizes, "cbPaperSizes");
			this.cbPaperSizes.Name = "cbPaperSizes";
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.Name = "btOK";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.Name = "btCancel";
			// 
			// btIncludeAll
			// 
			resources.ApplyResources(this.btIncludeAll, "btIncludeAll");
			this.btIncludeAll.Name = "btIncludeAll";
			this.btIncludeAll.Click += new System.EventHandler(this.btIncludeAll_Click);
			// 
			// btExcludeAll
			// 
			resources.ApplyResources(this.btExcludeAll, "btExcludeAll");
			this.btExcludeAll.Name = "btExcludeAll";
			this.btExcludeAll.Click += new System.EventHandler(this.btExcludeAll_Click);
			// 
			// lbxViewsToGenerate
			// 
			this.lbxViewsToGenerate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lbxViewsToGenerate.FormattingEnabled = true;
			resources.ApplyResources(this.lbxViewsToGenerate, "lbxViewsToGenerate");
			this.lbxViewsToGenerate.Name = "lbxViewsToGenerate";
			this.lbxViewsToGenerate.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbxViewsToGenerate.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawItem);
			this.lbxViewsToGenerate.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureItem);
			this.lbxViewsToGenerate.DoubleClick += new System.EventHandler(this.Exclude);
			// 
			// lbxAvailableViews
			// 
			this.lbxAvailableViews.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lbxAvailableViews.FormattingEnabled = true;
			resources.ApplyResources(this.lbxAvailableViews, "lbxAvailableViews");
			this.lbxAvailableViews.Name = "lbxAvailableViews";
			this.lbxAvailableViews.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbxAvailableViews.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawItem);
			this.lbxAvailableViews.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureItem);
			this.lbxAvailableViews.DoubleClick += new System.EventHandler(this.Include);
			// 
			// ChooseDrawingsForm
			// 
			this.AcceptButton = this.btOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.lbxViewsToGenerate);
			this.Controls.Add(this.cbPaperSizes);
			this.Controls.Add(this.lbxAvailableViews);
			this.Controls.Add(this.btIncludeAll);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lbDrawingsToGenerate);
			this.Controls.Add(this.btExcludeAll);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.lbAvailableDrawings);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btInclude);
			this.Controls.Add(this.btExclude);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChooseDrawingsForm";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChooseDrawingsForm_FormClosing);
			this.Load += new System.EventHandler(this.ChooseDrawingsForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btInclude;
		private System.Windows.Forms.Button btExclude;
		private System.Windows.Forms.Label lbAvailableDrawings;
		private System.Windows.Forms.Label lbDrawingsToGenerate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbPaperSizes;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btIncludeAll;
		private System.Windows.Forms.Button btExcludeAll;
		private System.Windows.Forms.ImageList ilViews;
		private System.Windows.Forms.ListBox lbxViewsToGenerate;
		private System.Windows.Forms.ListBox lbxAvailableViews;
	}
}
