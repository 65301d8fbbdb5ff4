/*
 * A user control for choosing the equipment type and the guard-rail type, each with a description
 * label below its list. EquipmentTypeComboBoxItem builds the equipment list for a work class,
 * where class 6 offers only Metrix 100, and selects entries by value. Values set through the
 * properties before Load are kept in fields, because the lists are filled only on Load.
 * oldEquipmentType remembers the last requested or user-picked type, so a later WorkClass change
 * can rebuild the list and reselect that type where it is still offered.
 */
using System;
using System.Windows.Forms;

//------------------------------------------------------------------------------

namespace BrabeVex
{
	/// <summary>
	/// Wraps the enum so the combo box shows the equipment name via ToString, while lookups compare
	/// Value.
	/// </summary>
	public struct EquipmentTypeComboBoxItem
	{
		public EquipmentTypeEnum Value;

		//----------------------------------------------------------------------

		public static void AddToComboBox( ComboBox cb, WorkClassEnum workClass )
		{
			// Clears the list and refills it. Class 6 offers only Metrix 100. Every other work class
			// offers Metrix H, Metrix 70, Metrix 100 in that order.
			cb.BeginUpdate();

			cb.Items.Clear();

			if ( workClass != WorkClassEnum.Class6 )
			{
				cb.Items.Add(
					new EquipmentTypeComboBoxItem
						{ Value = EquipmentTypeEnum.MetrixH } );
				cb.Items.Add(
					new EquipmentTypeComboBoxItem
						{ Value = EquipmentTypeEnum.Metrix70 } );
			}

			cb.Items.Add(
				new EquipmentTypeComboBoxItem
					{ Value = EquipmentTypeEnum.Metrix100 } );

			// Always selects the first entry: Metrix 100 for class 6, Metrix H otherwise.
			cb.SelectedIndex = 0;

			cb.EndUpdate();
		}

		//----------------------------------------------------------------------

		public static void SelectValue( ComboBox cb, EquipmentTypeEnum value )
		{
			// Clearing first means a value absent from the list leaves nothing selected, for
			// example Metrix H after switching to class 6.
			cb.SelectedIndex = -1;

			for ( int i = 0; i < cb.Items.Count; ++i )
				if ( ((EquipmentTypeComboBoxItem) cb.Items[ i ]).Value == value )
				{
					cb.SelectedIndex = i;
					return;
				}
		}

		//----------------------------------------------------------------------

		public override string ToString()
		{
			// Builds an EquipmentType on each call just to read its name.
			return EquipmentType.Create( Value ).Name;
		}
	}

	//--------------------------------------------------------------------------

	public class EquipmentTypeAndRailing : UserControl
	{
		/// <summary>
		/// Work class used when the equipment list is rebuilt on Load and in the WorkClass setter.
		/// </summary>
		private WorkClassEnum workClass;
		/// <summary>
		/// The equipment type to reselect whenever the list is rebuilt. It is set by the property
		/// setter, by a user pick, and by WorkClass when it forces Metrix 100.
		/// </summary>
		private EquipmentTypeEnum oldEquipmentType;
		/// <summary>
		/// The guard-rail type selected on Load, Permanent unless the property is set first.
		/// </summary>
		private GuardRailTypeEnum guardRailType = GuardRailTypeEnum.Permanent;

		private System.ComponentModel.IContainer components = null;
		private Label lbGuardRailsInfo;
		private Label lbEquipmentInfo;
		private ComboBox cbGuardRails;
		private ComboBox cbEquipmentType;
		private Label lbRailing;
		private Label lbScaffoldingType;

		public EquipmentTypeAndRailing()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The list must be filled before selecting. Guard rails are listed without None and with
		/// Permanent. The values set before Load are selected, Permanent when none was set.
		/// </summary>
		private void EquipmentTypeAndRailing_Load( object sender, EventArgs e )
		{
			// The list is filled with the work class set so far, which resets the selection to its
			// first entry, and the remembered type is then reselected.
			EquipmentTypeComboBoxItem.AddToComboBox( cbEquipmentType, workClass );
			EquipmentTypeComboBoxItem.SelectValue( cbEquipmentType, oldEquipmentType );

			// Takes back the type actually selected, which is None if the remembered one is not
			// offered.
			oldEquipmentType = EquipmentType;

			UpdateEquipmentTypeDescription();

			// Without None and with Permanent, the list is Permanent then Ledgers.
			GuardRailTypeComboBoxItem.FillComboBox( cbGuardRails, false, true );
			GuardRailTypeComboBoxItem.SelectValue( cbGuardRails, guardRailType );

			UpdateGuardRailsDescription();
		}

		public EquipmentTypeEnum EquipmentType
		{
			get
			{
				// None when nothing is selected, for example after selecting a value the
				// current work class does not offer.
				return cbEquipmentType.SelectedItem == null
					? EquipmentTypeEnum.None
					: ( (EquipmentTypeComboBoxItem) cbEquipmentType.SelectedItem ).Value;
			}
			set
			{
				// Before Load the list is empty, so nothing is selected here, and the value
				// survives in oldEquipmentType until Load applies it.
				EquipmentTypeComboBoxItem.SelectValue( cbEquipmentType, value );
				oldEquipmentType = value;
			}
		}

		public WorkClassEnum WorkClass
		{
			get { return workClass; }
			set
			{
				workClass = value;

				// Rebuilding selects the first entry. The remembered type is restored below, so a
				// control still on Metrix 70 stays on Metrix 70 when the class changes between
				// classes that offer it.
				EquipmentTypeComboBoxItem.AddToComboBox( cbEquipmentType, workClass );

				// Under class 6, Metrix 100 is the only entry, so the remembered type is switched to
				// Metrix 100.
				if ( oldEquipmentType != EquipmentTypeEnum.Metrix100 && workClass == WorkClassEnum.Class6 )
					oldEquipmentType = EquipmentTypeEnum.Metrix100;

				EquipmentTypeComboBoxItem.SelectValue( cbEquipmentType, oldEquipmentType );
				}
		}

		public GuardRailTypeEnum GuardRailType
		{
			get
			{
				return cbGuardRails.SelectedItem == null
					? GuardRailTypeEnum.None
					: ( (GuardRailTypeComboBoxItem) cbGuardRails.SelectedItem ).Value;
			}
			set
			{
				// Before Load this selects nothing, and the field carries the value until Load.
				GuardRailTypeComboBoxItem.SelectValue( cbGuardRails, value );
				guardRailType = value;
			}
		}

		private void cbEquipmentType_SelectionChangeCommitted( object sender, EventArgs e )
		{
			// SelectionChangeCommitted is raised for user picks only, not for SelectedIndex
			// changes made in code.
			oldEquipmentType = ( (EquipmentTypeComboBoxItem) cbEquipmentType.SelectedItem ).Value;

			UpdateEquipmentTypeDescription();
		}

		private void cbGuardRails_SelectionChangeCommitted( object sender, EventArgs e )
		{
			UpdateGuardRailsDescription();
		}

		protected void UpdateEquipmentTypeDescription()
		{
			var equipmentType = BrabeVex.EquipmentType.Create( ( (EquipmentTypeComboBoxItem) cbEquipmentType.SelectedItem ).Value );
			lbEquipmentInfo.Text = equipmentType.Description;
		}

		protected void UpdateGuardRailsDescription()
		{
			var gr = ( (GuardRailTypeComboBoxItem) cbGuardRails.SelectedItem ).Value;

			// Any other value, such as None, leaves the label text unchanged.
			switch ( gr )
			{
				case GuardRailTypeEnum.Permanent:	
					lbGuardRailsInfo.Text = Translate.PermanentGuardRailsInfo;
					break;
				case GuardRailTypeEnum.Ledgers:		
					lbGuardRailsInfo.Text = Translate.LedgersGuardRailsInfo;
					break;
			}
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
			this.lbGuardRailsInfo = new System.Windows.Forms.Label();
			this.lbEquipmentInfo = new System.Windows.Forms.Label();
			this.cbGuardRails = new System.Windows.Forms.ComboBox();
			this.cbEquipmentType = new System.Windows.Forms.ComboBox();
			this.lbRailing = new System.Windows.Forms.Label();
			this.lbScaffoldingType = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbGuardRailsInfo
			// 
			this.lbGuardRailsInfo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lbGuardRailsInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbGuardRailsInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbGuardRailsInfo.Location = new System.Drawing.Point(165, 144);
			this.lbGuardRailsInfo.Name = "lbGuardRailsInfo";
			this.lbGuardRailsInfo.Padding = new System.Windows.Forms.Padding(4);
			this.lbGuardRailsInfo.Size = new System.Drawing.Size(249, 70);
			this.lbGuardRailsInfo.TabIndex = 73;
			this.lbGuardRailsInfo.Text = "Informations sur le type de garde-corps sélectionné";
			// 
			// lbEquipmentInfo
			// 
			this.lbEquipmentInfo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lbEquipmentInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbEquipmentInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbEquipmentInfo.Location = new System.Drawing.Point(165, 27);
			this.lbEquipmentInfo.Name = "lbEquipmentInfo";
			this.lbEquipmentInfo.Padding = new System.Windows.Forms.Padding(4);
			this.lbEquipmentInfo.Size = new System.Drawing.Size(249, 90);
			this.lbEquipmentInfo.TabIndex = 72;
			this.lbEquipmentInfo.Text = "Informations sur le matériel sélectionné";
			// 
			// cbGuardRails
			// 
			this.cbGuardRails.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGuardRails.Location = new System.Drawing.Point(165, 120);
			this.cbGuardRails.Name = "cbGuardRails";
			this.cbGuardRails.Size = new System.Drawing.Size(249, 21);
			this.cbGuardRails.TabIndex = 71;
			this.cbGuardRails.SelectionChangeCommitted += new System.EventHandler(this.cbGuardRails_SelectionChangeCommitted);
			// 
			// cbEquipmentType
			// 
			this.cbEquipmentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEquipmentType.Location = new System.Drawing.Point(165, 3);
			this.cbEquipmentType.Name = "cbEquipmentType";
			this.cbEquipmentType.Size = new System.Drawing.Size(249, 21);
			this.cbEquipmentType.TabIndex = 68;
			this.cbEquipmentType.SelectionChangeCommitted += new System.EventHandler(this.cbEquipmentType_SelectionChangeCommitted);
			// 
			// lbRailing
			// 
			this.lbRailing.AutoSize = true;
			this.lbRailing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbRailing.Location = new System.Drawing.Point(7, 124);
			this.lbRailing.Name = "lbRailing";
			this.lbRailing.Size = new System.Drawing.Size(105, 13);
			this.lbRailing.TabIndex = 70;
			this.lbRailing.Text = "Type de &garde-corps";
			// 
			// lbScaffoldingType
			// 
			this.lbScaffoldingType.AutoSize = true;
			this.lbScaffoldingType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbScaffoldingType.Location = new System.Drawing.Point(7, 7);
			this.lbScaffoldingType.Name = "lbScaffoldingType";
			this.lbScaffoldingType.Size = new System.Drawing.Size(85, 13);
			this.lbScaffoldingType.TabIndex = 69;
			this.lbScaffoldingType.Text = "&Type de matériel";
			// 
			// EquipmentTypeAndRailing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lbGuardRailsInfo);
			this.Controls.Add(this.lbEquipmentInfo);
			this.Controls.Add(this.cbGuardRails);
			this.Controls.Add(this.cbEquipmentType);
			this.Controls.Add(this.lbRailing);
			this.Controls.Add(this.lbScaffoldingType);
			this.Name = "EquipmentTypeAndRailing";
			this.Size = new System.Drawing.Size(419, 218);
			this.Load += new System.EventHandler(this.EquipmentTypeAndRailing_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// ReSharper restore InconsistentNaming

		#endregion
	}
}
