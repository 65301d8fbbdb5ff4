/*
 * Tests the 3D side of the program: rendering the default scaffolding project into a display list,
 * reading the part model file format back, and picking cells with a ray from a viewport. It also
 * covers the camera's angles and moves, the box and angle helpers, and the text export. Each
 * instance owns a temporary folder for model files and a device made with a zero window handle.
 * WritePart puts one-triangle models into that folder under encoded part names, and Render renders
 * the project against the folder, so parts written beforehand can be found among the display
 * list's component definitions. Dispose frees the device and deletes the folder.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using BrabeVex.Geometry.Double;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem.IO;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.GraphicsSystem.SlimDX.IO;
using BrabeVex.RendererServices;
using SlimDX;
using Xunit;
using BoundingBox = SlimDX.BoundingBox;
using Device = BrabeVex.GraphicsSystem.SlimDX.Device;
using PresentParameters = SlimDX.Direct3D9.PresentParameters;

namespace BrabeVex.Tests
{
	public class GraphicsTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "BrabeVexGraphics" + Guid.NewGuid().ToString("N"));
		private readonly Project project = Project.CreateDefaultScaffolding();
		private readonly Device device = new Device(IntPtr.Zero, new PresentParameters(), false);

		public GraphicsTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			device.Dispose();
			Directory.Delete(folder, true);
		}

		private Scaffolding Scaffolding
		{
			// The default project holds its scaffolding at index 0.
			get { return project.Scaffoldings[0]; }
		}

		/// <summary>
		/// A one-triangle part running from the origin along +X for the given length.
		/// </summary>
		private string WritePart(string partName, float length)
		{
			var writer = new WptFileWriter();
			var normal = new Vector3dF(0, -1, 0);
			// Vertices at the origin, at (length, 0, 0) and at (0, 0, 0.05), all facing −Y, so the
			// model's extent along X is exactly length.
			writer.AddSmoothFace(new Point3dF(0, 0, 0), normal, new Point3dF(length, 0, 0), normal, new Point3dF(0, 0, 0.05f), normal, Color.Gray);
			// Encoded name plus .wpt; the same encoding keys the component definitions read in the
			// first test.
			string fileName = Path.Combine(folder, EncodeFileName.Encode(partName) + ".wpt");
			writer.Write(fileName);
			return fileName;
		}

		private DisplayList Render()
		{
			var displayList = new DisplayList(device);
			new ScaffoldingRenderer(project).RenderTo(new GraphicsSystemRenderTarget(displayList, folder));
			return displayList;
		}

		[Fact]
		public void RenderingTheDefaultProjectPlacesCataloguePartsAndAnnotationLayers()
		{
			float width = (float)Scaffolding.Width.Meter;
			string guardRailName = Scaffolding.GetFullPartName("KGH", Scaffolding.Width.Meter);
			// Only these two parts get models; the assertions look at just their definitions.
			WritePart("CYLINDER-NUT", 0.1f);
			WritePart(guardRailName, width);

			DisplayList displayList = Render();

			var nuts = displayList.ComponentsDefinitions[EncodeFileName.Encode("CYLINDER-NUT")].Occurrences;
			// Nuts sit at the sole board height plus the cylinder height.
			float nutZ = (float)(Scaffolding.SoleBoardHeight.Meter + Scaffolding.Cylinder.Height.Meter);
			var bayXs = Scaffolding.BaysSides.Select(bs => (float)bs.PointOn.X).ToList();
			// Two nuts per bay side, one at Y = 0 and one at Y = −width, as the loop checks.
			Assert.Equal(2 * Scaffolding.BaysSides.Count, nuts.Count);
			foreach (var nut in nuts)
			{
				// M41, M42 and M43 form the translation row of the matrix, that is where the
				// part's origin lands.
				Matrix m = nut.Transformation;
				// The 1e-4 tolerance absorbs the rounding of the double bay positions to float.
				Assert.Contains(bayXs, x => Math.Abs(x - m.M41) < 1e-4);
				Assert.True(Math.Abs(m.M42) < 1e-4 || Math.Abs(m.M42 + width) < 1e-4);
				Assert.Equal(nutZ, m.M43, 4);
			}

			// The end guard rails, turned by -pi/2 at the left end and +pi/2 at the right end, run
			// across the scaffolding between the frontage line and the street line.
			var guardRails = displayList.ComponentsDefinitions[EncodeFileName.Encode(guardRailName)].Occurrences;
			Assert.NotEmpty(guardRails);
			foreach (var guardRail in guardRails)
			{
				// Both ends of the modelled rail are transformed; equal X means the rail runs
				// along Y, and the Y range −width..0 means it spans the full depth whichever way
				// it was turned.
				Vector3 start = Vector3.TransformCoordinate(new Vector3(0, 0, 0), guardRail.Transformation);
				Vector3 end = Vector3.TransformCoordinate(new Vector3(width, 0, 0), guardRail.Transformation);
				Assert.Equal(start.X, end.X, 4);
				Assert.Equal(0f, Math.Max(start.Y, end.Y), 4);
				Assert.Equal(-width, Math.Min(start.Y, end.Y), 4);
			}

			// The drawing tests switch layers by these names.
			Assert.True(displayList.Layers.ContainsKey(ScaffoldingRenderer.FRONT_ANNOTATIONS_LAYER_NAME));
			Assert.True(displayList.Layers.ContainsKey(ScaffoldingRenderer.TOP_AXIS_MARK_LAYER_NAME));
			Assert.True(displayList.Layers.ContainsKey(ScaffoldingRenderer.LEFT_ANNOTATIONS_LAYER_NAME));
			Assert.True(displayList.Layers.ContainsKey(ScaffoldingRenderer.TOP_ANNOTATIONS_LAYER_NAME));
		}

		[Fact]
		public void WptFileLoadsBackWithItsBoxLinesAndOneMeshPerColour()
		{
			var writer = new WptFileWriter();
			var up = new Vector3dF(0, 0, 1);
			// Two smooth triangles in red and blue, a red line and a flat green triangle: three
			// face colours, hence three meshes, with the line kept apart.
			writer.AddSmoothFace(new Point3dF(1, 2, 3), up, new Point3dF(4, 2, 3), up, new Point3dF(1, 5, 3), up, Color.Red);
			writer.AddSmoothFace(new Point3dF(1, 2, 6), up, new Point3dF(4, 2, 6), up, new Point3dF(1, 5, 6), up, Color.Blue);
			writer.AddLine(new Point3dF(1, 2, 3), new Point3dF(1, 2, 6), Color.Red);
			writer.AddFace(new Point3dF(4, 5, 3), new Point3dF(4, 5, 6), new Point3dF(4, 2, 6), Color.Green);
			string fileName = Path.Combine(folder, "part.wpt");
			writer.Write(fileName);
			var displayList = new DisplayList(device);

			GraphicsSystem.SlimDX.ComponentDefinition definition = new WptFileSlimDxLoader().Load(fileName, displayList);

			// The box covers every vertex of the faces and the line: X 1..4, Y 2..5, Z 3..6.
			Assert.Equal(new Vector3(1, 2, 3), definition.BoundingBox.Minimum);
			Assert.Equal(new Vector3(4, 5, 6), definition.BoundingBox.Maximum);
			Assert.Equal(3, definition.Meshes.Count);
			Assert.Equal(new Vector3(1, 2, 6), definition.Lines.Single().end);
			// Loading also registers the definition in the display list under its name.
			Assert.Same(definition, displayList.ComponentsDefinitions[definition.Name]);
		}

		[Fact]
		public void BadWptFileThrowsAndRegistersNothing()
		{
			string fileName = WritePart("KEMB", 1f);
			byte[] bytes = File.ReadAllBytes(fileName);
			bytes[6 * 4 + 1 + 3] = 99; // the block type after a one-colour table
			File.WriteAllBytes(fileName, bytes);
			var displayList = new DisplayList(device);

			// An unknown block type must fail as invalid data.
			Assert.Throws<InvalidDataException>(() => new WptFileSlimDxLoader().Load(fileName, displayList));
			// With the byte restored, the file is cut by 5 bytes, so the reader runs out before
			// the data ends.
			bytes[6 * 4 + 1 + 3] = 4;
			File.WriteAllBytes(fileName, bytes.Take(bytes.Length - 5).ToArray());
			Assert.Throws<EndOfStreamException>(() => new WptFileSlimDxLoader().Load(fileName, displayList));
			// Neither failed load may leave a definition behind.
			Assert.Empty(displayList.ComponentsDefinitions);
		}

		[Fact]
		public void RayThroughTheCentreOfAZoomedExtentsFrontViewPicksTheMiddleCell()
		{
			DisplayList displayList = Render();
			var selection = new BoundingBoxSelection();
			foreach (Bay bay in Scaffolding.Bays)
			{
				foreach (Cell cell in bay.Cells.Values)
				{
					// One selection box per cell, the cell's double extents turned into a float
					// box, with the cell as its tag.
					Extents3d e = cell.Extents3D;
					selection.Items.Add(new BoundingBoxSelectionItem
					{
						BoundingBox = new BoundingBox(
							new Vector3((float)e.MinPoint.X, (float)e.MinPoint.Y, (float)e.MinPoint.Z),
							new Vector3((float)e.MaxPoint.X, (float)e.MaxPoint.Y, (float)e.MaxPoint.Z)),
						Tag = cell
					});
				}
			}
			var viewport = new GraphicsSystem.SlimDX.Viewport(800, 600) { DisplayList = displayList };
			viewport.Camera.FrontView();
			// After zoom extents, the ray through the centre pixel (400, 300) must hit the cell at
			// the middle of the model. That is bay Count / 2 with integer division (index 2 of 5
			// bays), on the level that holds the box's middle height.
			viewport.ZoomExtents();

			var picked = (Cell)selection.GetObject(viewport.MakeRay(new System.Drawing.Point(400, 300))).Tag;

			Assert.NotNull(picked);
			Assert.Equal(Scaffolding.Bays.Count / 2, picked.Bay.Index);
			Vector3 centre = (displayList.BoundingBox.Minimum + displayList.BoundingBox.Maximum) / 2;
			Assert.InRange(centre.Z, (float)picked.Extents3D.MinPoint.Z, (float)picked.Extents3D.MaxPoint.Z);

			// Zooming on a point keeps the same cell under it.
			var at = new System.Drawing.Point(250, 200);
			object before = selection.GetObject(viewport.MakeRay(at)).Tag;
			// Zooming ×3 on a pixel must keep the same world point under it, so the same cell is
			// picked.
			viewport.ZoomOn(at, viewport.Zoom * 3);
			Assert.Same(before, selection.GetObject(viewport.MakeRay(at)).Tag);
		}

		[Fact]
		public void CameraAnglesReadBackAndMovesKeepOrbitingTheTarget()
		{
			var camera = new Camera();
			// A pan on a freshly made camera is expected not to throw.
			camera.Pan(new Vector2(1, 1));

			camera.Target = new Vector3(1, 2, 3);
			// ComputePosition gives the offset from the target for a distance and two angles in
			// degrees; reading back must give 10, −60 and 30.
			camera.Position = camera.Target + camera.ComputePosition(10, -60, 30);
			Assert.Equal(10f, camera.Distance, 4);
			Assert.Equal(-60f, camera.AngleXY, 3);
			Assert.Equal(30f, camera.ElevationAngle, 3);
			// Changing only the horizontal angle must leave the elevation at 30.
			camera.AngleXY = 120;
			Assert.Equal(30f, camera.ElevationAngle, 3);

			camera.RightView();
			// Abs because yaws of 180° and −180° face the same way.
			Assert.Equal(180f, Math.Abs(camera.Yaw.Degrees), 3);
			camera.TopView();
			// A top view looks straight down: pitch −π/2.
			Assert.Equal(-Math.PI / 2, camera.Pitch.Radians, 4);

			// Orbiting after a move keeps the target and the distance, and panning still works.
			camera.FrontView();
			camera.Crab(new Vector3(0, 0, 2));
			camera.RotateX((float)Math.PI / 4);
			camera.RotateZ((float)Math.PI / 4);
			// The two rotations orbit the target, so the target stays where Crab moved it and the
			// distance stays 1.
			Assert.Equal(new Vector3(0, 0, 2), camera.Target);
			Assert.Equal(1f, camera.Distance, 4);
			camera.Pan(new Vector2(1, 1));
		}

		[Fact]
		public void TurnedOccurrenceBoxHoldsTheTurnedPart()
		{
			var definition = new GraphicsSystem.SlimDX.ComponentDefinition { BoundingBox = new BoundingBox(new Vector3(0, 0, 0), new Vector3(2, 1, 1)) };
			// A 2 × 1 × 1 box turned 45° about Z, with s = √0.5: corner (2, 0) goes to (2s, 2s),
			// (0, 1) to (−s, s) and (2, 1) to (s, 3s). The axis-aligned box around all corners
			// therefore runs from −s to 2s in X and from 0 to 3s in Y.
			var occurrence = new ComponentOccurrence(definition) { Transformation = Matrix.RotationZ((float)Math.PI / 4) };

			BoundingBox box = occurrence.BoundingBox;

			float s = (float)Math.Sqrt(0.5);
			Assert.Equal(-s, box.Minimum.X, 4);
			Assert.Equal(2 * s, box.Maximum.X, 4);
			Assert.Equal(0f, box.Minimum.Y, 4);
			Assert.Equal(3 * s, box.Maximum.Y, 4);
		}

		[Fact]
		public void ParallelVectorsMakeAnAngleOfZeroOrPi()
		{
			var v = new Vector3(0, 3, 3);
			// Exact equality: the results must be 0 and π, not just values close to them.
			Assert.Equal(0f, Extension.Angle(v, v));
			Assert.Equal((float)Math.PI, Extension.Angle(v, -v));
		}

		[Fact]
		public void TextExportWritesOneInvariantLinePerPart()
		{
			string fileName = Path.Combine(folder, "model.txt");
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// A culture with a decimal comma; the numbers must still be written invariantly, which
			// the parse below checks.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
			try
			{
				using (var target = new TextRenderTarget(fileName))
				{
					new ScaffoldingRenderer(project).RenderTo(target);
				}
			}
			finally
			{
				// Restored in finally so that later code on this thread keeps its culture.
				Thread.CurrentThread.CurrentCulture = culture;
			}

			// Each line splits into a part name and four numbers; field 3 holds the height
			// compared with nutZ.
			string[][] lines = File.ReadAllLines(fileName).Select(l => l.Split(';')).ToArray();
			Assert.All(lines, fields =>
			{
				Assert.Equal(5, fields.Length);
				Assert.All(fields.Skip(1), f => float.Parse(f, CultureInfo.InvariantCulture));
			});
			// Nut lines are found by the plain part name in field 0.
			var nuts = lines.Where(f => f[0] == "CYLINDER-NUT").ToList();
			Assert.Equal(2 * Scaffolding.BaysSides.Count, nuts.Count);
			float nutZ = (float)(Scaffolding.SoleBoardHeight.Meter + Scaffolding.Cylinder.Height.Meter);
			Assert.All(nuts, f => Assert.Equal(nutZ, float.Parse(f[3], CultureInfo.InvariantCulture), 4));
		}
	}
}
