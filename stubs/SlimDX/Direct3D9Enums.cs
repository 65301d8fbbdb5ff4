// Stand-in for SlimDX (January 2012, 4.0.13.43), written from the program's calls.
// Direct3D 9 draws nothing here. The enumerations keep the Direct3D 9 values.
using System;

namespace SlimDX.Direct3D9
{
	public enum SwapEffect { Discard = 1, Flip = 2, Copy = 3 }

	public enum Format { Unknown = 0, R8G8B8 = 20, A8R8G8B8 = 21, X8R8G8B8 = 22, R5G6B5 = 23, D32 = 71, D24S8 = 75, D24X8 = 77, D16 = 80, Index16 = 101, Index32 = 102 }

	[Flags]
	public enum CreateFlags { None = 0, FpuPreserve = 0x2, Multithreaded = 0x4, PureDevice = 0x10, SoftwareVertexProcessing = 0x20, HardwareVertexProcessing = 0x40, MixedVertexProcessing = 0x80 }

	public enum DeviceType { Hardware = 1, Reference = 2, Software = 3, NullReference = 4 }

	[Flags]
	public enum DeviceCaps { None = 0, HWTransformAndLight = 0x10000, PureDevice = 0x100000 }

	[Flags]
	public enum VertexProcessingCaps { None = 0, TextureGen = 0x1, MaterialSource7 = 0x2, DirectionalLights = 0x8, PositionalLights = 0x10, LocalViewer = 0x20 }

	public enum LightType { Point = 1, Spot = 2, Directional = 3 }

	public enum TransformState { View = 2, Projection = 3, Texture0 = 16, World = 256 }

	public enum RenderState
	{
		ZEnable = 7, FillMode = 8, ShadeMode = 9, ZWriteEnable = 14, AlphaTestEnable = 15,
		SourceBlend = 19, DestinationBlend = 20, CullMode = 22, ZFunc = 23, AlphaBlendEnable = 27,
		SpecularEnable = 29, Lighting = 137, Ambient = 139, NormalizeNormals = 143, PointSize = 154,
		DepthBias = 195
	}

	public enum Cull { None = 1, Clockwise = 2, Counterclockwise = 3 }

	public enum Blend { Zero = 1, One = 2, SourceColor = 3, InverseSourceColor = 4, SourceAlpha = 5, InverseSourceAlpha = 6 }

	public enum Compare { Never = 1, Less = 2, Equal = 3, LessEqual = 4, Greater = 5, NotEqual = 6, GreaterEqual = 7, Always = 8 }

	public enum SamplerState { AddressU = 1, AddressV = 2, AddressW = 3, MagFilter = 5, MinFilter = 6, MipFilter = 7 }

	public enum TextureAddress { Wrap = 1, Mirror = 2, Clamp = 3, Border = 4 }

	public enum PrimitiveType { PointList = 1, LineList = 2, LineStrip = 3, TriangleList = 4, TriangleStrip = 5, TriangleFan = 6 }

	[Flags]
	public enum ClearFlags { None = 0, Target = 1, ZBuffer = 2, Stencil = 4 }

	[Flags]
	public enum Usage { None = 0, RenderTarget = 0x1, DepthStencil = 0x2, WriteOnly = 0x8, Dynamic = 0x200 }

	public enum Pool { Default = 0, Managed = 1, SystemMemory = 2, Scratch = 3 }

	[Flags]
	public enum LockFlags { None = 0, ReadOnly = 0x10, NoOverwrite = 0x1000, Discard = 0x2000 }

	[Flags]
	public enum Filter { Default = -1, None = 1, Point = 2, Linear = 3, Triangle = 4, Box = 5 }

	[Flags]
	public enum SpriteFlags { None = 0, DoNotSaveState = 1, DoNotModifyRenderState = 2, ObjectSpace = 4, Billboard = 8, AlphaBlend = 16, SortTexture = 32, SortDepthFrontToBack = 64, SortDepthBackToFront = 128 }

	[Flags]
	public enum DrawTextFormat { Top = 0, Left = 0, Center = 1, Right = 2, VerticalCenter = 4, Bottom = 8, WordBreak = 16, SingleLine = 32, ExpandTabs = 64, NoClip = 256 }

	[Flags]
	public enum VertexFormat { None = 0, Position = 0x2, PositionRhw = 0x4, Normal = 0x10, PointSize = 0x20, Diffuse = 0x40, Specular = 0x80, Texture1 = 0x100, Texture2 = 0x200 }

	[Flags]
	public enum MeshFlags { Use32Bit = 0x1, WriteOnly = 0x88, SystemMemory = 0x110, Managed = 0x220 }

	public enum DeclarationType { Float3 = 2, Color = 4, Unused = 17 }

	public enum DeclarationMethod { Default = 0 }

	public enum DeclarationUsage { Position = 0, Normal = 3, Color = 10 }

	/// <summary>The Direct3D 9 result codes the program tests.</summary>
	public static class ResultCode
	{
		public static Result Success { get { return new Result(0); } }
		public static Result DeviceLost { get { return new Result(unchecked((int)0x88760868)); } }
		public static Result DeviceNotReset { get { return new Result(unchecked((int)0x88760869)); } }
		public static Result NotAvailable { get { return new Result(unchecked((int)0x8876086A)); } }
	}

	public class Direct3D9Exception : SlimDXException
	{
		public Direct3D9Exception(Result result) : base(result) { }
	}
}
