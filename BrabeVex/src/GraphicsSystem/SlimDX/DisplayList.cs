/*
 * Collects loose lines, points grouped by size, billboard texts and named component definitions,
 * and renders them with Direct3D 9. Visible loose lines, then each definition's lines, then points
 * are packed into one PositionColor vertex buffer. Add and remove calls discard that buffer, and
 * DrawScene rebuilds it when it is null. Draw first creates the text and transfer textures, then
 * runs DrawScene between BeginScene and EndScene: lines, points, texts and transfers are drawn
 * with lighting off, and components are drawn last. Layer visibility is read both when the buffer
 * is built and when draw counts are taken, so InvalidateBuffers must follow any change to a
 * layer's visibility.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using SlimDX;
using SlimDX.Direct3D9;

using BrabeVex.GraphicsSystem.SlimDX.Primitives;
using Line = BrabeVex.GraphicsSystem.SlimDX.Primitives.Line;
using Point = BrabeVex.GraphicsSystem.SlimDX.Primitives.Point;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    public class DisplayList : IDisposable
    {
        /// <summary>
        /// Tolerance for comparing a point-size key with the size cached in the render-state
        /// manager, so that equal sizes skip a redundant SetRenderState.
        /// </summary>
        private const float EPSILON = 0.000001F;
    
        public Dictionary<String, ComponentDefinition> ComponentsDefinitions { get; } = new Dictionary<String, ComponentDefinition>();

        public bool ShowTextures { get; set; } = true;

        /// <summary>
        /// Vertex index where component lines begin in the shared buffer, equal to twice the number
        /// of visible loose lines. GeneratePositionColoredVertexBuffer sets it and DrawComponents
        /// reads it.
        /// </summary>
        private int componentsLinesStartIndex = 0;
        private readonly List<Line> lines = new List<Line>();

        private readonly List<Mesh> meshes = new List<Mesh>();

        /// <summary>
        /// Vertex index where points begin: two vertices for each visible loose or component line.
        /// DrawPoints starts from here.
        /// </summary>
        private int pointsStartIndex = 0;
        /// <summary>
        /// Points are keyed by size so that each group can be drawn under one PointSize render
        /// state.
        /// </summary>
        private readonly Dictionary<float, List<Point>> points = new Dictionary<float, List<Point>>();

        private readonly List<BillboardText> texts = new List<BillboardText>();

        /// <summary>
        /// Shared vertex buffer for lines and points. Null means it must be rebuilt on the next
        /// DrawScene, or that nothing visible was left to put in it.
        /// </summary>
        private VertexBuffer positionColoredVertexBuffer = null;

        public LayerDictionary Layers { get; } = new LayerDictionary();
        public IList<Line> Lines => lines.AsReadOnly();
        public IList<BillboardText> Texts => texts.AsReadOnly();
        public DisplayList(Device device)
        {
            this.Device = device;

            Layers.DisplayList = this;
        }

        public Device Device { get; }

        public BoundingBox BoundingBox { get; set; }

        #region IDisposable Membres

        /// <summary>
        /// Releases the vertex buffer, the meshes and the component definitions, and empties the
        /// line, point, text, mesh and definition collections; Layers and BoundingBox are kept. The
        /// object stays usable afterwards: items can be added again and the buffer is rebuilt on
        /// the next draw.
        /// </summary>
        public void Dispose()
        {
            if (positionColoredVertexBuffer != null)
            {
                positionColoredVertexBuffer.Dispose();
                positionColoredVertexBuffer = null;
            }

            foreach (Mesh m in meshes)
                m.Dispose();
            meshes.Clear();

            foreach (ComponentDefinition cd in ComponentsDefinitions.Values)
            {
                cd.Dispose();
            }
            ComponentsDefinitions.Clear();

            lines.Clear();
            points.Clear();
            texts.Clear();
        }

        #endregion

        /// <summary>
        /// The buffer is discarded only when the definition brings lines, since only its lines are
        /// packed into it. A duplicate name makes Dictionary.Add throw ArgumentException, after the
        /// buffer has already been discarded.
        /// </summary>
        public void AddComponentDefinition(ComponentDefinition compDef)
        {

            if (compDef.Lines.Count > 0)
            {
                InvalidatePositionColoredVertexBuffer();
            }

            ComponentsDefinitions.Add(compDef.Name, compDef);
        }

        /// <summary>
        /// Each new line discards the buffer so that the next draw packs the line in.
        /// </summary>
        public void AddLine(Vector3 start, Vector3 end, Color color, Layer layer)
        {
            InvalidatePositionColoredVertexBuffer();

            Line l = new Line
            {
                color = color,
                end = end,
                layer = layer,
                start = start
            };
            lines.Add(l);
        }

        public void AddPoint(Vector3 position, float size, Color color, Layer layer)
        {
            InvalidatePositionColoredVertexBuffer();

            // The first point of a given size opens a new group, and later points of that size
            // join it.
            if (!points.ContainsKey(size))
            {
                points[size] = new List<Point>();
            }

            points[size].Add(new Point
            {
                color = color,
                position = position,
                layer = layer
            });
        }

        /// <summary>
        /// Texts are drawn through sprites, not the vertex buffer, so adding one leaves the buffer
        /// as it is.
        /// </summary>
        public void AddBillboardText(string text, Vector3 position, float height, Color color, DrawTextFormat format, Layer layer)
        {
            texts.Add(new BillboardText
            {
                Height = height,
                Color = color,
                Format = format,
                Layer = layer,
                Position = position,
                TextString = text
            });
        }

        /// <summary>
        /// Resolves the layer by name. A null or empty name gives no layer, which is always drawn;
        /// an unknown name creates a new Layer and registers it in Layers.
        /// </summary>
        public void AddBillboardText(string text, Vector3 position, float height, Color color, DrawTextFormat format, string layerName)
        {
            Layer layer = null;
            if (!string.IsNullOrEmpty(layerName))
            {
                if (Layers.ContainsKey(layerName))
                {
                    layer = Layers[layerName];
                }
                else
                {
                    layer = new Layer();
                    Layers.Add(layerName, layer);
                }
            }

            texts.Add(new BillboardText
            {
                Height = height,
                Color = color,
                Format = format,
                Layer = layer,
                Position = position,
                TextString = text
            });
        }

        /// <summary>
        /// Disposes and removes the named definition, discarding the buffer if the definition had
        /// lines. An unknown name throws ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveComponentDefinition(String componentDefinitionName)
        {
            if (ComponentsDefinitions.ContainsKey(componentDefinitionName))
            {
                ComponentDefinition cd = ComponentsDefinitions[componentDefinitionName];
                if (cd.Lines.Count > 0)
                {
                    InvalidatePositionColoredVertexBuffer();
                }

                cd.Dispose();
                ComponentsDefinitions.Remove(componentDefinitionName);
            }
            else
            {
                throw new ArgumentOutOfRangeException("componentDefinitionName");
            }
        }

        /// <summary>
        /// Disposes the buffer if there is one; a second call finds null and does nothing.
        /// </summary>
        private void InvalidatePositionColoredVertexBuffer()
        {
            if (positionColoredVertexBuffer == null)
                return;

            positionColoredVertexBuffer.Dispose();
            positionColoredVertexBuffer = null;
        }

        /// <summary>
        /// Delegates to Dispose, so clearing also releases the vertex buffer and the definitions'
        /// resources.
        /// </summary>
        public void Clear()
        {
            Dispose();
        }

        /// <summary>
        /// Rebuilds BoundingBox by merging, in turn, the box of each component occurrence, all
        /// loose line endpoints and the box of each text. It starts from a default box at the
        /// origin, so the origin always lies inside the result. Points are not included and layer
        /// visibility is ignored.
        /// </summary>
        public void ComputeBoundingBox(Viewport viewport)
        {
            BoundingBox = new BoundingBox();
            foreach (ComponentDefinition cd in ComponentsDefinitions.Values)
            {
                foreach (ComponentOccurrence co in cd.Occurrences)
                {
                    BoundingBox = BoundingBox.Merge(BoundingBox, co.BoundingBox);
                }
            }

            if (lines.Count > 0)
            {
                // Each line contributes two entries, its start at 2i and its end at 2i+1, so a
                // single FromPoints call covers all of them.
                Vector3[] startEndPoints = new Vector3[lines.Count * 2];
                for (int i = 0; i < lines.Count; i++)
                {
                    startEndPoints[i * 2] = lines[i].start;
                    startEndPoints[i * 2 + 1] = lines[i].end;
                }
                BoundingBox = BoundingBox.Merge(BoundingBox, BoundingBox.FromPoints(startEndPoints));
            }

            if (texts.Count > 0)
            {
                foreach (BillboardText text in texts)
                {
                    // A text's box depends on the viewport, so it is recomputed before it is
                    // merged.
                    text.ComputeBoundingBox(viewport);
                    BoundingBox = BoundingBox.Merge(BoundingBox, text.BoundingBox);
                }                
            }
        }

        /// <summary>
        /// Builds the buffer in two passes. The first counts visible vertices to size the buffer
        /// and sets the two start indices; the second writes the vertices in the same order. Both
        /// passes must apply the same layer filter, or the written data and the size would
        /// disagree. Example: 3 visible loose lines and one definition with 2 visible lines give
        /// componentsLinesStartIndex 6 and pointsStartIndex 10; with 4 visible points the buffer
        /// then holds 14 vertices.
        /// </summary>
        private void GeneratePositionColoredVertexBuffer()
        {
            int vertexSize = CustomVertex.PositionColor.SizeInBytes;
            int maxSize = 0;
            componentsLinesStartIndex = 0;
            pointsStartIndex = 0;

            foreach (Line line in lines)
            {
                if (line.layer == null || !line.layer.IsOff)
                {
                    maxSize += 2 * vertexSize;
                    componentsLinesStartIndex += 2;
                    pointsStartIndex += 2;
                }
            }
            
            foreach (ComponentDefinition compDef in ComponentsDefinitions.Values)
            {
                foreach (Line line in compDef.Lines)
                {
                    if (line.layer == null || !line.layer.IsOff)
                    {
                        maxSize += 2 * vertexSize;
                        pointsStartIndex += 2;
                    }
                }
            }

            foreach (float f in points.Keys)
            {
                foreach (Point point in points[f])
                {
                    if (point.layer == null || !point.layer.IsOff)
                    {
                        maxSize += vertexSize;
                    }
                }
            }

            // With nothing visible the buffer stays null and DrawScene tries again on its next
            // call. The draw methods then find zero counts and draw nothing.
            if (maxSize == 0)
            {
                return;
            }

            this.positionColoredVertexBuffer = new VertexBuffer(Device.D3dDevice, maxSize, Usage.WriteOnly, CustomVertex.PositionColor.Format, Pool.Managed);
            // An offset and size of 0 lock the whole buffer.
            DataStream data = positionColoredVertexBuffer.Lock(0, 0, LockFlags.None);
            try
            {
                foreach (Line line in lines)
                {
                    if (line.layer == null || !line.layer.IsOff)
                    {
                        // Each vertex is written as its position followed by its ARGB colour,
                        // matching the PositionColor layout.
                        data.Write(line.start);
                        data.Write(line.color.ToArgb());
                        data.Write(line.end);
                        data.Write(line.color.ToArgb());
                    }
                }

                foreach (ComponentDefinition compDef in ComponentsDefinitions.Values)
                {
                    foreach (Line line in compDef.Lines)
                    {
                        if (line.layer == null || !line.layer.IsOff)
                        {
                            data.Write(line.start);
                            data.Write(line.color.ToArgb());
                            data.Write(line.end);
                            data.Write(line.color.ToArgb());
                        }
                    }
                }

                foreach (float f in points.Keys)
                {
                    foreach (Point point in points[f])
                    {
                        if (point.layer == null || !point.layer.IsOff)
                        {
                            data.Write(point.position);
                            data.Write(point.color.ToArgb());
                        }
                    }
                }
            }
            finally
            {
                // Unlocking in finally keeps a failed write from leaving the buffer locked.
                positionColoredVertexBuffer.Unlock();
            }
        }

        /// <summary>
        /// Creates a texture for every text, visible or not, for the given viewport.
        /// </summary>
        public void GenerateTextsTextures(Viewport viewport)
        {
            foreach (BillboardText text in texts)
            {
                text.CreateTexture(viewport);
            }
        }

        /// <summary>
        /// Only transfers that have no texture yet get one, so repeated calls do no extra work.
        /// </summary>
        public void GenerateTransfersTextures()
        {
            foreach (ComponentDefinition definition in ComponentsDefinitions.Values)
            {
                foreach (Transfer transfert in definition.Transfers)
                {
                    if (transfert.Texture == null)
                    {
                        transfert.CreateTexture(Device.D3dDevice);
                    }
                }
            }
        }

        /// <summary>
        /// Textures are created before BeginScene. If BeginScene fails nothing is drawn; otherwise
        /// EndScene runs even when drawing throws.
        /// </summary>
        public void Draw(Viewport viewport)
        {
            GenerateTextsTextures(viewport);
            GenerateTransfersTextures();

            if (Device.D3dDevice.BeginScene().IsSuccess)
            {
                try
                {
                    DrawScene(viewport);
                }
                finally
                {
                    Device.D3dDevice.EndScene();
                }
            }
        }

        /// <summary>
        /// Draws every transfer of every definition as an object-space sprite, using the transfer's
        /// own transform and source rectangle and a white tint so the texture colours are
        /// unchanged. The negative depth bias pulls the sprites toward the viewer over geometry at
        /// the same depth, and wrap addressing repeats the texture for coordinates outside 0 to 1.
        /// If sprite.Begin fails no transfer is drawn, but the bias is still reset to 0.
        /// </summary>
        private void DrawTransfers()
        {
            Device.D3dDevice.SetRenderState(RenderState.DepthBias, -0.001f);
            using (Sprite sprite = new Sprite(Device.D3dDevice))
            {
                if (sprite.Begin(SpriteFlags.ObjectSpace).IsSuccess)
                {
                    Device.D3dDevice.SetSamplerState(0, SamplerState.AddressU, TextureAddress.Wrap);
                    Device.D3dDevice.SetSamplerState(0, SamplerState.AddressV, TextureAddress.Wrap);

                    foreach (ComponentDefinition definition in ComponentsDefinitions.Values)
                    {
                        foreach (Transfer transfert in definition.Transfers)
                        {
                            sprite.Transform = transfert.Transform;

                            sprite.Draw(transfert.Texture, transfert.SourceRect, new Color4(System.Drawing.Color.White));
                        }
                    }

                    sprite.End();
                }
            }
            Device.D3dDevice.SetRenderState(RenderState.DepthBias, 0);
        }

        /// <summary>
        /// Applies the viewport, resets the world matrix and turns lighting off for the
        /// flat-coloured lines, points, texts and transfers. Lighting and alpha blending are then
        /// turned on for the components, which are drawn last.
        /// </summary>
        public void DrawScene(Viewport viewport)
        {
            viewport.ApplyTo(Device);

            Device.D3dDevice.SetTransform(TransformState.World, Matrix.Identity);

            Device.D3dDevice.SetRenderState(RenderState.Lighting, false);
            Device.D3dDevice.VertexFormat = CustomVertex.PositionColor.Format;

            // This must run before DrawLines, DrawPoints and DrawComponents, which rely on the
            // buffer and on the start indices this rebuild sets.
            if (positionColoredVertexBuffer == null)
            {
                GeneratePositionColoredVertexBuffer();
            }

            DrawLines();
            DrawPoints();
            DrawTexts(viewport);

            if (ShowTextures)
            {
                DrawTransfers();
            }

            Device.D3dDevice.SetRenderState(RenderState.Lighting, true);

            // Alpha blending is set only when the cached state says it is off. The cache is
            // updated so that later frames skip these calls.
            if (!Device.RenderStateManager.AlphaBlendEnable)
            {
                Device.D3dDevice.SetRenderState(RenderState.AlphaBlendEnable, true);
                Device.D3dDevice.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
                Device.D3dDevice.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
                Device.RenderStateManager.AlphaBlendEnable = true;
            }

            DrawComponents();
        }

        /// <summary>
        /// Draws each definition once per occurrence under that occurrence's world transform: first
        /// its lines from the shared buffer with lighting off, then its meshes with lighting on.
        /// pos walks the component-line section in the same definition order used to build it; for
        /// definitions with 3 and 2 visible lines, the second starts 6 vertices after
        /// componentsLinesStartIndex. The world transform is left at the last occurrence's matrix.
        /// </summary>
        private void DrawComponents()
        {
            // The cull mode is switched to clockwise only if the cache shows another mode, and the
            // cache is updated to match.
            if (Device.RenderStateManager.CullMode != Cull.Clockwise)
            {
                Device.D3dDevice.SetRenderState(RenderState.CullMode, Cull.Clockwise);
                Device.RenderStateManager.CullMode = Cull.Clockwise;
            }

            int vertexSize = CustomVertex.PositionColor.SizeInBytes;
            int pos = componentsLinesStartIndex;
            foreach (ComponentDefinition compDef in ComponentsDefinitions.Values)
            {
                int size = 0;
                foreach (Line line in compDef.Lines)
                {
                    if (line.layer == null || !line.layer.IsOff)
                    {
                        size++;
                    }
                }

                foreach (ComponentOccurrence occurrence in compDef.Occurrences)
                {
                    Device.D3dDevice.SetTransform(TransformState.World, occurrence.Transformation);

                    Device.D3dDevice.SetRenderState(RenderState.Lighting, false);
                    try
                    {
                        // For LineList the primitive count is the number of lines, so the
                        // visible-line count is passed directly. Definitions with no visible lines
                        // skip the draw.
                        if (size > 0)
                        {
                            Device.D3dDevice.VertexFormat = CustomVertex.PositionColor.Format;
                            Device.D3dDevice.SetStreamSource(0, positionColoredVertexBuffer, 0, vertexSize);
                            Device.D3dDevice.DrawPrimitives(PrimitiveType.LineList, pos, size);
                        }
                    }
                    finally
                    {
                        Device.D3dDevice.SetRenderState(RenderState.Lighting, true);
                    }

                    // Meshes are drawn with a strict Less depth test, which finally restores to
                    // LessEqual even if a draw throws.
                    Device.D3dDevice.SetRenderState(RenderState.ZFunc, Compare.Less);
                    try
                    {
                        foreach (Mesh mesh in compDef.Meshes)
                        {
                            // Only the first material and subset 0 of each mesh are used.
                            ExtendedMaterial[] meshMaterials = mesh.GetMaterials();
                            Device.D3dDevice.Material = meshMaterials[0].MaterialD3D;
                            mesh.DrawSubset(0);
                        }
                    }
                    finally
                    {
                        Device.D3dDevice.SetRenderState(RenderState.ZFunc, Compare.LessEqual);
                    }
                }

                // pos advances even for definitions with no occurrences, because their lines are
                // still in the buffer.
                pos += size * 2;
            }
        }

        /// <summary>
        /// Loose lines occupy the buffer from vertex 0, so size visible lines are drawn as size
        /// LineList primitives starting there. This relies on the vertex format already set by
        /// DrawScene.
        /// </summary>
        private void DrawLines()
        {
            int size = 0;
            foreach (Line line in lines)
            {
                if (line.layer == null || !line.layer.IsOff)
                {
                    size++;
                }
            }

            if (size == 0)
            {
                return;
            }

            Device.D3dDevice.SetStreamSource(0, this.positionColoredVertexBuffer, 0, CustomVertex.PositionColor.SizeInBytes);
            Device.D3dDevice.DrawPrimitives(PrimitiveType.LineList, 0, size);
        }

        /// <summary>
        /// Draws each size group as a PointList, starting at pointsStartIndex. The PointSize render
        /// state changes only when a key differs from the cached size by more than EPSILON. pos
        /// advances only by visible points, which matches the buffer, where hidden points were
        /// never written. The groups must be walked in the same key order as when the buffer was
        /// built.
        /// </summary>
        private void DrawPoints()
        {
            int pos = pointsStartIndex;
            foreach (float f in points.Keys)
            {
                if (Math.Abs(f - Device.RenderStateManager.PointSize) > EPSILON)
                {
                    Device.D3dDevice.SetRenderState(RenderState.PointSize, f);
                    Device.RenderStateManager.PointSize = f;
                }

                int size = 0;
                foreach (Point point in points[f])
                {
                    if (point.layer == null || !point.layer.IsOff)
                    {
                        size++;
                    }
                }

                if (size > 0)
                {
                    Device.D3dDevice.SetStreamSource(0, this.positionColoredVertexBuffer, 0, CustomVertex.PositionColor.SizeInBytes);
                    Device.D3dDevice.DrawPrimitives(PrimitiveType.PointList, pos, size);
                    pos += size;
                }
            }
        }

        /// <summary>
        /// Draws the visible texts as billboards facing the camera, each one scaled and moved to
        /// its position.
        /// </summary>
        private void DrawTexts(Viewport viewport)
        {
            using (Sprite sprite = new Sprite(Device.D3dDevice))
            {
                sprite.SetWorldViewRH(Matrix.Identity, viewport.Camera.ViewMatrix);
                sprite.Begin(SpriteFlags.ObjectSpace | SpriteFlags.Billboard);
                    
                foreach (BillboardText text in texts)
                {
                    if (text.Layer == null || !text.Layer.IsOff)
                    {
                        // The scale is Height divided by 32, so Height 8 gives 0.25; the negative
                        // Y factor mirrors the sprite vertically.
                        float scale = text.Height / 32.0f;

                        sprite.Transform = Matrix.Scaling(scale, -scale, scale) * Matrix.Translation(text.Position);

                        sprite.Draw(text.GetTexture(viewport), text.GetDrawCenter(Device.D3dDevice, Device.Font), null, new Color4(Color.White));

                    }
                }
                sprite.End();
            }
        }

        /// <summary>
        /// Public way to force a rebuild on the next draw. It is needed after a layer's visibility
        /// changes, because the buffer contents and the draw counts read the layers separately.
        /// </summary>
        public void InvalidateBuffers()
        {
            InvalidatePositionColoredVertexBuffer();
        }
    }
}
