using System;
using System.Drawing;

using SlimDX;
using SlimDX.Direct3D9;

using Color = System.Drawing.Color;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    /// <summary>
    /// Camera and projection of a View. Zoom is the scale of the picture in pixels per world unit
    /// (metre) in the plane of the camera target, in orthographic and perspective projection alike.
    /// </summary>
    public class Viewport
    {
        private const float ROTATION_PER_PIXEL = 0.01f;
        private const double ZOOM_PER_PIXEL = 1.01;
        /// <summary>
        /// ZoomExtents leaves this share of the smaller side free around the model.
        /// </summary>
        private const float EXTENTS_MARGIN = 0.9f;
        private const float EPSILON = 0.000001f;
        private static readonly float ExtentsViewAngle = (float)(Math.PI / 4);

        /// <summary>
        /// The camera starts as the south-west isometric view, whose up vector is perpendicular to
        /// its direction, so that panning works at once.
        /// </summary>
        public Viewport(int width, int height)
        {
            Width = width;
            Height = height;
            Camera.SWView();
        }

        public Camera Camera { get; } = new Camera();

        /// <summary>
        /// The background the text textures are drawn on.
        /// </summary>
        public Color BackgroundColor { get; set; }

        public bool Perspective { get; set; }

        public float Zoom { get; set; } = 1f;

        public int Width { get; set; }

        public int Height { get; set; }

        public DisplayList DisplayList { get; set; }

        /// <summary>
        /// The screen up direction in world space.
        /// </summary>
        private Vector3 ScreenUp
        {
            get { return Vector3.Cross(Camera.Right, Camera.Direction); }
        }

        /// <summary>
        /// Sets the projection for the current size, zoom and camera distance, then the camera.
        /// </summary>
        public void ApplyTo(Device device)
        {
            float width = Math.Max(1, Width);
            float height = Math.Max(1, Height);
            float distance = Math.Max(Camera.Distance, EPSILON);
            float far = Math.Max(1000f, distance * 10);
            Matrix projection;
            if (Perspective)
            {
                // The angle that shows Height / Zoom world units at the target distance.
                float fieldOfView = (float)(2 * Math.Atan(height / (2 * Zoom * distance)));
                projection = Matrix.PerspectiveFovRH(fieldOfView, width / height, Math.Max(0.01f, distance / 1000), far);
            }
            else
            {
                projection = Matrix.OrthoRH(width / Zoom, height / Zoom, 0.01f, far);
            }
            device.D3dDevice.SetTransform(TransformState.Projection, projection);
            Camera.ApplyTo(device);
        }

        /// <summary>
        /// Fits the bounding box of the display list in the view, keeping the camera direction.
        /// </summary>
        public void ZoomExtents()
        {
            BoundingBox box = new BoundingBox();
            if (DisplayList != null)
            {
                DisplayList.ComputeBoundingBox(this);
                box = DisplayList.BoundingBox;
            }

            Vector3 direction = Camera.Direction;
            Vector3 right = Camera.Right;
            Vector3 up = ScreenUp;
            Vector3 center = (box.Minimum + box.Maximum) / 2;

            // Half sizes of the box seen from the camera: across, up and along the view.
            float halfWidth = 0, halfHeight = 0, halfDepth = 0;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3(
                    (i & 1) == 0 ? box.Minimum.X : box.Maximum.X,
                    (i & 2) == 0 ? box.Minimum.Y : box.Maximum.Y,
                    (i & 4) == 0 ? box.Minimum.Z : box.Maximum.Z) - center;
                halfWidth = Math.Max(halfWidth, Math.Abs(Vector3.Dot(corner, right)));
                halfHeight = Math.Max(halfHeight, Math.Abs(Vector3.Dot(corner, up)));
                halfDepth = Math.Max(halfDepth, Math.Abs(Vector3.Dot(corner, direction)));
            }

            // The camera stands in front of the whole box, far enough for a perspective view to
            // take it in.
            float distance = halfDepth + Math.Max(Math.Max(halfWidth, halfHeight), 0.5f) / (float)Math.Tan(ExtentsViewAngle / 2);
            Camera.Target = center;
            Camera.Position = center - direction * distance;

            if (halfWidth > EPSILON || halfHeight > EPSILON)
            {
                Zoom = EXTENTS_MARGIN * Math.Min(
                    halfWidth > EPSILON ? Width / (2 * halfWidth) : float.MaxValue,
                    halfHeight > EPSILON ? Height / (2 * halfHeight) : float.MaxValue);
            }
        }

        /// <summary>
        /// Orbits the camera around its target: a horizontal move turns about the vertical axis, a
        /// vertical move tilts about the screen horizontal axis, short of looking straight down or
        /// up.
        /// </summary>
        public void Rotate(Point from, Point to)
        {
            Camera.RotateModelZ(-(to.X - from.X) * ROTATION_PER_PIXEL);

            float angle = -(to.Y - from.Y) * ROTATION_PER_PIXEL;
            if (Math.Abs(angle) < EPSILON)
                return;
            Matrix rotation = Matrix.RotationAxis(Camera.Right, angle);
            Vector3 position = Vector3.TransformCoordinate(Camera.Position,
                Matrix.Translation(-Camera.Target) * rotation * Matrix.Translation(Camera.Target));
            Vector3 direction = Vector3.Normalize(Camera.Target - position);
            if (Math.Abs(direction.Z) > 0.99f)
                return;
            Camera.Up = Vector3.TransformNormal(Camera.Up, rotation);
            Camera.Position = position;
        }

        /// <summary>
        /// Pans so that the model follows the mouse.
        /// </summary>
        public void Move(Point from, Point to)
        {
            Camera.Crab(Camera.Right * (-(to.X - from.X) / Zoom) + ScreenUp * ((to.Y - from.Y) / Zoom));
        }

        /// <summary>
        /// Zooms in when the mouse goes up, out when it goes down.
        /// </summary>
        public void RealTimeZoom(Point from, Point to)
        {
            Zoom *= (float)Math.Pow(ZOOM_PER_PIXEL, from.Y - to.Y);
        }

        /// <summary>
        /// Changes the zoom while keeping the model point under the given screen point in place.
        /// </summary>
        public void ZoomOn(Point at, float newZoom)
        {
            float x = at.X - Width / 2f;
            float y = Height / 2f - at.Y;
            Camera.Crab(Camera.Right * (x / Zoom - x / newZoom) + ScreenUp * (y / Zoom - y / newZoom));
            Zoom = newZoom;
        }

        /// <summary>
        /// The ray from the eye through the given screen point, for picking.
        /// </summary>
        public Ray MakeRay(Point screenPoint)
        {
            float x = (screenPoint.X - Width / 2f) / Zoom;
            float y = (Height / 2f - screenPoint.Y) / Zoom;
            Vector3 offset = Camera.Right * x + ScreenUp * y;
            if (Perspective)
                return new Ray(Camera.Position, Vector3.Normalize(Camera.Direction * Camera.Distance + offset));
            return new Ray(Camera.Position + offset, Camera.Direction);
        }
    }
}
