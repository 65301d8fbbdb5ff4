/*
 * Models one row of uprights standing between two neighbouring bays of a scaffolding, finding its
 * left and right bays from its position in the parent's BaysSides list. From the neighbours' cells
 * it derives the levels, the upright part names per side, the ledger heights, the operating load
 * and the dead weight, and builds a parts list per side that PartsList merges and caches. Most
 * members read the parent set through Parent and fail without it; invalidating the cached list
 * also invalidates the parent's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welrotix.UnitsOfMeasure;
using System.Xml.Serialization;
using BrabeVex.Geometry.Double;

namespace BrabeVex {
    [Serializable]
    public class BaySide: ProjectComponentWithPartsList, IChildItem<Scaffolding> {
        /// <summary>
        /// Parent link, stored only through the Parent setter; until it is set Name, GetDeadWeight
        /// and GetPartsList throw ApplicationException, and the index-based members such as LeftBay
        /// fail on the null reference.
        /// </summary>
        Scaffolding scaffolding;

        /// <summary>
        /// Distinct heights of the cells in the left and right bays, ascending; e.g. left keys 0.5
        /// and 2.5 with right keys 2.5 and 4.5 give 0.5, 2.5, 4.5. GetPartsList walks these to
        /// place console parts.
        /// </summary>
        IEnumerable<decimal> CellHeights {
            get {
                List<decimal> heights = new List<decimal>();
                if (LeftBay != null) heights.AddRange(LeftBay.Cells.Keys);
                if (RightBay != null) {
                    foreach (decimal height in RightBay.Cells.Keys) {
                        if (heights.Contains(height) == false) heights.Add(height);
                    }
                }
                heights.Sort();
                return heights;
            }
        }

        /// <summary>
        /// Weight of a console on the cell's left or right end, counted for the frontage or street
        /// upright named by uprightSide; consoleSide is cast to Side, so its numeric value is read
        /// as a Side value.
        /// </summary>
        decimal LeftOrRightConsoleWeight(Cell cell, LrSide consoleSide, FsSide uprightSide) {
            ConsoleType consoleType = cell.GetConsoleType((Side)consoleSide);

            if (consoleType == ConsoleType.None) {
                return decimal.Zero;
            }

            // Every console adds one KEMB and one KPT2; Width40 then adds a KKR8, half a KMC and
            // two KLC8, while Width70 adds a whole KMC, a KKR1 and rail parts.
            decimal totalWeight = decimal.Zero;

            // This KMC is sized to the scaffolding's width, not the bay's.
            Part partKmc = new Part(Scaffolding.GetFullPartName("KMC", Scaffolding.Width.Meter));

            Part partKemb = new Part("KEMB");
            totalWeight += partKemb.Weight;

            Part partKpt2 = new Part("KPT2");
            totalWeight += partKpt2.Weight;

            switch (consoleType) {
                case ConsoleType.Width40:
                    Part partKkr8 = new Part("KKR8");
                    totalWeight += partKkr8.Weight;
                    totalWeight += partKmc.Weight / 2m;
                    Part partKlc8 = new Part("KLC8");
                    totalWeight += partKlc8.Weight * 2m;
                    break;
                case ConsoleType.Width70:
                    totalWeight += partKmc.Weight;
                    Part partKkr1 = new Part("KKR1");
                    totalWeight += partKkr1.Weight;
                    // For Width70 the rail parts depend on the cell's console on the upright's own
                    // side: with none there and a permanent rail allowed, one KGH1; otherwise two
                    // KLC1 and one KPI1, e.g. a street upright beside a cell with a street console
                    // takes the KLC1 and KPI1 set.
                    if (uprightSide == FsSide.Frontage) {
                        if (cell.ConsoleFrontage == ConsoleType.None && cell.IsPermGuardRailAllowedForConsole((Side)consoleSide)) {
                            Part partKgh1 = new Part("KGH1");
                            totalWeight += partKgh1.Weight;
                        } else {
                            Part partKlc1 = new Part("KLC1");
                            totalWeight += partKlc1.Weight * 2m;
                            Part partKpi1 = new Part("KPI1");
                            totalWeight += partKpi1.Weight;
                        }
                    } else {
                        if (cell.ConsoleStreet == ConsoleType.None && cell.IsPermGuardRailAllowedForConsole((Side)consoleSide)) {
                            Part partKgh1 = new Part("KGH1");
                            totalWeight += partKgh1.Weight;
                        } else {
                            Part partKlc1 = new Part("KLC1");
                            totalWeight += partKlc1.Weight * 2m;
                            Part partKpi1 = new Part("KPI1");
                            totalWeight += partKpi1.Weight;
                        }
                    }
                    break;
            }
            return totalWeight;
        }

        /// <summary>
        /// Frontage upright height: the top cell's board height plus 1 m when NeedFacadeTopUpright
        /// holds, e.g. a board at 6.0 m gives 7.0 m; DivideHeight splits this into upright pieces.
        /// </summary>
        Length FrontageHeight {
            get {
                decimal height = TopCell.BoardZ.Meter;
                if (NeedFacadeTopUpright) {
                    height += 1m;
                }
                return Length.FromMeter(height);
            }
        }

        /// <summary>
        /// Obtient la charge d'exploitaiton d'une file côté façade.
        /// </summary>
        /// <value>La charge d'exploitaiton d'une file côté façade.</value>
        public Force FrontageOperatingLoad {
            // Each row of uprights takes half of OperatingLoad, e.g. 6 gives 3 here and 3 in
            // StreetOperatingLoad.
            get {
                return OperatingLoad / 2m;
            }
        }

        /// <summary>
        /// Obtient la position de la file dans les files de l'échaufaudage.
        /// </summary>
        /// <value>La position de la file dans les files de l'échaufaudage.</value>
        public int Index {
            // Searched in the parent's BaysSides on every read; LeftBay, RightBay and PointOn all
            // find their neighbours through it.
            get {
                return scaffolding.BaysSides.IndexOf(this);
            }
        }

        /// <summary>
        /// Obtient la travée située à gauche de la file.
        /// </summary>
        /// <value>La travée située à gauche de la file.</value>
        public Bay LeftBay {
            get {
                // Side i lies between Bays[i - 1] and Bays[i], so the lookups expect one more side
                // than bays; the first side has no bay on its left.
                if (Index == 0) {
                    return null;
                } else
                    return scaffolding.Bays[Index - 1];
            }
        }

        /// <summary>
        /// Obtient les hauteurs de chaque niveau.
        /// </summary>
        /// <value>Les hauteurs de chaque niveau.</value>
        public decimal[] Levels {
            // Same union as CellHeights, returned as an array; GetUprights and GetLedgersHeights
            // read it, and GetUprights needs at least two entries on MetrixH equipment.
            get {
                List<decimal> heights = new List<decimal>();
                if (LeftBay != null) {
                    heights.AddRange(LeftBay.Cells.Keys);
                }
                if (RightBay != null) {
                    foreach (decimal height in RightBay.Cells.Keys) {
                        // A height present in both bays is kept once.
                        if (heights.IndexOf(height) == -1) {
                            heights.Add(height);
                        }
                    }
                }
                heights.Sort();
                return heights.ToArray();
            }
        }

        /// <summary>
        /// Obtient le nom de la file.
        /// </summary>
        /// <value>Le nom de la file.</value>
        public string Name {
            get {
                if (scaffolding == null)
                    throw new ApplicationException("Le nom de la file ne peut pas être déterminée si elle n'est pas liée à un échafaudage.");
                // One-based label, e.g. the third entry of BaysSides is named File 3.
                return string.Format("File {0}", scaffolding.BaysSides.IndexOf(this) + 1);
            }
        }

        /// <summary>
        /// Obtient la charge d'exploitaiton d'une file.
        /// </summary>
        /// <value>La charge d'exploitaiton d'une file.</value>
        public Force OperatingLoad {
            // Each neighbouring bay contributes bay width × scaffolding width / 2 × the work
            // class's uniformly distributed load × GetCoef; e.g. a 2.5 m bay on a 1 m wide
            // scaffolding with a load of 2 and two boarded levels gives 2.5 × 1 / 2 × 2 × 1.5 =
            // 3.75.
            get {
                Force leftBayLoad;
                if (LeftBay != null) {
                    leftBayLoad =
                        LeftBay.Width * scaffolding.Width / 2 *
                        new WorkClass(scaffolding.WorkClass).UniformlyDistributedLoad *
                        GetCoef(LeftBay);
                } else {
                    // A missing bay at either end contributes zero.
                    leftBayLoad = Force.FromNewton(decimal.Zero);
                }

                Force rightBayLoad;
                if (RightBay != null) {
                    rightBayLoad =
                        RightBay.Width * scaffolding.Width / 2 *
                        new WorkClass(scaffolding.WorkClass).UniformlyDistributedLoad *
                        GetCoef(RightBay);
                } else {
                    rightBayLoad = Force.FromNewton(decimal.Zero);
                }

                return leftBayLoad + rightBayLoad;
            }
        }
        /// <summary>
        /// Load factor from the number of boarded cells in the bay: none gives 0, one gives 1, two
        /// or more give 1.5.
        /// </summary>
        static decimal GetCoef(Bay bay) {
            int boardPresence = 0;

            foreach (Cell cell in bay.Cells.Values) {
                if (cell.Board != BoardType.None) {
                    boardPresence++;
                }
            }

            switch (boardPresence) {
                case 0:
                    return decimal.Zero;
                case 1:
                    return 1m;
                default:
                    return 1.5m;
            }
        }

        /// <summary>
        /// True only when exactly one of the two neighbouring cells at this level has a console on
        /// the given side; consoles on both or neither give false.
        /// </summary>
        bool NeedConsoleGuardRailAtLevel(decimal level, FsSide side) {
            ConsoleType leftConsole, rightConsole;

            GetConsolesAtLevel(level, side, out leftConsole, out rightConsole);

            if (leftConsole != ConsoleType.None && rightConsole == ConsoleType.None) {
                return true;
            }
            if (leftConsole == ConsoleType.None && rightConsole != ConsoleType.None) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only where a Width40 and a Width70 console meet at this side, in either order;
        /// GetPartsList then adds the KETR set instead of end rails.
        /// </summary>
        bool NeedKetrAtLevel(decimal level, FsSide side) {
            ConsoleType leftConsole, rightConsole;

            GetConsolesAtLevel(level, side, out leftConsole, out rightConsole);

            if (leftConsole == ConsoleType.Width40 && rightConsole == ConsoleType.Width70) {
                return true;
            }
            if (leftConsole == ConsoleType.Width70 && rightConsole == ConsoleType.Width40) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The wider console wins: None only when both are None, Width70 when either is Width70,
        /// otherwise Width40; e.g. Width40 beside None gives Width40.
        /// </summary>
        ConsoleType GetConsoleAtLevel(decimal level, FsSide side) {
            ConsoleType leftConsole, rightConsole;

            GetConsolesAtLevel(level, side, out leftConsole, out rightConsole);

            if (leftConsole == ConsoleType.None && rightConsole == ConsoleType.None) {
                return ConsoleType.None;
            } else if (leftConsole == ConsoleType.Width70 || rightConsole == ConsoleType.Width70) {
                return ConsoleType.Width70;
            } else {
                return ConsoleType.Width40;
            }
        }

        /// <summary>
        /// A missing bay, or a bay without a cell at this level, reports None for that side.
        /// </summary>
        void GetConsolesAtLevel(decimal level, FsSide side, out ConsoleType leftConsole, out ConsoleType rightConsole) {
            leftConsole = ConsoleType.None;
            if (LeftBay != null && LeftBay.Cells.ContainsKey(level))
                leftConsole = LeftBay.Cells[level].GetConsoleType((Side)side);
            rightConsole = ConsoleType.None;
            if (RightBay != null && RightBay.Cells.ContainsKey(level))
                rightConsole = RightBay.Cells[level].GetConsoleType((Side)side);
        }

        /// <summary>
        /// Obtient la travée située à droite de la file.
        /// </summary>
        /// <value>La travée située à droite de la file.</value>
        public Bay RightBay {
            get {
                // The last side has no bay on its right; any other side's right bay shares its
                // index.
                if (Index == scaffolding.BaysSides.Count - 1) {
                    return null;
                } else
                    return scaffolding.Bays[Index];
            }
        }

        /// <summary>
        /// Obtient l'échaufaudage parent, si il existe.
        /// </summary>
        /// <value>L'échaufaudage parent.</value>
        public Scaffolding Scaffolding {
            get {
                return scaffolding;
            }
        }

        /// <summary>
        /// Obtient le poids propre de la file en tenant compte des éventuelles pièces personnalisées.
        /// </summary>
        /// <param name="side">Le côté de la travée (façade ou rue).</param>
        /// <returns>Le poids propre.</returns>
        public Weight GetDeadWeight(FsSide side) {
            // Totals kilograms from two sources: this side's parts list, then, for each
            // neighbouring bay and each of its cells, shares of the bay's parts, mostly halves or
            // quarters of a part's weight.
            if (Scaffolding == null)
                throw new ApplicationException("Le poids propre ne peut pas être calculé car la file n'est pas liée à un échaufaudage.");

            decimal deadWeight = decimal.Zero;

            foreach (BrabeVex.PartsListServices.PartsListRow item in GetPartsList(side)) {
                // AMX1 lines from the parts list are left out of the dead weight.
                if (item.Name == "AMX1") continue;
                deadWeight += item.TotalWeight;
            }

            foreach (KeyValuePair<LrSide, Bay> kvp in Bays) {
                #region Parts of Bay
                // KPI in two sizes: partKplf at the bay's width, used for rails along this side of
                // a cell, and partKplr at the scaffolding's width, used for rails on the cell's
                // end.
                Part partKplf = new Part(Scaffolding.GetFullPartName("KPI", kvp.Value.Width.Meter));
                Part partKplr = new Part(Scaffolding.GetFullPartName("KPI", scaffolding.Width.Meter));

                foreach (Cell cell in kvp.Value.Cells.Values) {
                    decimal rangeWeight;
                    // A Standard board adds 1.5 × the KMC weight when the scaffolding is exactly 1
                    // m wide and half of it otherwise, e.g. a 20 kg KMC gives 30 kg or 10 kg; a
                    // ladder board adds a quarter KPE, plus half a KMC at 1 m width.
                    switch (cell.Board) {
                        case BoardType.Standard:
                            Part partKmc = new Part(Scaffolding.GetFullPartName("KMC", kvp.Value.Width.Meter));
                            if (Scaffolding.Width.Meter == decimal.One) {
                                rangeWeight = partKmc.Weight * 1.5m;
                            } else {
                                rangeWeight = partKmc.Weight / 2;
                            }
                            deadWeight += rangeWeight;
                            break;
                        case BoardType.LadderLeft:
                        case BoardType.LadderRight:
                            if (Scaffolding.Width.Meter == decimal.One) {
                                Part partKmcLadder = new Part(Scaffolding.GetFullPartName("KMC", kvp.Value.Width.Meter));
                                rangeWeight = partKmcLadder.Weight / 2;
                                deadWeight += rangeWeight;
                            }
                            Part partKpe = new Part(Scaffolding.GetFullPartName("KPE", kvp.Value.Width.Meter));
                            rangeWeight = partKpe.Weight / 4;
                            deadWeight += rangeWeight;
                            break;
                    }

                    // Rail on this side of the cell: Permanent adds half a KGH and half a
                    // bay-width KPI, Ledgers only the half KPI.
                    switch (cell.GetGuardRailType((Side)side)) {
                        case GuardRailTypeEnum.Permanent:
                            Part partKgh = new Part(Scaffolding.GetFullPartName("KGH", kvp.Value.Width.Meter));
                            deadWeight += partKgh.Weight / 2;
                            deadWeight += partKplf.Weight / 2;
                            break;
                        case GuardRailTypeEnum.Ledgers:
                            deadWeight += partKplf.Weight / 2;
                            break;
                    }

                    // The cell end facing this bay side is the right end for the left bay and the
                    // left end for the right bay; its rail parts are sized to the scaffolding's
                    // width, with half a KGCE added for ledgers on MetrixH equipment.
                    switch (cell.GetGuardRailType((Side)(kvp.Key == LrSide.Left ? LrSide.Right : LrSide.Left))) {
                        case GuardRailTypeEnum.Permanent:
                            Part KghRailing = new Part(Scaffolding.GetFullPartName("KGH", scaffolding.Width.Meter));
                            deadWeight += KghRailing.Weight / 2;
                            break;
                        case GuardRailTypeEnum.Ledgers:
                            if (Scaffolding.Type == EquipmentTypeEnum.MetrixH) {
                                Part KgcePart = new Part("KGCE");
                                deadWeight += KgcePart.Weight / 2;
                            }
                            deadWeight += partKplr.Weight / 2;
                            break;
                    }

                    // Braces on this side: Kdv adds half a bay-width KDV; Uc adds half the brace
                    // part chosen from the bay width and cell height plus a whole O99P, and adds
                    // nothing when the cell has no height.
                    if (cell.GetCrossBraceType(side) != CrossBraceType.None) {
                        switch (cell.AcceptCrossBrace(side)) {
                            case AcceptCrossBraceEnum.Kdv:
                                Part tubeDiagPart = new Part(Scaffolding.GetFullPartName("KDV", kvp.Value.Width.Meter));
                                rangeWeight = tubeDiagPart.Weight / 2;
                                deadWeight += rangeWeight;
                                break;
                            case AcceptCrossBraceEnum.Uc:
                                if (cell.Height == null) {
                                    break;
                                }
                                decimal diagWeight = 0;
                                Part diaguPart = new Part(Scaffolding.GetCrossBracePartName(Scaffolding.GetCrossBraceLength(cell.Bay.Width.Meter, cell.Height.Value.Meter)));
                                diagWeight += diaguPart.Weight / 2;
                                Part uScrewPart = new Part("O99P");
                                diagWeight += uScrewPart.Weight;
                                deadWeight += diagWeight;
                                break;
                        }
                    }

                    // && binds tighter than ||, so this reads (left bay and a tube tie on the
                    // cell's right) or (right bay and a tube tie on its left), the tie at the cell
                    // end facing this side.
                    if (kvp.Key == LrSide.Left && cell.RightTie == Tie.Tube || kvp.Key == LrSide.Right && cell.LeftTie == Tie.Tube) {
                        decimal lienTubeWeight = 0;
                        Part partLienTube = new Part(Scaffolding.TieTubePartName);
                        Part screwPart = new Part("L99P");
                        // With a street clamp the tie tube is split, half to the frontage side and
                        // half to the street side, each also taking an L99P; without one the
                        // frontage side takes the whole tube and the screw and the street side
                        // nothing.
                        if (side == FsSide.Frontage) {
                            if (Scaffolding.NeedStreetClamp) {
                                lienTubeWeight += partLienTube.Weight / 2;
                            } else {
                                lienTubeWeight += partLienTube.Weight;
                            }
                            lienTubeWeight += screwPart.Weight;
                        } else {
                            if (Scaffolding.NeedStreetClamp) {
                                lienTubeWeight += partLienTube.Weight / 2;
                                lienTubeWeight += screwPart.Weight;
                            }
                        }
                        deadWeight += lienTubeWeight;
                    }

                    // A console on this side of the cell adds half or all of a bay-width KMC
                    // through FrontageOrStreetConsoleWeight.
                    if (cell.GetConsoleType((Side)side) != ConsoleType.None) {
                        deadWeight += FrontageOrStreetConsoleWeight(cell, side, kvp.Key);
                    }

                    // Consoles on the cell end facing this side: the right bay's left console and
                    // the left bay's right console.
                    if (kvp.Key == LrSide.Right && cell.ConsoleLeft != ConsoleType.None) {
                        deadWeight += LeftOrRightConsoleWeight(cell, LrSide.Left, side);
                    }
                    if (kvp.Key == LrSide.Left && cell.ConsoleRight != ConsoleType.None) {
                        deadWeight += LeftOrRightConsoleWeight(cell, LrSide.Right, side);
                    }
                }
                // Each ledger of the bay on this side counts half, e.g. six ledgers of a 5 kg KLC
                // add 15 kg.
                Part partKlc = new Part(Scaffolding.GetFullPartName("KLC", kvp.Value.Width.Meter));
                decimal ledgerWeight = partKlc.Weight * kvp.Value.GetLedgers(side).Length / 2;
                deadWeight += ledgerWeight;
                #endregion Parts of Bay
            }

            return Weight.FromKilogram(deadWeight);
        }

        /// <summary>
        /// Obtient la pondération de la console selon la configuration actuelle de l'échaufaudage.
        /// </summary>
        /// <param name="cell">La maille.</param>
        /// <param name="consoleSide">Le côté de la maille où est située la console (façade ou rue).</param>
        /// <param name="baySide">Le côté de la travée où est située la console (gauche ou droite).</param>
        /// <returns>La pondération de la console.</returns>
        static decimal FrontageOrStreetConsoleWeight(Cell cell, FsSide consoleSide, LrSide baySide) {
            // Static, so it reaches the parent only through the cell; Width40 takes half of a
            // bay-width KMC, Width70 the whole one, any other type nothing.
            if(cell.Scaffolding == null)
                throw new ApplicationException("Le poids propre de la console ne peut pas être déterminé car la maille n'est pas liée à un échafaudage.");
            decimal totalWeight = decimal.Zero;
            ConsoleType consoleType = cell.GetConsoleType((Side)consoleSide);
            Part partKmc = new Part(Scaffolding.GetFullPartName("KMC", cell.Bay.Width.Meter));

            switch (consoleType) {
                case ConsoleType.Width40:
                    totalWeight += partKmc.Weight / 2;
                    break;
                case ConsoleType.Width70:
                    totalWeight += partKmc.Weight;
                    break;
            }
            return totalWeight;
        }

        /// <summary>
        /// Only the neighbours that exist, keyed by their side, so it holds zero, one or two
        /// entries; rebuilt on each read and kept out of XML.
        /// </summary>
        [XmlIgnore]
        Dictionary<LrSide, Bay> Bays {
            get {
                Dictionary<LrSide, Bay> dict = new Dictionary<LrSide, Bay>();
                if (LeftBay != null)
                    dict.Add(LrSide.Left, LeftBay);
                if (RightBay != null)
                    dict.Add(LrSide.Right, RightBay);
                return dict;
            }
        }

        /// <summary>
        /// Street counterpart of FrontageHeight: top board height plus 1 m when
        /// NeedStreetTopUpright holds.
        /// </summary>
        Length StreetHeight {
            get {
                decimal height = TopCell.BoardZ.Meter;
                if (NeedStreetTopUpright) {
                    height += 1;
                }
                return Length.FromMeter(height);
            }
        }

        /// <summary>
        /// Obtient la charge d'exploitaiton d'une file côté rue.
        /// </summary>
        /// <value>La charge d'exploitation d'une file côté rue.</value>
        public Force StreetOperatingLoad {
            get {
                return OperatingLoad / 2m;
            }
        }

        /// <summary>
        /// The neighbouring bay's top cell with the higher BoardZ, the right bay's on a tie; null
        /// when the side has no bay on either hand.
        /// </summary>
        Cell TopCell {
            get {
                if (LeftBay == null && RightBay != null) {
                    return RightBay.TopCell;
                } else if(RightBay == null && LeftBay != null) {
                    return LeftBay.TopCell;
                } else if (LeftBay != null && RightBay != null) {
                    if (LeftBay.TopCell.BoardZ > RightBay.TopCell.BoardZ) {
                        return LeftBay.TopCell;
                    } else {
                        return RightBay.TopCell;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Obtient les montants situés côté façade.
        /// </summary>
        /// <value>Les montants situés côté façade.</value>
        /// <returns>Le nom des montants généré par <see cref="GetUprights"/>.</returns>
        public string[] UprightsFrontage {
            get {
                return GetUprights(FsSide.Frontage);
            }
        }

        /// <summary>
        /// Obtient les montants situés côté rue.
        /// </summary>
        /// <value>Les montants situés côté rue.</value>
        /// <returns>Le nom des montants généré par <see cref="GetUprights"/>.</returns>
        public string[] UprightsStreet {
            get {
                return GetUprights(FsSide.Street);
            }
        }

        /// <summary>
        /// True when the top cell has a frontage rail and no frontage console, a rail on its end
        /// facing this side, a frontage console where its neighbour across this side has none or
        /// the reverse, or when that neighbour has a frontage rail (for a top cell outside the left
        /// bay, only if that neighbour also has no frontage console).
        /// </summary>
        bool NeedFacadeTopUpright {
            get {
                Cell lastCell = TopCell;
                if (lastCell == null) {
                    throw new ApplicationException("On ne peut pas déterminer si il faut un montant côté façade au dernier niveau car la file n'est pas liée à des travées.");
                }
                if (lastCell.ConsoleFrontage == ConsoleType.None && lastCell.GuardRailFrontage != GuardRailTypeEnum.None) {
                    return true;
                } else if (lastCell.Bay == LeftBay) {
                    if (lastCell.GuardRailRight != GuardRailTypeEnum.None) {
                        return true;
                    } else {
                        if (lastCell.ConsoleFrontage == ConsoleType.None && lastCell.RightCell != null && lastCell.RightCell.ConsoleFrontage != ConsoleType.None) {
                            return true;
                        } else if (lastCell.ConsoleFrontage != ConsoleType.None && lastCell.RightCell != null && lastCell.RightCell.ConsoleFrontage == ConsoleType.None) {
                            return true;
                        } else {
                            if (lastCell.RightCell != null && lastCell.RightCell.GuardRailFrontage != GuardRailTypeEnum.None) {
                                return true;
                            }
                        }
                    }
                } else {
                    if (lastCell.GuardRailLeft != GuardRailTypeEnum.None) {
                        return true;
                    } else {
                        if (lastCell.ConsoleFrontage == ConsoleType.None && lastCell.LeftCell != null && lastCell.LeftCell.ConsoleFrontage != ConsoleType.None) {
                            return true;
                        } else if (lastCell.ConsoleFrontage != ConsoleType.None && lastCell.LeftCell != null && lastCell.LeftCell.ConsoleFrontage == ConsoleType.None) {
                            return true;
                        } else {
                            if (lastCell.LeftCell != null && lastCell.LeftCell.GuardRailFrontage != GuardRailTypeEnum.None && lastCell.LeftCell.ConsoleFrontage == ConsoleType.None) {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Street rules: a street rail without a street console, or a rail on the end facing this
        /// side, needs an upright; a street console on the top cell needs one when no cell lies
        /// across or that cell has none; otherwise a street rail on the cell across needs one.
        /// </summary>
        bool NeedStreetTopUpright {
            get {
                Cell lastCell = TopCell;
                if (lastCell == null) {
                    throw new ApplicationException("On ne peut pas déterminer si il faut un montant côté rue au dernier niveau car la file n'est pas liée à des travées.");
                }
                if (lastCell.ConsoleStreet == ConsoleType.None && lastCell.GuardRailStreet != GuardRailTypeEnum.None) {
                    return true;
                }
                Cell adjacentCell;
                if (lastCell.Bay == LeftBay) {
                    if (lastCell.GuardRailRight != GuardRailTypeEnum.None) {
                        return true;
                    }
                    adjacentCell = lastCell.RightCell;
                } else {
                    if (lastCell.GuardRailLeft != GuardRailTypeEnum.None) {
                        return true;
                    }
                    adjacentCell = lastCell.LeftCell;
                }
                if (lastCell.ConsoleStreet != ConsoleType.None) {
                    if (adjacentCell == null || adjacentCell.ConsoleStreet == ConsoleType.None) {
                        return true;
                    }
                } else {
                    if (adjacentCell != null && adjacentCell.GuardRailStreet != GuardRailTypeEnum.None) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Built on first read by merging the frontage and street lists into the inherited
        /// partsList field, which is returned as is while set; the attribute keeps it out of XML.
        /// </summary>
        [XmlIgnore]
        public override BrabeVex.PartsListServices.PartsList PartsList {
            get {
                if (partsList != null)
                    return partsList;
                partsList = new BrabeVex.PartsListServices.PartsList();
                partsList.MergeWith(GetPartsList(FsSide.Frontage));
                partsList.MergeWith(GetPartsList(FsSide.Street));
                return partsList;
            }
        }        

        /// <summary>
        /// Lists one side's parts in order: sole board, cylinder, uprights from GetUprights,
        /// ledgers, then console parts level by level; throws when the side has no parent.
        /// </summary>
        BrabeVex.PartsListServices.PartsList GetPartsList(FsSide side) {
            if (Scaffolding == null)
                throw new ApplicationException("Pour pouvoir établir la liste de matériel, la file doit être liée à un échafaudage.");
            BrabeVex.PartsListServices.PartsList partsList = new BrabeVex.PartsListServices.PartsList();
            if (scaffolding.SoleBoardType == Scaffolding.SoleBoardTypes.AMX1) {
                partsList.AddPart("AMX1");
            } else {
                // Without AMX1 sole boards, an unnamed line whose text holds the sole board height
                // in centimetres is listed with quantity 1.
                partsList.AddPartsWithoutName(string.Format(BrabeVexStrings.SoleBoardNotSupplied, scaffolding.SoleBoardHeight.Centimeter), 1m);
            }
            partsList.AddPart(scaffolding.Cylinder.Name);
            foreach (string upright in GetUprights(side)) {
                // Names starting with KCH count 0.5; on MetrixH equipment GetUprights returns the
                // same names for both sides, so each KCH name counts 0.5 in the frontage list and
                // 0.5 in the street list.
                partsList.AddParts(upright, upright.StartsWith("KCH") ? 0.5m : 1);
            }
            string ledgerName = Scaffolding.GetFullPartName("KLC", Scaffolding.Width.Meter);
            decimal[] ledgerHeights = GetLedgersHeights();
            // Half a scaffolding-width KLC per ledger height, e.g. seven heights give 3.5.
            partsList.AddParts(ledgerName, System.Convert.ToDecimal(ledgerHeights.Length) / 2);
            foreach (decimal height in CellHeights) {
                ConsoleType consoleType = GetConsoleAtLevel(height, side);
                // Levels without a console skip all console parts through continue.
                switch (consoleType) {
                    case ConsoleType.Width40:
                        partsList.AddPart("KKR8");
                        break;
                    case ConsoleType.Width70:
                        partsList.AddPart("KKR1");
                        break;
                    default:
                        continue;
                }
                partsList.AddPart("KEMB");
                partsList.AddPart("KPT2");
                // A Width40 meeting a Width70 takes an extra KPT2, a KETR and two KLC7 instead of
                // end rails; a console ending here takes two UC05 and four L99P for Width40, or
                // for Width70 either a KGH1 or two UC07 and four L99P.
                if (NeedKetrAtLevel(height, side)) {
                    partsList.AddPart("KPT2");
                    partsList.AddPart("KETR");
                    partsList.AddParts("KLC7", 2);
                } else if (NeedConsoleGuardRailAtLevel(height, side)) {
                    switch (consoleType) {
                        case ConsoleType.Width40:
                            partsList.AddParts("UC05", 2);
                            partsList.AddParts("L99P", 4);
                            break;
                        case ConsoleType.Width70:
                            // The Width70 cell is the left bay's when it has that console at this
                            // level, otherwise the right bay's, and whether it allows a permanent
                            // rail picks KGH1 over the UC07 set.
                            if (LeftBay != null && LeftBay.Cells.ContainsKey(height) && LeftBay.Cells[height].GetConsoleType((Side)side) == ConsoleType.Width70) {
                                if (LeftBay.Cells[height].IsPermGuardRailAllowedForConsole((Side)side)) {
                                    partsList.AddPart("KGH1");
                                } else {
                                    partsList.AddParts("UC07", 2);
                                    partsList.AddParts("L99P", 4);
                                }
                            } else if (RightBay != null) {
                                if (RightBay.Cells[height].IsPermGuardRailAllowedForConsole((Side)side)) {
                                    partsList.AddPart("KGH1");
                                } else {
                                    partsList.AddParts("UC07", 2);
                                    partsList.AddParts("L99P", 4);
                                }
                            }
                            break;
                    }
                }
            }
            return partsList;
        }
        /// <summary>
        /// Adds floor(height / 2) KPT4 names, e.g. 7.5 gives three; heights under 2 add none.
        /// </summary>
        static void DivideHeightWithKpt4(List<string> partsNames, decimal height) {
            int kpt4Count = (int)Math.Floor(height / 2);
            for (int i = 0; i < kpt4Count; i++) {
                partsNames.Add("KPT4");
            }
        }
        /// <summary>
        /// Splits this side's height into KPT4 pieces plus one piece for height mod 2, rounded to
        /// one decimal. With a top upright the remainder piece comes before the KPT4s; without one
        /// it comes after them, and a zero remainder ends with a KPT4 instead, e.g. 6.0 gives three
        /// KPT4 either way and 7.0 gives three KPT4 and a 1.0 piece. GetLedgersHeights walks the
        /// frontage names in this order.
        /// </summary>
        void DivideHeight(List<string> partsNames, FsSide side) {
            decimal scaffoldingHeight;
            bool needTopUpright;
            if (side == FsSide.Frontage) {
                scaffoldingHeight = FrontageHeight.Meter;
                needTopUpright = NeedFacadeTopUpright;
            } else {
                scaffoldingHeight = StreetHeight.Meter;
                needTopUpright = NeedStreetTopUpright;
            }
            decimal height = Math.Round(scaffoldingHeight % 2, 1);
            if(needTopUpright) {
                if (height != decimal.Zero) {
                    partsNames.Add(Scaffolding.GetFullPartName("KPT", height));
                }
                DivideHeightWithKpt4(partsNames, scaffoldingHeight);
            }else{
                if (height == decimal.Zero) {
                    DivideHeightWithKpt4(partsNames, scaffoldingHeight - 2m);
                    partsNames.Add("KPT4");
                } else {
                    DivideHeightWithKpt4(partsNames, scaffoldingHeight);
                    partsNames.Add(Scaffolding.GetFullPartName("KPT", height));
                }
            }
        }

        /// <summary>
        /// Obtient les hauteurs de chaque plate-forme tenant compte des montants déportés.
        /// </summary>
        /// <returns>Les hauteurs de chaque plate-forme</returns>
        public decimal[] GetLedgersHeights() {
            // Walks the frontage upright names in order, summing their heights, and adds a ledger
            // whenever the climb since the last ledger reaches 2; KEMB puts one at 0. KCH pieces
            // record an offset height, one above their start except KCHD* at its start, and
            // restart the climb there. Cell levels are then added unless already present or equal
            // to an offset height, and the result is sorted.
            List<decimal> heights = new List<decimal>();
            List<decimal> offsetHeights = new List<decimal>();
            decimal[] levels = Levels;
            string[] frontageUprights = GetUprights(FsSide.Frontage);
            decimal height = 0;
            decimal baseHeight = 0;
            foreach (string upright in frontageUprights) {
                switch (upright) {
                    case "KCHD*":
                        offsetHeights.Add(height);
                        baseHeight = height;
                        height += 1;
                        break;
                    case "KCH4*":
                    case "KCHB*":
                        offsetHeights.Add(height + 1);
                        baseHeight = height + 1;
                        height += 2;
                        break;
                    case "KEMB":
                        heights.Add(0);
                        break;
                    case "KPT1":
                        height += 0.5m;
                        break;
                    case "KPT2":
                        height += 1;
                        break;
                    case "KPT3":
                        height += 1.5m;
                        break;
                    case "KPT4":
                        height += 2;
                        break;
                    case "KPT6":
                        height += 3;
                        break;
                }
                // At most one ledger per name, at base + 2; e.g. KEMB, KPT4, KPT4 give ledgers at
                // 0, 2 and 4.
                if (height - baseHeight >= 2) {
                    heights.Add(baseHeight + 2);
                    baseHeight = baseHeight + 2;
                }
            }
            for (int i = 0; i < levels.Length; i++) {
                if (heights.IndexOf(levels[i]) == -1 && offsetHeights.IndexOf(levels[i]) == -1) {
                    heights.Add(levels[i]);
                }
            }
            heights.Sort();
            return heights.ToArray();
        }
        /// <summary>
        /// On MetrixH equipment the names ignore side: the second level picks the start pieces,
        /// then each following level up to the second last adds a KCH4* with a KPT filler for any
        /// gap over 2, and a top piece comes from the two top-upright checks. Other equipment gets
        /// KEMB and DivideHeight for the side.
        /// </summary>
        string[] GetUprights(FsSide side) {
            List<string> partsNames = new List<string>();

            decimal[] levels = Levels;
            if (Scaffolding.Type == EquipmentTypeEnum.MetrixH) {
                int partBeginIndex = 1;
                // Second level in tenths, truncated; e.g. 1.5 gives 15, a KEMB and a KPT1, while
                // values other than 5, 15 and 20 add no start piece.
                int height = (int)(levels[1] * 10);
                switch (height) {
                    case 5:
                        partsNames.Add("KEMB");
                        partsNames.Add("KPT3");
                        // With the KPT3 start the loop begins one level later.
                        partBeginIndex = 2;
                        break;
                    case 15:
                        partsNames.Add("KEMB");
                        partsNames.Add("KPT1");
                        break;
                    case 20:
                        partsNames.Add("KCHD*");
                        break;
                }

                for (int i = partBeginIndex; i < levels.Length - 1; i++) {
                    partsNames.Add("KCH4*");
                    decimal intervalBetweenCells = levels[i] - levels[i - 1];
                    // A gap of 2.5 adds the KPT piece GetFullPartName gives for 0.5.
                    if (intervalBetweenCells > 2) {
                        partsNames.Add(Scaffolding.GetFullPartName("KPT", intervalBetweenCells - 2));
                    }
                }
                // Both sides needing a top upright take a KCH4*, one side a KCHB*, neither a KPT2.
                if (NeedFacadeTopUpright && NeedStreetTopUpright) {
                    partsNames.Add("KCH4*");
                } else if(NeedFacadeTopUpright || NeedStreetTopUpright) {
                    partsNames.Add("KCHB*");
                } else {
                    partsNames.Add("KPT2");
                }
            } else {
                partsNames.Add("KEMB");
                DivideHeight(partsNames, side);
            }

            return partsNames.ToArray();
        }

        /// <summary>
        /// Invalide la liste de matériel calculée.
        /// </summary>
        public override void InvalidatePartsList() {
            // Also invalidates the parent's list, so it needs Parent set to avoid a null
            // reference.
            base.InvalidatePartsList();
            Scaffolding.InvalidatePartsList();
        }

        /// <summary>
        /// Obtient un point sur l'entité.
        /// </summary>
        /// <value>Un point sur l'entité.</value>
        public BrabeVex.Geometry.Double.Point3d PointOn {
            // X is the sum of the widths of the bays left of this side, e.g. index 2 after bays of
            // 2.5 m and 3.0 m gives 5.5; Y and Z are 0.
            get {
                int index = Index;
                decimal distanceTravelled = 0;
                for (int i = 0; i < index; i++) {
                    distanceTravelled += Scaffolding.Bays[i].Width.Meter;
                }
                return new BrabeVex.Geometry.Double.Point3d((double)distanceTravelled, 0d, 0d);
            }
        }

        /// <summary>
        /// Obtient ou définit l'échafaudage parent.
        /// </summary>
        /// <value>L'échafaudage parent.</value>
        /// <remarks>
        /// Utilisez cette propriété avec précaution. Elle n'ajoute pas l'élément aux collections parents et les propriétés liées aux 
        /// éléments parents ne seront pas propagées à l'élément enfant (en incluant la longueur de la projection dans l'espace).
        /// </remarks>
        [XmlIgnore]
        public Scaffolding Parent {
            get {
                return scaffolding;
            }
            // Only stores the reference; BaysSides membership, which Index and the neighbour
            // lookups rely on, is left unchanged.
            set {
                scaffolding = value;
            }
        }
    }
}
