/*
 * Models one bay of a scaffolding as a list of cells sorted by board height in meters. Its height,
 * horizontal position and neighbours come from that list and from its place in the parent
 * Scaffolding's Bays and BaysSides. Width changes, cell additions, moves and removals, and ladder
 * changes may ask the scaffolding to re-place boards, ladders, guard rails or ties. They may also
 * bump the project's 3D model revision and mark the project modified. The parts list is built
 * lazily from the cells' lists plus one part per ledger height found by GetLedgers. Most members
 * need Scaffolding set and at least one cell present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BrabeVex.PartsListServices;
using Welrotix.UnitsOfMeasure;
using BrabeVex.Geometry;

namespace BrabeVex
{
	[Serializable]
	public class Bay : ProjectComponentWithPartsList, IChildItem<Scaffolding>
	{
		/// <summary>
		/// Keys are board heights in meters: AddCell keys by the given z, while MoveCells and
		/// RemoveCell use the cell's BoardZ.Meter, so the two must agree for removal to find the
		/// cell.
		/// </summary>
		XmlSerializableSortedList<decimal,Cell> cells = new XmlSerializableSortedList<decimal, Cell>();
		/// <summary>
		/// Needs at least one cell; because the list is sorted, Values[0] is the lowest cell.
		/// </summary>
		public Cell BottomCell { get { return cells.Values[0]; } }

		/// <summary>
		/// Allowed widths in meters; the Width setter rejects any value not approximately equal to
		/// one of these.
		/// </summary>
		public static decimal[] widths = new decimal[] {
			0.7m,
			1,
			1.5m,
			2,
			2.5m,
			3,
		};
		/// <summary>
		/// The top key plus one meter, e.g. a top cell at 4 m gives a bay height of 5 m.
		/// </summary>
		public Length Height { get { return Length.FromMeter( cells.Keys[cells.Keys.Count -1] + Decimal.One ); } }
		/// <summary>
		/// A linear search of the parent's Bays, so it is -1 if this bay is not in that list.
		/// </summary>
		public int Index { get { return Scaffolding.Bays.IndexOf(this); } }
		public bool IsLeft { get { return Index == 0; } }
		public bool IsRight { get { return Index == Scaffolding.RightBay.Index; } }

		/// <summary>
		/// Stored as raw meters so Left can add neighbouring widths directly; new bays start at 3
		/// m.
		/// </summary>
		decimal width = 3;
		/// <summary>
		/// E.g. a 2.5 m wide bay that is 5 m high gives 12.5 m².
		/// </summary>
		public Area VerticalArea { get { return Area.FromSquareMeter( Width.Meter * Height.Meter ); } }
		public Cell TopCell { get { return cells.Values[cells.Count - 1]; } }
		/// <summary>
		/// Lets cells and the scaffolding attach this bay through the generic interface; it is kept
		/// out of the XML.
		/// </summary>
		[XmlIgnore] Scaffolding IChildItem<Scaffolding>.Parent { get { return this.Scaffolding; } set { this.Scaffolding = value; } }
		public XmlSerializableSortedList<decimal,Cell> Cells {
			get { return cells; }
			set {
				// Reassigning the same list returns early, with no re-parenting or invalidation.
				if(cells == value) return;
				cells = value;
				// Points each incoming cell back at this bay, so cells assigned from elsewhere
				// reach their bay.
				if(cells != null) foreach(Cell cell in cells.Values) ((IChildItem<Bay>)cell).Parent = this;
				Increment3DModelRevision(); InvalidatePartsList(); MarkProjectAsModified();
			}
		}
		[XmlIgnore] public Scaffolding Scaffolding { get; set; }
		public static readonly decimal MAX_HEIGHT = 24m;

		public Length Width {
			get { return Length.FromMeter( width ); }
			set {
				// Validates before anything changes, so a rejected width leaves the bay untouched.
				bool isStandard = false;
				for(int i  = 0; i < widths.Length; i++)
					if(MathUtility.ApproximatelyEqual(value.Meter, widths[i])) { isStandard = true; break; }
				if(isStandard == false)
					throw new ApplicationException("La largeur " + value.Meter + " n'est pas standard.");
				width = value.Meter;
				// A 70 cm bay turns every ladder board into a standard board; the scaffolding
				// re-places boards and ladders only if at least one cell changed.
				if(value.Centimeter == 70) {
					bool hasBeenModified = false;
					foreach(KeyValuePair<decimal,Cell> kvp in cells) {
						Cell cell = kvp.Value;
						if(cell.Board == BoardType.LadderLeft)
							cell.Board = BoardType.Standard;
						else if(cell.Board == BoardType.LadderRight)
							cell.Board = BoardType.Standard;
						else
							continue;
						hasBeenModified = true;
					}
					if(hasBeenModified)
						Scaffolding.PlaceBoardsAndLadders();
				}
				// The cells' part codes follow the bay width, so their lists are rebuilt too.
				foreach(Cell cell in cells.Values) cell.InvalidatePartsList();
				Increment3DModelRevision(); InvalidatePartsList(); MarkProjectAsModified();
			}
		}

		#region Garde-corps
		/// <summary>
		/// Ledger heights for each face, as computed by GetLedgers.
		/// </summary>
		public decimal[] LedgersFrontage { get { return GetLedgers(FsSide.Frontage); } }
		public decimal[] LedgersStreet { get { return GetLedgers(FsSide.Street); } }
		#endregion Garde-corps
		/// <summary>
		/// The sum of the widths of the bays before this one, e.g. bays of 3 m and 2.5 m on its
		/// left give 5.5 m; if this bay is not in Bays, all widths are summed.
		/// </summary>
		public decimal Left { get {
				decimal left = 0;
				foreach(Bay bay in Scaffolding.Bays) {
					if(bay == this) break;
					left += bay.width;
				}
				return left;
			}
		}
		/// <summary>
		/// Null for the first bay; RightBay is null for the last one.
		/// </summary>
		public Bay LeftBay { get { return IsLeft ? null : Scaffolding.Bays[Index - 1]; } }
		public Bay RightBay { get { return IsRight ? null : Scaffolding.Bays[Index + 1]; } }
		///<summary>Returns the <see cref="BaySide"/> instance shared by this bay and the one on its left.</summary>
		public BaySide LeftSide {  get { return (Index < Scaffolding.BaysSides.Count) ? Scaffolding.BaysSides[Index] : null; } }
		///<summary>Returns the <see cref="BaySide"/> instance shared by this bay and the one on its right.</summary>
		public BaySide RightSide {  get { return (Index+1 < Scaffolding.BaysSides.Count) ? Scaffolding.BaysSides[Index + 1] : null; } }

		[XmlIgnore]
		public override PartsList PartsList {
			get {
				// Built on first access and cached until InvalidatePartsList clears it.
				if(partsList == null)
				{
					partsList = new PartsList();
					foreach(Cell cell in cells.Values)
						partsList.MergeWith(cell.PartsList);
					const string partNumberPrefix	=	"KLC";
					// Adds one width-specific part per ledger height on both faces, e.g. 3
					// frontage and 2 street ledgers add 5 parts.
					partsList.AddParts(Scaffolding.GetFullPartName(partNumberPrefix, width), GetLedgers(FsSide.Frontage).Length + GetLedgers(FsSide.Street).Length);
				}
				return partsList;
			}
		}
		/// <summary>
		/// The indexer takes a decimal key, so cells[0] is the cell at height 0 m, and only its
		/// TopCell's board is checked.
		/// </summary>
		public bool HasLadder { get { if(cells[0].TopCell.Board == BoardType.LadderLeft || cells[0].TopCell.Board == BoardType.LadderRight) { return true; } return false; } }
		/// <summary>
		/// False as soon as any cell needs a tie on a side that has Tie.None; true when there are
		/// no cells.
		/// </summary>
		public bool HasAllTiesNeeded {
			get {
				foreach(Cell cell in cells.Values)
				{
					if(cell.NeedLeftTie && cell.LeftTie == Tie.None) return false;
					if(cell.NeedRightTie && cell.RightTie == Tie.None) return false;
				}
				return true;
			}
		}
		/// <summary>
		/// True if any side of any cell holds a 40 cm console; HasConsole70 does the same for 70
		/// cm.
		/// </summary>
		public bool HasConsole40 {
			get {
				foreach(Cell cell in cells.Values)
				{
					if(cell.ConsoleFrontage == ConsoleType.Width40) return true;
					if(cell.ConsoleRight == ConsoleType.Width40) return true;
					if(cell.ConsoleStreet == ConsoleType.Width40) return true;
					if(cell.ConsoleLeft == ConsoleType.Width40) return true;
				}
				return false;
			}
		}
		public bool HasConsole70 {
			get {
				foreach(Cell cell in cells.Values)
				{
					if(cell.ConsoleFrontage == ConsoleType.Width70) return true;
					if(cell.ConsoleRight == ConsoleType.Width70) return true;
					if(cell.ConsoleStreet == ConsoleType.Width70) return true;
					if(cell.ConsoleLeft == ConsoleType.Width70) return true;
				}
				return false;
			}
		}
		/// <summary>
		/// True if any cell has a cross brace on either the street or the frontage face.
		/// </summary>
		public bool HasCrossBrace {
			get {
				foreach(Cell cell in cells.Values)
				{
					if(cell.CrossBraceStreet != CrossBraceType.None) return true;
					if(cell.CrossBraceFrontage != CrossBraceType.None) return true;
				}
				return false;
			}
		}
		public bool HasBoard { get { foreach(Cell cell in cells.Values) if(cell.Board != BoardType.None) return true; return false; } }
		/// <summary>
		/// True if any of a cell's four guard rails uses ledgers; HasPermanent checks for permanent
		/// guard rails the same way.
		/// </summary>
		public bool HasLedger {
			get {
				foreach(Cell cell in cells.Values)
				{
					if(cell.GuardRailStreet == GuardRailTypeEnum.Ledgers) return true;
					if(cell.GuardRailLeft == GuardRailTypeEnum.Ledgers) return true;
					if(cell.GuardRailRight == GuardRailTypeEnum.Ledgers) return true;
					if(cell.GuardRailFrontage == GuardRailTypeEnum.Ledgers) return true;
				}
				return false;
			}
		}
		public bool HasPermanent {
			get {
				foreach(Cell cell in cells.Values)
				{
					if(cell.GuardRailStreet == GuardRailTypeEnum.Permanent) return true;
					if(cell.GuardRailLeft == GuardRailTypeEnum.Permanent) return true;
					if(cell.GuardRailRight == GuardRailTypeEnum.Permanent) return true;
					if(cell.GuardRailFrontage == GuardRailTypeEnum.Permanent) return true;
				}
				return false;
			}
		}
		public override void InvalidatePartsList()
		{
			base.InvalidatePartsList();
			
			// Inform the parent Scaffolding and BaySides that they need to recompute their parts
			if(Scaffolding != null)
			{
				if(LeftSide != null) LeftSide.InvalidatePartsList();
				if(RightSide != null) RightSide.InvalidatePartsList();
				Scaffolding.InvalidatePartsList();
			}
		}

		/// <summary>
		/// Cross braces are parts, so the cached parts list is dropped after every cell places its
		/// own.
		/// </summary>
		public void PlaceCrossBraces() {
			foreach(Cell c in cells.Values)
					c.PlaceCrossBraces();
			this.InvalidatePartsList(); this.Increment3DModelRevision();
		}
		public Cell AddCell(decimal z)
		{
			// Heights above MAX_HEIGHT (24 m) are refused before any cell is created.
			if(z > MAX_HEIGHT) throw new FloorTooHighException(String.Format("La hauteur est limitée à {0} m.", MAX_HEIGHT));
			Cell cell = new Cell();
			((IChildItem<Bay>)cell).Parent = this;
			cells.Add(z, cell);
			cell.PlaceGuardRails(true);
			InvalidatePartsList();
			Increment3DModelRevision();
			return cell;
		}

		/// <summary>Returns true if there is a board at the specified height.</summary>
		public bool HasBoardAt(decimal height) { return cells.ContainsKey(height) && cells[height].Board != BoardType.None; }

		/// <summary>
		/// Returns a collection of floors for which there is to put ledgers.
		/// These are not relative floors, but absolute ones.
		/// </summary>
		public decimal[] GetLedgers(FsSide side)
		{
			List<decimal> ledgers = new List<decimal>();
			// Starts the 2 m gap count below ground; it is replaced as soon as a cell height is
			// reached.
			decimal lastledger = -2;
			// Steps through heights in 0.5 m increments up to the bay height, e.g. a height of 5 m
			// gives 11 steps covering 0 to 5 m.
			int max = (int)(Height.Meter / 0.5m) + 1;
			// Looked up by key, so a cell at 0 m must exist.
			Cell lastcell = Cells[0];
			GuardRailTypeEnum lastGuardRail = side == FsSide.Street ? lastcell.GuardRailStreet : lastcell.GuardRailFrontage;
			for(int i = 0; i < max; i++)
			{
				decimal floor = i * 0.5m;
				if(Cells.ContainsKey(floor))
				{
					lastcell = Cells[floor];
					lastGuardRail = side == FsSide.Frontage ? lastcell.GuardRailFrontage : lastcell.GuardRailStreet;
					// A cell height gets a ledger unless its guard rail on that side is Permanent
					// with no console; the cast assumes FsSide values match Side.
					if(lastGuardRail != GuardRailTypeEnum.Permanent || lastcell.GetConsoleType((Side)side) != ConsoleType.None) {
						ledgers.Add(floor);
					}
					lastledger = floor;
				}
				else
				{
					// Half a meter above a board with a ledger guard rail, two ledgers are added,
					// at that height and 0.5 m higher.
					if(lastGuardRail == GuardRailTypeEnum.Ledgers) {
						if(floor == lastcell.BoardZ.Meter + 0.5m) {
							ledgers.Add(floor);
							ledgers.Add(floor + 0.5m);
							lastledger = floor + 0.5m;
							// Together with the loop increment this skips floor + 0.5, which was
							// just added.
							i++;
							continue;
						}
					}
					// On the street side above 2 m without a street console, a ledger goes 1.5 m
					// above the last board when the cell's TopCell has a ladder board and any
					// guard rail.
					if(floor > 2 && FsSide.Street == side && lastcell.ConsoleStreet == ConsoleType.None) {
						if(floor == lastcell.BoardZ.Meter + 1.5m && lastcell.TopCell != null) {
							GuardRailTypeEnum topCellGuardRail = side == FsSide.Street ? lastcell.TopCell.GuardRailStreet : lastcell.TopCell.GuardRailFrontage;
							if(lastcell.TopCell.Board == BoardType.LadderLeft || lastcell.TopCell.Board == BoardType.LadderRight) {
								if(topCellGuardRail != GuardRailTypeEnum.None) {
									ledgers.Add(floor);
									lastledger = floor;
									continue;
								}
							}
						}
					}
					// Otherwise a ledger is added every 2 m above the last one, e.g. a ledger at 2
					// m with no other rule firing gives the next at 4 m.
					if(floor > lastledger && floor - lastledger == 2.0m) {
						ledgers.Add(floor);
						lastledger = floor;
						continue;
					}
				}
			}
			ledgers.Sort();
			return ledgers.ToArray();
		}

		/// <summary>
		/// Move cells between zStart and top upper by "offset" relatively to the lowest cell of the bay.
		/// </summary>
		public void MoveCells(decimal zStart, decimal offset)
		{
			// Build a new sorted list to ensure that zStart won't bumped out the bay.
			XmlSerializableSortedList<decimal,Cell> movedCells = new XmlSerializableSortedList<decimal, Cell>();
			// Cells below zStart keep their height and the rest shift by offset, e.g. cells at 0,
			// 2 and 4 with zStart 2 and offset 0.5 end up at 0, 2.5 and 4.5.
			for(int i = 0; i < cells.Count; i++) {
				Cell cell = cells.Values[i];
				decimal currentActualZ = cell.BoardZ.Meter;
				movedCells.Add(currentActualZ < zStart ? currentActualZ : currentActualZ + offset, cell);
			}
			this.cells = movedCells;
			// New heights change board, ladder and brace placement, so these are placed again
			// after the list is swapped.
			Scaffolding.PlaceBoardsAndLadders(); PlaceCrossBraces();
		}
		public void RemoveCell(Cell cell)
		{
			// Removes by the cell's current board height, then has the whole scaffolding re-place
			// boards, guard rails and ties in that order.
			cells.Remove(cell.BoardZ.Meter);
			if(this.Scaffolding != null) {
				if(this.Scaffolding.Project != null) this.Scaffolding.Project.Modified = true;
				this.Scaffolding.PlaceBoardsAndLadders();
				this.Scaffolding.PlaceGuardRails();
				this.Scaffolding.PlaceTies();
			}
			InvalidatePartsList(); Increment3DModelRevision();
		}
		/// <summary>
		/// Does nothing while the bay is detached from a scaffolding or project.
		/// </summary>
		void Increment3DModelRevision() { if(this.Scaffolding != null && this.Scaffolding.Project != null) this.Scaffolding.Project.Increment3DModelRevision(); }
		public void InsertLadders() {
			foreach(Cell c in cells.Values) {
				// A bottom cell 2 m high gets a standard board instead of a ladder; other cells
				// get a ladder only if they accept one.
				if(c.IsBottom) if(c.Height != null && c.Height.Value.Meter == 2) { c.Board = BoardType.Standard; continue; }
				if(!c.AcceptLadder) continue; c.InsertLadder();
			}
			Increment3DModelRevision(); MarkProjectAsModified();
		}
		void MarkProjectAsModified() { if(this.Scaffolding != null && this.Scaffolding.Project != null) this.Scaffolding.Project.Modified = true; }
		public void RemoveLadders() {
			foreach(Cell c in cells.Values) {
				// Mirrors InsertLadders: a 2 m bottom cell loses its board, and ladder boards
				// elsewhere become standard.
				if(c.IsBottom) if(c.Height != null && c.Height.Value.Meter == 2) { c.Board = BoardType.None; continue; }
				if(c.Board != BoardType.LadderLeft && c.Board != BoardType.LadderRight) continue;
				c.Board = BoardType.Standard;
			}
			Increment3DModelRevision(); MarkProjectAsModified();
		}
	}
}
