/*
 * Produces a paper drawing of one view from the 3D display list. ReadDisplayList gathers
 * world-space segments (free lines, plus component lines and mesh edges repeated through each
 * occurrence's transformation) and text labels, clipped against the view's cut plane, and keeps
 * them until Invalidate3D. GetLayout projects them onto the view's right and up axes, takes their
 * bounding box and picks the largest standard scale that fits the drawing area. DrawSheet maps
 * everything to paper millimetres and adds the frame and title block through an ICanvas. Draw,
 * Print and MakePDFDoc each supply a GDI+ or PDFsharp canvas and run DrawSheet, which reads the
 * display list on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrabeVex.GraphicsSystem;
using BrabeVex.GraphicsSystem.SlimDX;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using SlimDX;
using SlimDX.Direct3D9;
using Line = BrabeVex.GraphicsSystem.SlimDX.Primitives.Line;
using ComponentDefinition = BrabeVex.GraphicsSystem.SlimDX.ComponentDefinition;
using ComponentOccurrence = BrabeVex.GraphicsSystem.SlimDX.ComponentOccurrence;
using Font = System.Drawing.Font;

namespace BrabeVex.DrawingServices
{
    /// <summary>
    /// Draws the plan of one view: the lines, mesh edges, dimensions and texts of the 3D display
    /// list on the layers the view turns on, projected orthographically along the view direction,
    /// scaled to fit the project's paper (landscape), in a frame with the view's name under it.
    /// Section views only show what lies behind their cut plane.
    /// </summary>
    public class DrawingRenderer
    {
        /// <summary>
        /// Paper layout in millimetres: the frame sits MARGIN inside the paper edge, and the title
        /// block takes the bottom TITLE_HEIGHT of the frame.
        /// </summary>
        private const float MARGIN = 10f;              // mm, paper edge to frame
        private const float TITLE_HEIGHT = 12f;        // mm, title block under the drawing
        private const float PEN_WIDTH = 0.2f;          // mm
        private const float MIN_TEXT_HEIGHT = 1.5f;    // mm
        /// <summary>A face turning more than this (about 30°) from its neighbour makes a visible edge.</summary>
        private const float SHARP_EDGE_COS = 0.866f;
        /// <summary>
        /// Scale denominators in ascending order; GetLayout takes the first one at which the model
        /// fits, so the order decides the result, and when none fits the last one, 5000, is used.
        /// </summary>
        private static readonly int[] scales = { 1, 2, 5, 10, 20, 25, 50, 75, 100, 125, 150, 200, 250, 300, 400, 500, 750, 1000, 1500, 2000, 2500, 5000 };

        private readonly DisplayList displayList;
        private readonly View view;
        private readonly Project project;

        private struct Segment
        {
            public Vector3 Start;
            public Vector3 End;
        }

        private struct Label
        {
            public Vector3 Position;
            public string Text;
            public float Height;
            public DrawTextFormat Format;
        }

        // Cached from the display list (world coordinates) until Invalidate3D.
        private List<Segment> segments;
        /// <summary>
        /// Null until ReadDisplayList fills both lists together, so a null segments list is the
        /// sign that the display list must be read.
        /// </summary>
        private List<Label> labels;

        public DrawingRenderer(DisplayList displayList, View view, Project project)
        {
            this.displayList = displayList;
            this.view = view;
            this.project = project;
        }

        /// <summary>
        /// Drops what was read from the display list; the next drawing reads it again.
        /// </summary>
        public void Invalidate3D()
        {
            // Clearing both lists makes the next GetLayout call ReadDisplayList again.
            segments = null;
            labels = null;
        }

        /// <summary>Paper size in mm, landscape.</summary>
        public SizeF PaperSize
        {
            // Any paper setting other than A3 gives the A4 landscape size.
            get { return project.DrawingsPaperSize == PaperSizes.A3 ? new SizeF(420f, 297f) : new SizeF(297f, 210f); }
        }

        #region Reading the display list

        private void ReadDisplayList()
        {
            segments = new List<Segment>();
            labels = new List<Label>();

            // The layers are shared with the 3D window: the view's state is applied while reading and
            // the previous state is put back afterwards.
            var previousStates = new Dictionary<Layer, bool>();
            // Every layer's IsOff flag is recorded before the view changes them; the finally block
            // puts each one back even if reading throws.
            foreach (Layer layer in displayList.Layers.Values)
                previousStates[layer] = layer.IsOff;
            view.ApplyLayersState(displayList);
            try
            {
                // Free lines are already in world coordinates and go straight to cut-plane
                // clipping.
                foreach (Line line in displayList.Lines)
                {
                    if (IsVisible(line.layer))
                        AddSegment(line.start, line.end);
                }

                // A definition's edges are found once in its own coordinates and then transformed
                // by each occurrence's matrix; clipping runs after the transform because the cut
                // plane is in world coordinates.
                foreach (ComponentDefinition definition in displayList.ComponentsDefinitions.Values)
                {
                    var edges = new List<Segment>();
                    foreach (Line line in definition.Lines)
                    {
                        if (IsVisible(line.layer))
                            edges.Add(new Segment { Start = line.start, End = line.end });
                    }
                    foreach (Mesh mesh in definition.Meshes)
                        AddMeshEdges(mesh, edges);

                    foreach (ComponentOccurrence occurrence in definition.Occurrences)
                    {
                        foreach (Segment edge in edges)
                        {
                            AddSegment(Vector3.TransformCoordinate(edge.Start, occurrence.Transformation),
                                Vector3.TransformCoordinate(edge.End, occurrence.Transformation));
                        }
                    }
                }

                // A text is kept or dropped whole: its layer must be visible, its string non-empty
                // and its anchor point behind the cut plane.
                foreach (BillboardText text in displayList.Texts)
                {
                    if (IsVisible(text.Layer) && !string.IsNullOrEmpty(text.TextString) && IsBehindCutPlane(text.Position))
                        labels.Add(new Label { Position = text.Position, Text = text.TextString, Height = text.Height, Format = text.Format });
                }
            }
            finally
            {
                foreach (KeyValuePair<Layer, bool> state in previousStates)
                    state.Key.IsOff = state.Value;
            }
        }

        private static bool IsVisible(Layer layer)
        {
            // A line or text without a layer counts as visible.
            return layer == null || !layer.IsOff;
        }

        /// <summary>
        /// Adds the edges that show in this view: borders, sharp edges and outlines (the two faces of
        /// the edge turn one towards and one away from the viewer).
        /// </summary>
        private void AddMeshEdges(Mesh mesh, List<Segment> edges)
        {
            // The offset of the Position element of stream 0 inside each vertex; without a
            // declaration it stays 0, and if several elements match, the last one wins.
            int positionOffset = 0;
            VertexElement[] declaration = mesh.GetDeclaration();
            if (declaration != null)
            {
                foreach (VertexElement element in declaration)
                {
                    if (element.Stream == 0 && element.Usage == DeclarationUsage.Position && element.Type != DeclarationType.Unused)
                        positionOffset = element.Offset;
                }
            }

            // Each position is read by seeking to i * BytesPerVertex + offset, which skips the
            // other vertex data; the buffer is unlocked in finally even if a read fails.
            var positions = new Vector3[mesh.VertexCount];
            DataStream vertices = mesh.LockVertexBuffer(LockFlags.ReadOnly);
            try
            {
                for (int i = 0; i < positions.Length; i++)
                {
                    vertices.Position = (long)i * mesh.BytesPerVertex + positionOffset;
                    positions[i] = vertices.Read<Vector3>();
                }
            }
            finally
            {
                mesh.UnlockVertexBuffer();
            }

            // 16-bit indices are masked with 0xFFFF so that values above 32767 do not turn
            // negative, for example a stored short of -1 gives index 65535.
            var indices = new int[mesh.FaceCount * 3];
            DataStream indexStream = mesh.LockIndexBuffer(LockFlags.ReadOnly);
            try
            {
                bool use32Bit = (mesh.CreationOptions & MeshFlags.Use32Bit) != 0;
                for (int i = 0; i < indices.Length; i++)
                    indices[i] = use32Bit ? indexStream.Read<int>() : indexStream.Read<short>() & 0xFFFF;
            }
            finally
            {
                mesh.UnlockIndexBuffer();
            }

            Vector3 direction = ViewDirection;
            // Edge (two welded corners) -> the normals of the faces that share it.
            var edgeFaces = new Dictionary<Tuple<PointKey, PointKey>, List<Vector3>>();
            var edgeEnds = new Dictionary<Tuple<PointKey, PointKey>, Segment>();
            // Each face's normal comes from the cross product of two of its sides; a face of zero
            // area is skipped, so it adds neither edges nor normals.
            for (int face = 0; face < mesh.FaceCount; face++)
            {
                Vector3 a = positions[indices[face * 3]];
                Vector3 b = positions[indices[face * 3 + 1]];
                Vector3 c = positions[indices[face * 3 + 2]];
                Vector3 normal = Vector3.Cross(b - a, c - a);
                if (normal.LengthSquared() == 0)
                    continue;
                normal.Normalize();
                AddFaceEdge(edgeFaces, edgeEnds, a, b, normal);
                AddFaceEdge(edgeFaces, edgeEnds, b, c, normal);
                AddFaceEdge(edgeFaces, edgeEnds, c, a, normal);
            }

            foreach (KeyValuePair<Tuple<PointKey, PointKey>, List<Vector3>> edge in edgeFaces)
            {
                List<Vector3> normals = edge.Value;
                // An edge with a single face is a border. Otherwise each normal is compared only
                // with the first: a dot product below 0.866 is a sharp edge, e.g. (0,0,1) against
                // (0,0.6,0.8) gives 0.8. Faces whose dot products with the view direction differ
                // in sign make an outline; an edge-on face gives sign 0, which also differs from a
                // front face.
                bool show = normals.Count == 1;
                for (int i = 1; i < normals.Count && !show; i++)
                {
                    if (Vector3.Dot(normals[0], normals[i]) < SHARP_EDGE_COS)
                        show = true;
                    else if (Math.Sign(Vector3.Dot(normals[0], direction)) != Math.Sign(Vector3.Dot(normals[i], direction)))
                        show = true;
                }
                if (show)
                    edges.Add(edgeEnds[edge.Key]);
            }
        }

        private static void AddFaceEdge(Dictionary<Tuple<PointKey, PointKey>, List<Vector3>> edgeFaces,
            Dictionary<Tuple<PointKey, PointKey>, Segment> edgeEnds, Vector3 a, Vector3 b, Vector3 normal)
        {
            PointKey ka = new PointKey(a), kb = new PointKey(b);
            // The two corners are ordered, so the neighbouring faces, which run along a shared
            // edge in opposite directions, build the same key.
            var key = ka.CompareTo(kb) <= 0 ? Tuple.Create(ka, kb) : Tuple.Create(kb, ka);
            List<Vector3> normals;
            if (!edgeFaces.TryGetValue(key, out normals))
            {
                normals = new List<Vector3>();
                edgeFaces.Add(key, normals);
                edgeEnds.Add(key, new Segment { Start = a, End = b });
            }
            normals.Add(normal);
        }

        /// <summary>A corner rounded to 0.1 mm, so that the corners shared by two faces meet.</summary>
        private struct PointKey : IComparable<PointKey>
        {
            private readonly long x, y, z;

            public PointKey(Vector3 v)
            {
                // Coordinates are scaled by 10000 and rounded, so 1.23456 becomes 12346; corners
                // closer than that rounding step share a key.
                x = (long)Math.Round(v.X * 10000.0);
                y = (long)Math.Round(v.Y * 10000.0);
                z = (long)Math.Round(v.Z * 10000.0);
            }

            public int CompareTo(PointKey other)
            {
                // Orders by x, then y, then z; this order is only used to arrange the two ends of
                // an edge key.
                int result = x.CompareTo(other.x);
                if (result == 0) result = y.CompareTo(other.y);
                if (result == 0) result = z.CompareTo(other.z);
                return result;
            }
        }

        /// <summary>
        /// Keeps the part of the segment behind the cut plane of a section view (all of it for the
        /// other views).
        /// </summary>
        private void AddSegment(Vector3 start, Vector3 end)
        {
            Vector3 planePoint, planeNormal;
            if (GetCutPlane(out planePoint, out planeNormal))
            {
                // ds and de are signed distances to the plane, negative in front of it. With ds =
                // -1 and de = 3, the factor is -1 / (-1 - 3) = 0.25, so the start moves a quarter
                // of the way to the end, onto the plane. A segment with both ends in front is
                // dropped, and the de < 0 case is the mirror image.
                float ds = Vector3.Dot(start - planePoint, planeNormal);
                float de = Vector3.Dot(end - planePoint, planeNormal);
                if (ds < 0 && de < 0)
                    return;
                if (ds < 0)
                    start = start + (end - start) * (ds / (ds - de));
                else if (de < 0)
                    end = end + (start - end) * (de / (de - ds));
            }
            segments.Add(new Segment { Start = start, End = end });
        }

        private bool IsBehindCutPlane(Vector3 point)
        {
            Vector3 planePoint, planeNormal;
            // A point lying exactly on the plane counts as behind it and is kept.
            return !GetCutPlane(out planePoint, out planeNormal) || Vector3.Dot(point - planePoint, planeNormal) >= 0;
        }

        /// <summary>
        /// Bay side sections cut just before their upright line; level sections 1 m above their
        /// floor. The normal points along the view, towards what stays visible.
        /// </summary>
        private bool GetCutPlane(out Vector3 planePoint, out Vector3 planeNormal)
        {
            // The normal is the view direction, so "behind" means further along the direction the
            // view looks.
            planeNormal = ViewDirection;
            planePoint = Vector3.Zero;
            // Only the first scaffolding's bay sides are used, and a bay side index takes
            // precedence over a level when both are set.
            if (view.BaySideIndex >= 0 && project.Scaffoldings.Count > 0
                && view.BaySideIndex < project.Scaffoldings[0].BaysSides.Count)
            {
                double x = project.Scaffoldings[0].BaysSides[view.BaySideIndex].PointOn.X;
                // The plane goes through the bay side's x, moved 0.05 back against the view
                // direction, so it sits just in front of that side.
                planePoint = new Vector3((float)x, 0, 0) - planeNormal * 0.05f;
                return true;
            }
            if (view.Level >= 0)
            {
                planePoint = new Vector3(0, 0, (float)view.LevelZ + 1f);
                return true;
            }
            // Without a cut plane, AddSegment keeps every segment whole and IsBehindCutPlane keeps
            // every text.
            return false;
        }

        #endregion

        #region Projection and layout

        private Vector3 ViewDirection
        {
            get { return Vector3.Normalize(new Vector3((float)view.Direction.X, (float)view.Direction.Y, (float)view.Direction.Z)); }
        }

        /// <summary>Screen axes of the view: right and up, both across the view direction.</summary>
        private void GetAxes(out Vector3 right, out Vector3 up)
        {
            Vector3 direction = ViewDirection;
            Vector3 viewUp = new Vector3((float)view.Up.X, (float)view.Up.Y, (float)view.Up.Z);
            // Up is recomputed from right and the direction, so the two axes are perpendicular
            // even if view.Up is not exactly across the view direction.
            right = Vector3.Normalize(Vector3.Cross(direction, viewUp));
            up = Vector3.Normalize(Vector3.Cross(right, direction));
        }

        /// <summary>
        /// Paper layout: the drawing area inside the frame, the scale (1:scaleDenominator) and the
        /// point of the drawing area where the centre of the model goes.
        /// </summary>
        private void GetLayout(out RectangleF area, out int scaleDenominator, out PointF modelCentre)
        {
            // The display list is read here on first use, and again after Invalidate3D.
            if (segments == null)
                ReadDisplayList();

            SizeF paper = PaperSize;
            // The drawing area lies 5 mm inside the frame and above the title block; for A4 it
            // starts at (15, 15) and is 267 by 168 mm.
            area = new RectangleF(MARGIN + 5f, MARGIN + 5f, paper.Width - 2 * MARGIN - 10f, paper.Height - 2 * MARGIN - TITLE_HEIGHT - 10f);

            Vector3 right, up;
            GetAxes(out right, out up);
            // The box covers segment ends and label anchor points only; the extent of the texts
            // themselves is not included.
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (Segment segment in segments)
            {
                foreach (Vector3 p in new[] { segment.Start, segment.End })
                {
                    float x = Vector3.Dot(p, right), y = Vector3.Dot(p, up);
                    minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                    minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
                }
            }
            foreach (Label label in labels)
            {
                float x = Vector3.Dot(label.Position, right), y = Vector3.Dot(label.Position, up);
                minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
            }
            if (minX > maxX)
            {
                // With nothing read, the box collapses to the origin, so modelCentre is (0, 0).
                minX = maxX = minY = maxY = 0;
            }
            modelCentre = new PointF((minX + maxX) / 2, (minY + maxY) / 2);

            // The largest usual scale at which the model fits the area.
            float width = Math.Max(maxX - minX, 0.001f), height = Math.Max(maxY - minY, 0.001f);
            // fit is the largest number of paper millimetres allowed per model unit. For a 267 by
            // 168 area and a 20 by 8 model, fit = min(13.35, 21) = 13.35; 1:50 would need 20, and
            // 1:75 needs 13.33, so 1:75 is chosen.
            float fit = Math.Min(area.Width / width, area.Height / height); // mm per metre
            scaleDenominator = scales[scales.Length - 1];
            foreach (int scale in scales)
            {
                if (1000f / scale <= fit)
                {
                    scaleDenominator = scale;
                    break;
                }
            }
        }

        /// <summary>Draws the whole sheet in paper millimetres.</summary>
        private void DrawSheet(ICanvas canvas)
        {
            RectangleF area;
            int scaleDenominator;
            PointF modelCentre;
            GetLayout(out area, out scaleDenominator, out modelCentre);
            float mmPerMetre = 1000f / scaleDenominator;
            Vector3 right, up;
            GetAxes(out right, out up);
            PointF areaCentre = new PointF(area.X + area.Width / 2, area.Y + area.Height / 2);

            // The model centre lands on the area centre; the up coordinate is subtracted because
            // paper y grows downwards.
            Func<Vector3, PointF> toPaper = p => new PointF(
                areaCentre.X + (Vector3.Dot(p, right) - modelCentre.X) * mmPerMetre,
                areaCentre.Y - (Vector3.Dot(p, up) - modelCentre.Y) * mmPerMetre);

            foreach (Segment segment in segments)
            {
                PointF a = toPaper(segment.Start), b = toPaper(segment.End);
                canvas.Line(a.X, a.Y, b.X, b.Y, PEN_WIDTH);
            }

            foreach (Label label in labels)
            {
                PointF p = toPaper(label.Position);
                // Text heights follow the scale but never go below 1.5 mm.
                canvas.Text(label.Text, p.X, p.Y, Math.Max(MIN_TEXT_HEIGHT, label.Height * mmPerMetre), label.Format);
            }

            // Frame and title block
            SizeF paper = PaperSize;
            float frameBottom = paper.Height - MARGIN;
            // The frame is drawn at MARGIN from each paper edge, and the title block line sits
            // TITLE_HEIGHT above its bottom.
            canvas.Line(MARGIN, MARGIN, paper.Width - MARGIN, MARGIN, 0.5f);
            canvas.Line(paper.Width - MARGIN, MARGIN, paper.Width - MARGIN, frameBottom, 0.5f);
            canvas.Line(paper.Width - MARGIN, frameBottom, MARGIN, frameBottom, 0.5f);
            canvas.Line(MARGIN, frameBottom, MARGIN, MARGIN, 0.5f);
            float titleTop = frameBottom - TITLE_HEIGHT;
            canvas.Line(MARGIN, titleTop, paper.Width - MARGIN, titleTop, 0.35f);
            float titleMiddle = titleTop + TITLE_HEIGHT / 2;
            // View name centred, project name at the left and scale at the right, all on the title
            // block's middle line.
            canvas.Text(view.LocalName, paper.Width / 2, titleMiddle, 5f, DrawTextFormat.Center | DrawTextFormat.VerticalCenter);
            canvas.Text(project.Name ?? "", MARGIN + 3f, titleMiddle, 3.5f, DrawTextFormat.Left | DrawTextFormat.VerticalCenter);
            canvas.Text("Échelle 1:" + scaleDenominator, paper.Width - MARGIN - 3f, titleMiddle, 3.5f, DrawTextFormat.Right | DrawTextFormat.VerticalCenter);
        }

        #endregion

        #region Output

        /// <summary>
        /// Draws the sheet on a Graphics, fitted and centred in the given rectangle (in the units of
        /// the Graphics), on white paper.
        /// </summary>
        public void Draw(Graphics graphics, RectangleF bounds)
        {
            SizeF paper = PaperSize;
            // One factor for both axes keeps the paper's proportions. In a 600 by 600 box, A4
            // gives min(2.02, 2.86) = 2.02, so the sheet is about 600 by 424 with 88 left above
            // and below.
            float scale = Math.Min(bounds.Width / paper.Width, bounds.Height / paper.Height);
            // The Graphics state is saved and restored in finally, so the caller's transform and
            // smoothing mode come back unchanged.
            GraphicsState state = graphics.Save();
            try
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.TranslateTransform(bounds.X + (bounds.Width - paper.Width * scale) / 2, bounds.Y + (bounds.Height - paper.Height * scale) / 2);
                graphics.ScaleTransform(scale, scale);
                graphics.FillRectangle(Brushes.White, 0, 0, paper.Width, paper.Height);
                DrawSheet(new GdiCanvas(graphics));
            }
            finally
            {
                graphics.Restore(state);
            }
        }

        /// <summary>
        /// Prints the sheet on one landscape page of the printer chosen in the dialog.
        /// </summary>
        public void Print(PrintDialog printDialog)
        {
            using (var printDocument = new PrintDocument { PrinterSettings = printDialog.PrinterSettings, DocumentName = view.LocalName })
            {
                printDocument.DefaultPageSettings.Landscape = true;
                // Looks for the printer's own paper entry of the project's kind; if the printer
                // lists none, the default page size is kept.
                PaperKind kind = project.DrawingsPaperSize == PaperSizes.A3 ? PaperKind.A3 : PaperKind.A4;
                foreach (System.Drawing.Printing.PaperSize paperSize in printDialog.PrinterSettings.PaperSizes)
                {
                    if (paperSize.Kind == kind)
                    {
                        printDocument.DefaultPageSettings.PaperSize = paperSize;
                        break;
                    }
                }
                printDocument.PrintPage += (sender, e) =>
                {
                    // The Graphics origin is the printable area's corner; the sheet starts at the page corner.
                    Draw(e.Graphics, new RectangleF(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY, e.PageBounds.Width, e.PageBounds.Height));
                    // The sheet always fits on one page.
                    e.HasMorePages = false;
                };
                printDialog.Document = printDocument;
                printDocument.Print();
            }
        }

        /// <summary>
        /// Makes a PDF document of one page holding the sheet.
        /// </summary>
        public PdfDocument MakePDFDoc()
        {
            SizeF paper = PaperSize;
            var document = new PdfDocument();
            document.Info.Title = view.LocalName;
            PdfPage page = document.AddPage();
            // The page is set to the paper size and the XGraphics works in millimetres, so
            // DrawSheet's coordinates apply unchanged.
            page.Width = XUnit.FromMillimeter(paper.Width);
            page.Height = XUnit.FromMillimeter(paper.Height);
            using (XGraphics gfx = XGraphics.FromPdfPage(page, XGraphicsUnit.Millimeter))
            {
                DrawSheet(new PdfCanvas(gfx));
            }
            return document;
        }

        #endregion

        #region Canvases (paper millimetres)

        /// <summary>
        /// Coordinates are paper millimetres with y growing downwards; line widths and text heights
        /// are also in millimetres.
        /// </summary>
        private interface ICanvas
        {
            void Line(float x1, float y1, float x2, float y2, float width);
            void Text(string text, float x, float y, float height, DrawTextFormat format);
        }

        private static StringFormat GetStringFormat(DrawTextFormat format)
        {
            // Center takes precedence over Right, and VerticalCenter over Bottom; with no flag the
            // text starts at the point on its left and top.
            return new StringFormat
            {
                Alignment = (format & DrawTextFormat.Center) != 0 ? StringAlignment.Center
                    : (format & DrawTextFormat.Right) != 0 ? StringAlignment.Far : StringAlignment.Near,
                LineAlignment = (format & DrawTextFormat.VerticalCenter) != 0 ? StringAlignment.Center
                    : (format & DrawTextFormat.Bottom) != 0 ? StringAlignment.Far : StringAlignment.Near
            };
        }

        private sealed class GdiCanvas : ICanvas
        {
            private readonly Graphics graphics;

            public GdiCanvas(Graphics graphics)
            {
                this.graphics = graphics;
            }

            public void Line(float x1, float y1, float x2, float y2, float width)
            {
                // The pen width is in world units, which Draw's scale transform makes millimetres.
                using (var pen = new Pen(Color.Black, width))
                    graphics.DrawLine(pen, x1, y1, x2, y2);
            }

            public void Text(string text, float x, float y, float height, DrawTextFormat format)
            {
                // GraphicsUnit.World makes the font height follow the same transform as the lines.
                using (var font = new Font("Arial", height, GraphicsUnit.World))
                using (StringFormat stringFormat = GetStringFormat(format))
                    graphics.DrawString(text, font, Brushes.Black, x, y, stringFormat);
            }
        }

        private sealed class PdfCanvas : ICanvas
        {
            private readonly XGraphics gfx;

            public PdfCanvas(XGraphics gfx)
            {
                this.gfx = gfx;
            }

            public void Line(float x1, float y1, float x2, float y2, float width)
            {
                gfx.DrawLine(new XPen(XColors.Black, width), x1, y1, x2, y2);
            }

            public void Text(string text, float x, float y, float height, DrawTextFormat format)
            {
                // XFont sizes are in points whatever the page unit; 1 mm = 72 / 25.4 pt.
                var font = new XFont("Arial", height * 72f / 25.4f, XFontStyle.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                // The text is measured and its box is placed by hand with the same rules as
                // GetStringFormat, then drawn from the top left; a 40 mm wide centred text at x =
                // 148.5 starts at 128.5.
                XSize size = gfx.MeasureString(text, font);
                double left = (format & DrawTextFormat.Center) != 0 ? x - size.Width / 2
                    : (format & DrawTextFormat.Right) != 0 ? x - size.Width : x;
                double top = (format & DrawTextFormat.VerticalCenter) != 0 ? y - size.Height / 2
                    : (format & DrawTextFormat.Bottom) != 0 ? y - size.Height : y;
                gfx.DrawString(text, font, XBrushes.Black, new XRect(left, top, size.Width, size.Height), XStringFormats.TopLeft);
            }
        }

        #endregion
    }
}
