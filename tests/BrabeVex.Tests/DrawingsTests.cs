/*
 * Checks that the drawing renderer turns the 3D display list of the default scaffolding project
 * into sheets. A bitmap of a view must stay inside its sheet rectangle, and its PDF must carry the
 * view's name. Layers the view switches off must be left out, and the paper size chosen in the
 * dialog must reach the PDF page. Each test instance writes one one-triangle catalogue model into
 * its own temporary folder, renders the project into a display list on a device made with a zero
 * window handle, then applies the south-west isometric view's layer states. Dispose frees the
 * device and deletes the folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrabeVex.DrawingServices;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem;
using BrabeVex.GraphicsSystem.IO;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.RendererServices;
using PdfSharpCore.Pdf;
using Xunit;
using Device = BrabeVex.GraphicsSystem.SlimDX.Device;
using PresentParameters = SlimDX.Direct3D9.PresentParameters;

namespace BrabeVex.Tests
{
	/// <summary>
	/// Drawings of the default project, read from the 3D display list as the drawing tabs do.
	/// </summary>
	public class DrawingsTests : IDisposable
	{
		/// <summary>
		/// A fresh GUID per instance keeps each test's folder apart, so the recursive delete in
		/// Dispose only touches this instance's files.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "BrabeVexDrawings" + Guid.NewGuid().ToString("N"));
		private readonly Project project = Project.CreateDefaultScaffolding();
		/// <summary>
		/// Made with a zero window handle and default present parameters, and disposed in Dispose.
		/// </summary>
		private readonly Device device = new Device(IntPtr.Zero, new PresentParameters(), false);
		private readonly DisplayList displayList;
		/// <summary>
		/// Target rectangle inside the 700×500 bitmap that Draw makes; the pixel checks treat
		/// everything outside it as background.
		/// </summary>
		private static readonly Rectangle sheet = new Rectangle(50, 50, 600, 400);

		public DrawingsTests()
		{
			Directory.CreateDirectory(folder);
			// One catalogue part with a model, so that mesh edges are drawn too.
			Scaffolding scaffolding = project.Scaffoldings[0];
			var writer = new WptFileWriter();
			var normal = new Vector3dF(0, -1, 0);
			// The triangle runs along +X for the scaffolding width and rises 0.05 at the origin,
			// so the model spans the width of the part it stands for.
			writer.AddSmoothFace(new Point3dF(0, 0, 0), normal, new Point3dF((float)scaffolding.Width.Meter, 0, 0), normal, new Point3dF(0, 0, 0.05f), normal, Color.Gray);
			// The file name is the encoded full part name plus .wpt, the same encoding under which
			// the rendered component definitions are keyed.
			writer.Write(Path.Combine(folder, EncodeFileName.Encode(Scaffolding.GetFullPartName("KLC", scaffolding.Width.Meter)) + ".wpt"));

			displayList = new DisplayList(device);
			// Rendering happens once per instance; the tests then only read this display list,
			// apart from the lines the layer test adds.
			new ScaffoldingRenderer(project).RenderTo(new GraphicsSystemRenderTarget(displayList, folder));
			View.CreateSWIsometric().ApplyLayersState(displayList);
		}

		public void Dispose()
		{
			device.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>The drawing in a 700×500 bitmap, the sheet fitted into <see cref="sheet"/>.</summary>
		private byte[] Draw(View view, out Bitmap bitmap)
		{
			bitmap = new Bitmap(700, 500, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// Magenta marks every pixel the renderer leaves untouched, which the front-view
				// test relies on outside the sheet.
				g.Clear(Color.Magenta);
				new DrawingRenderer(displayList, view, project).Draw(g, sheet);
			}
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, 700, 500), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			// Stride × height bytes; at 32 bits per pixel and 700 pixels per row, a row is 2800
			// bytes, so the whole image is 1,400,000.
			var bytes = new byte[data.Stride * data.Height];
			Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
			bitmap.UnlockBits(data);
			return bytes;
		}

		/// <summary>
		/// Overload for tests that compare only raw pixels; the bitmap is disposed before
		/// returning.
		/// </summary>
		private byte[] Draw(View view)
		{
			Bitmap bitmap;
			byte[] bytes = Draw(view, out bitmap);
			bitmap.Dispose();
			return bytes;
		}

		[Fact]
		public void FrontView_DrawsInsideTheSheetAndItsPdfNamesTheView()
		{
			View front = View.CreateFront();
			Bitmap bitmap;
			Draw(front, out bitmap);
			using (bitmap)
			{
				int dark = 0;
				// Every second pixel in both directions: 350 × 250 = 87,500 samples instead of
				// 350,000.
				for (int x = 0; x < bitmap.Width; x += 2)
				{
					for (int y = 0; y < bitmap.Height; y += 2)
					{
						Color c = bitmap.GetPixel(x, y);
						if (!sheet.Contains(x, y))
							Assert.Equal(Color.Magenta.ToArgb(), c.ToArgb());
						// Inside the frame, above the title block (10 mm margins, 12 mm block on 210 mm).
						else if (y > sheet.Top + 25 && y < sheet.Bottom - 50 && c.R < 128)
							dark++;
					}
				}
				// More than 20 dark samples inside the frame means something was drawn; the
				// message reports the count on failure.
				Assert.True(dark > 20, "drawn pixels: " + dark);
			}

			PdfDocument pdf = new DrawingRenderer(displayList, front, project).MakePDFDoc();
			// One view makes a one-page document.
			Assert.Equal(1, pdf.PageCount);
			string file = Path.Combine(folder, "front.pdf");
			pdf.Save(file);
			// The view's name must appear in the text read back from the saved file.
			Assert.Contains(front.LocalName, DocumentsTests.PdfText(file));
		}

		[Fact]
		public void LayerTurnedOffByTheView_IsNotDrawn_AndTheModelLayersAreKept()
		{
			View front = View.CreateFront();
			// Reference image taken before the extra layer and line exist.
			byte[] before = Draw(front);
			var hidden = new Layer();
			displayList.Layers.Add("Essai masqué", hidden);
			// A line that crosses the front view, on a layer the view turns off while drawing.
			displayList.AddLine(new SlimDX.Vector3(-50, 0, 0), new SlimDX.Vector3(50, 0, 30), Color.Black, hidden);

			// The picture must equal the reference, so the hidden layer's line left no pixel.
			Assert.True(before.SequenceEqual(Draw(front)));
			// The 3D window's layer states are put back after drawing.
			Assert.False(hidden.IsOff);
			// Still off, as the south-west isometric view in the constructor left it, after two
			// front-view drawings.
			Assert.True(displayList.Layers[ScaffoldingRenderer.TOP_ANNOTATIONS_LAYER_NAME].IsOff);

			// The same line on the front annotations layer must change the picture, which shows
			// the first comparison was not equal only because the line fell outside the sheet.
			displayList.AddLine(new SlimDX.Vector3(-50, 0, 0), new SlimDX.Vector3(50, 0, 30), Color.Black, displayList.Layers[ScaffoldingRenderer.FRONT_ANNOTATIONS_LAYER_NAME]);
			Assert.False(before.SequenceEqual(Draw(front)));
		}

		[Fact]
		public void ChooseDrawingsForm_A3_SetsThePaperSizeOfTheDrawings()
		{
			using (var form = new ChooseDrawingsForm(project))
			{
				form.Show();
				// The paper-size combo box is private, so reflection reaches it; its index is
				// taken as equal to the PaperSizes value.
				var paperSizes = (ComboBox)typeof(ChooseDrawingsForm).GetField("cbPaperSizes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				paperSizes.SelectedIndex = (int)PaperSizes.A3;
				// Closing with OK is what stores the choice in the project.
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			Assert.Equal(PaperSizes.A3, project.DrawingsPaperSize);

			// The dialog opens again on A3, and the drawing is an A3 landscape sheet.
			using (var form = new ChooseDrawingsForm(project))
			{
				// Reopened and closed without OK; the stored size must stay A3.
				form.Show();
				form.Close();
			}
			PdfDocument pdf = new DrawingRenderer(displayList, View.CreateFront(), project).MakePDFDoc();
			// 420 mm is the long side of A3, so the page is landscape; a precision of 0 rounds
			// both values to whole millimetres.
			Assert.Equal(420, pdf.Pages[0].Width.Millimeter, 0);
		}
	}
}
