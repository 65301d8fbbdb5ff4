/*
 * Wraps three kinds of setting as ComboBox items, so a form shows readable text while keeping the
 * underlying value. Each struct has a static method that loads a fixed set of items and selects
 * the first. Each also has a SelectValue method that scans the items for a match, and a ToString
 * that the ComboBox uses for display text. SelectValue casts every item to its own struct type, so
 * a box must hold only items added by the matching struct.
 */
using System;
using System.Windows.Forms;
using static BrabeVex.Scaffolding;
using BrabeVex.Cylinders;

namespace BrabeVex {
    internal struct WorkClassComboBoxItem {
        /// <summary>
        /// Clears the box first, so calling this again rebuilds the six items rather than appending
        /// them. BeginUpdate and EndUpdate hold back redraws while the items are added.
        /// </summary>
        public static void FillComboBox(ComboBox cb) {
            cb.BeginUpdate();
            cb.Items.Clear();
            cb.Items.Add(new WorkClassComboBoxItem { Value = WorkClassEnum.Class1 });
            cb.Items.Add(new WorkClassComboBoxItem { Value = WorkClassEnum.Class2 });
            cb.Items.Add(new WorkClassComboBoxItem { Value = WorkClassEnum.Class3 });
            cb.Items.Add(new WorkClassComboBoxItem { Value = WorkClassEnum.Class4 });
            cb.Items.Add(new WorkClassComboBoxItem { Value = WorkClassEnum.Class5 });
            cb.Items.Add(new WorkClassComboBoxItem { Value = WorkClassEnum.Class6 });
            cb.SelectedIndex = 0;
            cb.EndUpdate();
        }
        public WorkClassEnum Value { get; set; }
        /// <summary>
        /// Scans the items in order, so the first match wins; index 0 holds Class1 after
        /// FillComboBox.
        /// </summary>
        public static void SelectValue(ComboBox cb, WorkClassEnum value) {
            cb.SelectedIndex = -1; // in case we don't find the value inside the comboBox
            for (int i = 0; i < cb.Items.Count; i++) {
                if (((WorkClassComboBoxItem)cb.Items[i]).Value == value) {
                    cb.SelectedIndex = i;
                    return;
                }
            }
        }
        public override string ToString() {
            // The display name is built from a new WorkClass each time the item's text is asked
            // for.
            return new WorkClass(Value).name;
        }
    }
    internal struct SoleBoardComboBoxItem {
        public SoleBoardTypes value;
        /// <summary>
        /// Appends to any items already present rather than clearing, so index 0 is whatever item
        /// is first in the box.
        /// </summary>
        public static void AddToComboBox(ComboBox cb) {
            cb.BeginUpdate();
            cb.Items.Add(new SoleBoardComboBoxItem { value = SoleBoardTypes.AMX1 });
            cb.Items.Add(new SoleBoardComboBoxItem { value = SoleBoardTypes.Custom });
            cb.SelectedIndex = 0;
            cb.EndUpdate();
        }
        public static void SelectValue(ComboBox cb, SoleBoardTypes value) {
            cb.SelectedIndex = -1; // in case we don't find the value inside the comboBox
            for (int i = 0; i < cb.Items.Count; i++) {
                if (((SoleBoardComboBoxItem)cb.Items[i]).value == value) {
                    cb.SelectedIndex = i;
                    return;
                }
            }
        }
        public override string ToString() {
            switch (value) {
                case SoleBoardTypes.AMX1:
                    return "AMX1";
                case SoleBoardTypes.Custom:
                    return Translate.CustomSoleBoard;
                default:
                    return Translate.Unknown;
            }
        }
    }
    internal struct CylinderTypeComboBoxItem {
        public Cylinder value;
        public static void AddToComboBox(ComboBox cb) {
            cb.BeginUpdate();
            cb.Items.Add(new CylinderTypeComboBoxItem { value = new ASV3() });
            cb.Items.Add(new CylinderTypeComboBoxItem { value = new ASV5() });
            cb.Items.Add(new CylinderTypeComboBoxItem { value = new ASV7() });
            cb.SelectedIndex = 0;
            cb.EndUpdate();
        }
        public static void SelectValue(ComboBox cb, Cylinder value) {
            cb.SelectedIndex = -1; // in case we don't find the value inside the comboBox
            for (int i = 0; i < cb.Items.Count; i++) {
                // Matches by runtime type, not by reference, since each item holds its own
                // cylinder instance. For example, any ASV5 passed in selects index 1 of a freshly
                // filled box. A null value throws here.
                if (((CylinderTypeComboBoxItem)cb.Items[i]).value.GetType().Equals(value.GetType())) {
                    cb.SelectedIndex = i;
                    return;
                }
            }
        }
        public override string ToString() {
            return value.ToString();
        }
    }
}
