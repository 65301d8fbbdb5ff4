/*
 * Same pattern for CrossBraceType: each item carries one brace direction and shows as its French
 * label. FillComboBox loads None and both diagonals, then selects None at index 0. SelectValue
 * scans the items in order and selects the first equal value. It casts every item, so the box must
 * hold only this struct.
 */
using System;
using System.Windows.Forms;

namespace BrabeVex
{
    // Utilisé dans EditCellForm
    struct CrossBraceComboBoxItem
    {
        public CrossBraceType value;

        public static void FillComboBox(ComboBox cb)
        {
            cb.BeginUpdate();
            cb.Items.Add(new CrossBraceComboBoxItem() { value = CrossBraceType.None });
            cb.Items.Add(new CrossBraceComboBoxItem() { value = CrossBraceType.LeftBottomToRightTop });
            cb.Items.Add(new CrossBraceComboBoxItem() { value = CrossBraceType.LeftTopToRightBottom });
            cb.SelectedIndex = 0;
            cb.EndUpdate();
        }

        public static void SelectValue(ComboBox cb, CrossBraceType value)
        {
            // If nothing matches, the loop ends without a return and SelectedIndex stays at -1.
            cb.SelectedIndex = -1;
            for (int i = 0; i < cb.Items.Count; i++)
                if (((CrossBraceComboBoxItem)cb.Items[i]).value == value)
                {
                    cb.SelectedIndex = i;
                    return;
                }
        }

        public override string ToString()
        {
            switch (value)
            {
                case CrossBraceType.None: return "Aucune";
                case CrossBraceType.LeftBottomToRightTop: return "Bas gauche / haut droit";
                case CrossBraceType.LeftTopToRightBottom: return "Haut gauche / bas droit";
            }
            // Reached for any CrossBraceType value that has no case above.
            throw new ApplicationException("Valeur inconnue");
        }
    }
}
