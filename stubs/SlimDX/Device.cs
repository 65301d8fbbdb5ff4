// Stand-in for SlimDX (January 2012, 4.0.13.43), written from the program's calls.
// Direct3D 9 draws nothing here: Direct3D and Device need no GPU; the device takes the
// states, transforms, lights and stream sources it is handed, and renders no pixel.
using System;

namespace SlimDX.Direct3D9
{
	public class AdapterInformation
	{
		internal AdapterInformation(int adapter) { Adapter = adapter; }

		public int Adapter { get; private set; }
	}

	public class AdapterCollection
	{
		readonly AdapterInformation[] adapters = { new AdapterInformation(0) };

		public AdapterInformation DefaultAdapter { get { return adapters[0]; } }
	}

	public class Capabilities
	{
		public DeviceCaps DeviceCaps { get; internal set; }
		public VertexProcessingCaps VertexProcessingCaps { get; internal set; }
		public int MaxActiveLights { get; internal set; }
	}

	/// <summary>One default adapter, described as a hardware T&amp;L device with 8 directional lights.</summary>
	public class Direct3D : IDisposable
	{
		public Direct3D() { Adapters = new AdapterCollection(); }

		public AdapterCollection Adapters { get; private set; }

		public Capabilities GetDeviceCaps(int adapter, DeviceType deviceType)
		{
			return new Capabilities
			{
				DeviceCaps = DeviceCaps.HWTransformAndLight | DeviceCaps.PureDevice,
				VertexProcessingCaps = VertexProcessingCaps.DirectionalLights | VertexProcessingCaps.PositionalLights,
				MaxActiveLights = 8
			};
		}

		public void Dispose() { }
	}

	public class PresentParameters
	{
		public PresentParameters()
		{
			Windowed = true;
			SwapEffect = SwapEffect.Discard;
		}

		public bool Windowed { get; set; }
		public SwapEffect SwapEffect { get; set; }
		public int BackBufferWidth { get; set; }
		public int BackBufferHeight { get; set; }
		public IntPtr DeviceWindowHandle { get; set; }
		public bool EnableAutoDepthStencil { get; set; }
		public Format AutoDepthStencilFormat { get; set; }
	}

	public struct Viewport
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;

		public Viewport(int x, int y, int width, int height)
		{
			X = x; Y = y; Width = width; Height = height;
		}
	}

	public struct Light
	{
		public LightType Type { get; set; }
		public Color4 Diffuse { get; set; }
		public Vector3 Direction { get; set; }
	}

	public struct Material
	{
		public Color4 Diffuse { get; set; }
		public Color4 Ambient { get; set; }
	}

	public struct ExtendedMaterial
	{
		public Material MaterialD3D { get; set; }
	}

	public class Device : IDisposable
	{
		public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentParameters) { }

		public VertexFormat VertexFormat { get; set; }
		public Material Material { get; set; }

		public Result TestCooperativeLevel() { return ResultCode.Success; }
		public Result Reset(params PresentParameters[] presentParameters) { return ResultCode.Success; }
		public Result Clear(ClearFlags clearFlags, Color4 color, float zdepth, int stencil) { return ResultCode.Success; }
		public Result BeginScene() { return ResultCode.Success; }
		public Result EndScene() { return ResultCode.Success; }
		public Result Present() { return ResultCode.Success; }
		public Result SetTransform(TransformState state, Matrix value) { return ResultCode.Success; }
		public Result SetRenderState(RenderState state, int value) { return ResultCode.Success; }
		public Result SetRenderState(RenderState state, bool value) { return ResultCode.Success; }
		public Result SetRenderState(RenderState state, float value) { return ResultCode.Success; }
		public Result SetRenderState<T>(RenderState state, T value) where T : struct, Enum { return ResultCode.Success; }
		public Result SetSamplerState(int sampler, SamplerState type, TextureAddress value) { return ResultCode.Success; }
		public Result SetLight(int index, Light light) { return ResultCode.Success; }
		public Result EnableLight(int index, bool enable) { return ResultCode.Success; }
		public Result SetStreamSource(int stream, VertexBuffer streamData, int offsetInBytes, int stride) { return ResultCode.Success; }
		public Result DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { return ResultCode.Success; }

		public void Dispose() { }
	}
}
