/*
 * Edits one Cell in place through a modal dialog. The constructor fills the option lists, then
 * assigns the Cell property, whose setter copies the cell's values into the controls and enables
 * only those allowed by the cell's position and its neighbours. When the dialog closes with OK,
 * the FormClosing handler writes the controls back to the same cell object in a fixed order. If
 * the model throws an ApplicationException, its message goes to Program.Messenger and the close is
 * cancelled. Closing any other way leaves the cell untouched.
 */
using System.Windows.Forms;

namespace BrabeVex {
    public partial class EditCellForm : Form {
        /// <summary>
        /// Backing field for Cell. When null, the controls are never loaded and FormClosing writes
        /// nothing.
        /// </summary>
        private Cell cell;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="cell">
        /// Cellule &agrave; &eacute;diter
        /// </param>
        public EditCellForm(Cell cell) {
            // Must run first, since the fill calls below use the combo boxes it creates.
            InitializeComponent();

            ConsoleComboBoxItem.FillComboBox(cbConsoleFacade);
            ConsoleComboBoxItem.FillComboBox(cbConsoleStreet);
            ConsoleComboBoxItem.FillComboBox(cbConsoleLeft);
            ConsoleComboBoxItem.FillComboBox(cbConsoleRight);
            // The street guard rail list is left empty here, because the Cell setter fills it to
            // suit each cell.
            GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailFacade);
            GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailLeft);
            GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailRight);
            CrossBraceComboBoxItem.FillComboBox(cbCrossBraceFrontage);
            CrossBraceComboBoxItem.FillComboBox(cbCrossBraceStreet);

            // Goes through the setter so the controls show the cell. The lists must already be
            // filled, since SelectValue picks among their items.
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

                // With a null cell the controls keep their designer defaults and the street rail
                // list stays empty.
                if (cell != null) {
                    chBoard.Checked = (cell.Board != BoardType.None);

                    // On a bottom cell the ties and the facade and street consoles are disabled.
                    // Their loaded values are still written back unchanged on OK.
                    chLeftTie.Enabled = !cell.IsBottom;
                    chLeftTie.Checked = (cell.LeftTie == Tie.Tube);

                    chRightTie.Enabled = !cell.IsBottom;
                    chRightTie.Checked = (cell.RightTie == Tie.Tube);

                    ConsoleComboBoxItem.SelectValue(cbConsoleFacade, cell.ConsoleFrontage);
                    ConsoleComboBoxItem.SelectValue(cbConsoleStreet, cell.ConsoleStreet);
                    ConsoleComboBoxItem.SelectValue(cbConsoleLeft, cell.ConsoleLeft);
                    ConsoleComboBoxItem.SelectValue(cbConsoleRight, cell.ConsoleRight);

                    cbConsoleFacade.Enabled = !cell.IsBottom;
                    cbConsoleStreet.Enabled = !cell.IsBottom;
                    // A side console can only be edited where the cell has no neighbour on that
                    // side and is not on the bottom row.
                    cbConsoleLeft.Enabled = (cell.LeftCell == null) && !cell.IsBottom;
                    cbConsoleRight.Enabled = (cell.RightCell == null) && !cell.IsBottom;

                    GuardRailTypeComboBoxItem.SelectValue(cbGuardRailFacade, Cell.GuardRailFrontage);
                    GuardRailTypeComboBoxItem.SelectValue(cbGuardRailLeft,Cell.GuardRailLeft);
                    // A side guard rail can be edited when there is no neighbour on that side, or
                    // when that neighbour has no board.
                    cbGuardRailLeft.Enabled = (cell.LeftCell == null) || (cell.LeftCell.Board == BoardType.None);
                    GuardRailTypeComboBoxItem.SelectValue(cbGuardRailRight, Cell.GuardRailRight);
                    cbGuardRailRight.Enabled = (cell.RightCell == null) || (cell.RightCell.Board == BoardType.None);

                    // The street list is refilled on every assignment, so its items always match
                    // the current cell. When the cell refuses a permanent street rail, the (true,
                    // false) fill variant is used instead.
                    if (cell.AcceptPermanentGuardRail(FsSide.Street)) {
                        GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailStreet);
                    } else {
                        GuardRailTypeComboBoxItem.FillComboBox(cbGuardRailStreet, true, false);
                    }
                    GuardRailTypeComboBoxItem.SelectValue(cbGuardRailStreet, Cell.GuardRailStreet);

                    // A disabled brace list gets no selection, and FormClosing skips it, so the
                    // cell's brace on that side is kept.
                    cbCrossBraceFrontage.Enabled = (Cell.AcceptCrossBrace(FsSide.Frontage) != AcceptCrossBraceEnum.None);
                    if (cbCrossBraceFrontage.Enabled) {
                        CrossBraceComboBoxItem.SelectValue(cbCrossBraceFrontage, cell.CrossBraceFrontage);
                    }

                    cbCrossBraceStreet.Enabled = (Cell.AcceptCrossBrace(FsSide.Street) != AcceptCrossBraceEnum.None);
                    if (cbCrossBraceStreet.Enabled) {
                        CrossBraceComboBoxItem.SelectValue(cbCrossBraceStreet, cell.CrossBraceStreet);
                    }

                    // The ladder choice edits the board of the cell above, so a top cell has none.
                    // The indexes follow the designer items: 0 "Sans", 1 "A gauche", 2 "A droite".
                    // For example, TopCell.Board LadderRight selects 2, while Standard or None
                    // selects 0.
                    if (cell.IsTop) {
                        cbLadder.Enabled = false;
                    } else {
                        cbLadder.Enabled = true;
                        switch (cell.TopCell.Board) {
                            case BoardType.LadderLeft:
                                cbLadder.SelectedIndex = 1;
                                break;
                            case BoardType.LadderRight:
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

        /// <summary>
        /// On OK, writes back to the cell what the Cell setter read into the controls. A value the
        /// model refuses is shown and the dialog stays open.
        /// </summary>
        private void EditCellForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Runs on every close, but only an OK close with a loaded cell writes anything.
            if (DialogResult != DialogResult.OK || cell == null)
                return;

            try {
                // The ladder is written before the board: removing this board turns a ladder
                // above back into a plain board.
                if (cbLadder.Enabled) {
                    // Index 0 only turns an existing ladder back into Standard, so a cell above
                    // with no board stays at None.
                    switch (cbLadder.SelectedIndex) {
                        case 1:
                            cell.TopCell.Board = BoardType.LadderLeft;
                            break;
                        case 2:
                            cell.TopCell.Board = BoardType.LadderRight;
                            break;
                        default:
                            if (cell.TopCell.Board == BoardType.LadderLeft || cell.TopCell.Board == BoardType.LadderRight)
                                cell.TopCell.Board = BoardType.Standard;
                            break;
                    }
                }

                // A checked box keeps a ladder already on this deck.
                if (!chBoard.Checked)
                    cell.Board = BoardType.None;
                else if (cell.Board == BoardType.None)
                    cell.Board = BoardType.Standard;

                // Ties are written even when disabled. Disabled boxes still hold the loaded
                // values, so a bottom cell keeps its ties.
                cell.LeftTie = chLeftTie.Checked ? Tie.Tube : Tie.None;
                cell.RightTie = chRightTie.Checked ? Tie.Tube : Tie.None;

                // Consoles go before guard rails and braces: a street console places the rails
                // and the brace again.
                cell.ConsoleFrontage = ((ConsoleComboBoxItem)cbConsoleFacade.SelectedItem).value;
                // These casts rely on the setter having selected an item in each console list.
                cell.ConsoleStreet = ((ConsoleComboBoxItem)cbConsoleStreet.SelectedItem).value;
                cell.ConsoleLeft = ((ConsoleComboBoxItem)cbConsoleLeft.SelectedItem).value;
                cell.ConsoleRight = ((ConsoleComboBoxItem)cbConsoleRight.SelectedItem).value;

                cell.GuardRailFrontage = ((GuardRailTypeComboBoxItem)cbGuardRailFacade.SelectedItem).Value;
                cell.GuardRailLeft = ((GuardRailTypeComboBoxItem)cbGuardRailLeft.SelectedItem).Value;
                cell.GuardRailRight = ((GuardRailTypeComboBoxItem)cbGuardRailRight.SelectedItem).Value;
                // The street list may lack the cell's rail; nothing selected leaves it as it is.
                if (cbGuardRailStreet.SelectedItem != null)
                    cell.GuardRailStreet = ((GuardRailTypeComboBoxItem)cbGuardRailStreet.SelectedItem).Value;

                // Only enabled brace lists are written, so a side that refuses a brace keeps its
                // current value.
                if (cbCrossBraceFrontage.Enabled)
                    cell.CrossBraceFrontage = ((CrossBraceComboBoxItem)cbCrossBraceFrontage.SelectedItem).value;
                if (cbCrossBraceStreet.Enabled)
                    cell.CrossBraceStreet = ((CrossBraceComboBoxItem)cbCrossBraceStreet.SelectedItem).value;
            } catch (System.ApplicationException ex) {
                // Writes stop at the first setter that throws, and values assigned before it stay
                // on the cell. The dialog stays open with the user's choices. Other exception
                // types are not caught here.
                Program.Messenger.Error(ex.Message);
                e.Cancel = true;
            }
        }
    }
}
