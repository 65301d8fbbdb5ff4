/*
 * Edits the global settings of a Scaffolding object in a dialog. Load copies the model's work
 * class, equipment type, jack, sole board and frontage into the controls and sets each numeric
 * range. The selection handlers then keep the ranges, enabled states, equipment list and tooltip
 * consistent while the user edits. FormClosing, on OK only, writes the values back into the same
 * scaffolding instance the caller passed in, so the caller sees the changes without any return
 * value.
 */
using System;
using System.Windows.Forms;
using BrabeVex.Exceptions;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
    public partial class EditGlobalParamsForm : Form
    {
        /// <summary>
        /// Shared with the caller: Load only reads it, and FormClosing changes it in place.
        /// </summary>
        protected Scaffolding scaffolding;

        public EditGlobalParamsForm(Scaffolding scaffolding)
        {
            InitializeComponent();

            this.scaffolding = scaffolding;
        }

        private void cbCylinderTypes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on a user choice, not on SelectValue in Load,
            // which is why Load sets this range itself. NumericUpDown pulls its current Value into
            // the new range.
            var cylinder = ((CylinderTypeComboBoxItem)cbCylinderTypes.SelectedItem).value;
            udCylinderHeight.Minimum = cylinder.MinHeight.Centimeter;
            udCylinderHeight.Maximum = cylinder.MaxHeight.Centimeter;
        }

        private void cbFacadeShowWall_CheckedChanged(object sender, EventArgs e)
        {
            // This also runs from Load when setting Checked changes the box's state.
            udFacadeHeight.Enabled = udFacadeLength.Enabled = cbFacadeShowWall.Checked;
        }

        private void cbSoleBoard_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var item = (SoleBoardComboBoxItem)((ComboBox)sender).SelectedItem;

            // Same update Load uses for the initial sole board, so user and load paths agree.
            UpdateSoleBoardHeightUpDown(item.value);
        }

        private void cbWorkClass_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var workClass = (WorkClassComboBoxItem)cbWorkClass.SelectedItem;
            var equipment = (EquipmentTypeComboBoxItem)cbEquipmentTypes.SelectedItem;

            // Show info about NoMetrix100 when work class isn't 6
            if (workClass.Value != WorkClassEnum.Class6 && equipment.Value == EquipmentTypeEnum.Metrix100)
            {
                // Only informs the user; the selection is not changed here.
                Messages.Info(string.Format(BrabeVexStrings.NoMetrix100WithoutClass6, workClass, equipment));
            }

            // Refills the equipment list with the types allowed for the newly chosen class.
            EquipmentTypeComboBoxItem.AddToComboBox(cbEquipmentTypes, workClass.Value);

            UpdateWorkClassInfo();
        }

        private void EditGlobalParamsForm_Load(object sender, EventArgs e)
        {
            WorkClassComboBoxItem.FillComboBox(cbWorkClass);
            WorkClassComboBoxItem.SelectValue(cbWorkClass, scaffolding.WorkClass);
            // The class must be selected first, because UpdateWorkClassInfo casts SelectedItem and
            // reads its Value.
            UpdateWorkClassInfo();
            
            EquipmentTypeComboBoxItem.AddToComboBox(cbEquipmentTypes, scaffolding.WorkClass);
            EquipmentTypeComboBoxItem.SelectValue(cbEquipmentTypes, scaffolding.Type);

            CylinderTypeComboBoxItem.AddToComboBox(cbCylinderTypes);
            CylinderTypeComboBoxItem.SelectValue(cbCylinderTypes, scaffolding.Cylinder);
            // Minimum and Maximum are set before Value, because a Value outside the current range
            // (default 0 to 100) throws ArgumentOutOfRangeException.
            udCylinderHeight.Minimum = scaffolding.Cylinder.MinHeight.Centimeter;
            udCylinderHeight.Maximum = scaffolding.Cylinder.MaxHeight.Centimeter;
            udCylinderHeight.Value = scaffolding.Cylinder.Height.Centimeter;

            SoleBoardComboBoxItem.AddToComboBox(cbSoleBoard);
            SoleBoardComboBoxItem.SelectValue(cbSoleBoard, scaffolding.SoleBoardType);
            // Set before UpdateSoleBoardHeightUpDown assigns Value, for the same range reason.
            udSoleBoardHeight.Minimum = Length.FromMeter(Scaffolding.CUSTOM_SOLE_BOARD_MIN_HEIGHT).Centimeter;
            UpdateSoleBoardHeightUpDown(scaffolding.SoleBoardType);

            cbFacadeShowWall.Checked = scaffolding.ShowWall;
            udFacadeLength.Minimum = LinearFrontage.MinLength;
            // Same order as for the jack height: the range first, then the value.
            udFacadeLength.Maximum = LinearFrontage.MAX_LENGTH;
            udFacadeLength.Value = scaffolding.Frontage.Length.Meter;

            // FacadeHeight between 0.34m and 26.25m
            udFacadeHeight.Minimum = Frontage.MIN_HEIGHT;
            udFacadeHeight.Maximum = Frontage.MAX_HEIGHT;
            udFacadeHeight.Value = scaffolding.Frontage.Height.Meter;
        }

        /// <summary>
        /// On OK, writes back what Load read into the controls. Equipment the model refuses for
        /// the work class is shown, the work class is put back and the dialog stays open.
        /// </summary>
        private void EditGlobalParamsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            // Kept so a rejected equipment type cannot leave the model with the new class.
            WorkClassEnum oldWorkClass = scaffolding.WorkClass;
            try
            {
                // The class is assigned before the type, so the model checks the type against the
                // new class.
                scaffolding.WorkClass = ((WorkClassComboBoxItem)cbWorkClass.SelectedItem).Value;
                scaffolding.Type = ((EquipmentTypeComboBoxItem)cbEquipmentTypes.SelectedItem).Value;
            }
            catch (ClassNotSupportedException ex)
            {
                scaffolding.WorkClass = oldWorkClass;
                Program.Messenger.Error(ex.Message);
                e.Cancel = true;
                return;
            }

            // The new jack is attached first, so its height change reaches the scaffolding.
            scaffolding.Cylinder = ((CylinderTypeComboBoxItem)cbCylinderTypes.SelectedItem).value;
            scaffolding.Cylinder.Height = Length.FromCentimeter(udCylinderHeight.Value);

            scaffolding.SoleBoardType = ((SoleBoardComboBoxItem)cbSoleBoard.SelectedItem).value;
            // For AMX1 this writes the locked 8 cm shown in the field.
            scaffolding.SoleBoardHeight = Length.FromCentimeter(udSoleBoardHeight.Value);

            scaffolding.ShowWall = cbFacadeShowWall.Checked;
            scaffolding.Frontage.Length = Length.FromMeter(udFacadeLength.Value);
            scaffolding.Frontage.Height = Length.FromMeter(udFacadeHeight.Value);

            // Runs last, once every value above is in the model.
            scaffolding.PlaceAccessories(true);
        }

        /// <summary>
        /// For any other type, the field shows the height stored in the model, not the last value
        /// typed. For example, with a stored 5 cm: choosing AMX1 shows 8, and switching back shows
        /// 5 again.
        /// </summary>
        private void UpdateSoleBoardHeightUpDown(Scaffolding.SoleBoardTypes value)
        {
            if (value == Scaffolding.SoleBoardTypes.AMX1)
            {
                // With the AMX1 sole board the field shows a fixed 8 cm and is locked.
                udSoleBoardHeight.Value = 8.0M;
                udSoleBoardHeight.Enabled = false;
            }
            else
            {
                udSoleBoardHeight.Value = scaffolding.SoleBoardHeight.Centimeter;
                udSoleBoardHeight.Enabled = true;
            }
        }

        private void UpdateWorkClassInfo()
        {
            // If no case matches, info stays empty and the tooltip holds only the load line.
            string info = string.Empty;
            WorkClassComboBoxItem item = (WorkClassComboBoxItem)cbWorkClass.SelectedItem;
            switch (item.Value)
            {
                case WorkClassEnum.Class1:
                    info = BrabeVexStrings.WorkClass1Info;
                    break;

                case WorkClassEnum.Class2:
                case WorkClassEnum.Class3:
                    info = Translate.WorkClass23Info;
                    break;

                case WorkClassEnum.Class4:
                case WorkClassEnum.Class5:
                    info = Translate.WorkClass45Info;
                    break;

                case WorkClassEnum.Class6:
                    info = Translate.WorkClass6Info;
                    break;
            }

            WorkClass workClass = new WorkClass(item.Value);
            // A blank line follows the class text, then the class's uniformly distributed load in
            // daN/m² from WorkClass.
            info += $"\n\n{string.Format(Translate.WorkClassUseLoad, workClass.UniformlyDistributedLoad.DecaNewtonPerSquareMeter)}";
            toolTip.SetToolTip(cbWorkClass, info);         
        }
    }
}
