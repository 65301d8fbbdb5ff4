/*
 * A combo box limited to picking from its list, offering six fixed bay widths from 0.7 m to 3.0 m.
 * Each entry is a BayWidth whose text in the list is its Length's ToString. The list stays empty
 * until Populate is called, and each call appends another six entries.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
	public class BayWidth
	{
		public Length Width;

		public override string ToString()
		{
			return Width.ToString();
		}
	}

	//--------------------------------------------------------------------------

	public class BayWidthComboBox : ComboBox
	{
		private System.ComponentModel.IContainer components = null;
		private ComboBox comboBox1;

		public BayWidthComboBox()
		{
			InitializeComponent();

			// DropDownList stops free text, so the selected item is always one of the BayWidth
			// entries or nothing.
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public void Populate()
		{
			// Items are added without clearing, so a second call shows every width twice.
			Items.AddRange(
				new object[]
				{
					new BayWidth { Width = Length.FromMeter(0.7M) },
					new BayWidth { Width = Length.FromMeter(1.0M) },
					new BayWidth { Width = Length.FromMeter(1.5M) },
					new BayWidth { Width = Length.FromMeter(2.0M) },
					new BayWidth { Width = Length.FromMeter(2.5M) },
					new BayWidth { Width = Length.FromMeter(3.0M) },
				});
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) ) components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		// ReSharper disable InconsistentNaming

		private void InitializeComponent()
		{
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(0, 0);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 21);
			this.comboBox1.TabIndex = 0;
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ResumeLayout(false);
		}

		// ReSharper restore InconsistentNaming

		#endregion
	}
}
