/*
 * Models one level of one scaffolding bay: its board, the console, guard rail and cross brace on
 * each side, and the left and right ties. A cell's position is never stored; Level, BoardZ, Height
 * and the neighbouring cells are all read from its index in the parent Bay's Cells collection,
 * whose keys are board heights in meters. Most property setters ignore unchanged values, then
 * raise the project's 3D model revision, drop the cached parts list (which also drops the bay's)
 * and flag the project as modified; some also re-place guard rails or cross braces. PartsList is
 * built on first read from the current state and cached until invalidated. The parent bay is set
 * only through IChildItem<Bay>.Parent, and while it is unset the setters skip their cascades.
 */
namespace BrabeVex {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Xml;
	using System.Xml.Serialization;
	using Welrotix.UnitsOfMeasure;
	using SlimDX;
	using BrabeVex;
	using BrabeVex.Geometry.Double;
	using BrabeVex.PartsListServices;

	[Serializable()]
	public class Cell : ProjectComponentWithPartsList, IChildItem<Bay> {
		/// <summary>
		/// Part code added twice for every side console in AddPartsForSideConsole, whatever its
		/// width.
		/// </summary>
		public const string CONSOLE_GUARDRAIL_UPRIGHT = "KPT2";

		private BoardType boardType = BoardType.Standard;
		private ConsoleType consoleFrontage = ConsoleType.None;
		private ConsoleType consoleLeft = ConsoleType.None;
		private ConsoleType consoleRight = ConsoleType.None;
		private ConsoleType consoleStreet = ConsoleType.None;

		private CrossBraceType crossBraceFrontage = CrossBraceType.None;
		private CrossBraceType crossBraceStreet = CrossBraceType.None;
		/// <summary>
		/// Each field initializer must equal its property's DefaultValue: XmlSerializer writes no
		/// attribute for a value equal to the default, so reloading falls back to the initializer.
		/// </summary>
		private GuardRailTypeEnum guardRailFrontage = GuardRailTypeEnum.None;
		private GuardRailTypeEnum guardRailLeft = GuardRailTypeEnum.None;
		private GuardRailTypeEnum guardRailRight = GuardRailTypeEnum.None;
		/// <summary>
		/// Street is the only side that starts with a permanent guard rail; the DefaultValue on
		/// GuardRailStreet matches it.
		/// </summary>
		private GuardRailTypeEnum guardRailStreet = GuardRailTypeEnum.Permanent;
		private Tie leftTie = Tie.None;
		private Tie rightTie = Tie.None;

		/// <summary>
		/// Parent bay, assigned only through the explicit IChildItem&lt;Bay&gt;.Parent; null while
		/// the cell is detached.
		/// </summary>
		private Bay bay;

		/// <summary>
		/// Not serialized, so the cell's XML carries no reference back to its parent.
		/// </summary>
		[XmlIgnore()]
		public Bay Bay {
			get { return bay; }
		}

		/// <summary>
		/// The key at this cell's index in Cells is its board height in meters. For example, with
		/// keys 0, 2 and 4 the middle cell reports 2 m. A detached cell reports zero.
		/// </summary>
		public Length BoardZ {
			get {
				if (bay == null)
					return Length.FromMeter(decimal.Zero);
				return Length.FromMeter(bay.Cells.Keys[bay.Cells.Values.IndexOf(this)]);
			}
		}

		/// <summary>
		/// Decides which kind of cross brace, if any, fits under this cell on one side. The top
		/// cell and a side with a permanent guard rail but no console get none. A cell exactly 2 m
		/// high with no console on that side, here or in the cell above, gets Kdv. Any other height
		/// or console gives Uc. Example: boards at 0 and 2 m with no consoles give Kdv; boards at 0
		/// and 1.5 m give Uc.
		/// </summary>
		public AcceptCrossBraceEnum AcceptCrossBrace(FsSide side) {
			if (IsTop)
				return AcceptCrossBraceEnum.None;
			// The cast maps by numeric value, so each FsSide member is read as the Side member
			// with the same number.
			ConsoleType console = GetConsoleType((Side)side);
			if (GetGuardRailType((Side)side) == GuardRailTypeEnum.Permanent && console == ConsoleType.None)
				return AcceptCrossBraceEnum.None;
			if (Height != null ) {
				if (Height.Value.Meter == 2 && console == ConsoleType.None && this.TopCell.GetConsoleType((Side)side) == ConsoleType.None)
					return AcceptCrossBraceEnum.Kdv;
				return AcceptCrossBraceEnum.Uc;
			}
			return AcceptCrossBraceEnum.None;
		}

		/// <summary>
		/// Null-safe walk up to the project, so detached cells and scaffoldings outside a project
		/// can still be edited.
		/// </summary>
		private void MarkProjectAsModified() {
			if (bay != null && bay.Scaffolding != null && bay.Scaffolding.Project != null)
				bay.Scaffolding.Project.Modified = true;
		}

		[XmlAttribute()]
		[DefaultValue(GuardRailTypeEnum.None)]
		public GuardRailTypeEnum GuardRailRight {
			get { return guardRailRight; }
			// Same pattern as the other guard rail setters: equal values return at once, so the
			// revision, cache and modified flag change only on real changes.
			set {
				if (guardRailRight == value)
					return;
				guardRailRight = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
			}
		}
		[XmlAttribute()]
		[DefaultValue(GuardRailTypeEnum.Permanent)]
		public GuardRailTypeEnum GuardRailStreet {
			get { return guardRailStreet; }
			set {
				if (guardRailStreet == value)
					return;
				guardRailStreet = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
				// NeedCrossBrace reads GuardRailStreet, so the street cross brace is recomputed
				// after every change, except on a detached cell.
				if (bay == null)
					return;
				PlaceCrossBraces();
			}
		}

		/// <summary>
		/// Gap up to the next cell's board. With keys 0 and 2, the lower cell is 2 m high. The top
		/// cell has no cell above it and returns null.
		/// </summary>
		public Length? Height {
			get {
				if (IsTop)
					return null;
				return TopCell.BoardZ - BoardZ;
			}
		}

		/// <summary>
		/// Returns true if we can put front or street console to handle a permanent guard rail.
		/// This is usefull to prevent users from creating areas that don't match Vellavo rules.
		/// Here is the rule: we can't (we must not) create areas like this:
		/// <br />
		/// 
		/// 
		/// <br />   Console |      Console
		///				40cm |         70cm
		/// <br />  ----------+-------------
		/// <br />       Area | Forbidden Area
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		public bool AcceptPermanentGuardRail(FsSide side) {
			// Only the Frontage and Street sides look at consoles. For any other side all three
			// stay None and the method returns true.
			ConsoleType this_console = ConsoleType.None;
			ConsoleType left_console = ConsoleType.None;
			ConsoleType right_console = ConsoleType.None;

			switch (side) {
				case FsSide.Frontage:
					this_console = this.ConsoleFrontage;
					if (this.LeftCell != null)
						left_console = this.LeftCell.ConsoleFrontage;
					if (this.RightCell != null)
						right_console = this.RightCell.ConsoleFrontage;
					break;
				case FsSide.Street:
					this_console = this.ConsoleStreet;
					if (this.LeftCell != null)
						left_console = this.LeftCell.ConsoleStreet;
					if (this.RightCell != null)
						right_console = this.RightCell.ConsoleStreet;
					break;
			}

			// Refused when this cell has a 40 cm console and a same-level neighbour has a 70 cm
			// console on that side. For example, a 40 cm street console next to a 70 cm one gives
			// false, and two 40 cm consoles give true.
			if (this_console == ConsoleType.Width40 && left_console == ConsoleType.Width70)
				return false;
			if (this_console == ConsoleType.Width40 && right_console == ConsoleType.Width70)
				return false;

			return true;
		}

		[XmlAttribute()]
		[DefaultValue(BoardType.Standard)]
		public BoardType Board {
			get { return boardType; }
			set {
				if (value == boardType)
					return;
				boardType = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();

				// bay is tested before TopCell, because TopCell reads bay.Cells through IsTop. The
				// cascade runs only when the board is removed.
				if (bay == null || boardType != BoardType.None || TopCell == null)
					return;
				// A ladder board in the cell above is turned back into a standard board once this
				// level has no board.
				if (TopCell.Board == BoardType.LadderLeft || TopCell.Board == BoardType.LadderRight)
					TopCell.Board = BoardType.Standard;
			}
		}

		[XmlAttribute()]
		[DefaultValue(ConsoleType.None)]
		public ConsoleType ConsoleFrontage {
			get { return consoleFrontage; }
			set {
				if (consoleFrontage == value)
					return;
				consoleFrontage = value;
				// A detached cell only stores the value, with no invalidation.
				if (bay == null)
					return;
				// Clears the cached parts list of every cell in every bay of the scaffolding, not
				// just this cell and its neighbours.
				foreach (Bay b in bay.Scaffolding.Bays)
					foreach (Cell c in b.Cells.Values)
						c.InvalidatePartsList();
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
			}
		}
		[XmlAttribute()]
		[DefaultValue(ConsoleType.None)]
		public ConsoleType ConsoleLeft {
			get { return consoleLeft; }
			set {
				if (consoleLeft == value)
					return;
				consoleLeft = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
			}
		}
		[XmlAttribute()]
		[DefaultValue(ConsoleType.None)]
		public ConsoleType ConsoleRight {
			get { return consoleRight; }
			set {
				if (consoleRight == value)
					return;
				consoleRight = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
			}
		}

		[XmlAttribute()]
		[DefaultValue(ConsoleType.None)]
		public ConsoleType ConsoleStreet {
			get { return consoleStreet; }
			set {
				if (consoleStreet == value)
					return;
				consoleStreet = value;

				// The lower cell's cross brace choice (Kdv or Uc) reads this cell's street console
				// through TopCell, so a lower cell that has a street brace has to recompute its
				// parts.
				if (BottomCell != null && BottomCell.CrossBraceStreet != CrossBraceType.None)
					BottomCell.InvalidatePartsList();

				if (LeftCell != null)
					LeftCell.InvalidatePartsList();
				if (RightCell != null)
					RightCell.InvalidatePartsList();
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();

				// Street cross brace here uses LeftTopToRightBottom when the bay index is a multiple
				// of 10 and LeftBottomToRightTop otherwise, as PlaceCrossBraces does.
				if (bay != null && NeedCrossBrace)
					crossBraceStreet = (bay.Index % 10) == 0 ? CrossBraceType.LeftTopToRightBottom : CrossBraceType.LeftBottomToRightTop;
				else
					crossBraceStreet = CrossBraceType.None;

				// pb de null ex appel depuis Project.Load
				if (bay == null)
					return;
				// AcceptPermanentGuardRail on the street side compares a cell's console with its
				// neighbours' consoles, so this cell and both neighbours re-check their street
				// guard rails. Non-forced placement keeps the rail choices that are still valid.
				PlaceGuardRails(false);
				if (LeftCell != null)
					LeftCell.PlaceGuardRails(false);
				if (RightCell != null)
					RightCell.PlaceGuardRails(false);
			}
		}

		[XmlAttribute()]
		[DefaultValue(GuardRailTypeEnum.None)]
		public GuardRailTypeEnum GuardRailFrontage {
			get { return guardRailFrontage; }
			set {
				if (guardRailFrontage == value)
					return;
				guardRailFrontage = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
			}
		}
		[XmlAttribute()]
		[DefaultValue(GuardRailTypeEnum.None)]
		public GuardRailTypeEnum GuardRailLeft {
			get { return guardRailLeft; }
			set {
				if (guardRailLeft == value)
					return;
				guardRailLeft = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
			}
		}
		/// <summary>
		/// Cell one index lower in the same bay. Null at level 0, which includes a detached cell,
		/// since its Level is 0.
		/// </summary>
		public Cell BottomCell {
			get {
				if (IsBottom)
					return null;
				return bay.Cells.Values[bay.Cells.IndexOfValue(this) - 1];
			}
		}
		/// <summary>
		/// A base of 0.2 m plus the frontage console width. For example, a 40 cm console gives 0.2
		/// + 0.4 = 0.6 m.
		/// </summary>
		public Length DistanceFromWall {
			get {
				switch (ConsoleFrontage) {
					case ConsoleType.None:
						return Length.FromMeter(0.2M);
					case ConsoleType.Width40:
						return Length.FromMeter(0.6M);
					case ConsoleType.Width70:
						return Length.FromMeter(0.9M);
					default:
						throw new ApplicationException("Ne peut pas déterminer la distance du mur car le type de console côté façade est inconnu.");
				}
			}
		}

		public Length DistanceToTheLowerFloorOrGround {
			get {
				// Si le hourdi du dessous est null on remonte à l'étage inférieur, s'il n'y en a
				// pas remonte jusqu'à la première plateforme. Permet de faire vérifier l'accessibilité
				// à la maille.
				for (int i = this.Level - 1; i >= 0; i--) {
					// Scans downward for the nearest level that has a board. Example: boards keyed
					// 0, 2 and 4, with no board at 2; the cell at 4 finds the board at 0 and
					// returns 4 m.
					Cell c = bay.Cells.Values[i];
					if (c.Board != BoardType.None)
						return BoardZ - c.BoardZ;
				}
				// No boarded level below: the board height is added to the scaffolding's first
				// level height. Requires an attached cell.
				return BoardZ + bay.Scaffolding.FirstLevelZ;
			}
		}
		public Length? DistanceToTheUpperFloor {
			get {
				// Nearest boarded level above; null when no level above has a board.
				for (int i = Level + 1; i < bay.Cells.Count; i++) {
					Cell c = bay.Cells.Values[i];
					if (c.Board != BoardType.None)
						return c.BoardZ - BoardZ;
				}
				return null;
			}
		}
		public double Left {
			get {
				// On a linear frontage, x is the sum of the widths of the bays to the left. For
				// example, widths 2.5 and 3.0 put bay index 2 at 5.5 m.
				if (bay.Scaffolding.Frontage is LinearFrontage) {
					double x = 0;
					for (int i = 0; i < bay.Index; i++)
						x += (double)bay.Scaffolding.Bays[i].Width.Meter;
					return x;
				}
				// par défaut la face avant est circulaire, en tout état de cause le cylindre a un périmètre de 2*pi
				return Math.PI * 2.0D / bay.Scaffolding.Bays.Count * bay.Index;
			}
		}
		public Cell LeftCell {
			get {
				if (bay == null)
					return null;
				if (bay.IsLeft)
					return null;
				// Neighbours are matched by level index, not by BoardZ. A shorter neighbouring bay
				// with no cell at this index gives null.
				Bay b = bay.Scaffolding.Bays[bay.Index - 1];
				if (Level >= b.Cells.Count)
					return null;
				return b.Cells.Values[Level];
			}
		}
		public bool NeedLeftTie {
			get {
				if (IsBottom)
					return false;
				// Ties go on every second level counting down from the top, and never on level 0.
				// With 5 cells (top level 4), levels 4 and 2 need one.
				return (bay.Cells.Count - 1 - Level) % 2 == 0 || IsTop;
			}
		}
		public bool NeedRightTie {
			get {
				if (IsBottom)
					return false;
				int topLevel = bay.Cells.Count - 1;
				// Same spacing as left ties, but only where no cell exists to the right at this
				// level, such as in the last bay or beside a shorter bay.
				return RightCell == null && ((topLevel - Level) % 2 == 0 || IsTop);
			}
		}
		public Cell RightCell {
			get {
				if (bay == null)
					return null;
				if (bay.IsRight)
					return null;
				Bay b = bay.Scaffolding.Bays[bay.Index + 1];
				if (Level >= b.Cells.Count)
					return null;
				return b.Cells.Values[Level];
			}
		}
		[XmlAttribute()]
		[DefaultValue(Tie.None)]
		public Tie LeftTie {
			get { return leftTie; }
			set {
				// Ties are refused at level 0, but only on an attached cell. Setting None is
				// always allowed. The check runs before the equality test, so it applies even when
				// the value is unchanged.
				if (bay != null && value != Tie.None && IsBottom)
					throw new ApplicationException("On ne peut pas mettre d'amarrage sur le premier niveau.");
				if (leftTie == value)
					return;
				leftTie = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
			}
		}
		[XmlAttribute()]
		[DefaultValue(Tie.None)]
		public Tie RightTie {
			get { return rightTie; }
			set {
				if (bay != null && value != Tie.None && IsBottom)
					throw new ApplicationException("On ne peut pas mettre d'amarrage sur le premier niveau.");
				if (rightTie == value)
					return;
				rightTie = value;
				Increment3DModelRevision();
				InvalidatePartsList();
				MarkProjectAsModified();
			}
		}

		public int Level {
			get {
				if (bay == null)
					return 0;
				// Index in the parent's Cells; 0 for a detached cell.
				return bay.Cells.Values.IndexOf(this);
			}
		}
		public Scaffolding Scaffolding {
			get {
				if (bay == null)
					return null;
				return bay.Scaffolding;
			}
		}
		public Cell TopCell {
			get {
				if (IsTop)
					return null;
				// Requires an attached cell, since IsTop reads bay.Cells.
				return bay.Cells.Values[bay.Cells.IndexOfValue(this) + 1];
			}
		}

		public Extents3d Extents3D {
			get {
				// The box spans from the street face (y = -scaffolding width) to the frontage (y =
				// 0). In z it runs from the absolute board height up by Height, or by 1.3 for the
				// top cell.
				Point3d p1 = new Point3d(
					Left,
					(double)(-bay.Scaffolding.Width.Meter),
					(double)(bay.Scaffolding.FirstLevelZ.Meter + BoardZ.Meter));
				// Each console pushes its face outward by its width. For example, a 70 cm left
				// console moves min X by 0.7.
				if (ConsoleLeft == ConsoleType.Width40)
					p1.X -= 0.4D;
				if (ConsoleLeft == ConsoleType.Width70)
					p1.X -= 0.7D;
				if (ConsoleStreet == ConsoleType.Width40)
					p1.Y -= 0.4D;
				if (ConsoleStreet == ConsoleType.Width70)
					p1.Y -= 0.7D;
				Point3d p2 = new Point3d(
					Left + (double)bay.Width.Meter,
					0,
					p1.Z + (Height.HasValue ? (double)Height.Value.Meter : 1.3D));
				if (ConsoleRight == ConsoleType.Width40)
					p2.X += 0.4D;
				if (ConsoleRight == ConsoleType.Width70)
					p2.X += 0.7D;
				if (ConsoleFrontage == ConsoleType.Width40)
					p2.Y += 0.4D;
				if (ConsoleFrontage == ConsoleType.Width70)
					p2.Y += 0.7D;
				return new Extents3d(p1, p2);
			}
		}

		public bool IsBottom {
			get {
				return Level == 0;
			}
		}
		public bool IsTop {
			get {
				return Level == bay.Cells.Count - 1;
			}
		}

		public string Name {
			get {
				if (this.bay == null)
					throw new ApplicationException("La maille doit faire partie d'une travée pour pouvoir déterminer son nom.");
				// Bay numbers are shown 1-based, so bay index 0 is named T1.
				return String.Format("Maille T{0} niveau + {1} m", bay.Index + 1, BoardZ.Meter);
			}
		}

		public bool NeedCrossBrace {
			get {
				if (this.bay == null)
					return false;
				// Only bays with an index that is a multiple of 5 (0, 5, 10, ...) and only non-top
				// cells, and only when the street has no permanent rail or carries a console.
				if ((bay.Index % 5) == 0 && !IsTop) { // This rule is limited to the Street side.
					if (GuardRailStreet != GuardRailTypeEnum.Permanent || ConsoleStreet != ConsoleType.None)
						return true;
				}
				return false;
			}
		}

		public bool NeedFrontageFootCare {
			get {
				// A level with no board and no frontage console needs no foot care. Ledgers always
				// need it. A permanent rail needs it only in bays wider than 1 m, so a bay exactly
				// 1.0 m wide gives false.
				if (boardType == BoardType.None && ConsoleFrontage == ConsoleType.None)
					return false;
				if (GuardRailFrontage == GuardRailTypeEnum.Ledgers)
					return true;
				if (GuardRailFrontage == GuardRailTypeEnum.Permanent) {
					if (bay.Width.Meter > 1M)
						return true;
				}
				return false;
			}
		}

		public bool NeedStreetFootCare {
			get {
				// Same rule as NeedFrontageFootCare, applied to the street side.
				if (boardType == BoardType.None && ConsoleStreet == ConsoleType.None)
					return false;
				if (GuardRailStreet == GuardRailTypeEnum.Ledgers)
					return true;
				if (GuardRailStreet == GuardRailTypeEnum.Permanent) {
					if (bay.Width.Meter > 1M)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Left guard rail is requested, from 1 m above the ground:
		/// - for first bay
		/// - when the left bay has no board at the same level
		/// </summary>
		public bool NeedLeftGuardRail {
			get {
				// Uses the absolute height (first level plus BoardZ). Unlike LeftCell, the
				// neighbour test is by board height, not by level index.
				if (bay.Scaffolding.FirstLevelZ.Meter + BoardZ.Meter < 1M)
					return false;
				if (bay.IsLeft)
					return true;
				return !bay.LeftBay.HasBoardAt(BoardZ.Meter);
			}
		}

		/// <summary>
		/// Right guard rail is requested, from 1 m above the ground:
		/// - for last bay
		/// - when the right bay has no board at the same level
		/// </summary>
		public bool NeedRightGuardRail {
			get {
				// Same as NeedLeftGuardRail, mirrored to the right bay.
				if (bay.Scaffolding.FirstLevelZ.Meter + BoardZ.Meter < 1M)
					return false;
				if (!bay.IsRight)
					return !bay.RightBay.HasBoardAt(BoardZ.Meter);
				return true;
			}
		}

		public bool AcceptLadder {
			get {
				// Bays narrower than 1 m never take a ladder.
				if (bay.Width.Meter < 1.0M)
					return false;
				// Drop rounded to centimetres must lie in [1.95, 2.08] m. For example, 2.00 passes
				// and 2.50 fails.
				double distanceToTheLowerFloorOrGround = (double)Math.Round(DistanceToTheLowerFloorOrGround.Meter, 2);
				return 1.95D <= distanceToTheLowerFloorOrGround && distanceToTheLowerFloorOrGround <= 2.08D;
			}
		}

		[XmlIgnore()]
		public override PartsList PartsList {
			get {
				// Throws on a detached cell. Otherwise the cached list is returned until
				// InvalidatePartsList clears it.
				if (this.Scaffolding == null)
					throw new ApplicationException("La liste de matériel ne peut pas être générée si la maille ne fait pas partie d'un échafaudage.");
				if (partsList != null)
					return partsList;
				// Assigned to the field before anything is added, because the AddPartsFor helpers
				// below write into this field.
				partsList = new PartsList() { Revision = partsListRevision };
				switch (boardType) {
					case BoardType.Standard:
						// A standard board uses 3 of the width-sized part on Metrix100 and 2
						// otherwise. BoardType.None adds no board parts.
						partsList.AddParts(Scaffolding.GetFullPartName("KMC", bay.Width.Meter),
							bay.Scaffolding.Type == EquipmentTypeEnum.Metrix100 ? 3 : 2);
						break;
					case BoardType.LadderLeft:
					case BoardType.LadderRight:
						const string LADDER_PART_NAME = "KPE";
						string rungPartName = Scaffolding.GetFullPartName(LADDER_PART_NAME, bay.Width.Meter);
						partsList.AddPart(rungPartName);
						// These three resolved rung codes each add one extra part.
						if ((rungPartName == "KPA3") || (rungPartName == "KPA4") || (rungPartName == "KPE2"))
							partsList.AddPart("KECH");
						if (bay.Scaffolding.Type == EquipmentTypeEnum.Metrix100)
							partsList.AddPart(Scaffolding.GetFullPartName("KMC", bay.Width.Meter));
						break;
				}
				string tieTubePartName = bay.Scaffolding.TieTubePartName;
				int nbClamps = bay.Scaffolding.NeedStreetClamp ? 2 : 1;
				// Each tube tie adds one tube and one each of two fixed parts, plus 2 clamps when
				// the scaffolding needs street clamps and 1 otherwise.
				if (leftTie == Tie.Tube) {
					partsList.AddPart(tieTubePartName);
					partsList.AddPart("ACHE");
					partsList.AddPart("APA2");
					partsList.AddParts("L99P", nbClamps);
				}
				if (rightTie == Tie.Tube) {
					partsList.AddPart(tieTubePartName);
					partsList.AddPart("ACHE");
					partsList.AddPart("APA2");
					partsList.AddParts("L99P", nbClamps);
				}
				// Frontage and street parts are sized by bay width. Ledgers add no rail part here;
				// they are covered by the foot care part, because NeedStreetFootCare is always
				// true for ledgers.
				if (guardRailStreet != GuardRailTypeEnum.None) {
					switch (GuardRailStreet) {
						case GuardRailTypeEnum.Permanent:
							partsList.AddPart(Scaffolding.GetFullPartName("KGH", bay.Width.Meter));
							break;
					}
					if (NeedStreetFootCare)
						partsList.AddPart(Scaffolding.GetFullPartName("KPI", bay.Width.Meter));
				}
				if (guardRailFrontage != GuardRailTypeEnum.None) {
					switch (GuardRailFrontage) {
						case GuardRailTypeEnum.Permanent:
							partsList.AddPart(Scaffolding.GetFullPartName("KGH", bay.Width.Meter));
							break;
					}
					if (NeedFrontageFootCare)
						partsList.AddPart(Scaffolding.GetFullPartName("KPI", bay.Width.Meter));
				}

				// Side rails span the scaffolding's depth, so they are sized by scaffolding width,
				// not bay width.
				string sideLedgerPartName = (Scaffolding.Type == EquipmentTypeEnum.Metrix70 ? "KLC1" : "KLC2");
				if (guardRailLeft != GuardRailTypeEnum.None) {
					switch (GuardRailLeft) {
						case GuardRailTypeEnum.Permanent:
							partsList.AddPart(Scaffolding.GetFullPartName("KGH", Scaffolding.Width.Meter));
							break;
						case GuardRailTypeEnum.Ledgers:
							// H moins cher que 20 grâce à la gare sup.
							if (Scaffolding.Type == EquipmentTypeEnum.MetrixH) {
								partsList.AddPart("KGCE");
							} else {
								partsList.AddParts(sideLedgerPartName, 2);
							}
							partsList.AddPart(Scaffolding.GetFullPartName("KPI", Scaffolding.Width.Meter));
							break;
					}
				}
				if (guardRailRight != GuardRailTypeEnum.None) {
					switch (GuardRailRight) {
						case GuardRailTypeEnum.Permanent:
							partsList.AddPart(Scaffolding.GetFullPartName("KGH", Scaffolding.Width.Meter));
							break;
						case GuardRailTypeEnum.Ledgers:
							if (Scaffolding.Type == EquipmentTypeEnum.MetrixH) {
								partsList.AddPart("KGCE");
							} else {
								partsList.AddParts(sideLedgerPartName, 2);
							}
							partsList.AddPart(Scaffolding.GetFullPartName("KPI", Scaffolding.Width.Meter));
							break;
					}
				}

				// Consoles and cross braces are added last; each helper returns early for None.
				AddPartsForCrossBrace(FsSide.Frontage);
				AddPartsForCrossBrace(FsSide.Street);
				AddPartsForFrontConsole(consoleFrontage, FsSide.Frontage);
				AddPartsForFrontConsole(consoleStreet, FsSide.Street);
				AddPartsForSideConsole(consoleLeft, LrSide.Left);
				AddPartsForSideConsole(consoleRight, LrSide.Right);

				return partsList;
			}
		}
		/// <summary>
		/// A frontage console adds a width-sized part unless the frontage rail is permanent; a
		/// street console does not. Then 40 cm adds one more width-sized part and 70 cm adds two.
		/// </summary>
		void AddPartsForFrontConsole(ConsoleType console, FsSide side) {
			if (console == ConsoleType.None)
				return;
			if (side == FsSide.Frontage) {
				if (GuardRailFrontage != GuardRailTypeEnum.Permanent) {
					partsList.AddPart(Scaffolding.GetFullPartName("KLC", bay.Width.Meter));
				}
			}
			switch (console) {
				case ConsoleType.Width40:
					partsList.AddPart(Scaffolding.GetFullPartName("KMC", bay.Width.Meter));
					break;
				case ConsoleType.Width70:
					partsList.AddParts(Scaffolding.GetFullPartName("KMC", bay.Width.Meter), 2);
					break;
			}
		}
		void AddPartsForCrossBrace(FsSide side) {
			CrossBraceType crossBrace = side == FsSide.Frontage ? crossBraceFrontage : crossBraceStreet;

			if (crossBrace != CrossBraceType.None) {
				// AcceptCrossBrace is evaluated again, so a stored brace that the cell no longer
				// accepts, such as on the top cell, adds no parts.
				switch (AcceptCrossBrace(side)) {
					case AcceptCrossBraceEnum.Kdv:
						partsList.AddPart(Scaffolding.GetFullPartName("KDV", bay.Width.Meter));
						break;
					case AcceptCrossBraceEnum.Uc:
						if (this.Height != null) {
							// Diagonal length is derived from bay width and cell height, then
							// mapped to a part code.
							string crossBracePartName =
								Scaffolding.GetCrossBracePartName(
									Scaffolding.GetCrossBraceLength(
										bay.Width.Meter, this.Height.Value.Meter)
								);
							partsList.AddPart(crossBracePartName);
						}
						partsList.AddParts("O99P", 2); // la fixation de la diagonale coûte 2.
						break;
				}
			}
		}

		/// <summary>
		/// Side consoles span the scaffolding depth. A 70 cm console closes each of its frontage
		/// and street ends with either one permanent rail part or two ledgers plus a foot care
		/// part. The permanent rail part is used only when the console has no neighbouring console
		/// on that face and IsPermGuardRailAllowedForConsole agrees. Every side console also adds
		/// two KEMB and two uprights.
		/// </summary>
		void AddPartsForSideConsole(ConsoleType type, LrSide side) {
			if (type == ConsoleType.None)
				return;
			switch (type) {
				case ConsoleType.Width40:
					partsList.AddParts("KKR8", 2);
					partsList.AddPart(Scaffolding.GetFullPartName("KMC", bay.Scaffolding.Width.Meter));
					partsList.AddParts("KLC8", 4);
					break;
				case ConsoleType.Width70:
					partsList.AddParts("KKR1", 2);
					partsList.AddParts(Scaffolding.GetFullPartName("KMC", bay.Scaffolding.Width.Meter), 2);
					if (ConsoleFrontage == ConsoleType.None && this.IsPermGuardRailAllowedForConsole((Side)side))
						partsList.AddPart("KGH1");
					else {
						partsList.AddParts("KLC1", 2);
						partsList.AddPart("KPI1");
					}
					if (ConsoleStreet == ConsoleType.None && this.IsPermGuardRailAllowedForConsole((Side)side))
						partsList.AddPart("KGH1");
					else {
						partsList.AddParts("KLC1", 2);
						partsList.AddPart("KPI1");
					}
					break;
			}
			partsList.AddParts("KEMB", 2);
			partsList.AddParts(CONSOLE_GUARDRAIL_UPRIGHT, 2);
		}

		[XmlAttribute()]
		[DefaultValue(CrossBraceType.None)]
		public CrossBraceType CrossBraceFrontage {
			get { return crossBraceFrontage; }
			set {
				// Changes only invalidate the parts list and flag the project.
				if (crossBraceFrontage != value) {
					crossBraceFrontage = value;
					InvalidatePartsList();
					MarkProjectAsModified();
				}
			}
		}

		[XmlAttribute()]
		[DefaultValue(CrossBraceType.None)]
		public CrossBraceType CrossBraceStreet {
			get { return crossBraceStreet; }
			set {
				if (crossBraceStreet != value) {
					crossBraceStreet = value;
					InvalidatePartsList();
					MarkProjectAsModified();
				}
			}
		}

		#region IChildItem<Bay> Members

		[XmlIgnore()]
		Bay IChildItem<Bay>.Parent {
			get { return bay; }
			set { bay = value; }
		}

		#endregion

		/// <summary>
		/// One fixable report for each tie that NeedLeftTie or NeedRightTie requires but is unset.
		/// The result is empty when nothing is missing.
		/// </summary>
		public IEnumerable<CheckReport> CheckTies() {
			List<CheckReport> issues = new List<CheckReport>();
			if (NeedLeftTie && LeftTie == Tie.None)
				issues.Add(new CheckReport() { Message = "Il manque un amarrage à gauche.", Cell = this, CanFix = true });
			if (NeedRightTie && RightTie == Tie.None)
				issues.Add(new CheckReport() { Message = "Il manque un amarrage à droite.", Cell = this, CanFix = true });
			return issues;
		}

		public void GetCorners(out Point3d leftFrontage, out Point3d rightFrontage, out Point3d leftStreet, out Point3d rightStreet) {
			bay.Scaffolding.GetCorners(bay.Index, Level, out leftFrontage, out rightFrontage, out leftStreet, out rightStreet);
		}


		/// <summary>
		/// Goes through the CrossBraceStreet setter, so a changed brace also invalidates parts and
		/// flags the project.
		/// </summary>
		public void PlaceCrossBraces() {
			// Bays whose index is a multiple of 10 get LeftTopToRightBottom here and the others
			// LeftBottomToRightTop, as in the ConsoleStreet setter.
			if (NeedCrossBrace)
				CrossBraceStreet = (bay.Index % 10) == 0 ? CrossBraceType.LeftTopToRightBottom : CrossBraceType.LeftBottomToRightTop;
			else
				this.CrossBraceStreet = CrossBraceType.None;

		}

		public void PlaceGuardRails(bool force) {
			if (this.Scaffolding == null)
				throw new ApplicationException("Les gardes-corps ne peuvent pas être placés si la maille ne fait pas partie d'un échafaudage.");

			// On ne met pas de garde corps sur une maille vide (non "bordée") sans pont en dessous
			if (BoardZ.Meter < 1M || boardType == BoardType.None) {
				if (force) {
					GuardRailFrontage = GuardRailTypeEnum.None;
					GuardRailLeft = GuardRailTypeEnum.None;
					GuardRailRight = GuardRailTypeEnum.None;
					GuardRailStreet = GuardRailTypeEnum.None;
				}
				return;
			}

			// Forced placement recomputes left, right and street from scratch and leaves the
			// frontage rail untouched. The street gets a permanent rail only when the
			// scaffolding's default is permanent and AcceptPermanentGuardRail agrees; otherwise it
			// gets ledgers.
			if (force) {
				GuardRailLeft = this.NeedLeftGuardRail ? this.Scaffolding.GuardRailType : GuardRailTypeEnum.None;
				GuardRailRight = this.NeedRightGuardRail ? this.Scaffolding.GuardRailType : GuardRailTypeEnum.None;
				if (this.Scaffolding.GuardRailType == GuardRailTypeEnum.Permanent && this.AcceptPermanentGuardRail(FsSide.Street))
					GuardRailStreet = this.Scaffolding.GuardRailType;
				else
					GuardRailStreet = GuardRailTypeEnum.Ledgers;
			} else {
				// Non-forced placement keeps an existing side rail wherever one is still needed,
				// fills in missing ones from the scaffolding default, and removes those no longer
				// needed.
				if (this.NeedLeftGuardRail) {
					if (GuardRailLeft == GuardRailTypeEnum.None)
						GuardRailLeft = this.Scaffolding.GuardRailType;
				} else
					GuardRailLeft = GuardRailTypeEnum.None;
				if (this.NeedRightGuardRail) {
					if (GuardRailRight == GuardRailTypeEnum.None)
						GuardRailRight = this.Scaffolding.GuardRailType;
				} else
					GuardRailRight = GuardRailTypeEnum.None;

				// gare rue
				switch (GuardRailStreet) {
					case GuardRailTypeEnum.None:
						if (this.Scaffolding.GuardRailType == GuardRailTypeEnum.Permanent && this.AcceptPermanentGuardRail(FsSide.Street))
							GuardRailStreet = this.Scaffolding.GuardRailType;
						else
							GuardRailStreet = GuardRailTypeEnum.Ledgers;
						break;
					// A permanent street rail is downgraded to ledgers once a neighbouring console
					// makes it invalid. Ledgers are left unchanged.
					case GuardRailTypeEnum.Permanent:
						if (!AcceptPermanentGuardRail(FsSide.Street))
							GuardRailStreet = GuardRailTypeEnum.Ledgers;
						break;
				}
			}
		}
		public void PlaceTies() {
			// NeedLeftTie and NeedRightTie are false at level 0, so the setters only ever get None
			// there and their level check never throws.
			LeftTie = NeedLeftTie ? Tie.Tube : Tie.None;
			RightTie = NeedRightTie ? Tie.Tube : Tie.None;
			MarkProjectAsModified();
		}

		private void Increment3DModelRevision() {
			bay?.Scaffolding?.Project?.Increment3DModelRevision();
		}

		public void RemoveBoardAndGuardRails() {
			// Written to the field, so the Board setter's ladder reset for the cell above is
			// skipped. The chained assignment runs right to left, so GuardRailStreet is set first
			// and also re-places the street cross brace.
			this.boardType = BoardType.None;
			this.GuardRailFrontage =
				this.GuardRailLeft =
				this.GuardRailRight =
				this.GuardRailStreet = GuardRailTypeEnum.None;
			// Neighbours decide their side rails from board heights in this bay, so they re-check
			// now that this board is gone.
			LeftCell?.PlaceGuardRails(false);
			RightCell?.PlaceGuardRails(false);
			
			Scaffolding s = bay?.Scaffolding;
			if (s == null)
				return;
			
			// Boards and ladders are then re-placed for the whole scaffolding. A detached cell
			// stops before this step.
			s.PlaceBoardsAndLadders();
			MarkProjectAsModified();
		}

		/// <summary>
		/// Throws on level 0. When the lower cell holds a ladder, that ladder's side is returned.
		/// </summary>
		public Side FindBottomLevelLadderSide() {
			if (BottomCell == null)
				throw new ApplicationException("Pas de niveau inférieur");
			switch (BottomCell.Board) {
				case BoardType.LadderLeft:
					return Side.Left;
				case BoardType.LadderRight:
					return Side.Right;
			}
			// Astuce, on passe en revue les mailles à gauche pour trouver le sens de l'échelle.
			for (Cell cell = BottomCell.LeftCell; cell != null; cell = cell.LeftCell) {
				if (cell.Board == BoardType.LadderLeft || cell.Board == BoardType.LadderRight)
					return Side.Left;
			}
			return Side.Right;
		}

		public void InsertLadder() {
			// Requires a cell above level 0. Directly above level 0 the ladder goes right; higher
			// up it goes on the side opposite the ladder below, so ladders alternate. The field is
			// written directly, so only the parts cache is cleared.
			if (BottomCell.IsBottom)
				boardType = BoardType.LadderRight;
			else
				boardType = FindBottomLevelLadderSide() == Side.Left ? BoardType.LadderRight : BoardType.LadderLeft;
			InvalidatePartsList();
		}
		
		public override void InvalidatePartsList() {
			base.InvalidatePartsList();
			// The bay's cached totals depend on its cells, so they are dropped too.
			bay?.InvalidatePartsList();
		}

		/// <summary>
		/// The rail on the requested side decides when it is set: permanent gives true and ledgers
		/// give false. When that side has no rail, any permanent rail on the cell gives true.
		/// Example: street None with frontage Permanent gives true.
		/// </summary>
		public bool IsPermGuardRailAllowedForConsole(Side side) {
			switch (side) {
				case Side.Frontage:
					if (guardRailFrontage != GuardRailTypeEnum.None)
						return guardRailFrontage == GuardRailTypeEnum.Permanent;
					break;
				case Side.Left:
					if (guardRailLeft != GuardRailTypeEnum.None)
						return guardRailLeft == GuardRailTypeEnum.Permanent;
					break;
				case Side.Right:
					if (guardRailRight != GuardRailTypeEnum.None)
						return guardRailRight == GuardRailTypeEnum.Permanent;
					break;
				case Side.Street:
					if (guardRailStreet != GuardRailTypeEnum.None)
						return guardRailStreet == GuardRailTypeEnum.Permanent;
					break;
			}
			// none has been directly defined: finally return true if any is set to permanent
			return guardRailFrontage == GuardRailTypeEnum.Permanent
				|| guardRailStreet == GuardRailTypeEnum.Permanent
				|| guardRailLeft == GuardRailTypeEnum.Permanent
				|| guardRailRight == GuardRailTypeEnum.Permanent;
		}

		public Cell GetAdjacentCell(Side side) {
			// Any side other than Left gives the right neighbour, including Frontage and Street.
			return side == Side.Left ? LeftCell : RightCell;
		}

		/// <summary>
		/// Side accessors throw for values outside the four known sides.
		/// </summary>
		public ConsoleType GetConsoleType(Side side) {
			switch (side) {
				case Side.Frontage:
					return consoleFrontage;
				case Side.Left:
					return consoleLeft;
				case Side.Right:
					return consoleRight;
				case Side.Street:
					return consoleStreet;
				default:
					throw new ApplicationException(String.Format("Unknown side {0}", side));
			}
		}

		public GuardRailTypeEnum GetGuardRailType(Side side) {
			switch (side) {
				case Side.Frontage:
					return guardRailFrontage;
				case Side.Left:
					return guardRailLeft;
				case Side.Right:
					return guardRailRight;
				case Side.Street:
					return guardRailStreet;
				default:
					throw new ApplicationException(String.Format("Unknown side {0}", side));
			}
		}

		/// <summary>
		/// Only the frontage and street faces carry cross braces; any other value throws.
		/// </summary>
		public CrossBraceType GetCrossBraceType(FsSide side) {
			switch (side) {
				case FsSide.Frontage:
					return crossBraceFrontage;
				case FsSide.Street:
					return crossBraceStreet;
				default:
					throw new ArgumentOutOfRangeException(String.Format("Invalid side {0}", side));
			}
		}

	}
}
