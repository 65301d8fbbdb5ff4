using BrabeVex.Cylinders;
using BrabeVex.Geometry;
using BrabeVex.PartsListServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Welrotix.UnitsOfMeasure;
using Point3d = BrabeVex.Geometry.Double.Point3d;

namespace BrabeVex
{
	/// <summary>
	/// Classe gérant un échaffaudage complet de vellavo.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(ASV3))]
	[XmlInclude(typeof(ASV5))]
	[XmlInclude(typeof(ASV7))]
	[XmlInclude(typeof(LinearFrontage))]
	public class Scaffolding : ProjectComponentWithPartsList, IChildItem<Project>
	{
		public enum SoleBoardTypes
		{
			AMX1,
			Custom
		}

		#region Variables

		public static readonly decimal CUSTOM_SOLE_BOARD_MIN_HEIGHT = 0.04M;

		public static int minLevelCount = 2;
		public static int maxLevelCount = 14;

		#region Métier

		Frontage frontage;
		Project project;

		EquipmentTypeEnum type;
		WorkClassEnum workClass;

		int levelsNumber;
		SoleBoardTypes soleBoardType;
		bool showWall;
		Cylinder cylinder = new ASV5();
		GuardRailTypeEnum guardRailType = GuardRailTypeEnum.Permanent;
		decimal soleBoardHeight = 0.08M;

		#endregion

		#region Views

		readonly ChildItemCollection<Scaffolding, Bay> bays;
		readonly ChildItemCollection<Scaffolding, BaySide> baysSides;
		readonly ViewManager views;

		#endregion

		public static readonly decimal START_ITEM_OFFSET = 0.25M;
		public static readonly decimal OFFSET_FROM_UPRIGHT_BOTTOM_TO_BOARD = 0.06M;

		#endregion

		public Scaffolding()
		{
			workClass = WorkClassEnum.Class3;

			bays = new ChildItemCollection<Scaffolding, Bay>(this);
			baysSides = new ChildItemCollection<Scaffolding, BaySide>(this);
			views = new ViewManager(this);
			cylinder.OnChange += new Cylinder.ChangeEventHandler(cylinder_OnChange);
		}

		public Scaffolding(Frontage frontage) : this()
		{
			this.frontage = frontage;
			showWall = true;
		}

		public Length Width
		{
			get
			{
				if (Type == EquipmentTypeEnum.MetrixH || Type == EquipmentTypeEnum.Metrix70)
				{
					return Length.FromCentimeter(70);
				}

				return Length.FromCentimeter(100);
			}
		}

		[XmlAttribute]
		public SoleBoardTypes SoleBoardType
		{
			get { return soleBoardType; }
			set
			{
				if (soleBoardType != value)
				{
					soleBoardType = value;

					// Switching back to AMX1 resets the height to 0.08 m. A height set for Custom
					// is kept when switching to Custom.
					if (soleBoardType == SoleBoardTypes.AMX1)
					{
						soleBoardHeight = 0.08M;
					}

					foreach (BaySide bs in BaysSides)
					{
						bs.InvalidatePartsList();
					}
				}

			}
		}

        public Length SoleBoardHeight
        {
            get { return Length.FromMeter(soleBoardHeight); }
            set
            {
                // A zero height is accepted. The CUSTOM_SOLE_BOARD_MIN_HEIGHT value is not applied
                // here.
                if (value.Meter < decimal.Zero)
                {
                    throw new ApplicationException("La hauteur de la cale doit être supérieur ou égale à zéro.");
                }

                soleBoardHeight = value.Meter;
            }
        }

		public bool MountingSecurity
		{
			get { return GuardRailType == GuardRailTypeEnum.Permanent; }
		}

		public bool NeedStreetClamp
		{
			// A street clamp is needed when the wall distance plus the scaffolding width is under
			// 1.3 m.
			get { return DistanceFromWall.Meter + Width.Meter < 1.3M; }
		}

		public ChildItemCollection<Scaffolding,Bay> Bays
		{
			get { return bays; }
		}

		public ChildItemCollection<Scaffolding,BaySide> BaysSides
		{
			get { return baysSides; }
		}

		[XmlIgnore]
		public decimal[] BaysWidths
		{
			get
			{
				decimal[] widths = new decimal[bays.Count];

				for (int i = 0; i < bays.Count; i++)
				{
					widths[i] = bays[i].Width.Meter;
				}

				return widths;
			}
		}

		[XmlIgnore]
		public Length BaysWidthsSum
		{
			get
			{
				decimal sum = 0;

				for (int i = 0; i < bays.Count; i++)
				{
					sum += bays[i].Width.Meter;
				}
				return Length.FromMeter(sum);
			}
		}

		/// <summary>
		/// Pour chaque largeur élémentaire, on calcule le nombre de cellules contenant une échelle
		/// ainsi que le nombre de cellules ne contenant pas d'échelle.
		/// </summary>
		[XmlIgnore]
		public List<BaysWidthsCount> BaysWidthsCount
		{
			get
			{
				decimal[] widths = BaysWidths;
				List<BaysWidthsCount> res = new List<BaysWidthsCount>();
				// One struct is reused for every entry. Because it is a value type, each Add
				// stores a copy.
				BaysWidthsCount count = new BaysWidthsCount();
				List<decimal> membres = new List<decimal>();

				for (int i = 0; i < widths.Length; i++)
				{
					if (membres.Contains(widths[i]))
					{
						continue;
					}

					int nb = 0;
					foreach (Bay bay in bays)
					{

						// Each distinct width produces up to two entries: one counting bays with a
						// ladder (found = true) and one counting bays without (found = false).
						if (Length.FromMeter(widths[i]) == bay.Width && bay.HasLadder)
						{
							nb++;
						}
					}

					if (nb > 0)
					{
						count.nb = nb;
						count.length = widths[i];
						count.found = true;
						res.Add(count);
					}

					nb = 0;
					foreach (Bay bay in bays)
					{
						if (Length.FromMeter(widths[i]) == bay.Width && !bay.HasLadder)
						{
							nb++;
						}
					}

					if (nb > 0)
					{
						count.nb = nb;
						count.length = widths[i];
						count.found = false;
						res.Add(count);
					}

					membres.Add(widths[i]);
				}

				return res;
			}
		}//BaysWidthsCount

        /// <summary>
        /// Pour chaque largeur élémentaire, on calcule le nombre de cellule contenant une diagonale.
        /// </summary>
        [XmlIgnore]
        public List<BaysWidthsCount> BaysCrossBraceCount
        {
            get
            {
                decimal[] widths = BaysWidths;
                List<BaysWidthsCount> res = new List<BaysWidthsCount>();
                BaysWidthsCount count = new BaysWidthsCount();
                List<decimal> membres = new List<decimal>();

                for (int i = 0; i < widths.Length; i++)
                {
                    if (membres.Contains(widths[i]))
                    {
                        continue;
                    }

                    int nb = 0;
                    foreach (Bay bay in bays)
                    {

                        if (Length.FromMeter(widths[i]) == bay.Width && bay.HasCrossBrace)
                        {
                            nb++;
                        }
                    }

                    if (nb > 0)
                    {
                        count.nb = nb;
                        count.length = widths[i];
                        // count.found n'a pas de sens ici.
                        res.Add(count);
                    }

                    membres.Add(widths[i]);
                }

                return res;
            }
        }//BaysCrossBraceCount

        /// <summary>
        /// Renvoi true s'il prend en compte tous les tirants.
        /// </summary>
        public bool HasAllTiesNeeded
		{
			get
			{
				foreach (Bay bay in bays)
				{
					if(!bay.HasAllTiesNeeded)
					{
						return false;
					}
				}

				return true;
			}

		}

		public bool HasConsole40
		{
			get
			{
				foreach (Bay bay in bays)
				{
					if (bay.HasConsole40)
					{
						return true;
					}
				}

				return false;
			}
		}

		public bool HasConsole70
		{
			get
			{
				foreach (Bay bay in bays)
				{
					if (bay.HasConsole70)
					{
						return true;
					}
				}

				return false;
			}
		}

        public bool HasBoard
        {
            get
            {
                foreach (Bay bay in bays)
                {
                    if (bay.HasBoard)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool HasLedger
        {
            get
            {
                foreach (Bay bay in bays)
                {
                    if (bay.HasLedger)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

		public bool HasPermanent
		{
			get
			{
				foreach (Bay bay in bays)
				{
					if (bay.HasPermanent)
					{
						return true;
					}
				}

				return false;
			}
		}

		public Cylinder Cylinder
		{
			get { return cylinder; }
			set
			{
				if (cylinder != value)
				{
					if (value == null)
					{
						throw new ArgumentNullException();
					}

					// The handler is moved off the old cylinder so its changes stop replacing
					// boards. FirstLevelZ depends on the cylinder height.
					cylinder.OnChange -= new Cylinder.ChangeEventHandler(cylinder_OnChange);

					cylinder = value;

					cylinder.OnChange += new Cylinder.ChangeEventHandler(cylinder_OnChange);

					// handle FirstLevelZ changes (not while a file is read: the project is not set yet)
					if (Project != null) PlaceBoardsAndLadders();

					foreach (BaySide bs in BaysSides)
					{
						bs.InvalidatePartsList();
					}
				}
			}
		}

		/// <summary>
		/// Prend la distance au mur la plus grande.
		/// </summary>
		public Length DistanceFromWall
		{
			get
			{
				decimal max = 0;
				foreach (Bay bay in bays)
				{
					foreach (Cell cell in bay.Cells.Values)
					{
						max = Math.Max(max, cell.DistanceFromWall.Meter);
					}
				}

				return Length.FromMeter(max);
			}
		}

		public Frontage Frontage
		{
			get { return frontage; }
			set { frontage = value; }
		}

		/// <summary>
		/// Cette mesure est utilisée pour les calculs de hauteur d'échaffaudage >= 16.99,
		/// étant tordu mais pratique, je l'expose donc au dehors.
		/// </summary>
		public Length FirstLevelZ
		{
			get { return SoleBoardHeight + Cylinder.Height + OFFSET_FROM_UPRIGHT_BOTTOM_TO_BOARD; }
		}

		[XmlAttribute]
		public GuardRailTypeEnum GuardRailType
		{
			get { return guardRailType; }
			set { guardRailType = value; }
		}

		public Length Length
		{
			get
			{
				decimal sum = 0;
				foreach (Bay bay in bays)
				{
					sum += bay.Width.Meter;
				}
				return Length.FromMeter(sum);
			}
		}

		public Bay LeftBay
		{
			get
			{
				if (bays.Count == 0)
				{
					throw new ApplicationException("L'échafaudage ne comporte pas de travée.");
				}

				return bays[0];
			}

		}

		public BaySide LeftSide
		{
			get
			{
				return baysSides[0];
			}
		}

		public BaySide RightSide
		{
			get
			{
				return baysSides[baysSides.Count - 1];
			}
		}

		public Bay RightBay
		{
			get
			{
				return bays[bays.Count - 1];
			}
		}

		/// <summary>
		/// Renvoi les cotes des niveaux.
		/// </summary>
		public decimal[] Levels
		{
			get
			{
				List<decimal> levels = new List<decimal>();
				foreach (Bay bay in bays)
				{
					// Level heights are collected from all bays without duplicates, so bays with
					// different levels add their own heights.
					foreach (decimal key in bay.Cells.Keys)
					{
						if(levels.IndexOf(key) == -1)
						{
							levels.Add(key);
						}
					}
				}

				levels.Sort();

				return levels.ToArray();
			}
		}

        [XmlIgnore]
        [Obsolete("Utiliser la propriété Levels")]
        public int LevelsCount
		{
			get
			{
				int count = 0;
				foreach (Bay bay in bays)
				{
					count = Math.Max(count, bay.Cells.Count);
				}

				return count;
			}
			set
			{
				if (levelsNumber == value)
				{
					return;
				}

				if (value < minLevelCount || value > maxLevelCount)
				{
					throw new ApplicationException(string.Format("Le nombre de niveaux d'un échafaudage doit être compris entre {0} et {1}.",
						 minLevelCount, maxLevelCount));
				}

				levelsNumber = value;

				foreach (Bay bay in bays)
				{
					if (bay.Cells.Count > levelsNumber)
					{
						for (int i = bay.Cells.Count - levelsNumber, j = 0; j < i; j++)
						{
							bay.Cells.RemoveAt(bay.Cells.Count - 1);
						}
					}
					else if (bay.Cells.Count < levelsNumber)
					{
						for (int i = levelsNumber - bay.Cells.Count, j = 0; j < i; j++)
						{
							// Each added cell sits 2 m above the bay's current top board.
							bay.AddCell(bay.TopCell.BoardZ.Meter + 2);
						}
					}
				}

				this.partsList = null;

				PlaceAccessories(false);
			}
		}

		/// <summary>
		/// Renvoi le nom du tube de tirant à utiliser en fonction de la distance au mur.
		/// </summary>
		public string TieTubePartName
		{
			get
			{
				// 0.1 m is added to the distance, and the width too when a street clamp is used.
				// Example: 0.5 m from the wall with no clamp gives 0.6, so AA11.
				decimal distance = DistanceFromWall.Meter + 0.1M;

				if (NeedStreetClamp)
				{
					distance += Width.Meter;
				}

				return distance <= 1.1M ? "AA11" : "AA13";
			}
		}

		public Length TopLevelHeight
		{
			get
			{
				// One metre is added to the frontage height before the left bay's height and
				// FirstLevelZ are taken off.
				return frontage.Height - LeftBay.Height + 1 - FirstLevelZ;
			}

		}

		[XmlAttribute]
		public WorkClassEnum WorkClass
		{
			get { return workClass; }
			set
			{
				if (workClass != value)
				{
					workClass = value;

					if (Project != null)
					{
						Project.Modified = true;
					}
				}
			}
		}

		[XmlAttribute]
		public EquipmentTypeEnum Type
		{
			get { return type; }
			set
			{
				if (type == value)
				{
					return;
				}

				// Metrix H and Metrix 70 are refused under Class 6. The check applies only when a
				// Project is attached.
				if (value == EquipmentTypeEnum.MetrixH || value == EquipmentTypeEnum.Metrix70)
				{
					if (Project != null)
					{
						if (WorkClass == WorkClassEnum.Class6)
						{
							throw new Exceptions.ClassNotSupportedException("Les matériels Métrix H et Métrix 70 ne supportent pas la classe 6.");
						}
					}
				}

				type = value;

				InvalidatePartsList();

				foreach (BaySide bs in baysSides)
				{
					bs.InvalidatePartsList();
				}

				foreach (Bay bay in bays)
				{
					foreach (KeyValuePair<decimal, Cell> cell in bay.Cells)
					{
						cell.Value.InvalidatePartsList();
					}
				}

				if (Project != null)
				{
					Project.Modified = true;
				}
			}
		}


		public Area VerticalArea
		{
			get
			{
				decimal sum = 0;
				foreach (Bay bay in bays)
				{
					sum += bay.VerticalArea.SquareMeter;
				}
				return Area.FromSquareMeter(sum);
			}
		}

		[XmlIgnore]
		public override PartsListServices.PartsList PartsList
		{
			get
			{
				if (partsList == null)
				{
					partsList = new PartsListServices.PartsList {Revision = partsListRevision};
					foreach (Bay bay in bays)
					{
						partsList.MergeWith(bay.PartsList);
					}
					foreach (BaySide bs in baysSides)
					{
						partsList.MergeWith(bs.PartsList);
					}
				}

				return partsList;
			}
		}

		public ViewManager Views
		{
			get { return views; }
		}

		public bool ShowWall
		{
			get { return showWall; }
			set
			{
				if (showWall == value)
				{
					return;
				}
			
				showWall = value;
			}
		}

		/// <summary>
		/// Ajoute une nouvelle travée droite. Ajoute aussi un nouveau côté technique si c'est la première travée.
		/// </summary>
		public Bay AddBay()
		{
			Bay baie = new Bay();

			// The first bay brings two sides, its left and its right. Each later bay brings one,
			// so there is always one more side than there are bays.
			if (bays.Count == 0)
			{
				baysSides.Add(new BaySide());
			}

			bays.Add(baie);

			baysSides.Add(new BaySide());

			return baie;
		}

		public Bay AddBay(int levelsCount)
		{
			Bay baie = AddBay();

			for (int i = 0; i < levelsCount; i++)
			{
				// Levels are spaced 2 m apart, starting at 0.
				baie.AddCell(i * 2);
			}

			return baie;
		}

		public void AddLevel()
		{
			List<Cell> addedCells = new List<Cell>();
			try
			{
				foreach (Bay bay in bays)
				{
					// Each new level sits 2 m above that bay's own top board, so bays with
					// different tops stay offset. A FloorTooHighException shows a message and
					// takes back the cells already added, so no bay gets the new level.
					decimal z = bay.TopCell.BoardZ.Meter + 2;
					Cell cell = bay.AddCell(z);
					addedCells.Add(cell);
				}
			}
			catch (FloorTooHighException ex)
			{
				foreach (Cell cell in addedCells)
					cell.Bay.Cells.Remove(cell.BoardZ.Meter);
				MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Guardrails and cross braces are placed only around the new cells. Boards, ladders
			// and ties are then redone for the whole scaffolding.
			foreach (Cell cell in addedCells)
			{
				cell.PlaceGuardRails(false);
				cell.BottomCell.PlaceCrossBraces();
			}

			PlaceBoardsAndLadders();

			PlaceTies();
		}

		private void cylinder_OnChange(object sender)
		{
			PlaceBoardsAndLadders();
		}

		/// <summary>
		/// Crée un échafaudage avec les niveaux et largeurs spécifiés.
        /// <para>Cette méthode crée un échafaudage Métrix H. Pour un autre type, utiliser la méthode CreateLinear.</para>
		/// <example>Scaffolding.Create(new decimal[] {1.0, 0.5}, new decimal[] {0, 2, 4, 6, 8, 10})</example>
		/// </summary>
		/// <param name="baysWidths">La largeur des travées, donnée de gauche à droite.</param>
		/// <param name="levels">Les positions Z des niveaux</param>
		/// <returns>un échafaudage avec les niveaux et largeurs spécifiés</returns>
		public static Scaffolding Create(decimal[] baysWidths, decimal[] levels)
		{
            return CreateLinear(baysWidths, levels, EquipmentTypeEnum.MetrixH);
		}

        public static Scaffolding CreateLinear(decimal[] baysWidths, decimal[] levels, EquipmentTypeEnum type)
        {
            if (baysWidths.Length < 1)
            {
                throw new ApplicationException("L'échafaudage doit comporter au moins une travée.");
            }

            if (levels.Length < 2)
            {
                throw new ApplicationException("L'échafaudage doit comporter au moins deux niveaux.");
            }

            Scaffolding result = new Scaffolding(new LinearFrontage()) { Type = type };

            for (int i = 0; i < baysWidths.Length; i++)
            {
                Bay newBay = result.AddBay();
                newBay.Width = Length.FromMeter(baysWidths[i]);

                for (int j = 0; j < levels.Length; j++)
                {
                    newBay.AddCell(levels[j]);
                }
            }

            result.PlaceAccessories();

            return result;
        }

		/// <summary>
		/// Renvoi un échaffaudage par défaut sur une façade linéaire.
		/// </summary>
		/// <returns>un échaffaudage</returns>
        [Obsolete("Utiliser Scaffolding.Create")]
		public static Scaffolding CreateDefault()
        {
			Scaffolding result = new Scaffolding(new LinearFrontage());

			// ajout de la vue de face
			result.views.Add(View.CreateFront());

			// calcule de la hauteur
			int levelsCount = DivideHeight(result.Frontage.Height.Meter);
			// calcule du nombre de travées
			decimal[] sizes = DivideLength(result.Frontage.Length.Meter, 3);

			for (int i = 0; i < sizes.Length; i++)
			{
				result.AddBay(levelsCount).Width = Length.FromMeter(sizes[i]);
			}

			result.PlaceAccessories();

			return result;
		}

		public override void InvalidatePartsList()
		{
			base.InvalidatePartsList();
			if (Project != null)
			{
				Project.InvalidatePartsList();
			}
		}

		/// <summary>
		/// Place les accessoires de l'échafaudage.
		/// </summary>
		public void PlaceAccessories(bool force = false)
		{
			PlaceBoardsAndLadders();
			PlaceGuardRails(force);
			PlaceCrossBraces();
			PlaceTies();

			partsList = null;
		}

		/// <summary>
		/// Place les consoles spécifiés sur le côté spécifié.
		/// </summary>
		/// <param name="z">le niveau où les placer</param>
		/// <param name="consoleType">les consoles à placer</param>
		/// <param name="side">le côté où les placer</param>
		public void PlaceConsolesOnLevel(decimal z, ConsoleType consoleType, FsSide side)
		{
			foreach (Bay bay in bays)
			{
                if (bay.Cells.ContainsKey(z))
                {
                    Cell cell = bay.Cells[z];

                    switch (side)
                    {
                        case FsSide.Frontage:
                            cell.ConsoleFrontage = consoleType;
                            break;
                        case FsSide.Street:
                            cell.ConsoleStreet = consoleType;
                            break;
                        default:
                            throw new NotSupportedException("Ce côté n'est pas supporté.");
                    }
                }
                
			}
		}

		public void PlaceCrossBraces()
		{
			foreach (Bay bay in bays)
			{
				bay.PlaceCrossBraces();
			}
		}

		public void PlaceGuardRails()
		{
			PlaceGuardRails(false);
		}

		public void PlaceGuardRails(bool force)
		{
			foreach (Bay bay in bays)
			{
				foreach (Cell cell in bay.Cells.Values)
				{
					cell.PlaceGuardRails(force);
				}
			}
		}

		/// <summary>
		/// Place les planchers et échelles.
		/// </summary>
		/// <param name="cells">la liste des cellules où il y a des planchers</param>
		private static void PlaceBoardsAndLadders(ICollection cells)
		{
			// sum
			decimal length = 0;
			foreach (Cell cell in cells)
			{
				length += cell.Bay.Width.Meter;
			}

			decimal size;

			// Under 39 m of boarded length, one ladder target sits at half the run. Example: 12 m
			// of cells gives size = 6.
			if (length < 39)
			{
				// on prend des étages uniques.
				size = length / 2;
			}
			else
			{
				// on repartit les étages d'échelles.
				int parts = (int) Math.Round(length / 2 / 10);

				// Once a ladder is placed, each later target moves 20 m further on (size += 2 *
				// 10).
				size = length / parts / 2;
			}

			decimal currentLength = 0;
			decimal cellLength;

			decimal lastGoodLadderSize = 0;
			decimal lastGoodLadderLength = 0;

			Cell lastFreeForLadderCell = null;

			foreach (Cell currentCell in cells)
			{
				cellLength = currentCell.Bay.Width.Meter;

				// cette cellule doit obligatoirement contenir une échelle.
				if (currentLength + cellLength == size)
				{
					if (currentCell.AcceptLadder && (currentCell.BottomCell.IsBottom || currentCell.BottomCell.Board == BoardType.LadderLeft
						|| currentCell.BottomCell.Board == BoardType.LadderRight || currentCell.FindBottomLevelLadderSide() == Side.Left))
					{
						currentCell.InsertLadder();
						size += 2 * 10;
						// lastGoodLadderLength records where this ladder's cell starts. The
						// overflow test further down forces a new ladder once 20 m pass beyond it.
						lastGoodLadderLength = currentLength;	// pour éviter les ruptures de cohérence
						lastFreeForLadderCell = null;
						currentLength += cellLength;
						// The continue skips the common currentLength += cellLength at the bottom
						// of the loop, so the length is added here.
						continue;
					}
					else if(currentCell.RightCell != null && currentCell.RightCell.AcceptLadder)
					{
						currentCell.Board = BoardType.Standard;
						currentCell.RightCell.InsertLadder();
						decimal rightCellLength = currentCell.RightCell.Bay.Width.Meter;
						size += rightCellLength;

						// This adds the right neighbour's width early and pushes the target back
						// by the same amount. The loop still adds currentCell's width at the
						// bottom, and the right cell's own width is added again when the loop
						// reaches it.
						currentLength += rightCellLength;

						lastFreeForLadderCell = null;
					}
                    else
                    {
                        // Essai d'ajout de l'échelle sur la cellule candidate
                        if (lastFreeForLadderCell != null)
                        {
                            currentCell.Board = BoardType.Standard;
                            lastFreeForLadderCell.InsertLadder();
                            // The target is rebased on where the remembered candidate cell starts,
                            // not on the current position.
                            size = lastGoodLadderSize + 2 * 10;
                            lastGoodLadderLength = currentLength;	// pour éviter les ruptures de cohérence
                            lastFreeForLadderCell = null;
                        }
                        else
                        {
                            // impossible d'avoir un tableau standard.
                            currentCell.Board = BoardType.Standard;
                        }
                    }
				}

				// cette cellule entraine un dépassement de la plage alloué à l'échelle.
				else if (currentLength + cellLength > size || currentLength + cellLength - lastGoodLadderLength > 2 * 10)
				{
					if (currentCell.AcceptLadder)
					{
						currentCell.InsertLadder();
						size += 2 * 10;
						lastGoodLadderLength = currentLength;	// pour éviter les ruptures de cohérence
						lastFreeForLadderCell = null;
					}
					else if (lastFreeForLadderCell != null)
					{
						currentCell.Board = BoardType.Standard;
						lastFreeForLadderCell.InsertLadder();
						size = lastGoodLadderSize + 2 * 10;
						lastGoodLadderLength = currentLength;	// pour éviter les ruptures de cohérence
						lastFreeForLadderCell = null;
					}
					else
					{
						// impossible d'avoir un tableau standard.
						currentCell.Board = BoardType.Standard;
					}
				}

				// cette cellule peut contenir une échelle sans dépasser.
				else
				{
					if (currentCell.AcceptLadder)
					{
						// This cell is remembered as a fallback for a later cell that overruns the
						// target. lastGoodLadderSize holds where it starts.
						lastFreeForLadderCell = currentCell;
						lastGoodLadderSize = currentLength;
					}

					currentCell.Board = BoardType.Standard;
				}

				currentLength += cellLength;
			}
		} // PlaceBoardsAndLadders

		/// <summary>
		/// Place les planchers et les échelles sur tous les niveaux.
		/// </summary>
		public void PlaceBoardsAndLadders()
		{
			decimal[] levels = Levels;

			// board at the first level
			foreach (Bay bay in bays)
			{
				if (bay.Cells.Count > 0)
				{
					// A single level has no second one to look at, so its board is left out.
					// Cells[0] is the lowest cell, whose board is finally set by the last loop below.
					bay.Cells[0].Board = levels.Length > 1 && levels[1] >= 2 ? BoardType.Standard : BoardType.None;
				}
			}

			// every cell above the first level
			List<Cell> cells = new List<Cell>();

			foreach (decimal height in levels)
			{
				// Level 0 is skipped. The boards there are handled before and after this loop.
				if (height == 0)
				{
					continue;
				}
				
				// for each bay, treat the cells on the current plan
				foreach (Bay bay in bays)
				{
					// A bay without a boarded cell at this height ends the current run. The run is
					// treated on its own, so every run gets its own ladder placement.
					if (bay.Cells.ContainsKey(height) && bay.Cells[height].Board != BoardType.None)
					{
						cells.Add(bay.Cells[height]);
					}
					else if (cells.Count > 0)
					{
						PlaceBoardsAndLadders(cells);
						cells.Clear();
					}
				}

				// must treat the last.
				if (cells.Count > 0)
				{
					PlaceBoardsAndLadders(cells);
					cells.Clear();
				}
			}

			// remove boards eventually put where there should be no.
			foreach (Bay bay in bays)
			{
				if (bay.Cells.Count == 0)
				{
					continue;
				}
				
				Cell cell = bay.Cells[0];

				if (cell.DistanceToTheUpperFloor != null)
				{
					if (cell.TopCell.Board == BoardType.LadderLeft || cell.TopCell.Board == BoardType.LadderRight)
					{
						decimal distance = cell.DistanceToTheUpperFloor.Value.Meter;

						// A bottom board is kept only under a ladder whose upper floor is 1.95 m
						// to 2.08 m above it. Every other bottom cell loses its board.
						cell.Board = 1.95M <= distance && distance <= 2.08M ? BoardType.Standard : BoardType.None;

						continue;
					}
				}

				cell.Board = BoardType.None;
			}
		}

		/// <summary>
		/// Place les tirants sur les tubes.
		/// </summary>
		public void PlaceTies()
		{
			foreach (Bay bay in bays)
			{
				foreach (Cell cell in bay.Cells.Values)
				{
					cell.PlaceTies();
				}
			}
		}

		/// <summary>
		/// Divise la hauteur en nombre de cellules.
		/// </summary>
		/// <param name="height">la hauteur à diviser</param>
		/// <returns>le nombre de cellules à utiliser</returns>
		public static int DivideHeight(decimal height)
		{
            // 2.39 m is taken off before splitting into 2 m levels, and two cells are added.
            // Example: height 10 gives Floor(7.61 / 2) + 2 = 5 cells.
            height -= 2.39M;

			return (int) Math.Floor(height / 2) + 2;
		}

		/// <summary>
		/// Divise la largeur en largeurs élémentaires.
		/// </summary>
		/// <param name="length">la largeur à diviser</param>
		/// <param name="cellLength">la longueur d'une cellule</param>
		/// <returns>les diviseurs à utiliser</returns>
		public static decimal[] DivideLength(decimal length, decimal cellLength)
		{
			if (length < 0.7M)
			{
				throw new ApplicationException("Longueur trop petite (" + length + "). Doit être supérieur ou égal à 0.7");
			}
			// This checks that Bay.widths contains 0.7. It does not check the cellLength argument,
			// even though the message names it.
			if (Array.FindIndex(Bay.widths, delegate(decimal w) { return w == 0.7M; }) == -1)
			{
				throw new ApplicationException("Longueur de maille non standard  (" + cellLength + ").");
			}

			// Lengths that round to 1.4 m give a single 1.0 m bay.
			if (Math.Round(length, 1) == 1.4M)
			{
				return new decimal[] {1.0M};
			}

			List<decimal> result = new List<decimal>();
			int cellCount = (int) Math.Floor(length / cellLength);
			for (int i = 0; i < cellCount; i++)
			{
				result.Add(cellLength);
			}
			// The remainder after whole cells is rounded to 0.1 m. Below 0.3 m it is dropped.
			// Example: 10 m with 3 m cells gives three 3 m bays and a remainder of 1.0.
			decimal mod = Math.Round(length - cellCount * cellLength, 1);

			if (mod < 0.3M)
			{
				return result.ToArray();
			}

			decimal[] corners = { 1.0M, 1.5M, 2.0M, 2.5M };
			// Picks the first corner width below the remainder by at most 0.3 m. Example: a
			// remainder of 1.2 adds a 1.0 bay.
			int index = Array.FindIndex(corners, delegate(decimal w) { return w < mod && Math.Round(mod - w, 1) <= 0.3M; });
			if (index != -1)
			{
				result.Add(corners[index]);
				return result.ToArray();
			}

			decimal[] widths = { .7M, 1, .7M, 1.5M, 1, 2, 1.5M, 2.5M, 2, 3, 2.5M };
			decimal[] secondWidths = { 0, 0, .7M, 0, .7M, 0, .7M, 0, .7M, 0, .7M };
			// totalWidths[i] is widths[i] + secondWidths[i]. A nonzero secondWidths entry adds a
			// second 0.7 bay. Example: a remainder of 2.3 matches 2.2, which adds 1.5 and 0.7.
			decimal[] totalWidths = { .7M, 1, 1.4M, 1.5M, 1.7M, 2, 2.2M, 2.5M, 2.7M, 3, 3.2M };

			index = Array.FindLastIndex(totalWidths, delegate(decimal w) { return w <= mod; });
			if (index != -1)
			{
				result.Add(widths[index]);

				if (secondWidths[index] != 0)
				{
					result.Add(secondWidths[index]);
				}

				return result.ToArray();
			}
			else if (cellCount > 0)
			{
				// If nothing fits the remainder, the last full cell is dropped and its length is
				// added back into the remainder before the lookup is retried.
				result.RemoveAt(result.Count - 1);
				mod += cellLength;
				index = Array.FindLastIndex(totalWidths, delegate(decimal w) { return w <= mod; });
				if (index != -1)
				{
					result.Add(widths[index]);

					if (secondWidths[index] != 0)
					{
						result.Add(secondWidths[index]);
					}

					return result.ToArray();
				}
			}

			return result.ToArray();
		}

		public bool Check()
		{
			return CheckCrossBraces() && CheckGuardRails() && CheckLadders();
		}

		/// <summary>
		/// Indique si toutes les diagonales nécessaires sont placées.
		/// </summary>
		/// <returns>true si toutes les diagonnales nécessaires sont placées</returns>
		public bool CheckCrossBraces()
		{
			foreach (Bay bay in bays)
			{
				foreach (Cell cell in bay.Cells.Values)
				{
					if (cell.NeedCrossBrace && cell.CrossBraceStreet == CrossBraceType.None)
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Indique si tous les garde-corps nécessaires sont placés.
		/// </summary>
		/// <returns>true si tous les garde-corps nécessaires sont placés</returns>
		public bool CheckGuardRails()
		{
			foreach (Bay bay in bays)
			{
				foreach (Cell cell in bay.Cells.Values)
				{
					// Cells whose board sits less than 1 m above the first level's reference
					// (FirstLevelZ) need no guardrails.
					if (FirstLevelZ.Meter + cell.BoardZ.Meter < 1)
					{
						continue;
					}

					if (cell.Board != BoardType.None)
					{
						if (cell.GuardRailStreet == GuardRailTypeEnum.None || 
							(cell.NeedLeftGuardRail && cell.GuardRailLeft == GuardRailTypeEnum.None) ||
							(cell.NeedRightGuardRail && cell.GuardRailRight == GuardRailTypeEnum.None))
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Indique si chaque plancher dispose d'au moins une échelle.
		/// </summary>
		/// <returns>true si toutes les échelles nécessaires sont placées</returns>
		public bool CheckLadders()
		{
			// sur chaque planché.
			foreach (decimal h in Levels)
			{
				if (h == 0)
				{
					continue;
				}

				// on vérifie qu'il y a au moins une échelle à chaque planché.
				bool hasPlace = false;
				bool ladderOnBoard = false;
				foreach (Bay bay in bays)
				{
					if (bay.Cells.ContainsKey(h) && bay.Cells[h].Board != BoardType.None)
					{
						// hasPlace marks a run of boarded bays on this level. Every run must
						// contain a ladder, not just the level as a whole.
						if (!hasPlace)
						{
							hasPlace = true;
							ladderOnBoard = false;
						}
						Cell cell = bay.Cells[h];

						if (cell.Board == BoardType.LadderLeft || cell.Board == BoardType.LadderRight)
						{
							ladderOnBoard = true;
						}
					}
					else if (hasPlace)
					{
						if (!ladderOnBoard)
						{
							return false;
						}

						hasPlace = false;
					}
				}	

				// This checks the last run of the level. A level with no boarded cell at all also
				// fails here, because ladderOnBoard stays false.
				if (!ladderOnBoard)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Renvoi un collection de CheckReport correspondant aux vérifications des tirants. Si le résultat est vide, tout est ok.
		/// </summary>
		/// <returns>des CheckReport pour les tirants manquants</returns>
		public ICollection CheckTies()
		{
			List<CheckReport> result = new List<CheckReport>();

			foreach (Bay bay in bays)
			{
				foreach (Cell cell in bay.Cells.Values)
				{
					result.AddRange(cell.CheckTies());
				}
			}

			return result;
		}

        public void GetCorners(int bayIndex, int level,
            out Point3d leftFrontage, out Point3d rightFrontage,
            out Point3d leftStreet, out Point3d rightStreet)
        {
            leftFrontage = new Point3d();
            rightFrontage = new Point3d();

            Bay bay = bays[bayIndex];

            for (int i = 0; i < bayIndex; ++i)
            {
                leftFrontage.X += (double)bays[i].Width.Meter;
            }

            rightFrontage.X = leftFrontage.X + (double)bay.Width.Meter;

            // level is an index into the sorted keys of this bay's cells, not a height. Z is
            // measured from the first level's reference (FirstLevelZ).
            leftFrontage.Z = (rightFrontage.Z = (double)(FirstLevelZ.Meter + bay.Cells.Keys[level]));

            // The street side lies at negative Y, one scaffolding width away from the frontage
            // line at Y = 0.
            leftStreet = new Point3d(leftFrontage.X, (double)-Width.Meter, leftFrontage.Z);
            rightStreet = new Point3d(rightFrontage.X, (double)-Width.Meter, rightFrontage.Z);
        } // GetCorners

        public static Length GetCrossBraceLength(decimal bayWidth, decimal cellHeight)
        {
            // The 0.06 taken off the height matches OFFSET_FROM_UPRIGHT_BOTTOM_TO_BOARD. The
            // diagonal is rounded up to 0.5 m steps above 2.25 m and to 0.25 m steps otherwise.
            // Example: 2.0 by 2.06 gives 2.828, which becomes 3.0.
            double res = Math.Sqrt(Math.Pow((double)bayWidth, 2) + Math.Pow((double)cellHeight - 0.06, 2));

            double div = res > 2.25 ? 0.5 : 0.25;

            return Length.FromMeter((decimal)(Math.Ceiling(res / div) * div));
        }

        public static string GetCrossBracePartName(Length l)
        {
            // Example: 3.0 m gives 30 decimetres, so "UC30".
            return "UC" + Math.Floor(l.Decimeter).ToString("00");
        }

		public static string GetFullPartName(string partName, decimal dim)
		{
			switch (partName)
			{
				case "KPT":
					if (MathUtility.ApproximatelyEqual(dim, 0.5M, 0.01M))
					{
						return partName + '1';
					}
					if (MathUtility.ApproximatelyEqual(dim, 1.0M, 0.01M))
					{
						return partName + '2';
					}
					if (MathUtility.ApproximatelyEqual(dim, 1.5M, 0.01M))
					{
						return partName + '3';
					}
					if (MathUtility.ApproximatelyEqual(dim, 2.0M, 0.01M))
					{
						return partName + '4';
					}
					if (MathUtility.ApproximatelyEqual(dim, 3.0M, 0.01M))
					{
						return partName + '6';
					}
					throw new ApplicationException("Hauteur de poteau inconnue : " + dim);

				case "UC":
					if (MathUtility.ApproximatelyEqual(dim, 0.5M, 0.01M))
					{
						return "UC05";
					}
					if (MathUtility.ApproximatelyEqual(dim, 0.75M, 0.01M))
					{
						return "UC07";
					}
					throw new ApplicationException("Longueur de tube inconnue : " + dim);

				case "KLC":
					if (MathUtility.ApproximatelyEqual(dim, 0.3M, 0.01M))
					{
						return "KLC7";
					}
					if (MathUtility.ApproximatelyEqual(dim, 0.4M, 0.01M))
					{
						return "KLC8";
					}
					if (MathUtility.ApproximatelyEqual(dim, 0.5M, 0.01M))
					{
						return "KLC9";
					}
					break;
			}

			bool found = false;

			int size = 0;

			// The suffix is the 1-based position of dim in Bay.widths, within 0.01.
			for (int i = 0; i < Bay.widths.Length; i++)
			{
				if (MathUtility.ApproximatelyEqual(dim, Bay.widths[i], 0.01M))
				{
					found = true;
					size = i + 1;
					break;
				}
			}

			if (!found)
			{
				throw new ApplicationException(string.Format("La largeur {0} n'est pas une largeur standard pour les pièces repère {1}.", dim, partName));
			}

			// Les deux pièces KPE3 et KPE4 sont en fait KPA3 et KPA4
			if (partName == "KPE")
			{
				if (size == 3 || size == 4)
				{
					return "KPA" + size;
				}
			}

			partName += size;

			switch (partName)
			{
				// These three names get a star suffix.
				case "KCH4":
					return "KCH4*";

				case "KCHB":
					return "KCHB*";

				case "KCHD":
					return "KCHD*";
			}

			return partName;
		}

		/// <summary>
		/// Renvoi la dimension du produit connue par son nom de pièce repère.
		/// Returns decimal.Zero si aucune dimension n'a pas été trouvé.
		/// </summary>
		public static decimal GetDimensionFromPartName(string partName)
		{
			switch (partName)
			{
				case "AA11":
					return 1.158M;

				case "AA13":
					return 1.358M;

				case "KPT1":
				case "KPM1":
					return 0.5M;

				case "KPT2":
				case "KPM2":
					return 1.0M;

				case "KPT3":
				case "KPM3":
					return 1.5M;

				case "KPT4":
				case "KPM4":
					return 2.0M;

				case "KPT6":
					return 3.0M;
			}

			return decimal.Zero;
		}

		/// <summary>
		/// Supprime la travée spécifiée et toutes les informations s'y rapportant.
		/// </summary>
		/// <param name="index">l'index de la travée à supprimer</param>
		/// <exception cref="ArgumentOutOfRangeException">l'index est incorrect</exception>
		public void RemoveBayAt(int index)
		{
			bays.RemoveAt(index);

			if (bays.Count == 0)
			{
				baysSides.Clear();
			}
			else 
			{
				// With n bays there are n + 1 sides, and side i is to the left of bay i. The side
				// at index + 1 is removed, and the one now between the joined neighbours has its
				// parts list reset. Removing the last bay clears all sides, because none can be
				// left over.
				baysSides.RemoveAt(index + 1);
				baysSides[index].InvalidatePartsList();
			}

			PlaceBoardsAndLadders();
			PlaceGuardRails(false);
			PlaceCrossBraces();
			PlaceTies();

			InvalidatePartsList();
		}

        public void SetConsoles(ConsoleType console, Side side)
        {
            switch (side)
            {
                case Side.Left:
                    foreach (Cell cell in LeftBay.Cells.Values)
                    {
                        if (!cell.IsBottom)
                            cell.ConsoleLeft = console;
                    }
                    break;

                case Side.Right:
                    foreach (Cell cell in RightBay.Cells.Values)
                    {
                        if (!cell.IsBottom)
                            cell.ConsoleRight = console;
                    }
                    break;

                default:
                    foreach (Bay bay in bays)
                    {
                        foreach (Cell cell in bay.Cells.Values)
                        {
                            if (!cell.IsBottom)
                            {
                                switch (side)
                                {
                                    case Side.Frontage:
                                        cell.ConsoleFrontage = console;
                                        break;

                                    case Side.Street:
                                        cell.ConsoleStreet = console;
                                        break;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Insert a bay at the specified index and place the accessories again.
        /// </summary>
        /// <param name="index">the index to insert at</param>
        public Bay InsertBay(int index)
        {
            // When appending at the end, the new bay copies the level heights of the bay before
            // it. On an empty scaffolding this throws, because index - 1 is -1.
            Bay beforeBay = index < bays.Count ? bays[index] : bays[index - 1];
            Bay newBay = new Bay();

            bays.Insert(index, newBay);

            foreach (decimal z in beforeBay.Cells.Keys)
            {
                newBay.AddCell(z);
            }

            BaySide baySide = new BaySide();

            // The new side goes in at index, which keeps the count at bays + 1.
            baysSides.Insert(index, baySide);

            if (newBay.LeftBay != null)
            {
                foreach (Cell cell in newBay.LeftBay.Cells.Values)
                {
                    // The bay on the left now has a neighbour, so its right-end guardrails and
                    // consoles are removed.
                    cell.GuardRailRight = GuardRailTypeEnum.None;
                    cell.ConsoleRight = ConsoleType.None;
                }
            }

            PlaceBoardsAndLadders();
            PlaceGuardRails();
            PlaceCrossBraces();
            PlaceTies();

            return newBay;
        } 

        public void RemoveLevel(decimal z)
        {
            foreach (Bay bay in bays)
            {
                if (bay.Cells.ContainsKey(z))
                {
                    bay.Cells.Remove(z);
                    bay.InvalidatePartsList();
                }
            }

            PlaceBoardsAndLadders();
            PlaceGuardRails();
            PlaceTies();
        }

		#region IChildItem<Project>

		[XmlIgnore]
		Project IChildItem<Project>.Parent
		{
			get { return project; }
			set { project = value; }
		}

		public Project Project
		{
			get { return project; }
		}

		#endregion
	}
}
