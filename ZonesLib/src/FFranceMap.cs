/*
 * Shows a map image in a fixed dialog and lets the user pick one of four zones by clicking on it.
 * A single click reads the colour of the clicked pixel, maps it to a zone number in the public
 * Zone field and shows that number in lbZoneDetail. A double click does the same and, when a zone
 * is found, closes the dialog with OK so the caller can read Zone. Any pixel matching none of the
 * four reference colours resets Zone to -1 and shows a warning.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZonesLib
{
	/// <summary>
	/// Summary description for FFranceMap.
	/// </summary>
	public class FFranceMap : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pbMap;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lbZoneDetail;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Builds the controls, loads their layout and text from the form's resources, and wires
		/// both mouse handlers to pbMap.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FFranceMap));
			this.pbMap = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lbZoneDetail = new System.Windows.Forms.Label();
			this.btCancel = new System.Windows.Forms.Button();
			this.btOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbMap)).BeginInit();
			this.SuspendLayout();
			// 
			// pbMap
			// 
			this.pbMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbMap.Cursor = System.Windows.Forms.Cursors.Cross;
			resources.ApplyResources(this.pbMap, "pbMap");
			this.pbMap.Name = "pbMap";
			this.pbMap.TabStop = false;
			this.pbMap.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pbMap_MouseDoubleClick);
			this.pbMap.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbMap_MouseClick);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// lbZoneDetail
			// 
			resources.ApplyResources(this.lbZoneDetail, "lbZoneDetail");
			this.lbZoneDetail.Name = "lbZoneDetail";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.Name = "btCancel";
			// 
			// btOk
			// 
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btOk, "btOk");
			this.btOk.Name = "btOk";
			this.btOk.UseVisualStyleBackColor = true;
			// 
			// FFranceMap
			// 
			this.AcceptButton = this.btOk;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.btOk);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.lbZoneDetail);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pbMap);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FFranceMap";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.pbMap)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}




		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// A clicked pixel must equal one of these four colours exactly; any other shade gives Zone
		/// -1.
		/// </summary>
		System.Drawing.Color zone1 = Color.FromArgb(242, 237, 235);
		System.Drawing.Color zone2 = Color.FromArgb(221, 206, 201);
		System.Drawing.Color zone3 = Color.FromArgb(155, 110, 95);
		System.Drawing.Color zone4 = Color.FromArgb(92, 23, 0);

		/// <summary>
		/// Holds -1 until a click lands on a reference colour, and again after any miss.
		/// </summary>
		public int Zone = -1;

		public FFranceMap()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// Copies the map image into a throwaway Bitmap to read one pixel, using the mouse
		/// coordinates directly as bitmap coordinates; for example, a pixel of (221, 206, 201) sets
		/// Zone to 2.
		/// </summary>
		private void ZoneFromPoint(Point point)
		{
			Color pixel;
			using (Bitmap bmp = new Bitmap(pbMap.Image))
				pixel = bmp.GetPixel(point.X, point.Y);
			if (pixel == zone1)
				Zone = 1;
			else if (pixel == zone2)
				Zone = 2;
			else if (pixel == zone3)
				Zone = 3;
			else if (pixel == zone4)
				Zone = 4;
			else
				Zone = -1;
		}

		private void NoAreaFound()
		{
			// Hides the label so the zone from an earlier click is not left on screen.
			lbZoneDetail.Visible = false;
			MessageBox.Show("La zone n'a pas pu être déterminée. Esssayez de choisir un autre point.", "Zone non déterminée", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}


		private void pbMap_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ZoneFromPoint(e.Location);

			if (Zone !=- 1)
			{
				lbZoneDetail.Visible = true;
				lbZoneDetail.Text = "Zone de vent " + Zone.ToString();
			}
			else
				NoAreaFound();
		}

		/// <summary>
		/// Closes the dialog only on a match, so a missed double click keeps it open.
		/// </summary>
		private void pbMap_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ZoneFromPoint(e.Location);

			if (Zone != -1)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
				NoAreaFound();
		}
	}
}
