/*
 * Wraps a BoardType so that a WinForms ComboBox shows its French label, since the combo box
 * displays each item through ToString. AddToComboBox fills the combo box with the four board
 * types. SelectValue then finds an item by its value, so it needs a combo box filled this way,
 * because it casts every item to this struct.
 */
using System;
using System.Windows.Forms;

namespace BrabeVex
{
    internal struct BoardTypeComboBoxItem
    {
        public BoardType Value;

        public static void AddToComboBox(ComboBox cb)
        {
            cb.BeginUpdate();
            cb.Items.Add(new BoardTypeComboBoxItem { Value = BoardType.None });
            cb.Items.Add(new BoardTypeComboBoxItem { Value = BoardType.Standard });
            cb.Items.Add(new BoardTypeComboBoxItem { Value = BoardType.LadderLeft });
            cb.Items.Add(new BoardTypeComboBoxItem { Value = BoardType.LadderRight });
            cb.SelectedIndex = 0;
            cb.EndUpdate();
        }

        /// <summary>
        /// The selection is cleared first, so a value not in the list leaves nothing selected
        /// (index -1). Otherwise the first matching item wins. Any item of another type throws
        /// InvalidCastException.
        /// </summary>
        public static void SelectValue(ComboBox cb, BoardType value)
        {
            cb.SelectedIndex = -1;
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if (((BoardTypeComboBoxItem)cb.Items[i]).Value == value)
                {
                    cb.SelectedIndex = i;
                    return;
                }
            }
        }
        
        public override string ToString()
        {
            switch (Value)
            {
                case BoardType.None:
                    return "Pas de plancher";
                case BoardType.Standard:
                    return "Plancher en acier";
                case BoardType.LadderLeft:
                    return "Plancher à trappe avec échelle à gauche";
                case BoardType.LadderRight:
                    return "Plancher à trappe avec échelle à droite";
                default:
                    // Any value outside the four cases, such as an integer cast to BoardType,
                    // throws here when the combo box asks for the item's text.
                    throw new ApplicationException("Valeur inconnue");
            }
        }
    }
}
