using System.Windows.Forms;

namespace BrabeVex {
    public partial class EditCellForm : Form {
        private Cell cell;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="cell">
        /// Cellule &agrave; &eacute;diter
        /// </param>
        public EditCellForm(Cell cell) {
            InitializeComponent();

            // The lists must be filled before the Cell setter selects values in them.
            ConsoleComboBoxItem.FillComboBox(cbConsoleFacade);
            ConsoleComboBoxItem.FillComboBox(cbConsoleStreet);
            ConsoleComboBoxItem.FillComboBox(cbConsoleLeft);
            ConsoleComboBoxItem.FillComboBox(cbConsoleRight);
            GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailFacade);
            GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailLeft);
            GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailRight);
            CrossBraceComboBoxItem.FillComboBox(cbCrossBraceFrontage);
            CrossBraceComboBoxItem.FillComboBox(cbCrossBraceStreet);

            this.Cell = cell;
        }

        /// <summary>
        /// Cellule &agrave; &eacute;diter
        /// </summary>
        public Cell Cell {
            get {
                return cell;
            }
            set {
                cell = value;

                // A null cell leaves every control as it was.
                if (cell != null) {
                    chBoard.Checked = (cell.Board != BoardType.Without);

                    chLeftTie.Enabled = !cell.IsBottom;
                    chLeftTie.Checked = (cell.LeftTie == Tie.Fly);

                    chRightTie.Enabled = !cell.IsBottom;
                    chRightTie.Checked = (cell.RightTie == Tie.Fly);

                    ConsoleComboBoxItem.SelectValue(cbConsoleFacade, cell.ConsoleFrontage);
                    ConsoleComboBoxItem.SelectValue(cbConsoleStreet, cell.ConsoleStreet);
                    ConsoleComboBoxItem.SelectValue(cbConsoleLeft, cell.ConsoleLeft);
                    ConsoleComboBoxItem.SelectValue(cbConsoleRight, cell.ConsoleRight);

                    cbConsoleFacade.Enabled = !cell.IsBottom;
                    cbConsoleStreet.Enabled = !cell.IsBottom;
                    // Side consoles are allowed only where no neighbouring bay exists, and never
                    // on the bottom level.
                    cbConsoleLeft.Enabled = (cell.LeftCell == null) && !cell.IsBottom;
                    cbConsoleRight.Enabled = (cell.RightCell == null) && !cell.IsBottom;

                    GuardRailTypeComboBoxItem.SelectValue(cbGuardRailFacade, Cell.GuardRailFrontage);
                    GuardRailTypeComboBoxItem.SelectValue(cbGuardRailLeft,Cell.GuardRailLeft);
                    // A side guard rail can be edited only on an open edge or next to a bay
                    // without a deck.
                    cbGuardRailLeft.Enabled = (cell.LeftCell == null) || (cell.LeftCell.Board == BoardType.Without);
                    GuardRailTypeComboBoxItem.SelectValue(cbGuardRailRight, Cell.GuardRailRight);
                    cbGuardRailRight.Enabled = (cell.RightCell == null) || (cell.RightCell.Board == BoardType.Without);

                    // The street list is refilled on each assignment because its choices depend on
                    // the bay.
                    if (cell.AcceptPermanentGuardRail(FsSide.Street)) {
                        GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailStreet);
                    } else {
                        GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailStreet, true, false);
                    }
                    GuardRailTypeComboBoxItem.SelectValue(cbGuardRailStreet, Cell.GuardRailStreet);

                    // When no brace is accepted, the list is disabled and keeps its previous
                    // selection.
                    cbCrossBraceFrontage.Enabled = (Cell.AcceptCrossBrace(FsSide.Frontage) != CrossBrace.Without);
                    if (cbCrossBraceFrontage.Enabled) {
                        CrossBraceComboBoxItem.SelectValue(cbCrossBraceFrontage, cell.CrossBraceFrontage);
                    }

                    cbCrossBraceStreet.Enabled = (Cell.AcceptCrossBrace(FsSide.Street) != CrossBrace.Without);
                    if (cbCrossBraceStreet.Enabled) {
                        CrossBraceComboBoxItem.SelectValue(cbCrossBraceStreet, cell.CrossBraceStreet);
                    }

                    // A top bay has no bay above, so the ladder list is disabled and its selection
                    // is left as it was.
                    if (cell.IsTop) {
                        cbLadder.Enabled = false;
                    } else {
                        // The ladder is read from the deck of the bay above, not this one. Indices
                        // follow the designer list: 0 "Sans", 1 "A gauche", 2 "A droite".
                        switch (cell.TopCell.Board) {
                            case BoardType.LeftLadder:
                                cbLadder.SelectedIndex = 1;
                                break;
                            case BoardType.RightLadder:
                                cbLadder.SelectedIndex = 2;
                                break;
                            default:
                                cbLadder.SelectedIndex = 0;
                                break;
                        }
                    }
                }
            }
        }
    }
}
