using System;
using System.Collections.Generic;
using System.Drawing;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.GraphicsSystem.SlimDX.Primitives;
using SlimDX;
using SlimDX.Direct3D9;
using Font = SlimDX.Direct3D9.Font;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using Matrix = SlimDX.Matrix;

namespace BrabeVex.GraphicsSystem
{
    /// <summary>
    /// Layer container.
    /// </summary>
    public class LayerDictionary : IDictionary<string, Layer>
    {
        /// <summary>
        /// SortedDictionary keeps layers enumerated in ordinal key order, which defines the order
        /// layers are enumerated.
        /// </summary>
        readonly SortedDictionary<string, Layer> layers = new SortedDictionary<string, Layer>();

        /// <summary>
        /// Gets or sets the display list.
        /// </summary>
        /// <value>
        /// The display list.
        /// </value>
        public DisplayList DisplayList { get; set; }

        public IEnumerator<KeyValuePair<string, Layer>> GetEnumerator()
        {
            return layers.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(KeyValuePair<string, Layer> item)
        {
            // Each layer added is bound to this container's display list, so layers added before
            // DisplayList is set keep a null or older list.
            item.Value.DisplayList = DisplayList;
            layers.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            layers.Clear();
        }

        public bool Contains(KeyValuePair<string, Layer> item)
        {
            // The pair is contained only when its name holds this very layer.
            Layer layer;
            return layers.TryGetValue(item.Key, out layer) && layer == item.Value;
        }

        public void CopyTo(KeyValuePair<string, Layer>[] array, int arrayIndex)
        {
            layers.CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyValuePair<string, Layer> item)
        {
            return Contains(item) && layers.Remove(item.Key);
        }

        public int Count
        {
            get { return layers.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool ContainsKey(string key)
        {
            return layers.ContainsKey(key);
        }

        public void Add(string key, Layer value)
        {
            value.DisplayList = DisplayList;
            layers.Add(key, value);
        }

        public bool Remove(string key)
        {
            return layers.Remove(key);
        }

        public bool TryGetValue(string key, out Layer value)
        {
            return layers.TryGetValue(key, out value);
        }

        public Layer this[string key]
        {
            get { return layers[key]; }
            set
            {
                value.DisplayList = DisplayList;
                layers[key] = value;
            }
        }

        public ICollection<string> Keys
        {
            get { return layers.Keys; }
        }

        public ICollection<Layer> Values
        {
            get { return layers.Values; }
        }
    }
}

namespace BrabeVex.GraphicsSystem.SlimDX
{
    /// <summary>
    /// Represents a bounding box and the associated tag.
    /// </summary>
    public struct BoundingBoxSelectionItem
    {
        /// <summary>
        /// The bounding box of the selected item.
        /// </summary>
        public BoundingBox BoundingBox;

        /// <summary>
        /// Gets an empty <see cref="BoundingBoxSelectionItem"/>.
        /// </summary>
        public static BoundingBoxSelectionItem Empty
        {
            get
            {
                return new BoundingBoxSelectionItem { BoundingBox = new BoundingBox(), Tag = null };
            }
        }

        /// <summary>
        /// True if Tag is null.
        /// </summary>
        public bool IsEmpty { get { return Tag == null; } }

        /// <summary>
        /// The tag representing the selected item.
        /// </summary>
        public object Tag;
    }

    public class Camera
    {
        private const float EPSILON = 0.000001f;
        private Matrix viewMatrix;
        private Vector3 position = new Vector3(-1, -1, 1);
        private Vector3 target = Vector3.Zero;
        private Vector3 up = new Vector3(1, 1, 2);
        /// <summary>
        /// The default position and up vector are the same as SWView: up (1,1,2) is perpendicular
        /// to the view direction (1,1,-1) and is normalized here.
        /// </summary>
        public Camera()
        {
            up.Normalize();
        }
        public Camera(float radialDistance, float angleXY, float elevationAngle)
        {
            Position = ComputePosition(radialDistance, angleXY, elevationAngle);
            // The unit vector a quarter turn above the position, seen from the target, is
            // perpendicular to the view.
            up = ComputePosition(1, angleXY + 180, 90 - elevationAngle);
        }
        public Vector3 Position { get { return position; } set { if (value == position) { return; } position = value; } }
        public Vector3 Right { get { var result = Vector3.Cross(Direction, up); result.Normalize(); return result; } }
        public Vector3 Target { get { return target; } set { target = value; } }
        public Vector3 Up { get { return up; } set { up = value; up.Normalize(); } }
        /// <summary>
        /// Gets or sets the xy angle.
        /// </summary>
        /// <value>
        /// The angle in degrees.
        /// </value>
        public float AngleXY
        {
            get
            {
                var offset = Position - Target;
                // When the camera is straight above or below the target, the XY angle is undefined
                // and 0 is returned.
                if (Math.Abs(offset.X) < EPSILON && Math.Abs(offset.Y) < EPSILON) return 0;
                // Atan2 of the horizontal offset gives -180 to 180 degrees, whatever the elevation.
                return (float)Geometry.Utility.RadianToDegree(Math.Atan2(offset.Y, offset.X));
            }
            set
            {
                Position = ComputePosition(Distance, value, ElevationAngle) + Target;
            }
        }
        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public Vector3 Direction
        {
            get { return Vector3.Normalize(target - position); }
            set
            {
                // The distance is read before target changes, so the camera keeps its distance to
                // the target while turning.
                var distance = Distance;
                value.Normalize();
                target = position + value * distance;
            }
        }
        /// <summary>
        /// Gets or sets the elevation angle.
        /// </summary>
        /// <value>
        /// The elevation angle.
        /// </value>
        public float ElevationAngle
        {
            get
            {
                var offset = Position - Target;
                // With no height difference the elevation is reported as 0 without dividing.
                if (Math.Abs(offset.Z) < EPSILON) return 0;
                var horizontalOffset = new Vector2(offset.X, offset.Y);
                // Measured from the horizontal plane, as ComputePosition takes it.
                return (float)Geometry.Utility.RadianToDegree(Math.Atan2(offset.Z, horizontalOffset.Length()));
            }
            set
            {
                Position = ComputePosition(Distance, AngleXY, value) + Target;
            }
        }
        /// <summary>
        /// Distance between the target and the position of the camera.
        /// </summary>
        public float Distance { get { return Vector3.Add(Target, Vector3.Negate(Position)).Length(); } set { position = target - Direction * value; } }
        /// <summary>
        /// The angle between the horizontal plane and the camera direction.
        /// </summary>
        public Geometry.Float.AngleF Pitch
        {
            get
            {
                return new Geometry.Float.AngleF((float)Math.Asin(Direction.Z));
            }
        }
        /// <summary>
        /// LookAtRH builds a right-handed view matrix, which the preset views below assume.
        /// </summary>
        public Matrix ViewMatrix { get { Matrix.LookAtRH(ref position, ref target, ref up, out viewMatrix); return viewMatrix; } }
        /// <summary>
        /// The angle between the normalized direction projected in the XY plane and the X axis.
        /// </summary>
        public Geometry.Float.AngleF Yaw
        {
            get
            {
                var direction = Direction;
                // Atan2 covers -180 to 180 degrees, so opposite directions differ and X may be zero.
                return new Geometry.Float.AngleF((float)Math.Atan2(direction.Y, direction.X));
            }
        }
        /// <summary>
        /// Applies this camera.
        /// </summary>
        /// <param name="device">The device on which this camera should be applied.</param>
        public void ApplyTo(Device device)
        {
            device.D3dDevice.SetTransform(TransformState.View, ViewMatrix);
            //set ambient color
            int ambientColor = Color.FromArgb(32, 32, 32).ToArgb();
            // The state manager mirrors the last ambient value sent, so the device call is skipped
            // when it already holds this color.
            if (device.RenderStateManager.Ambient != ambientColor)
            {
                device.D3dDevice.SetRenderState(RenderState.Ambient, ambientColor);
                device.RenderStateManager.Ambient = ambientColor;
            }
            Capabilities deviceCaps;

            // Capabilities are queried from a fresh Direct3D object on every call, for the default
            // adapter and hardware device type.
            using (var direct3D = new Direct3D())
            {
                deviceCaps = direct3D.GetDeviceCaps(direct3D.Adapters.DefaultAdapter.Adapter, DeviceType.Hardware);
            }
            // Lighting is used only when the device reports directional lights and at least one
            // active light; otherwise full white ambient is set so geometry stays visible unlit.
            if ((deviceCaps.VertexProcessingCaps & VertexProcessingCaps.DirectionalLights) != 0 && deviceCaps.MaxActiveLights > 0)
            {

                var light1 = new Light { Type = LightType.Directional, Diffuse = new Color4(Color.White) };
                // The key light comes slightly from below and left of the view direction: each
                // offset is a quarter of the unit up and right vectors, added to the unit
                // direction before normalizing.
                light1.Direction = Vector3.Normalize(-up / 4 - Right / 4 + Direction);
                device.D3dDevice.SetLight(0, light1);
                device.D3dDevice.EnableLight(0, true);

                if (deviceCaps.MaxActiveLights > 1)
                {
                    // The fill light is very dim (5% grey) and mirrored to the key light, from
                    // above and right.
                    var light2 = new Light { Type = LightType.Directional, Diffuse = new Color4(0.05f, 0.05f, 0.05f) };
                    light2.Direction = Vector3.Normalize(up / 4 + Right / 4 + Direction);
                    device.D3dDevice.SetLight(1, light2);
                    device.D3dDevice.EnableLight(1, true);
                }

            }
            else
            {
                device.D3dDevice.SetRenderState(RenderState.Ambient, Color.White.ToArgb());
            }
        }
        public void Back()
        {
            target = Vector3.Zero;
            position = new Vector3(0, 1, 0);
            up = new Vector3(0, 0, 1);
        }
        public void Bottom()
        {
            target = Vector3.Zero;
            position = new Vector3(0, 0, -1);
            up = new Vector3(0, 1, 0);
        }
        public Vector3 ComputePosition(float radialDistance, float angleXY, float elevationAngle)
        {
            // Spherical to Cartesian with angles in degrees, the elevation taken from the horizontal
            // plane; for example, (10, 0, 90) gives (0, 0, 10).
            var horizontalDistance = Math.Cos(Geometry.Utility.DegreeToRadian(elevationAngle)) * radialDistance;
            return new Vector3((float)(Math.Cos(Geometry.Utility.DegreeToRadian(angleXY)) * horizontalDistance), (float)(Math.Sin(Geometry.Utility.DegreeToRadian(angleXY)) * horizontalDistance), (float)(Math.Sin(Geometry.Utility.DegreeToRadian(elevationAngle)) * radialDistance));
        }
        /// <summary>
        /// Creates a shallow copy of this camera.
        /// </summary>
        /// <returns>The shallow copy.</returns>
        public Camera ShallowClone()
        {
            // Vector fields are structs, so the clone can be moved without affecting this camera.
            return (Camera)MemberwiseClone();
        }
        /// <summary>
        /// Moves the camera in the specified displacement.
        /// </summary>
        /// <param name="displacement">The displacement.</param>
        public void Crab(Vector3 displacement)
        {
            position += displacement;
            target += displacement;
        }
        /// <summary>
        /// Moves the camera forward or backward.
        /// </summary>
        /// <param name="value">The value. Use negative to move backward.</param>
        public void Dolly(float value)
        {
            // Moving forward is refused when the step is longer than the distance to the target,
            // so the camera cannot pass through the target; backward moves are always allowed.
            if (value > 0 && Distance - value < 0)
                return;
            position = Vector3.Add(position, Direction * value);
        }
        public void FrontView()
        {
            position = new Vector3(0, -1, 0);
            target = Vector3.Zero;
            up = new Vector3(0, 0, 1);
        }
        public void LeftView()
        {
            position = new Vector3(-1, 0, 0);
            target = Vector3.Zero;
            up = new Vector3(0, 0, 1);
        }
        public void Pan(Vector2 displacement)
        {
            // Pan requires the up vector to be perpendicular to the view direction (within
            // EPSILON); otherwise the right/up displacement would drift along the view axis.
            if (Math.Abs(Vector3.Dot(Up, Vector3.Normalize(Direction))) > EPSILON)
                throw new ApplicationException("La direction de la caméra doit être perpendiculaire à son axe vertical.");
            var right = Right;
            var up = Up;
            position = position + displacement.X * right + displacement.Y * up;
            target = target + displacement.X * right + displacement.Y * up;
        }
        public void RightView()
        {
            Target = Vector3.Zero;
            Position = new Vector3(1, 0, 0);
            Up = new Vector3(0, 0, 1);
        }
        /// <summary>
        /// Rotates model around its center. (keeps the same direction)
        /// </summary>
        /// <param name="angle">The angle to rotate.</param>
        public void RotateModelZ(float angle)
        {
            var rotation = Matrix.RotationZ(angle);
            // Translate so the target is at the origin, rotate around Z, then translate back: the
            // camera orbits the target and the target stays put. Up is rotated the same way so the
            // view does not roll.
            position = Vector3.TransformCoordinate(position, Matrix.Translation(Vector3.Negate(Target)) * rotation * Matrix.Translation(Target));
            up = Vector3.TransformNormal(up, rotation);
        }

        public void RotateX(float angle)
        {
            var transform = Matrix.RotationAxis(Right, angle);
            // The rotation axis passes through the target, so the camera orbits it; up turns
            // with the camera and stays perpendicular to the view.
            position = Vector3.TransformCoordinate(position, Matrix.Translation(Vector3.Negate(Target)) * transform * Matrix.Translation(Target));
            up = Vector3.TransformNormal(up, transform);
        }
        public void RotateZ(float angle)
        {
            var transform = Matrix.RotationAxis(up, angle);
            position = Vector3.TransformCoordinate(position, Matrix.Translation(Vector3.Negate(Target)) * transform * Matrix.Translation(Target));
        }
        public void SWView()
        {
            position = new Vector3(-1, -1, 1);
            target = Vector3.Zero;
            // Up is the cross product of the view direction (1,1,-1) and a horizontal vector, so
            // it is perpendicular to the view; it is normalized like Up's setter does.
            up = Vector3.Normalize(Vector3.Cross(new Vector3(1, 1, -1), new Vector3(-1, 1, 0)));
        }
        public void TopView()
        {
            position = new Vector3(0, 0, 1);
            target = Vector3.Zero;
            up = new Vector3(0, 1, 0);
        }
    }

    public class ComponentDefinition : IDisposable
    {
        public BoundingSphere BoundingSphere { get; set; }
        public BoundingBox BoundingBox { get; set; }
        public List<Mesh> Meshes { get; } = new List<Mesh>();
        public List<Primitives.Line> Lines { get; } = new List<Primitives.Line>();
        /// <summary>
        /// A list of occurrences.
        /// </summary>
        public List<ComponentOccurrence> Occurrences { get; } = new List<ComponentOccurrence>();
        public string Name { get; set; }
        /// <summary>
        /// List of transfers.
        /// </summary>
        public List<Transfer> Transfers { get; } = new List<Transfer>();
        /// <summary>
        /// Lines are not disposed here; only meshes and transfers own device resources released by
        /// this class.
        /// </summary>
        public void Dispose()
        {
            foreach (var mesh in Meshes)
            {
                mesh.Dispose();
            }
            Meshes.Clear();
            foreach (var t in Transfers)
            {
                t.Dispose();
            }
            Transfers.Clear();
        }
    }

    /// <summary>
    /// Represents a ComponentDefinition that can be place at a given transformation.
    /// </summary>
    public class ComponentOccurrence
    {
        /// <summary>
        /// A reference to the component definition.
        /// </summary>
        public ComponentDefinition Definition { get; }

        /// <summary>
        /// The transformation
        /// </summary>
        public Matrix Transformation { get; set; } = Matrix.Identity;

        public ComponentOccurrence(ComponentDefinition compDef)
        {
            Definition = compDef;
        }

        /// <summary>
        /// Gets the occurrence bounding box.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get
            {
                // All eight corners are transformed, so the box holds the turned definition box;
                // FromPoints keeps min below max.
                var box = Definition.BoundingBox;
                var corners = new Vector3[8];
                for (int i = 0; i < 8; i++)
                {
                    corners[i] = Vector3.TransformCoordinate(new Vector3(
                        (i & 1) == 0 ? box.Minimum.X : box.Maximum.X,
                        (i & 2) == 0 ? box.Minimum.Y : box.Maximum.Y,
                        (i & 4) == 0 ? box.Minimum.Z : box.Maximum.Z), Transformation);
                }
                return BoundingBox.FromPoints(corners);
            }
        }

        /// <summary>
        /// Gets the occurrence bounding sphere.
        /// </summary>
        public BoundingSphere BoundingSphere
        {
            get
            {
                // Radius is scaled by the largest scaling of the transformation's axes.
                float scale = Math.Max(Vector3.TransformNormal(new Vector3(1, 0, 0), Transformation).Length(),
                    Math.Max(Vector3.TransformNormal(new Vector3(0, 1, 0), Transformation).Length(), Vector3.TransformNormal(new Vector3(0, 0, 1), Transformation).Length()));
                return new BoundingSphere(
                    Vector3.TransformCoordinate(Definition.BoundingSphere.Center, Transformation),
                    Definition.BoundingSphere.Radius * scale);
            }
        }
    }

    public class Device : IDisposable
    {
        readonly PresentParameters presentParameters;
        global::SlimDX.Direct3D9.Device d3DDevice;
        Font font;
        readonly List<TextTexture> textsTextures = new List<TextTexture>();
        public global::SlimDX.Direct3D9.Device D3dDevice { get { return d3DDevice; } }
        public Font Font
        {
            get
            {
                // The font is created lazily on first use and released in Dispose or Reset.
                return font ?? (font = new Font(d3DDevice, new System.Drawing.Font("Arial", 32)));
            }
        }
        public RenderStateManager RenderStateManager { get { return renderStateManager; } }
        RenderStateManager renderStateManager = new RenderStateManager();
        /// <summary>
        /// Creates a new Device using specified parameters.
        /// </summary>
        /// <param name="windowHandle">The windows handle.</param>
        /// <param name="presentParameters">The parameters to present.</param>
        /// <param name="useHardwareVertexProcessing">True for hardware vertex processing.</param>
        public Device(IntPtr windowHandle, PresentParameters presentParameters, bool useHardwareVertexProcessing)
        {
            this.presentParameters = presentParameters;
            using (var direct3D = new Direct3D())
            {
                var defaultAdapter = direct3D.Adapters.DefaultAdapter;
                var createFlags = CreateFlags.SoftwareVertexProcessing;
                var deviceCaps = direct3D.GetDeviceCaps(defaultAdapter.Adapter, DeviceType.Hardware);
                // Hardware vertex processing is used only when asked for and supported; a pure
                // device is added when available, which forbids reading state back, hence the
                // separate render state manager.
                if (useHardwareVertexProcessing && (deviceCaps.DeviceCaps & DeviceCaps.HWTransformAndLight) != 0)
                {
                    createFlags = CreateFlags.HardwareVertexProcessing;
                    if ((deviceCaps.DeviceCaps & DeviceCaps.PureDevice) != 0)
                        createFlags |= CreateFlags.PureDevice;
                }

                d3DDevice = new global::SlimDX.Direct3D9.Device(direct3D, direct3D.Adapters.DefaultAdapter.Adapter, DeviceType.Hardware, windowHandle, createFlags, presentParameters);
            }
        }

        void DisposeTextsTextures()
        {
            for (int i = 0; i < textsTextures.Count; i++)
            {
                var texture = textsTextures[i].Texture;
                if (texture != null)
                    texture.Dispose();
            }
            textsTextures.Clear();
        }
        public Texture GetTextTexture(string text, Color foreColor, Color backgroundColor)
        {
            // This is a linear search over every text, foreground and background combination
            // created since the last reset.
            foreach (var t in textsTextures)
            {
                if (t.Text == text && t.ForeColor == foreColor && t.BackgroundColor == backgroundColor)
                    return t.Texture;
            }
            //create the texture
            var newTexture = new TextTexture { Text = text, ForeColor = foreColor, BackgroundColor = backgroundColor };
            var textRectangle = GetBoundingRectangle(text);
            // The texture size comes from the measured text, so a string measuring zero in width
            // or height cannot yield a valid texture.
            newTexture.Texture = new Texture(
                    d3DDevice,
                    textRectangle.Width,
                    textRectangle.Height,
                    1,
                    Usage.RenderTarget,
                    Format.A8R8G8B8,
                    Pool.Default);
            //draw the text in the texture
            using (var renderTexture = new RenderToSurface(d3DDevice, textRectangle.Width, textRectangle.Height, Format.A8R8G8B8))
            {
                // If the scene cannot begin, the texture is still cached and returned, with
                // undefined content.
                using (var surface = newTexture.Texture.GetSurfaceLevel(0))
                if (renderTexture.BeginScene(surface, new global::SlimDX.Direct3D9.Viewport(0, 0, textRectangle.Width, textRectangle.Height)).IsSuccess)
                {
                    d3DDevice.Clear(ClearFlags.Target, (Color4)backgroundColor, 1.0f, 0);
                    using (var textSprite = new Sprite(d3DDevice))
                    {
                        textSprite.Begin(SpriteFlags.AlphaBlend);
                        Font.DrawString(textSprite, text, 0, 0, new Color4(foreColor));
                        textSprite.End();
                    }
                    renderTexture.EndScene(Filter.None);
                }
            }

            //add the texture to the cached list
            textsTextures.Add(newTexture);

            return newTexture.Texture;
        }
        public Rectangle GetBoundingRectangle(string text)
        {
            Rectangle result;
            using (var textSprite = new Sprite(d3DDevice))
            {
                result = Font.MeasureString(textSprite, text, DrawTextFormat.Center | DrawTextFormat.VerticalCenter);
            }
            return result;
        }
        /// <summary>
        /// Resets the device.
        /// </summary>
        /// <param name="width">The new width of the backbuffer.</param>
        /// <param name="height">The new height of the backbuffer.</param>
        public void Reset(int width, int height)
        {
            // Texts' textures are render targets in Pool.Default, and the font holds device
            // resources too, so they must be released before Reset or the device reset fails; the
            // cache starts empty afterwards and GetTextTexture and Font rebuild them on demand.
            DisposeTextsTextures();
            if (font != null)
            {
                font.Dispose();
                font = null;
            }
            presentParameters.BackBufferWidth = width;
            presentParameters.BackBufferHeight = height;
            d3DDevice.Reset(presentParameters);
            // A reset device drops its render states, so the tracked state is replaced to stop
            // stale cached values from skipping needed SetRenderState calls.
            renderStateManager = new RenderStateManager();
        }
        public void Dispose()
        {
            DisposeTextsTextures();
            if (font != null)
            {
                font.Dispose();
                font = null;
            }
            if (d3DDevice != null)
            {
                d3DDevice.Dispose();
                d3DDevice = null;
            }

        }
    }
}
