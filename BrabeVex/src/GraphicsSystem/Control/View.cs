/*
 * WinForms control that hosts a SlimDX Direct3D 9 device and lets the mouse orbit, pan and zoom a
 * Viewport camera. Init must be called once the window handle exists: it builds the Device, the
 * DisplayList bound to it and the Viewport, and copies the control's stored CameraDistance,
 * Perspective and Zoom into that Viewport. Before Init those properties only store values, and
 * rendering, resizing and camera movement are skipped. Painting calls Render, which checks for a
 * lost device before it clears, draws the display list and presents. Resizing resets the device to
 * the new client size and applies the viewport again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using BrabeVex.GraphicsSystem.SlimDX;

namespace BrabeVex.GraphicsSystem.Control
{
    public sealed class View : UserControl
    {
        private readonly Cursor initialCursor;
        private readonly Cursor orbitCursor;
        private readonly Cursor panCursor;
        private readonly Cursor zoomCursor;

        private Device device;
        private DisplayList displayList;
        /// <summary>
        /// Last pointer position of a drag. Each move hands it to the viewport with the new
        /// position and then replaces it, so the viewport only sees the motion since the previous
        /// event.
        /// </summary>
        private Point from;
        private MouseMode mouseMode;
        private global::SlimDX.Direct3D9.PresentParameters presentParams;
        /// <summary>
        /// CameraDistance, Perspective and Zoom are kept here so that values set before Init reach
        /// the Viewport it creates.
        /// </summary>
        private float cameraDistance = 1f;
            private bool perspective = true;
            private float zoom = 1f;
        private Viewport viewport;
        private IContainer components;

        public float CameraDistance
        {
            get { return cameraDistance; }
            set
            {
                cameraDistance = value;
                if (viewport != null) viewport.Camera.Distance = value;
            }
        }

        [Browsable(false)]
        public Device Device { get { return device; } }
        [Browsable(false)]
        public DisplayList DisplayList { get { return displayList; } }
        [Browsable(false)]
        public Viewport Viewport { get { return viewport; } }
        public MouseMode MouseMode
        {
            get { return mouseMode; }
            set
            {
                // Sets the action a left drag performs and shows its cursor at once, except in the
                // designer. A value outside the four handled modes leaves the cursor unchanged.
                mouseMode = value;

                if (DesignMode)
                    return;

                switch (mouseMode)
                {
                    default: return;
                    case MouseMode.None: Cursor = initialCursor; break;
                    case MouseMode.Orbit: Cursor = orbitCursor; break;
                    case MouseMode.Pan: Cursor = panCursor; break;
                    case MouseMode.Zoom: Cursor = zoomCursor; break;
                }
            }
        }
        public bool Perspective
        {
            get { return perspective; }
            set
            {
                perspective = value;
                if (viewport != null) viewport.Perspective = value;
            }
        }

        public float Zoom
        {
            get { return zoom; }
            set
            {
                // Unlike CameraDistance and Perspective, a new Zoom also triggers a repaint.
                zoom = value;
                if (viewport != null) viewport.Zoom = value;
                Invalidate();
            }
        }

        public event CreateDeviceEventHandler OnCreateDevice;

        public View()
        {
            InitializeComponent();
            // Cursors are loaded from resources embedded alongside this type. The current cursor
            // is kept after InitializeComponent so that MouseMode.None can restore it.
            orbitCursor = new Cursor(GetType(), "orbit.cur");
            panCursor = new Cursor(GetType(), "hand.cur");
            zoomCursor = new Cursor(GetType(), "zoom.cur");
            initialCursor = Cursor;
        }

        protected override void Dispose(bool disposing)
        {
            // The display list is released before the device it was built on. Both are released
            // whether or not disposing is true; components are released only when it is.
            displayList?.Dispose();
            device?.Dispose();
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        public void Init(bool useHardwareVertexProcessing)
        {
            try
            {
                presentParams = new global::SlimDX.Direct3D9.PresentParameters
                {
                    Windowed = true,
                    SwapEffect = global::SlimDX.Direct3D9.SwapEffect.Discard,
                    BackBufferHeight = ClientSize.Height,
                    BackBufferWidth = ClientSize.Width,
                    DeviceWindowHandle = Handle,
                    AutoDepthStencilFormat = global::SlimDX.Direct3D9.Format.D16,
                    EnableAutoDepthStencil = true
                };
                device = new Device(Handle, presentParams, useHardwareVertexProcessing);
                displayList = new DisplayList(device);
                viewport = new Viewport(Width, Height)
                {
                    DisplayList = displayList,
                    Camera = {Distance = cameraDistance},
                    BackgroundColor = BackColor,
                    Perspective = perspective,
                    Zoom = zoom
                };
                viewport.ApplyTo(device);

                // With a device present, the control paints everything itself and skips erasing
                // the background, so nothing is drawn over the Direct3D frame.
                SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

                // Raised last, when the device, display list and viewport are all ready.
                OnCreateDevice?.Invoke(this);
            }
            catch (global::SlimDX.Direct3D9.Direct3D9Exception e)
            {
                // Only the unavailable case becomes a readable error; other Direct3D failures are
                // rethrown unchanged.
                if (e.ResultCode == global::SlimDX.Direct3D9.ResultCode.NotAvailable)
                    throw new ApplicationException("DirectX 9.0 n'est pas disponible sur cet ordinateur.\nAssurez vous qu'il est bien installé.");
                throw;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Left presses follow MouseMode and middle presses pan or orbit; other buttons start
            // no drag.
            var m = GetMouseMode(e);
            if (m == MouseMode.None)
                return;
            switch (m)
            {
                case MouseMode.Orbit: Cursor = orbitCursor; break;
                case MouseMode.Pan: Cursor = panCursor; break;
                case MouseMode.Zoom: Cursor = zoomCursor; break;
            }

            // Starting from the press point makes the first move measure from there. Capture keeps
            // moves arriving if the pointer leaves the control.
            from = e.Location;
            Capture = true;
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Middle double-click fits the whole scene in view, once Init has created the viewport.
            if (e.Button == MouseButtons.Middle && viewport != null)
            {
                viewport.ZoomExtents();
                Invalidate();
            }
        }
        private MouseMode GetMouseMode(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                return mouseMode;

            // Shift is read on each event, so pressing or releasing it during a middle drag
            // switches between orbit and pan.
            if (e.Button == MouseButtons.Middle)
                return (ModifierKeys & Keys.Shift) != Keys.Shift ? MouseMode.Pan : MouseMode.Orbit;

            return MouseMode.None;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var m = GetMouseMode(e);
            // During a move, e.Button holds the pressed buttons, so a move with no button, or one
            // before Init, does nothing.
            if (m == MouseMode.None || viewport == null)
                return;
            switch (m)
            {
                case MouseMode.Orbit: viewport.Rotate(from, e.Location); break;
                case MouseMode.Pan: viewport.Move(from, e.Location); break;
                case MouseMode.Zoom: viewport.RealTimeZoom(from, e.Location); break;
            }

            from = e.Location;
            Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only a middle release ends capture here; a left drag keeps the mode's cursor, which
            // the middle release puts back.
            if (e.Button == MouseButtons.Middle)
            {
                Capture = false;
                MouseMode = mouseMode;
            }
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Each wheel notch scales zoom around the pointer: delta 120 multiplies by 1.2 and
            // -120 by 100/120, about 0.83, so one notch up and one down cancel out. Before Init
            // there is no viewport to zoom.
            if (viewport == null) return;
            viewport.ZoomOn(e.Location, viewport.Zoom * (float)(e.Delta > 0 ? Math.Abs(e.Delta) / 100.0 : 100.0 / Math.Abs(e.Delta)));
            Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render();
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResetDevice();
        }

        public void Render()
        {
            if (device == null) return;

            var result = device.D3dDevice.TestCooperativeLevel();

            // A lost device can't be drawn on or reset yet, so the frame is skipped after a short
            // pause. A device that is ready to be reset is reset before drawing.
            if (result == global::SlimDX.Direct3D9.ResultCode.DeviceLost)
            {
                System.Threading.Thread.Sleep(100);
                return;
            }
            if (result == global::SlimDX.Direct3D9.ResultCode.DeviceNotReset)
                ResetDevice();

            try
            {
                device.D3dDevice.Clear(global::SlimDX.Direct3D9.ClearFlags.Target | global::SlimDX.Direct3D9.ClearFlags.ZBuffer, (global::SlimDX.Color4)BackColor, 1.0f, 0);
                displayList.Draw(viewport);
                device.D3dDevice.Present();
            }
            catch (Exception)
            {
            }
        }

        private void ResetDevice()
        {
            if (device == null) return;
            // There is nothing to reset before Init or while the control has zero width.
            if (Width == 0) return;

            var result = device.D3dDevice.TestCooperativeLevel();
            if (result.IsFailure && result == global::SlimDX.Direct3D9.ResultCode.DeviceLost)
                return; // device lost cannot be reset
            device.Reset(ClientSize.Width, ClientSize.Height);
            // The viewport takes the new size, and ApplyTo runs again after the reset so the
            // device uses it.
            viewport.Width = Width;
            viewport.Height = Height;
            viewport.ApplyTo(device);
        }

        /// <summary>
        /// The AppWorkspace BackColor set here is the colour Render clears to and the background
        /// Init gives the viewport, unless BackColor is changed.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.AppWorkspace;
            Name = "View";
            ResumeLayout(false);
        }
    }
}
