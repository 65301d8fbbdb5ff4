/*
 * Lets a ComboBox hold ConsoleType values as items, with ToString giving the French label shown in
 * the list. FillComboBox adds the three values in a fixed order and selects None at index 0;
 * SelectValue then looks items up by value, so it expects a box filled this way.
 */
using System;
using System.Windows.Forms;

namespace BrabeVex
{
    // Used in EditCellForm and ScaffoldingWizardForm
    struct ConsoleComboBoxItem
    {
        public ConsoleType value;

        public static void FillComboBox(ComboBox cb)
        {
            cb.BeginUpdate();
            cb.Items.Add(new ConsoleComboBoxItem() { value = ConsoleType.None });
            cb.Items.Add(new ConsoleComboBoxItem() { value = ConsoleType.Width40 });
            cb.Items.Add(new ConsoleComboBoxItem() { value = ConsoleType.Width70 });
            cb.SelectedIndex = 0;
            cb.EndUpdate();
        }

        public static void SelectValue(ComboBox cb, ConsoleType value)
        {
            // Clearing first means a value that matches no item leaves nothing selected, instead
            // of keeping the previous choice.
            cb.SelectedIndex = -1;
            for (int i = 0; i < cb.Items.Count; i++)
                if (((ConsoleComboBoxItem)cb.Items[i]).value == value)
                {
                    cb.SelectedIndex = i;
                    return;
                }
        }

        public override string ToString()
        {
            switch (value)
            {
                case ConsoleType.None: return "Pas de console";
                case ConsoleType.Width40: return "Console largeur 40 cm";
                case ConsoleType.Width70: return "Console largeur 70 cm";
            }
            // Any ConsoleType value outside the three cases above ends here.
            throw new ApplicationException("Valeur inconnue");
        }
    }
}
