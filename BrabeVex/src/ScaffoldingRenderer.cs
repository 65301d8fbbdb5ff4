/*
 * Builds a 3D scaffolding model and its annotations in a RenderTarget for the first scaffolding of
 * a project, placing catalogue components by name with a position and an optional rotation about
 * Z. RenderTo fills the shared fields target, frontage and scaffolding, then draws the wall, then
 * InsertItems walks every bay and cell, then the front annotations are added. For each cell,
 * InsertItems stores the cell and its four corner points in fields, and DrawConsole,
 * DrawConsoleGuardRail, InsertBoards, InsertCrossBrace and InsertTies read those fields, so they
 * must run only after that assignment. In the coordinates used here, the frontage line lies at Y =
 * 0, the street line at Y = -Width, the wall at Y = +DistanceFromWall, and level heights are
 * measured from FirstLevelZ.
 */
using System;
using System.Drawing;
using System.Threading;
using Welrotix.UnitsOfMeasure;
using BrabeVex.Geometry.Double;
using SlimDX;
using DrawTextFormat = SlimDX.Direct3D9.DrawTextFormat;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.GraphicsSystem.SlimDX.Components;
using BrabeVex.RendererServices;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem;
using BrabeVex.GraphicsSystem.SlimDX.Components.Primitives;
using Point3dF = BrabeVex.Geometry.Float.Point3dF;
using MathExtension = BrabeVex.Geometry.Float.MathExtension;
using ComponentOccurrence = BrabeVex.GraphicsSystem.SlimDX.ComponentOccurrence;

namespace BrabeVex
{
	/// <summary>
	/// Holds no result of its own: every method writes into the RenderTarget given to RenderTo, and
	/// the cell and corner fields are overwritten for each cell as InsertItems moves through the
	/// model.
	/// </summary>
	public class ScaffoldingRenderer
	{
		/// <summary>
		/// Text height used for every billboard label: axis letters, bay side numbers and level
		/// values.
		/// </summary>
		private const float AXIS_MARK_HEIGHT = 0.25f;

		/// <summary>
		/// {0} : side number (1 for left)
		/// </summary>
		public const string BAY_SIDE_SECTION_LAYER_NAME = "Section sur la file {0} - Annotations";
		/// <summary>
		/// Upright part inserted at console ends, both here and by DrawConsoleGuardRail.
		/// </summary>
		public const string CONSOLE_GUARDRAIL_UPRIGHT = "KPT2";

		/// <summary>
		/// {0} : level height (2 for 2m)
		/// </summary>
		public const string LEVEL_SECTION_LAYER_NAME = "Section sur le niveau + {0} - Annotations";
		public const string LEFT_ANNOTATIONS_LAYER_NAME = "Gauche - Annotations";
		public const string FRONT_ANNOTATIONS_LAYER_NAME = "Face - Annotations";
		public const string FRONT_DIM_GROUND_FIRST_LEVEL_LAYER_NAME = "Face - Cote sol - 1er plancher";

		public const string TOP_ANNOTATIONS_LAYER_NAME = "Dessus - Annotations";
		public const string TOP_BAY_SIDE_MARK_LAYER_NAME = "Dessus - Repères de file travées";
		public const string TOP_AXIS_MARK_LAYER_NAME = "Dessus - Repères de file";

		/// <summary>
		/// Centres labels on their anchor in both directions; the front level labels use only
		/// VerticalCenter, so their text starts at the anchor to the right of the tick.
		/// </summary>
		private const DrawTextFormat DRAW_TEXT_FORMAT = DrawTextFormat.Center | DrawTextFormat.VerticalCenter;

		private readonly Project project;
		private readonly Color axisMarkColor = Color.Red;
		private readonly Color levelColor = Color.Red;

		/// <summary>
		/// Current cell and its corners, all written by InsertItems before any per-cell helper
		/// runs; leftFrontage and rightFrontage sit on the frontage line, leftStreet and
		/// rightStreet on the street line.
		/// </summary>
		private Cell cell;
		private Frontage frontage;
		private Point3dF leftFrontage;
		private Point3dF leftStreet;
		private Point3dF rightFrontage;
		private Point3dF rightStreet;
		private Scaffolding scaffolding;
		/// <summary>
		/// Sole board box, created the first time a non-AMX1 sole board is drawn and reused
		/// afterwards, so every sole board becomes another occurrence of one definition.
		/// </summary>
		private Box soleBoard;
		/// <summary>
		/// Output of the render, set at the start of RenderTo; every insert goes through it.
		/// </summary>
		private RenderTarget target;

		public ScaffoldingRenderer(Project project)
		{
			this.project = project;
		}

		/// <summary>
		/// Places the console brackets, boards and end parts for one side of the current cell. The
		/// first switch picks the values that depend on the side: the bracket angle, the console
		/// type, the board offsets (0.2 m and 0.5 m outward), the board rotation, the board length
		/// (bay width on frontage and street, scaffolding width on left and right) and three anchor
		/// corners. Only the frontage and street cases read the neighbouring cells, so on the left
		/// and right sides leftConsole and rightConsole stay None and both ends are treated as
		/// free.
		/// </summary>
		protected void DrawConsole(Side side)
		{
			float angle;
			ConsoleType console, leftConsole = ConsoleType.None, rightConsole = ConsoleType.None;
			Vector3dF consoleSize, guardRailSize, ledgerXSize;
			float ledgerXRotation, ledgerYRotation, boardLength;
			Point3dF ledgerYPosition, ledgerYPositionPrev, ledgerYPositionNext;

			switch (side)
			{
				case Side.Frontage:
					angle = MathExtension.PI;
					console = cell.ConsoleFrontage;
					consoleSize = new Vector3dF(0, 0.2f, 0);
					guardRailSize = new Vector3dF(0, 0.5f, 0);
					ledgerXRotation = 0;
					ledgerYRotation = MathExtension.PI_DIV_2;
					boardLength = (float)cell.Bay.Width.Meter;
					ledgerYPosition = new Point3dF(leftFrontage.X, leftFrontage.Y, leftFrontage.Z);
					ledgerYPositionPrev = new Point3dF(leftFrontage.X, leftFrontage.Y, leftFrontage.Z);
					ledgerYPositionNext = new Point3dF(rightFrontage.X, rightFrontage.Y, rightFrontage.Z);
					if (cell.LeftCell != null) leftConsole = cell.LeftCell.ConsoleFrontage;
					if (cell.RightCell != null) rightConsole = cell.RightCell.ConsoleFrontage;
					// Any console type other than Width40 is handled as 0.7 m wide here.
					float consoleWidth = (cell.ConsoleFrontage == ConsoleType.Width40) ? 0.4f : 0.7f;

					// With no console on the left neighbour this end is open, so a console guard
					// rail closes it, flipped false here and true at the right end.
					if (leftConsole == ConsoleType.None) //left edge, needs a guard rail on console end
					{
						DrawConsoleGuardRail(
							leftFrontage /* position */
							, 0 /* rotation */
							, consoleWidth
							, false /* flip */
							, cell.IsPermGuardRailAllowedForConsole(side));
					}

					if (rightConsole == ConsoleType.None) //right edge, needs a guard rail on console end
					{
						DrawConsoleGuardRail(
							rightFrontage /* position */
							, 0 /* rotation */
							, consoleWidth
							, true /* flip */
							, cell.IsPermGuardRailAllowedForConsole(side));
					}
					else //regular case, alone or console must have same size OR middle console with left or right console size==0.4
					{
						// When the right neighbour has a console, KEMB is added at the outer
						// corner only if both widths match or a 70 console meets a 40 one; the
						// case of a 40 console followed by a 70 one is handled in the console
						// switch below with KKR1 and KETR.
						if ((cell.ConsoleFrontage == ConsoleType.Width70 && rightConsole == ConsoleType.Width40)
							|| cell.ConsoleFrontage == rightConsole)
						{
							// The frontage console extends toward +Y, so the outer corner is
							// consoleWidth beyond rightFrontage.
							target.InsertComponent("KEMB", rightFrontage.Add(new Vector3dF(0, consoleWidth, 0))); //console or bord scellé
						}
						if (cell.GuardRailFrontage != GuardRailTypeEnum.None) target.InsertComponent(CONSOLE_GUARDRAIL_UPRIGHT, rightFrontage.Add(new Vector3dF(0, consoleWidth, 0)));
					}

					// A plain KLC ledger of bay width runs along the outer edge of the console
					// unless the frontage guard rail is Permanent.
					if (cell.GuardRailFrontage != GuardRailTypeEnum.Permanent)
					{
						target.InsertComponent(
							Scaffolding.GetFullPartName("KLC", cell.Bay.Width.Meter) /* name */
							, ledgerYPositionPrev.Add(new Vector3dF(0f, consoleWidth, 0f)) /* position */
							);
					}

					break;

				case Side.Left:
					// On the left side the boards lie along -X and are rotated to run across the
					// depth, so their length is the scaffolding width.
					angle = -MathExtension.PI_DIV_2;
					console = cell.ConsoleLeft;
					consoleSize = new Vector3dF(-0.2f, 0, 0);
					guardRailSize = new Vector3dF(-0.5f, 0, 0);
					ledgerXRotation = MathExtension.PI_DIV_2;
					ledgerYRotation = MathExtension.PI;
					boardLength = (float)cell.Bay.Scaffolding.Width.Meter;
					ledgerYPosition = new Point3dF(leftStreet.X, leftStreet.Y, leftStreet.Z);
					ledgerYPositionPrev = new Point3dF(leftStreet.X, leftStreet.Y, leftStreet.Z);
					ledgerYPositionNext = new Point3dF(leftFrontage.X, leftFrontage.Y, leftFrontage.Z);
					break;

				case Side.Right:
					// Mirror of the left case: brackets turned +π/2 and boards offset along +X.
					angle = MathExtension.PI_DIV_2;
					console = cell.ConsoleRight;
					consoleSize = new Vector3dF(0.2f, 0, 0);
					guardRailSize = new Vector3dF(0.5f, 0, 0);
					ledgerXRotation = -MathExtension.PI_DIV_2;
					ledgerYRotation = 0;
					boardLength = (float)cell.Bay.Scaffolding.Width.Meter;
					ledgerYPosition = new Point3dF(rightFrontage.X, rightFrontage.Y, rightFrontage.Z);
					ledgerYPositionPrev = new Point3dF(rightFrontage.X, rightFrontage.Y, rightFrontage.Z);
					ledgerYPositionNext = new Point3dF(rightStreet.X, rightStreet.Y, rightStreet.Z);
					break;

				// Street side, reached for any Side not named above: the values mirror the
				// frontage case with offsets toward -Y, and the anchor corners are taken from the
				// street line.
				default:
					angle = 0;
					console = cell.ConsoleStreet;
					consoleSize = new Vector3dF(0, -0.2f, 0);
					guardRailSize = new Vector3dF(0, -0.5f, 0);
					ledgerXRotation = MathExtension.PI;
					ledgerYRotation = MathExtension.PI_3_M_2;
					boardLength = (float)cell.Bay.Width.Meter;
					ledgerYPosition = new Point3dF(rightStreet.X, rightStreet.Y, rightStreet.Z);
					ledgerYPositionPrev = new Point3dF(leftStreet.X, leftStreet.Y, leftStreet.Z);
					ledgerYPositionNext = new Point3dF(rightStreet.X, rightStreet.Y, rightStreet.Z);
					if (cell.LeftCell != null) leftConsole = cell.LeftCell.ConsoleStreet;
					if (cell.RightCell != null) rightConsole = cell.RightCell.ConsoleStreet;
					consoleWidth = (cell.ConsoleStreet == ConsoleType.Width40) ? 0.4f : 0.7f;

					// The flip values are the reverse of the frontage case because the guard rail
					// is rotated by π here.
					if (leftConsole == ConsoleType.None) //left edge, needs a guard rail on console end
					{
						DrawConsoleGuardRail(
							leftStreet /* position */
							, MathExtension.PI /* rotation */
							, consoleWidth
							, true /* flip */
							, cell.IsPermGuardRailAllowedForConsole(side));
					}

					if (rightConsole == ConsoleType.None) //right edge, needs a guard rail on console end
					{
						DrawConsoleGuardRail(
							rightStreet /* position */
							, MathExtension.PI /* rotation */
							, consoleWidth
							, false /* flip */
							, cell.IsPermGuardRailAllowedForConsole(side));
					}
					else //regular case, alone or console must have same size OR middle console with left or right console size==0.4
					{
						if ((cell.ConsoleStreet == ConsoleType.Width70 && rightConsole == ConsoleType.Width40)
							|| cell.ConsoleStreet == rightConsole)
						{
							target.InsertComponent("KEMB", rightStreet.Add(new Vector3dF(0, -consoleWidth, 0))); //console or bord scellé
						}
						// Unlike the frontage case, this upright is inserted whatever the street
						// guard rail type is.
						target.InsertComponent(CONSOLE_GUARDRAIL_UPRIGHT, rightStreet.Add(new Vector3dF(0, -consoleWidth, 0)));
					}

					break;
			}
			// A 0.4 m local offset turned about Z by the board rotation, so the same local vector
			// gives the step position on every side.
			Vector3dF consoleGuardRailSize = new Vector3dF(0, 0.4f, 0).RotateBy(ledgerYRotation, Vector3dF.ZAxis);

			// A Width40 console gets a single board 0.2 m out and KKR8 brackets at its ends. A
			// Width70 console gets KKR1 brackets and two boards, 0.2 m and 0.5 m out. Where a 40
			// and a 70 console meet, step parts are added.
			switch (console)
			{
				case ConsoleType.Width40:
					// Each console always puts a bracket at its next end and puts one at its
					// previous end only when there is no neighbouring console, so a run of
					// consoles gets one bracket at each shared end.
					if (leftConsole == ConsoleType.None)
					{
						target.InsertComponent("KKR8" /* name */, ledgerYPositionPrev /* position */, angle /* rotation */);
					}
					// A 40 console followed by a 70 one gets the larger KKR1 bracket at the shared
					// end, with KETR and an upright 0.4 m out.
					if (rightConsole == ConsoleType.Width70)
					{
						target.InsertComponent("KKR1" /* name */, ledgerYPositionNext /* position */, angle /* rotation */);
						target.InsertComponent("KETR" /* name */, ledgerYPositionNext.Add(consoleGuardRailSize));
						Vector3dF guardRailPosTmp = new Vector3dF(0, 0.4f, 0).RotateBy(ledgerYRotation, Vector3dF.ZAxis);
						target.InsertComponent(CONSOLE_GUARDRAIL_UPRIGHT, ledgerYPositionNext.Add(guardRailPosTmp));
					}
					else
					{
						target.InsertComponent("KKR8" /* name */, ledgerYPositionNext /* position */, angle /* rotation */);
					}
					target.InsertComponent(Scaffolding.GetFullPartName("KMC", (decimal)boardLength) /* name */, ledgerYPosition.Add(consoleSize) /* position */, ledgerYRotation /* rotation */);
					break;

				case ConsoleType.Width70:
					// Only None and Width40 neighbours add parts at the previous end; a Width70
					// neighbour leaves that end to its own next-end bracket.
					switch (leftConsole)
					{
						case ConsoleType.None:
							target.InsertComponent("KKR1" /* name */, ledgerYPositionPrev /* position */, angle /* rotation */);
							break;

						case ConsoleType.Width40:
							// Stepping from a 40 neighbour: KEMB and an upright at 0.7 m, then two
							// KLC7 ledgers starting 0.4 m out at heights 0.5 and 1.0.
							Vector3dF pos = new Vector3dF(0, 0.7f, 0);
							pos = pos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
							target.InsertComponent("KEMB" /* name */, ledgerYPositionPrev.Add(pos));
							Vector3dF guardRailPos = new Vector3dF(0, 0.7f, 0);
							guardRailPos = guardRailPos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
							target.InsertComponent(CONSOLE_GUARDRAIL_UPRIGHT, ledgerYPositionPrev.Add(guardRailPos));
							Vector3dF ledgerPos = new Vector3dF(0, 0.4f, 0.5f);
							ledgerPos = ledgerPos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
							target.InsertComponent("KLC7" /* name */, ledgerYPositionPrev.Add(ledgerPos) /* position */, ledgerXRotation /* rotation */);
							ledgerPos = new Vector3dF(0, 0.4f, 1f);
							ledgerPos = ledgerPos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
							target.InsertComponent("KLC7" /* name */, ledgerYPositionPrev.Add(ledgerPos) /* position */, ledgerXRotation /* rotation */);
							break;
					}

					target.InsertComponent("KKR1" /* name */, ledgerYPositionNext /* position */, angle /* rotation */);
					// Same step parts when the next console is narrower, here built from the next
					// end.
					if (rightConsole == ConsoleType.Width40)
					{
						target.InsertComponent("KETR" /* name */, ledgerYPositionNext.Add(consoleGuardRailSize));
						Vector3dF guardRailPos = new Vector3dF(0, 0.4f, 0);
						guardRailPos = guardRailPos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
						target.InsertComponent(CONSOLE_GUARDRAIL_UPRIGHT, ledgerYPositionNext.Add(guardRailPos));
						Vector3dF ledgerPos = new Vector3dF(0, 0.4f, 0.5f);
						ledgerPos = ledgerPos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
						target.InsertComponent("KLC7" /* name */, ledgerYPositionNext.Add(ledgerPos) /* position */, ledgerXRotation /* rotation */);
						ledgerPos = new Vector3dF(0, 0.4f, 1f);
						ledgerPos = ledgerPos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
						target.InsertComponent("KLC7" /* name */, ledgerYPositionNext.Add(ledgerPos) /* position */, ledgerXRotation /* rotation */);
						Vector3dF pos = new Vector3dF(0, 0.7f, 0);
						pos = pos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
						target.InsertComponent("KEMB" /* name */, ledgerYPositionNext.Add(pos));
						guardRailPos = new Vector3dF(0, 0.7f, 0);
						guardRailPos = guardRailPos.RotateBy(ledgerYRotation, Vector3dF.ZAxis);
						target.InsertComponent(CONSOLE_GUARDRAIL_UPRIGHT, ledgerYPositionNext.Add(guardRailPos));
					}
					target.InsertComponent(Scaffolding.GetFullPartName("KMC", (decimal)boardLength) /* name */, ledgerYPosition.Add(consoleSize) /* position */, ledgerYRotation /* rotation */);
					// The second board 0.5 m out is what makes a 70 console two boards wide.
					target.InsertComponent(Scaffolding.GetFullPartName("KMC", (decimal)boardLength) /* name */, ledgerYPosition.Add(guardRailSize) /* position */, ledgerYRotation /* rotation */);
					break;
			}
		}

		/// <summary>
		/// Centres the wall on the scaffolding along X. For example, a 12 m frontage against a 10 m
		/// scaffolding gives x = -1, so the wall runs from -1 to 11; it sits at Y =
		/// DistanceFromWall, is 0.22 thick and is as tall as the frontage.
		/// </summary>
		protected void DrawFrontage()
		{
			float x = -(float)((frontage.Length.Meter - scaffolding.Length.Meter) / 2);
			if (scaffolding.ShowWall)
			{
				target.CreateWall(x, (float)scaffolding.DistanceFromWall.Meter, 0, (float)frontage.Length.Meter, 0.22f, (float)frontage.Height.Meter);
			}
		}

		/// <summary>
		/// Draws, past the right end of the scaffolding at mid-depth, a dimension from the ground
		/// to the first level and then, for each level, a tick and its label.
		/// </summary>
		private void DrawFrontAnnotations()
		{
			float x = (float)scaffolding.Length.Meter;
			float y = (float)(-scaffolding.Width.Meter / 2);
			decimal[] levels = scaffolding.Levels;

			target.AddDim(new Point3dF(x + 0.1f, y, 0), new Point3dF(x + 0.1f, y, (float)scaffolding.FirstLevelZ.Meter), new Point3dF(x + 0.5f, y, -0.25f), 2, FRONT_DIM_GROUND_FIRST_LEVEL_LAYER_NAME);
			foreach (decimal level in levels)
			{
				// Levels are relative to the first level, so FirstLevelZ is added to get the world
				// Z.
				float z = (float)(level + scaffolding.FirstLevelZ.Meter);
				target.AddLine(new Point3dF(x + 0.2f, y, z), new Point3dF(x + 0.9f, y, z), levelColor, FRONT_ANNOTATIONS_LAYER_NAME);
				// The "+ 0.#" format prints 2 as "+ 2" and 2.5 as "+ 2.5", using the current
				// culture's decimal separator.
				target.AddBillboardText(level.ToString("+ 0.#"), new Point3dF(x + 1.0f, y, z), AXIS_MARK_HEIGHT, levelColor, DrawTextFormat.VerticalCenter, FRONT_ANNOTATIONS_LAYER_NAME);
			}
		}

		/// <summary>
		/// Uses the defaults: a permanent rail is allowed and a KEMB is inserted.
		/// </summary>
		protected void DrawConsoleGuardRail(Point3dF pos, float rotation, float consoleWidth, bool flip)
		{
			DrawConsoleGuardRail(pos, rotation, consoleWidth, flip, true, true);
		}

		/// <summary>
		/// Always inserts the KEMB.
		/// </summary>
		protected void DrawConsoleGuardRail(Point3dF pos, float rotation, float consoleWidth, bool flip, bool allowPermanent)
		{
			DrawConsoleGuardRail(pos, rotation, consoleWidth, flip, allowPermanent, true);
		}

		/// <summary>
		/// Draws a console guardrail at the specified position.  The guardRail at the end of a console
		/// can be permanent or temporary, according to the <paramref name="allowPermanent"/> parameter.
		/// 
		/// The kemb (end console guardrail) is usually inserted when the console does not have the width of 
		/// the scaffolding.  However, if there is another console with the appropriate width on the same
		/// ledger, the kemb is ignored (set the parameter <paramref name="kemb"/> to false).  Permanent guardrails
		/// also include their own kemb.
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="rotation"></param>
		/// <param name="consoleWidth"></param>
		/// <param name="flip"></param>
		/// <param name="allowPermanent">Allow a permanent guardrail (true by default)</param>
		/// <param name="kemb">Insert a kemb before the guardrail</param>
		protected void DrawConsoleGuardRail(Point3dF pos, float rotation, float consoleWidth, bool flip, bool allowPermanent, bool kemb)
		{
			// pos is the inner corner of the console, and rotating local +Y by rotation points
			// outward along the console, so both offsets reach its outer end.
			Vector3dF kembPos = new Vector3dF(0, consoleWidth, 0).RotateBy(rotation, Vector3dF.ZAxis);
			Vector3dF guardRailPos = new Vector3dF(0, consoleWidth, 0).RotateBy(rotation, Vector3dF.ZAxis);

			if (kemb) target.InsertComponent("KEMB", pos.Add(kembPos));
			target.InsertComponent(CONSOLE_GUARDRAIL_UPRIGHT, pos.Add(guardRailPos));

			// A permanent rail is used only for 0.7 consoles; a 0.4 console falls back to ledgers
			// even when one is allowed. ApproximatelyEqual is used because the width is a float.
			if (allowPermanent && consoleWidth.ApproximatelyEqual(0.7f))
			{
				target.InsertComponent(
					Scaffolding.GetFullPartName("KGH", 0.7M) /* name */
					, (flip) ? pos : pos.Add(kembPos) /* position */
					, (float)(rotation + ((flip) ? +Math.PI / 2 : -Math.PI / 2)) /* rotation */);
			}
			else
			{
				// MetrixH ends facing frontage or street (rotation near 0 or π) get UC and L99P
				// parts at heights 0.55 and 1.05; every other case gets two KLC ledgers.
				if (scaffolding.Type == EquipmentTypeEnum.MetrixH && (((double)rotation).ApproximatelyEqual(0.0) || ((double)rotation).ApproximatelyEqual(Math.PI)))
				{
					// UC size: 0.5 for a 0.4 console and 0.75 otherwise, placed 0.45 or 0.725
					// along the console and 0.0483 to one side depending on flip.
					string ucName = Scaffolding.GetFullPartName("UC", consoleWidth.ApproximatelyEqual(0.4f) ? 0.5M : 0.75M);
					guardRailPos = new Vector3dF(flip ? 0.0483f : -0.0483f, consoleWidth.ApproximatelyEqual(0.4f) ? 0.45f : 0.725f, 0.55f);
					Vector3dF ledgerUCPos = guardRailPos.RotateBy(rotation, Vector3dF.ZAxis);
					target.InsertComponent(ucName /* name */, pos.Add(ledgerUCPos) /* position */, (float)(rotation - Math.PI / 2) /* rotation */);
					// Unflipped ends turn the L99P parts by π so that both ends face the same way.
					float rotationLedger = (flip) ? rotation : (float)(rotation + Math.PI);
					guardRailPos = new Vector3dF(0, consoleWidth, 0.55f);
					Vector3dF ledgerLPos = guardRailPos.RotateBy(rotation, Vector3dF.ZAxis);
					target.InsertComponent("L99P" /* name */, pos.Add(ledgerLPos) /* position */, rotationLedger /* rotation */);
					guardRailPos = new Vector3dF(0, 0, 0.55f);
					Vector3dF ledgerLPos2 = guardRailPos.RotateBy(rotation, Vector3dF.ZAxis);
					target.InsertComponent("L99P" /* name */, pos.Add(ledgerLPos2) /* position */, rotationLedger /* rotation */);
					guardRailPos = new Vector3dF(flip ? 0.0483f : -0.0483f, consoleWidth.ApproximatelyEqual(0.4f) ? 0.45f : 0.725f, 1.05f);
					ledgerUCPos = guardRailPos.RotateBy(rotation, Vector3dF.ZAxis);
					target.InsertComponent(ucName /* name */, pos.Add(ledgerUCPos) /* position */, (float)(rotation - Math.PI / 2) /* rotation */);
					// A rotation about Z keeps Z, so raising the rotated vector to 1.05 places the
					// upper part directly above the lower one.
					ledgerLPos.Z = 1.05f;
					target.InsertComponent("L99P" /* name */, pos.Add(ledgerLPos) /* position */, rotationLedger /* rotation */);
					ledgerLPos2.Z = 1.05f;
					target.InsertComponent("L99P" /* name */, pos.Add(ledgerLPos2) /* position */, rotationLedger /* rotation */);
					if (consoleWidth.ApproximatelyEqual(0.7f)) target.InsertComponent("KPI1", (flip) ? pos : pos.Add(kembPos), (flip) ? (float)(rotation + Math.PI / 2) : (float)(rotation - Math.PI / 2));
				}
				else
				{
					string klcName = Scaffolding.GetFullPartName("KLC", (decimal)consoleWidth);
					guardRailPos = new Vector3dF(0, consoleWidth, 0.5f);
					Vector3dF ledgerLPos = guardRailPos.RotateBy(rotation, Vector3dF.ZAxis);
					guardRailPos = new Vector3dF(0, consoleWidth, 1.0f);
					Vector3dF ledgerLPos2 = guardRailPos.RotateBy(rotation, Vector3dF.ZAxis);
					// Both ledgers use the same angle whatever the flip value.
					float angle = (float)(rotation - Math.PI / 2); //default

					target.InsertComponent(klcName /* name */, pos.Add(ledgerLPos) /* position */, angle /* rotation */);
					target.InsertComponent(klcName /* name */, pos.Add(ledgerLPos2) /* position */, angle /* rotation */);
					// KPI1 is added only for 0.7 consoles, at the same anchor and angle the
					// permanent rail would use.
					if (consoleWidth.ApproximatelyEqual(0.7f)) target.InsertComponent("KPI1", (flip) ? pos : pos.Add(kembPos), (flip) ? (float)(rotation + Math.PI / 2) : (float)(rotation - Math.PI / 2));
				}
			}
		}

		/// <summary>
		/// Adds the A and B axis marks for the frontage line and the street line at every level.
		/// For each bay side it adds depth dimensions, A and B marks below ground, a dimension from
		/// the ground to the first level, and the level labels on the street line.
		/// </summary>
		private void DrawSideAnnotations()
		{
			decimal[] levels = scaffolding.Levels;

			float width = (float)scaffolding.Width.Meter;
			foreach (decimal level in levels)
			{
				// Level 0 goes to the top view axis-mark layer; any other level gets its own
				// section layer, for example level 2 gives "Section sur le niveau + 2 -
				// Annotations".
				string annotationsLayer = (level == 0) ? TOP_AXIS_MARK_LAYER_NAME : string.Format(LEVEL_SECTION_LAYER_NAME, level);
				float z = (float)(level + scaffolding.FirstLevelZ.Meter);
				target.AddLine(new Point3dF(-0.35f, 0, z), new Point3dF(-0.55f, 0, z), axisMarkColor, annotationsLayer);
				target.AddBillboardText("A", new Point3dF(-0.75f, 0, z), AXIS_MARK_HEIGHT, axisMarkColor, DRAW_TEXT_FORMAT, annotationsLayer);
				target.AddLine(new Point3dF(-0.35f, -width, z), new Point3dF(-0.55f, -width, z), axisMarkColor, annotationsLayer);
				target.AddBillboardText("B", new Point3dF(-0.75f, -width, z), AXIS_MARK_HEIGHT, axisMarkColor, DRAW_TEXT_FORMAT, annotationsLayer);
			}

			float distanceFromWall = (float)scaffolding.DistanceFromWall.Meter;

			foreach (BaySide bs in scaffolding.BaysSides)
			{
				// The first bay side uses the left view layer; the others are numbered from 1, so
				// Index 2 goes to "Section sur la file 3 - Annotations".
				string layer = (bs.Index == 0) ? LEFT_ANNOTATIONS_LAYER_NAME : string.Format(BAY_SIDE_SECTION_LAYER_NAME, bs.Index + 1);
				float x = (float)bs.PointOn.X;
				if (bs.Index == 0)
				{
					// Only the first bay side measures the gap to the wall. Its text goes at the
					// midpoint, or at a fixed 0.5 when the gap is under 0.3: a gap of 0.2 gives
					// 0.5 and a gap of 0.6 gives 0.3.
					target.AddDim(new Point3dF(x, distanceFromWall, -0.05f), new Point3dF(x, 0, -0.05f), new Point3dF(x, (distanceFromWall < 0.3) ? 0.5f : (distanceFromWall / 2), -0.45f), 1, layer);
				}
				target.AddDim(new Point3dF(x, 0, -0.05f), new Point3dF(x, -width, -0.05f), new Point3dF(x, -(width / 2), -0.45f), 1, layer);

				target.AddLine(new Point3dF(x, 0f, -0.5f), new Point3dF(x, 0f, -0.95f), axisMarkColor, layer);
				target.AddBillboardText("A" /* text */, new Point3dF(x, 0, -0.95f) /* position */
					, AXIS_MARK_HEIGHT, axisMarkColor, DRAW_TEXT_FORMAT, layer);
				target.AddLine(new Point3dF(x, -width, -0.5f), new Point3dF(x, -width, -0.95f), axisMarkColor, layer);
				target.AddBillboardText("B" /* text */, new Point3dF(x, -width, -0.95f) /* position */
					, AXIS_MARK_HEIGHT, axisMarkColor, DRAW_TEXT_FORMAT, layer);

				float y = 0 - width;
				float ground = (float)scaffolding.FirstLevelZ.Meter;
				// Dimension on the street line from the ground up to the first level.
				target.AddDim(new Point3dF(x, y, 0), new Point3dF(x, y, ground), new Point3dF(x, y - 0.4f, -0.25f), 2, layer);
				foreach (decimal level in levels)
				{
					float z = (float)level + ground;
					target.AddLine(new Point3dF(x, y, z), new Point3dF(x, y - 0.7f, z), levelColor, layer);
					target.AddBillboardText(level.ToString("+ 0.#"), new Point3dF(x, y - 0.7f, z), AXIS_MARK_HEIGHT, levelColor, DRAW_TEXT_FORMAT, layer);
				}
			}
		}

		/// <summary>
		/// Draws one bay side at cumulative X = x. Its frontage and street uprights are stacked
		/// from FirstLevelZ upward, each part raising the next by a height taken from its name, so
		/// the order of the lists sets the positions. The method also adds the cross ledgers, the
		/// side number marks and the bay width dimensions.
		/// </summary>
		protected void DrawSide(BaySide baySide, float x)
		{
            float localX = x;
            float localY = 0f;
            Point3dF p = new Point3dF(localX, localY, (float)baySide.Scaffolding.FirstLevelZ.Meter);

			foreach (string component in baySide.UprightsFrontage)
			{
                float z = 0f;

				// KEMB takes no height. "KCHD*" must be tested before the StartsWith("KCH") case,
				// which it would also match. Names matching none of these are neither inserted nor
				// counted in height.
				if (component == "KEMB")
				{
					target.InsertComponent(component /* name */, p /* position */);
					z = 0;
				}
				else if (component == "KCHD*")
				{
					target.InsertComponent(component /* name */, p /* position */);
					z = 1.0f;
				}
				else if (component.StartsWith("KCH"))
				{
					target.InsertComponent(component /* name */, p /* position */);
					z = 2.0f;
				}
				else if (component.StartsWith("KPT") || component.StartsWith("KPM"))
				{
					target.InsertComponent(component /* name */, p /* position */);
					// KPT and KPM parts raise the stack by the dimension encoded in their name.
					z = (float)Scaffolding.GetDimensionFromPartName(component);
				}

				p = p.Add(new Vector3dF(0f, 0f, z));
			}
            
            localX = x;
            localY = (float)-baySide.Scaffolding.Width.Meter;
			p = new Point3dF(localX, localY, (float)baySide.Scaffolding.FirstLevelZ.Meter);

			foreach (string component in baySide.UprightsStreet)
			{
                float z = 0f;

				// On the street line "KCHD*" and "KCH4*" only raise the stack and are not
				// inserted.
				if (component == "KCHD*") z = 1.0f;

				else if (component == "KCH4*") z = 2.0f;
				else if (component == "KEMB")
				{
					target.InsertComponent(component /* name */, p /* position */);
					z = 0;
				}
				else if (component.StartsWith("KPT") || component.StartsWith("KPM"))
				{
					target.InsertComponent(component /* name */, p /* position */);
					z = (float)Scaffolding.GetDimensionFromPartName(component);
				}

				p = p.Add(new Vector3dF(0f, 0f, z));
			}

			// Insertion des lisses

			decimal[] ledgersHeights = baySide.GetLedgersHeights();
			// Cross ledgers span the full depth, so they use the scaffolding width and start on
			// the frontage line rotated -π/2; their heights are relative to the first level.
			string ledgerKlcName = Scaffolding.GetFullPartName("KLC", scaffolding.Width.Meter);

			foreach (decimal ledgerH in ledgersHeights)
			{
				float z = (float)ledgerH;

				target.InsertComponent(ledgerKlcName /* name */
					, new Point3dF(x /* X */, 0f /* Y */, (float)(scaffolding.FirstLevelZ.Meter + (decimal)z)) /* position */
					, -MathExtension.PI_DIV_2 /* rotation */);
			}

			// Bay side number (Index + 1) below ground at mid-depth, with a dimension to the next
			// side when a bay lies to the right.
			float axisMarkY = (float)-(scaffolding.Width.Meter / 2);
			target.AddLine(new Point3dF(x, axisMarkY, -0.6f), new Point3dF(x, axisMarkY, -0.8f), axisMarkColor, FRONT_ANNOTATIONS_LAYER_NAME);
			target.AddBillboardText((baySide.Index + 1).ToString(Thread.CurrentThread.CurrentCulture) /* text */
				, new Point3dF(x, axisMarkY, -1.0f) /* position */
				, AXIS_MARK_HEIGHT, axisMarkColor, DRAW_TEXT_FORMAT, FRONT_ANNOTATIONS_LAYER_NAME);
			if (baySide.RightBay != null)
			{
				target.AddDim(new Point3dF(x, axisMarkY, -0.1f), new Point3dF(x + (float)baySide.RightBay.Width.Meter, axisMarkY, -0.1f), new Point3dF(x + (float)baySide.RightBay.Width.Meter / 2, axisMarkY, -0.5f), 1, FRONT_ANNOTATIONS_LAYER_NAME);
			}

			// Despite its name, this holds a Y coordinate: 0.16 beyond the street line, with text
			// 0.5 further out and the mark line from 0.1 to 0.5 beyond the text. For width 0.73
			// these are -0.89, -1.39, and -1.49 to -1.89.
			float levelAnnotationsX = (float)-scaffolding.Width.Meter - 0.16f;
			float levelAnnotationsTextY = levelAnnotationsX - 0.5f;
			float levelAnnotationsCircleStartY = levelAnnotationsTextY - 0.1f;
			float levelAnnotationsCircleEndY = levelAnnotationsTextY - 0.5f;

			foreach (decimal level in scaffolding.Levels)
			{
				// At level 0 the mark and the dimension go to two separate top view layers; any
				// other level puts both in that level's section layer.
				string annotationsLayer = (level == 0) ? TOP_BAY_SIDE_MARK_LAYER_NAME : string.Format(LEVEL_SECTION_LAYER_NAME, level);
				string layer = (level == 0) ? TOP_ANNOTATIONS_LAYER_NAME : string.Format(LEVEL_SECTION_LAYER_NAME, level);
				float z = (float)(level + scaffolding.FirstLevelZ.Meter);
				if (baySide.RightBay != null)
				{
					target.AddDim(new Point3dF(x, levelAnnotationsX, z), new Point3dF(x + (float)baySide.RightBay.Width.Meter, levelAnnotationsX, z), new Point3dF(x + (float)baySide.RightBay.Width.Meter / 2, levelAnnotationsTextY, z), 1, layer);
				}
				target.AddLine(new Point3dF(x, levelAnnotationsCircleStartY, z), new Point3dF(x, levelAnnotationsCircleEndY, z), axisMarkColor, annotationsLayer);
				target.AddBillboardText((baySide.Index + 1).ToString(Thread.CurrentThread.CurrentCulture) /* text */
					, new Point3dF(x, levelAnnotationsCircleEndY, z) /* position */
					, AXIS_MARK_HEIGHT, axisMarkColor, DRAW_TEXT_FORMAT, annotationsLayer);
			}
		}

		/// <summary>
		/// Inserts the floor of the current cell according to its board type: two KMC boards, or a
		/// ladder deck at the left frontage corner or, rotated π, at the right street corner.
		/// Metrix100 adds one more KMC board to ladder cells, at offset -0.8 for a left ladder and
		/// -0.2 for a right one; any other board type inserts nothing.
		/// </summary>
		protected void InsertBoards()
		{
			Vector3dF offset = new Vector3dF();
			switch (cell.Board)
			{
				case BoardType.Standard:
					target.InsertComponent(Scaffolding.GetFullPartName("KMC", cell.Bay.Width.Meter), leftFrontage.Add(new Vector3dF(0, -0.2f, 0)));
					target.InsertComponent(Scaffolding.GetFullPartName("KMC", cell.Bay.Width.Meter), leftFrontage.Add(new Vector3dF(0, -0.5f, 0)));
					offset.Y = -0.8f;
					break;

				case BoardType.LadderLeft:
					string ladderPartName = Scaffolding.GetFullPartName("KPE", cell.Bay.Width.Meter);
					target.InsertComponent(ladderPartName /* name */
						, leftFrontage /* position */
						);
					// The resolved ladder name may begin with KPA, as tested here; those names and
					// KPE2 also get a KECH part at the same anchor.
					if (ladderPartName.StartsWith("KPA") || ladderPartName == "KPE2")
						target.InsertComponent("KECH" /* name */
							, leftFrontage /* position */
							);

					offset.Y = -0.8f;
					break;

				case BoardType.LadderRight:
					ladderPartName = Scaffolding.GetFullPartName("KPE", cell.Bay.Width.Meter);
					target.InsertComponent(ladderPartName /* name */
						, rightStreet /* position */
						, (float)Math.PI /* rotation */);

					if (ladderPartName.StartsWith("KPA") || ladderPartName == "KPE2")
						target.InsertComponent("KECH" /* name */
							, rightStreet /* position */
							, (float)Math.PI /* rotation */);

					offset.Y = -0.2f;
					break;
			}

			if (scaffolding.Type == EquipmentTypeEnum.Metrix100)
				if (cell.Board != BoardType.Standard)
					target.InsertComponent(Scaffolding.GetFullPartName("KMC", cell.Bay.Width.Meter), leftFrontage.Add(offset));
		}

		/// <summary>
		/// Permanent gives one KGH part of scaffolding width. Ledgers gives KGCE and KPI on
		/// MetrixH, or two KLC ledgers at 0.5 and 1.0 plus KPI otherwise. Any other type inserts
		/// nothing.
		/// </summary>
		protected void InsertSideGuardRail(Point3dF p, float rotation, GuardRailTypeEnum guardRailType)
		{
			if (guardRailType == GuardRailTypeEnum.Permanent)
			{
				target.InsertComponent(Scaffolding.GetFullPartName("KGH", scaffolding.Width.Meter) /* name */
					, p /* position */
					, rotation /* rotation */);
			}
			else if (guardRailType == GuardRailTypeEnum.Ledgers)
			{
				if (scaffolding.Type == EquipmentTypeEnum.MetrixH)
				{
					target.InsertComponent("KGCE" /* name */
						, p /* position */
						, rotation /* rotation */);
					target.InsertComponent(Scaffolding.GetFullPartName("KPI", scaffolding.Width.Meter) /* name */
						, p /* position */
						, rotation /* rotation */);
				}
				else
				{
					target.InsertComponent(Scaffolding.GetFullPartName("KLC", scaffolding.Width.Meter) /* name */
						, p.Add(new Vector3dF(0f, 0f, 0.5f)) /* position */
						, rotation /* rotation */);

					target.InsertComponent(Scaffolding.GetFullPartName("KLC", scaffolding.Width.Meter) /* name */
						, p.Add(new Vector3dF(0f, 0f, 1f)) /* position */
						, rotation /* rotation */);
					target.InsertComponent(Scaffolding.GetFullPartName("KPI", scaffolding.Width.Meter) /* name */
						, p /* position */
						, rotation /* rotation */);
				}
			}
		}

		/// <summary>
		/// Walks every cell of every bay and inserts everything attached to it. The ledgers of a
		/// bay are inserted only after all its cells. Once all bays are done, the bay sides are
		/// drawn at cumulative X, and the side annotations follow.
		/// </summary>
		protected void InsertItems()
		{
			foreach (Bay bay in scaffolding.Bays)
			{
				foreach (Cell c in bay.Cells.Values)
				{
					cell = c;
					Point3d p1, p2, p3, p4;

					// The corners map in order to left frontage, right frontage, left street and
					// right street; every helper below reads them from the fields.
					cell.GetCorners(out p1, out p2, out p3, out p4);
					leftFrontage = new Point3dF((float)p1.X, (float)p1.Y, (float)p1.Z);
					rightFrontage = new Point3dF((float)p2.X, (float)p2.Y, (float)p2.Z);
					leftStreet = new Point3dF((float)p3.X, (float)p3.Y, (float)p3.Z);
					rightStreet = new Point3dF((float)p4.X, (float)p4.Y, (float)p4.Z);

					// Bottom cells get sole boards and cylinders at their right column, and at
					// their left column only in the leftmost bay, so each column of uprights is
					// equipped once.
					if (cell.IsBottom)
					{
						if (cell.Bay.IsLeft)
						{
							DrawSoleBoards(leftFrontage.X);
							InsertCylinders(leftFrontage.X);
						}
						DrawSoleBoards(rightFrontage.X);
						InsertCylinders(rightFrontage.X);
					}

					if (cell.ConsoleFrontage != ConsoleType.None) DrawConsole(Side.Frontage);
					if (cell.ConsoleStreet != ConsoleType.None) DrawConsole(Side.Street);
					if (cell.ConsoleLeft != ConsoleType.None)
					{
						DrawConsole(Side.Left);

						float consoleWidth = (cell.ConsoleLeft == ConsoleType.Width40) ? 0.4f : 0.7f;
						// A permanent end rail is refused where a street console also reaches this
						// corner, and likewise for the frontage end below.
						bool allowPermanent = cell.ConsoleStreet == ConsoleType.None && cell.IsPermGuardRailAllowedForConsole(Side.Left);
						DrawConsoleGuardRail(leftStreet, MathExtension.PI_DIV_2, consoleWidth, false, allowPermanent);

						allowPermanent = cell.ConsoleFrontage == ConsoleType.None && cell.IsPermGuardRailAllowedForConsole(Side.Left);
						DrawConsoleGuardRail(leftFrontage, MathExtension.PI_DIV_2, consoleWidth, true, allowPermanent);
					}
					if (cell.ConsoleRight != ConsoleType.None)
					{
						DrawConsole(Side.Right);

						float consoleWidth = (cell.ConsoleRight == ConsoleType.Width40) ? 0.4f : 0.7f;
						bool allowPermanent = cell.ConsoleStreet == ConsoleType.None && cell.IsPermGuardRailAllowedForConsole(Side.Right);
						DrawConsoleGuardRail(rightStreet, -MathExtension.PI_DIV_2, consoleWidth, true, allowPermanent);

						allowPermanent = cell.ConsoleFrontage == ConsoleType.None && cell.IsPermGuardRailAllowedForConsole(Side.Right);
						DrawConsoleGuardRail(rightFrontage, -MathExtension.PI_DIV_2, consoleWidth, false, allowPermanent);
					}

					// Side guard rails are pushed outward along X past any side console, by 0.4 or
					// 0.7.
					float x = 0;

					if (cell.GuardRailLeft != GuardRailTypeEnum.None)
					{
						switch (cell.ConsoleLeft)
						{
							case ConsoleType.None:
								x = 0;
								break;

							case ConsoleType.Width40:
								x = -0.4f;
								break;

							case ConsoleType.Width70:
								x = -0.7f;
								break;
						}
						InsertSideGuardRail(leftFrontage.Add(new Vector3dF(x, 0f, 0f)), -MathExtension.PI_DIV_2, cell.GuardRailLeft);
					}

					if (cell.GuardRailRight != GuardRailTypeEnum.None)
					{
						switch (cell.ConsoleRight)
						{
							case ConsoleType.None:
								x = 0;
								break;

							case ConsoleType.Width40:
								x = 0.4f;
								break;

							case ConsoleType.Width70:
								x = 0.7f;
								break;
						}
						InsertSideGuardRail(rightStreet.Add(new Vector3dF(x, 0f, 0f)), MathExtension.PI_DIV_2, cell.GuardRailRight);
					}

					if (cell.GuardRailStreet != GuardRailTypeEnum.None)
					{
						float y = 0f;
						// Street guard parts move outward (-Y) past a street console; with no
						// console they stay on the street line.
						switch (cell.ConsoleStreet)
						{
							case ConsoleType.Width40:
								y = -0.4f;
								break;
							case ConsoleType.Width70:
								y = -0.7f;
								break;
						}
						// KGH is added only for Permanent rails, while KPI depends only on
						// NeedStreetFootCare, so any non-None rail type can receive it.
						if (cell.GuardRailStreet == GuardRailTypeEnum.Permanent)
							target.InsertComponent(Scaffolding.GetFullPartName("KGH", bay.Width.Meter) /* name */
								, leftStreet.Add(new Vector3dF(0f, y, 0f)) /* position */
								);
						if (cell.NeedStreetFootCare)
							target.InsertComponent(Scaffolding.GetFullPartName("KPI", bay.Width.Meter) /* name */
								, leftStreet.Add(new Vector3dF(0f, y, 0f)) /* position */
								);
					}

					if (cell.GuardRailFrontage != GuardRailTypeEnum.None)
					{
						float y = 0f;
						// The frontage mirror of the street block: the offset is +Y and the parts
						// are rotated π.
						switch (cell.ConsoleFrontage)
						{
							case ConsoleType.Width40:
								y = 0.4f;
								break;
							case ConsoleType.Width70:
								y = 0.7f;
								break;
						}
						if (cell.GuardRailFrontage == GuardRailTypeEnum.Permanent)
							target.InsertComponent(Scaffolding.GetFullPartName("KGH", bay.Width.Meter) /* name */
								, rightFrontage.Add(new Vector3dF(0f, y, 0f)) /* position */
								, (float)(Math.PI) /* rotation */
								);
						if (cell.NeedFrontageFootCare)
							target.InsertComponent(Scaffolding.GetFullPartName("KPI", bay.Width.Meter) /* name */ 
								, rightFrontage.Add(new Vector3dF(0f, y, 0f)) /* position */
								, (float)(Math.PI) /* rotation */
								);
					}

					InsertCrossBrace(cell, FsSide.Street);
					InsertCrossBrace(cell, FsSide.Frontage);
					InsertBoards();
					InsertTies(cell);
				}
				InsertLedgers(bay, FsSide.Street);
				InsertLedgers(bay, FsSide.Frontage);
			}

			// Each bay side sits at the summed widths of the bays to its left; for bays of 2.5 and
			// 3.0 the sides fall at 0, 2.5 and 5.5.
			float incX = 0;
			foreach (BaySide baySide in scaffolding.BaysSides)
			{
				DrawSide(baySide, incX);
				if (baySide.RightBay != null)
					incX += (float)baySide.RightBay.Width.Meter;
			}

			DrawSideAnnotations();
		}

		/// <summary>
		/// Places a KLC ledger of bay width at each ledger height of the bay on one face, pushed
		/// outward by the width of the console on the cell just below. Cells are looked up by their
		/// base height, first 0.5 below the ledger and then 1 below: a ledger at 2.5 checks the
		/// cell keyed 2.0 and then 1.5.
		/// </summary>
		protected void InsertLedgers(Bay bay, FsSide side)
		{
			foreach (decimal ld in bay.GetLedgers(side))
			{
				float z = (float)ld;
				Point3dF pos = new Point3dF((float)bay.Left, (side == FsSide.Frontage) ? 0 : (float)-scaffolding.Width.Meter, (float)(scaffolding.FirstLevelZ.Meter + (decimal)z));

				float ledgerCorrectionYPosition = 0;

				// Decimal keys compare by value, so 2.5f - 0.5f converted to decimal matches a key
				// of 2 or 2.0.
				if (bay.Cells.ContainsKey((decimal)(z - 0.5f)))
				{
					if ((side == FsSide.Frontage)
						? (bay.Cells[(decimal)(z - 0.5f)].ConsoleFrontage != ConsoleType.None)
						: (bay.Cells[(decimal)(z - 0.5f)].ConsoleStreet != ConsoleType.None))
						ledgerCorrectionYPosition = (side == FsSide.Frontage)
							? (bay.Cells[(decimal)(z - 0.5f)].ConsoleFrontage == ConsoleType.Width40)
								? 0.4f : 0.7f
							: (bay.Cells[(decimal)(z - 0.5f)].ConsoleStreet == ConsoleType.Width40)
								? 0.4f : 0.7f;
				}
				else if (bay.Cells.ContainsKey((decimal)(z - 1)))
				{
					if ((side == FsSide.Frontage)
						? (bay.Cells[(decimal)(z - 1f)].ConsoleFrontage != ConsoleType.None)
						: (bay.Cells[(decimal)(z - 1f)].ConsoleStreet != ConsoleType.None))
						ledgerCorrectionYPosition = (side == FsSide.Frontage)
							? (bay.Cells[(decimal)(z - 1)].ConsoleFrontage == ConsoleType.Width40)
								? 0.4f : 0.7f
							: (bay.Cells[(decimal)(z - 1)].ConsoleStreet == ConsoleType.Width40)
								? 0.4f : 0.7f;
				}

				// Street ledgers move toward -Y, away from the frontage.
				if (side == FsSide.Street) ledgerCorrectionYPosition = -ledgerCorrectionYPosition;

				pos = pos.Add(new Vector3dF(0, ledgerCorrectionYPosition, 0));
				target.InsertComponent(Scaffolding.GetFullPartName("KLC", bay.Width.Meter) /* name */
					, pos /* position */
					);
			}
		}

		/// <summary>
		/// Inserts the diagonal brace of one face of a cell according to what AcceptCrossBrace
		/// allows; any other result inserts nothing.
		/// </summary>
		protected void InsertCrossBrace(Cell c, FsSide side)
		{
			string bracePartName;
			AcceptCrossBraceEnum acceptCrossBraceType = c.AcceptCrossBrace(side);
			switch (acceptCrossBraceType)
			{
				case AcceptCrossBraceEnum.Kdv:
					bracePartName = Scaffolding.GetFullPartName("KDV", c.Bay.Width.Meter);
					// KDV braces start from the left corner, or from the right corner turned by π;
					// the "-M" name is used on the frontage for one direction and on the street
					// for the other.
					switch (((side == FsSide.Frontage) ? c.CrossBraceFrontage : c.CrossBraceStreet))
					{
						case CrossBraceType.LeftBottomToRightTop:
							target.InsertComponent((side == FsSide.Street) ? bracePartName : bracePartName + "-M" /* name */
								, (side == FsSide.Frontage) ? leftFrontage : leftStreet /* position */
								);
							break;

						case CrossBraceType.LeftTopToRightBottom:
							target.InsertComponent((side == FsSide.Street) ? bracePartName + "-M" : bracePartName /* name */
								, (side == FsSide.Frontage) ? rightFrontage : rightStreet /* position */
								, (float)Math.PI /* rotation */
								);
							break;
					}
					break;

				case AcceptCrossBraceEnum.Uc:
					// A UC brace needs a cell height; without one nothing is inserted.
					if (c.Height != null)
					{
						Length braceLengthUC = Scaffolding.GetCrossBraceLength(c.Bay.Width.Meter, c.Height.Value.Meter);
						bracePartName = Scaffolding.GetCrossBracePartName(braceLengthUC);
						// The brace is set 0.0483 away from the other face.
						float y = (side == FsSide.Frontage) ? 0.0483f : -0.0483f;

						// The brace rises over height - 0.1, which leaves 0.05 at each end.
						// Example: height 2.1 and brace length 2.5 give sin = 0.8, angle ≈ 0.927,
						// horizontal length 1.5, and in a 2.0 bay x = 0.25, which centres it.
						float angle = (float)Math.Asin((float)(c.Height.Value.Meter - 0.1M) / (float)braceLengthUC.Meter);
						float horizontalSize = (float)(braceLengthUC.Meter * (decimal)Math.Cos(angle));
						float x = (float)((c.Bay.Width.Meter - (decimal)horizontalSize) / 2);
						Point3dF pos = (side == FsSide.Frontage) ? leftFrontage : leftStreet;

						switch (((side == FsSide.Frontage) ? c.CrossBraceFrontage : c.CrossBraceStreet))
						{
							case CrossBraceType.LeftBottomToRightTop:
								pos = pos.Add(new Vector3dF(x, y, 0.05f));
								// Inserted at the origin so that the rotation about Y happens
								// around the brace's own end before the translation; with SlimDX
								// row vectors, the existing transform applies first, then the
								// rotation, then the move.
								ComponentOccurrence partOccurrence = target.InsertComponent(bracePartName /* name */, Point3dF.Origin);
								if (partOccurrence == null) break;
								partOccurrence.Transformation *= Matrix.RotationY(-angle) * Matrix.Translation(pos.ToVector3());
								break;

							case CrossBraceType.LeftTopToRightBottom:
								pos = pos.Add(new Vector3dF(x, y, (float)(c.Height.Value.Meter - 0.05M)));
								partOccurrence = target.InsertComponent(bracePartName /* name */, Point3dF.Origin /* position */);
								if (partOccurrence == null) break;
								// Starting at the top and turning by +angle makes the brace
								// descend across the bay.
								partOccurrence.Transformation *= Matrix.RotationY(-(-angle)) * Matrix.Translation(pos.ToVector3());
								break;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Places a cylinder on top of the sole board on the frontage line and on the street line,
		/// then raises the nut by the cylinder height.
		/// </summary>
		protected void InsertCylinders(float x)
		{
			float z = (float)scaffolding.SoleBoardHeight.Meter;
			string cylinderName = scaffolding.Cylinder.Name + "-WN";
			target.InsertComponent(cylinderName /* name */
				, new Point3dF(x /* X */, 0 /* Y */, z) /* position */);
			target.InsertComponent(cylinderName /* name */
				, new Point3dF(x /* X */, (float)-scaffolding.Width.Meter /* Y */, z) /* position */);
			z += (float)scaffolding.Cylinder.Height.Meter;
			target.InsertComponent("CYLINDER-NUT" /* name */
				, new Point3dF(x /* X */, 0 /* Y */, z) /* position */);
			target.InsertComponent("CYLINDER-NUT" /* name */
				, new Point3dF(x /* X */, (float)-scaffolding.Width.Meter /* Y */, z) /* position */);
		}

		/// <summary>
		/// AMX1 sole boards are placed at Z 0.08. Otherwise a 0.5 × 0.22 box, as tall as the sole
		/// board, is created once, and each call adds two occurrences centred at half height so
		/// that they rest on Z = 0. If the box cannot be created, nothing is drawn.
		/// </summary>
		protected void DrawSoleBoards(float x)
		{
			if (scaffolding.SoleBoardType == Scaffolding.SoleBoardTypes.AMX1)
			{
				target.InsertComponent("AMX1", new Point3dF(x, 0, 0.08f));
				target.InsertComponent("AMX1", new Point3dF(x, (float)-scaffolding.Width.Meter, 0.08f));
			}
			else //BOI
			{
				if (soleBoard == null)
					soleBoard = target.CreateBox(BrabeVexStrings.SoleBoard, 0.5f, 0.22f, (float)scaffolding.SoleBoardHeight.Meter,
						System.Drawing.Color.Yellow);
				if (soleBoard != null)
				{
					ComponentOccurrence occurrence = new ComponentOccurrence(soleBoard.ComponentDefinition);
					occurrence.Transformation = Matrix.Translation(x, 0, (float)(scaffolding.SoleBoardHeight.Meter / 2));
					soleBoard.ComponentDefinition.Occurrences.Add(occurrence);

					ComponentOccurrence occurrence2 = new ComponentOccurrence(soleBoard.ComponentDefinition);
					occurrence2.Transformation = Matrix.Translation(x, (float)-scaffolding.Width.Meter, (float)(scaffolding.SoleBoardHeight.Meter / 2));
					soleBoard.ComponentDefinition.Occurrences.Add(occurrence2);
				}
			}
		}

		/// <summary>
		/// For each Tube tie on a side, inserts the tie tube 0.036 short of the wall distance, APA2
		/// at the wall and L99P at the corner, all 0.1 below the corner height. An L99P on the
		/// street corner is added only when NeedStreetClamp is set. Tie types other than Tube
		/// insert nothing.
		/// </summary>
		protected void InsertTies(Cell c)
		{
			if (c.Scaffolding != null)
			{
				string tieTubePartName = c.Scaffolding.TieTubePartName;
				float y = (float)(scaffolding.DistanceFromWall.Meter - 0.036m);
				float y2 = (float)scaffolding.DistanceFromWall.Meter;
				Vector3dF pos;
				switch (c.LeftTie)
				{
					case Tie.Tube:
						// Left ties sit 0.05 inside the left corner along +X, right ties 0.05
						// inside the right one.
						float frontageRight = 0.05F;
						pos = new Vector3dF(frontageRight, y, -0.1f);
						target.InsertComponent(tieTubePartName, leftFrontage.Add(pos));
						pos = new Vector3dF(frontageRight, y2, -0.1f);
						target.InsertComponent("APA2", leftFrontage.Add(pos));
						pos = new Vector3dF(0, 0, -0.1f);
						target.InsertComponent("L99P", leftFrontage.Add(pos));
						if (scaffolding.NeedStreetClamp) target.InsertComponent("L99P", leftStreet.Add(pos));
						break;
				}

				switch (c.RightTie)
				{
					case Tie.Tube:
						float streetLeft = -0.05F;
						pos = new Vector3dF(streetLeft, y, -0.1f);
						target.InsertComponent(tieTubePartName, rightFrontage.Add(pos));
						pos = new Vector3dF(streetLeft, y2, -0.1f);
						target.InsertComponent("APA2", rightFrontage.Add(pos));
						pos = new Vector3dF(0, 0, -0.1f);
						target.InsertComponent("L99P", rightFrontage.Add(pos), (float)Math.PI);
						if (scaffolding.NeedStreetClamp) target.InsertComponent("L99P", rightStreet.Add(pos), (float)Math.PI);
						break;
				}
			}
		}

		/// <summary>
		/// Uses only the first scaffolding, so the project must contain at least one. The wall is
		/// drawn first, then all components and side annotations, then the front level annotations.
		/// </summary>
		public void RenderTo(RenderTarget t)
		{
			target = t;
			frontage = project.Scaffoldings[0].Frontage;
			scaffolding = project.Scaffoldings[0];
			DrawFrontage();
			InsertItems();
			DrawFrontAnnotations();
		}
	}
}
