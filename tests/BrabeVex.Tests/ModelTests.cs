/*
 * Tests the scaffolding model against the real catalogue. The model is built, its generated parts
 * list is checked, it is saved to and read back from a .pvx file, and it is edited so the updated
 * list can be checked again. The constructor loads the catalogue first, then reads the program's
 * private static catalog by reflection, so parts-list rows can be compared with catalogue rows.
 * Most tests start from Project.CreateDefaultScaffolding, so their expected counts depend on that
 * default: five 3 m bays with cells at 0, 2, 4 and 6 m. The last test checks the XML dictionary
 * types on their own.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using BrabeVex.Exceptions;
using BrabeVex.PartsListServices;
using BrabeVex.RendererServices;
using Welrotix.UnitsOfMeasure;
using Xunit;

namespace BrabeVex.Tests
{
	/// <summary>
	/// The scaffolding model as the program joins it: catalogue hook, rules, parts list, .pvx file.
	/// </summary>
	public class ModelTests
	{
		/// <summary>
		/// Static, but reassigned by every test instance's constructor; CatalogRow reads whatever
		/// the latest constructor stored.
		/// </summary>
		static DatasetCatalog catalog;

		public ModelTests()
		{
			DocumentsTests.LoadCatalogue();
			// Reflection on a private field: if the field is renamed, GetField returns null and
			// the constructor fails with a NullReferenceException before any test runs.
			catalog = (DatasetCatalog)typeof(Project).Assembly.GetType("BrabeVex.Program").GetField("catalog", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		static DatasetCatalog.CatalogRow CatalogRow(string name)
		{
			// Rows.Find looks the name up through the table's primary key and yields null when no
			// row matches, which the loop below asserts against.
			return (DatasetCatalog.CatalogRow)catalog.Catalog.Rows.Find(name);
		}

		[Fact]
		public void DefaultScaffoldingGivesPartsWithCatalogueWeightsAndPrices()
		{
			Project project = Project.CreateDefaultScaffolding();
			PartsList list = project.PartsList;

			// 5 bays of 3 m, 3 levels above ground: one trap-door board per level; two boards on
			// each other cell, and on the ground cell under the first ladder.
			Assert.Equal(3, list.FindRowByPartName("KPE6").Quantity);
			// Worked number: 5 bays × 3 upper levels = 15 cells, less 3 trap-door cells, plus 1
			// ground cell under the first ladder = 13 cells, at two boards each = 26.
			Assert.Equal((5 * 3 - 3 + 1) * 2, list.FindRowByPartName("KMC6").Quantity);
			// Automatic ties give tie parts.
			Assert.True(list.FindRowByPartName("AA11").Quantity > 0);
			// Every generated row must exist in the catalogue and carry its weight, price and
			// rental price, converted to decimal.
			foreach (PartsListRow row in list)
			{
				DatasetCatalog.CatalogRow catalogRow = CatalogRow(row.Name);
				Assert.NotNull(catalogRow);
				Assert.Equal((decimal)catalogRow.weight, row.Weight);
				Assert.Equal((decimal)catalogRow.price, row.Price);
				Assert.Equal((decimal)catalogRow.priceForRent, row.PriceForRent);
			}
			// Totals must equal the sum of unit value × quantity over all rows.
			Assert.Equal(list.Sum(r => r.Weight * r.Quantity), list.TotalWeight);
			Assert.Equal(list.Sum(r => r.PriceForRent * r.Quantity), list.TotalPriceForRent);
			Assert.True(list.TotalPriceForRent > 0);
		}

		[Fact]
		public void SavedProjectReadsBackWithItsSectionsBaysCellsViewsAndPartsList()
		{
			Project project = Project.CreateDefaultScaffolding();
			Scaffolding scaffolding = project.Scaffoldings[0];
			scaffolding.Views.Add(View.CreateFront());
			// The user moves the first-floor ladder from bay 2 to bay 1.
			scaffolding.Bays[2].Cells[2m].Board = BoardType.Standard;
			scaffolding.Bays[1].Cells[2m].Board = BoardType.LadderRight;
			// A user override is set so the round trip also has to keep CurrentQuantity apart from
			// Quantity.
			project.PartsList.FindRowByPartName("KMC6").CurrentQuantity = 50;
			// A unique temporary name keeps parallel runs apart; the finally block removes the
			// file even when an assertion fails.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pvx");
			try
			{
				ProjectXmlWriter.Write(project, path);
				Project read = ProjectXmlReader.Read(path);

				Scaffolding s = Assert.Single(read.Scaffoldings);
				// The read scaffolding must point back to the project that was read, not to the
				// one that was written.
				Assert.Same(read, s.Project);
				Assert.Equal(scaffolding.Bays.Select(b => b.Width.Meter), s.Bays.Select(b => b.Width.Meter));
				Assert.Equal(scaffolding.BaysSides.Count, s.BaysSides.Count);
				Assert.Equal(scaffolding.Levels, s.Levels);
				Assert.Equal(scaffolding.Bays.SelectMany(b => b.Cells.Values.Select(c => c.Board)),
					s.Bays.SelectMany(b => b.Cells.Values.Select(c => c.Board)));
				Assert.Equal(BoardType.LadderRight, s.Bays[1].Cells[2m].Board);
				Assert.Equal("Front", Assert.Single(s.Views).Name);
				// Rows are compared in order as name + quantity + "/" + current quantity, so the
				// row order must survive the file too.
				Assert.Equal(project.PartsList.Select(r => r.Name + r.Quantity + "/" + r.CurrentQuantity),
					read.PartsList.Select(r => r.Name + r.Quantity + "/" + r.CurrentQuantity));
				// Rows read back are linked again to their catalogue parts.
				Assert.Equal(Part.Types.FromCatalog, read.PartsList.FindRowByPartName("KMC6").Part.Type);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void LengthAndHeightAreDividedIntoBaysAndLevels()
		{
			// Expected splits: 10 m gives three 3 m bays plus a 1 m remainder; 12.3 m ends in 2.5
			// m and 0.7 m rather than a single 3.3 m remainder.
			Assert.Equal(new[] {3m, 3m, 3m, 1m}, Scaffolding.DivideLength(10m, 3m));
			Assert.Equal(new[] {3m, 3m, 3m, 2.5m, 0.7m}, Scaffolding.DivideLength(12.3m, 3m));
			Assert.Equal(4, Scaffolding.DivideHeight(8m));
			// A cell at 26 m must be refused with FloorTooHighException.
			Assert.Throws<FloorTooHighException>(() => Project.CreateDefaultScaffolding().Scaffoldings[0].Bays[0].AddCell(26m));
		}

		[Fact]
		public void LaddersGuardRailsAndTiesArePlacedByTheRules()
		{
			Scaffolding s = Project.CreateDefaultScaffolding().Scaffoldings[0];
			// The three levels above ground in the default scaffolding.
			foreach (decimal z in new[] {2m, 4m, 6m})
			{
				// One ladder per level (run of 15 m), alternating sides from level to level.
				Assert.Single(s.Bays, b => b.Cells[z].Board == BoardType.LadderLeft || b.Cells[z].Board == BoardType.LadderRight);
				Assert.All(s.Bays, b => Assert.Equal(GuardRailTypeEnum.Permanent, b.Cells[z].GuardRailStreet));
			}
			// Bay 2 holds the ladder on both lower levels, with a different board type on each,
			// which shows the side alternating.
			Assert.NotEqual(s.Bays[2].Cells[2m].Board, s.Bays[2].Cells[4m].Board);
			Assert.All(s.Bays, b => Assert.Equal(GuardRailTypeEnum.None, b.Cells[0m].GuardRailStreet));
			// Ties: none at ground level, on the top level, right ties on the last bay only.
			Assert.All(s.Bays, b => Assert.Equal(Tie.None, b.Cells[0m].LeftTie));
			Assert.All(s.Bays, b => Assert.Equal(Tie.Tube, b.Cells[6m].LeftTie));
			Assert.Equal(Tie.Tube, s.Bays[4].Cells[6m].RightTie);
			Assert.Equal(Tie.None, s.Bays[3].Cells[6m].RightTie);
		}

		[Fact]
		public void WorkClassGivesTheLoadsAndClass6NeedsMetrix100()
		{
			Scaffolding s = Project.CreateDefaultScaffolding().Scaffoldings[0];
			Assert.Equal(2m, new WorkClass(WorkClassEnum.Class3).UniformlyDistributedLoad.KiloNewtonPerSquareMeter);
			// 3 m bays, 0.70 m wide, class 3: half a bay on an end line, a whole one inside.
			Assert.Equal(315m, s.BaysSides[0].OperatingLoad.DecaNewton);
			Assert.Equal(630m, s.BaysSides[1].OperatingLoad.DecaNewton);

			// Order matters: the class is set first, so the type setter is what checks the pair,
			// accepting Metrix100 and throwing for MetrixH.
			s.WorkClass = WorkClassEnum.Class6;
			s.Type = EquipmentTypeEnum.Metrix100;
			Assert.Throws<ClassNotSupportedException>(() => s.Type = EquipmentTypeEnum.MetrixH);
		}

		[Fact]
		public void NarrowerBayGivesItsOwnBoardsInThePartsList()
		{
			Project project = Project.CreateDefaultScaffolding();
			decimal boards3m = project.PartsList.FindRowByPartName("KMC6").Quantity;

			// Setting the width alone must recompute the list: the 2 m bay brings KMC4 boards and
			// takes away some KMC6.
			project.Scaffoldings[0].Bays[2].Width = Length.FromMeter(2m);

			Assert.True(project.PartsList.FindRowByPartName("KMC4").Quantity > 0);
			Assert.True(project.PartsList.FindRowByPartName("KMC6").Quantity < boards3m);
		}

		[Fact]
		public void CrossBracePutBackByTheCheckIsCountedAndMarksTheProject()
		{
			Project project = Project.CreateDefaultScaffolding();
			Scaffolding s = project.Scaffoldings[0];
			// Sorted name-and-quantity strings, so the comparison ignores row order.
			Func<string[]> parts = () => project.PartsList.Select(r => r.Name + " " + r.Quantity).OrderBy(p => p).ToArray();
			string[] expected = parts();
			// Removes the first street cross brace found, which must change the list.
			s.Bays.SelectMany(b => b.Cells.Values).First(c => c.CrossBraceStreet != CrossBraceType.None).CrossBraceStreet = CrossBraceType.None;
			Assert.NotEqual(expected, parts());
			// Cleared so that the assertion at the end shows PlaceCrossBraces itself marks the
			// project.
			project.Modified = false;

			// What the scaffolding check does for "Il manque des diagonales".
			s.PlaceCrossBraces();

			Assert.Equal(expected, parts());
			Assert.True(project.Modified);
		}

		[Fact]
		public void LaddersAreRemovedAndInsertedOnTheTopLevelToo()
		{
			Scaffolding s = Project.CreateDefaultScaffolding().Scaffoldings[0];
			// First throws if no bay has a ladder on its top cell, so the test depends on the
			// default placing one there.
			Bay bay = s.Bays.First(b => b.TopCell.Board == BoardType.LadderLeft || b.TopCell.Board == BoardType.LadderRight);

			bay.RemoveLadders();
			Assert.Equal(BoardType.Standard, bay.TopCell.Board);

			bay.InsertLadders();
			Assert.NotEqual(BoardType.Standard, bay.TopCell.Board);
		}

		[Fact]
		public void UserQuantityFollowsTheModelAndInsertedLaddersUpdateTheList()
		{
			Project project = Project.CreateDefaultScaffolding();
			Scaffolding s = project.Scaffoldings[0];
			PartsListRow kpe = project.PartsList.FindRowByPartName("KPE6");
			// An override two above the computed quantity, to see whether the offset follows later
			// changes.
			kpe.CurrentQuantity = kpe.Quantity + 2;

			s.Bays[0].InsertLadders();

			PartsListRow after = project.PartsList.FindRowByPartName("KPE6");
			// The same row object is kept and its computed quantity rises above the default's 3,
			// while the +2 offset is carried over.
			Assert.Same(kpe, after);
			Assert.True(after.Quantity > 3);
			Assert.Equal(after.Quantity + 2, after.CurrentQuantity);
			after.ResetQuantity();
			Assert.Equal(after.Quantity, after.CurrentQuantity);
			// An unknown part name gives null rather than an exception.
			Assert.Null(project.PartsList.FindRowByPartName("XXXX"));
		}

		[Fact]
		public void LevelCountStaysInRangeAndARemovedLevelReplacesBoardsLaddersAndRails()
		{
			Project project = Project.CreateDefaultScaffolding();
			Scaffolding s = project.Scaffoldings[0];
			// Both 1 and 15 levels are refused with ApplicationException, so the allowed count
			// lies strictly between them.
			Assert.Throws<ApplicationException>(() => s.LevelsCount = 1);
			Assert.Throws<ApplicationException>(() => s.LevelsCount = 15);
			Func<Scaffolding, string[]> cells = x => x.Bays.SelectMany(b => b.Cells.Values.Select(c =>
				c.Board + "/" + c.GuardRailStreet + "/" + c.GuardRailLeft + "/" + c.GuardRailRight)).ToArray();

			// Top levels taken out, as on a scaffolding built without them.
			s.RemoveLevel(6m);
			s.RemoveLevel(4m);

			// Expected state: a scaffolding created directly with five 3 m bays and levels at 0
			// and 2 m must match cell by cell and in its parts list.
			Scaffolding built = Scaffolding.Create(new[] {3m, 3m, 3m, 3m, 3m}, new[] {0m, 2m});
			Assert.Equal(cells(built), cells(s));
			Assert.Equal(built.PartsList.Select(r => r.Name + " " + r.Quantity), project.PartsList.Select(r => r.Name + " " + r.Quantity));
			// Down to the ground level alone: the board under the last ladder goes with it.
			s.RemoveLevel(2m);
			// With only the ground level left, no ground cell keeps a board.
			Assert.All(s.Bays, b => Assert.Equal(BoardType.None, b.Cells[0m].Board));
		}

		[Fact]
		public void FrontageGuardRailGetsItsToeBoardInTheDrawing()
		{
			Project project = Project.CreateDefaultScaffolding();
			Cell cell = project.Scaffoldings[0].Bays[1].Cells[4m];
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			// Each call renders the whole project into the text file and counts the lines for KPI6
			// toe boards.
			Func<int> toeBoards = () =>
			{
				using (var target = new TextRenderTarget(path))
					new ScaffoldingRenderer(project).RenderTo(target);
				return File.ReadAllLines(path).Count(l => l.StartsWith("KPI6;"));
			};
			try
			{
				// No street rail here, so the street side needs no toe board while the frontage does.
				cell.GuardRailStreet = GuardRailTypeEnum.None;
				int before = toeBoards();
				cell.GuardRailFrontage = GuardRailTypeEnum.Ledgers;
				Assert.Equal(before + 1, toeBoards());
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void DictionariesReadBackFromIndentedXmlWithDatesAndNestedKeys()
		{
			// One UTC and one Local date with milliseconds, so both Kind and sub-second precision
			// have to survive.
			var dates = new XmlSerializableDictionnary<BoardType, DateTime>
			{
				{BoardType.Standard, new DateTime(2026, 12, 14, 3, 42, 31, 250, DateTimeKind.Utc)},
				{BoardType.LadderLeft, new DateTime(2026, 1, 2, 10, 0, 0, 5, DateTimeKind.Local)}
			};
			var serializer = new XmlSerializer(typeof(XmlSerializableDictionnary<BoardType, DateTime>));
			var text = new StringWriter();
			serializer.Serialize(text, dates);

			// A reader that reports the indentation as whitespace nodes.
			var read = (XmlSerializableDictionnary<BoardType, DateTime>)serializer.Deserialize(XmlReader.Create(new StringReader(text.ToString())));

			Assert.Equal(dates, read);
			// DateTime equality compares ticks only, so Kind is checked separately.
			Assert.Equal(dates.Values.Select(d => d.Kind), read.Values.Select(d => d.Kind));
			// A date written before keeps reading back the same.
			var old = (XmlSerializableSortedList<DateTime, int>)new XmlSerializer(typeof(XmlSerializableSortedList<DateTime, int>))
				.Deserialize(new StringReader("<SortedList><Item Key=\"12/14/2026 03:42:31\" Value=\"1\" /></SortedList>"));
			Assert.Equal(new DateTime(2026, 12, 14, 3, 42, 31), old.Keys.Single());
		}
	}
}
