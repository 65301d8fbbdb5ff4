// Stand-in for SlimDX (January 2012, 4.0.13.43), written from the program's calls.
// Direct3D 9 draws nothing here. Vertex buffers and meshes keep their bytes in memory: what is
// written through Lock can be read back. Textures, sprites and fonts draw nothing;
// Font.MeasureString measures with GDI+.
using System;
using System.Drawing;

namespace SlimDX.Direct3D9
{
	public class VertexBuffer : IDisposable
	{
		readonly byte[] data;

		public VertexBuffer(Device device, int sizeInBytes, Usage usage, VertexFormat format, Pool pool)
		{
			data = new byte[sizeInBytes];
		}

		/// <summary>A size of 0 locks from the offset to the end.</summary>
		public DataStream Lock(int offset, int size, LockFlags flags)
		{
			// Of the lock flags, only ReadOnly is honoured here. After LockFlags.Discard the old
			// bytes are still there, whereas Direct3D 9 leaves a discarded buffer's contents
			// undefined.
			return new DataStream(data, offset, size == 0 ? data.Length - offset : size, true, (flags & LockFlags.ReadOnly) == 0);
		}

		public Result Unlock() { return ResultCode.Success; }
		public void Dispose() { }
	}

	public struct VertexElement
	{
		public short Stream;
		public short Offset;
		public DeclarationType Type;
		public DeclarationMethod Method;
		public DeclarationUsage Usage;
		public byte UsageIndex;

		public VertexElement(short stream, short offset, DeclarationType declarationType, DeclarationMethod declarationMethod, DeclarationUsage declarationUsage, byte usageIndex)
		{
			Stream = stream; Offset = offset; Type = declarationType; Method = declarationMethod; Usage = declarationUsage; UsageIndex = usageIndex;
		}
	}

	/// <summary>
	/// A mesh keeps its vertex, index and attribute bytes and its materials; LockVertexBuffer and
	/// LockIndexBuffer give back what was written.
	/// </summary>
	public class Mesh : IDisposable
	{
		readonly byte[] vertexData, indexData, attributeData;
		ExtendedMaterial[] materials = new ExtendedMaterial[0];

		/// <summary>16-bit indices unless options has Use32Bit; one int attribute per face.</summary>
		public Mesh(Device device, int faceCount, int vertexCount, MeshFlags options, VertexFormat fvf)
		{
			FaceCount = faceCount;
			VertexCount = vertexCount;
			CreationOptions = options;
			VertexFormat = fvf;
			BytesPerVertex = SizeOf(fvf);
			vertexData = new byte[vertexCount * BytesPerVertex];
			indexData = new byte[faceCount * 3 * ((options & MeshFlags.Use32Bit) != 0 ? 4 : 2)];
			attributeData = new byte[faceCount * 4];
		}

		public int FaceCount { get; private set; }
		public int VertexCount { get; private set; }
		public int BytesPerVertex { get; private set; }
		public VertexFormat VertexFormat { get; private set; }
		public MeshFlags CreationOptions { get; private set; }

		/// <summary>The declaration of the vertex format (as D3DXDeclaratorFromFVF), ended by the 0xFF stream marker.</summary>
		public VertexElement[] GetDeclaration()
		{
			var elements = new System.Collections.Generic.List<VertexElement>();
			short offset = 0;
			// Only Position, Normal and Diffuse produce elements here. PositionRhw, PointSize,
			// Specular and texture coordinates get none, unlike D3DXDeclaratorFromFVF, so Position
			// | Texture1 yields just a position element and the end marker.
			if ((VertexFormat & VertexFormat.Position) != 0)
			{
				elements.Add(new VertexElement(0, offset, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0));
				offset += 12;
			}
			if ((VertexFormat & VertexFormat.Normal) != 0)
			{
				elements.Add(new VertexElement(0, offset, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0));
				offset += 12;
			}
			if ((VertexFormat & VertexFormat.Diffuse) != 0)
				elements.Add(new VertexElement(0, offset, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0));
			elements.Add(new VertexElement(255, 0, DeclarationType.Unused, DeclarationMethod.Default, DeclarationUsage.Position, 0));
			return elements.ToArray();
		}

		public DataStream LockVertexBuffer(LockFlags flags) { return Lock(vertexData, flags); }
		public Result UnlockVertexBuffer() { return ResultCode.Success; }
		public DataStream LockIndexBuffer(LockFlags flags) { return Lock(indexData, flags); }
		public Result UnlockIndexBuffer() { return ResultCode.Success; }
		public DataStream LockAttributeBuffer(LockFlags flags) { return Lock(attributeData, flags); }
		public Result UnlockAttributeBuffer() { return ResultCode.Success; }

		static DataStream Lock(byte[] data, LockFlags flags)
		{
			return new DataStream(data, 0, data.Length, true, (flags & LockFlags.ReadOnly) == 0);
		}

		public ExtendedMaterial[] GetMaterials() { return (ExtendedMaterial[])materials.Clone(); }
		public void SetMaterials(ExtendedMaterial[] value) { materials = (ExtendedMaterial[])value.Clone(); }

		public Result DrawSubset(int subset) { return ResultCode.Success; }

		static int SizeOf(VertexFormat fvf)
		{
			int size = (fvf & VertexFormat.PositionRhw) != 0 ? 16 : (fvf & VertexFormat.Position) != 0 ? 12 : 0;
			if ((fvf & VertexFormat.Normal) != 0) size += 12;
			if ((fvf & VertexFormat.PointSize) != 0) size += 4;
			if ((fvf & VertexFormat.Diffuse) != 0) size += 4;
			if ((fvf & VertexFormat.Specular) != 0) size += 4;
			return size + (((int)fvf >> 8) & 0xF) * 8;
		}

		public void Dispose() { }
	}

	public class Surface : IDisposable
	{
		public void Dispose() { }
	}

	public class Texture : IDisposable
	{
		public Texture(Device device, int width, int height, int levelCount, Usage usage, Format format, Pool pool) { }

		/// <summary>
		/// The file is never opened, so a missing file still gives a texture here. SlimDX throws a
		/// Direct3D9Exception when D3DX cannot load the file.
		/// </summary>
		public static Texture FromFile(Device device, string fileName) { return new Texture(device, 0, 0, 1, Usage.None, Format.A8R8G8B8, Pool.Managed); }

		public Surface GetSurfaceLevel(int level) { return new Surface(); }
		public void Dispose() { }
	}

	public class RenderToSurface : IDisposable
	{
		public RenderToSurface(Device device, int width, int height, Format format) { }

		public Result BeginScene(Surface renderSurface, Viewport viewport) { return ResultCode.Success; }
		public Result EndScene(Filter mipFilter) { return ResultCode.Success; }
		public void Dispose() { }
	}

	public class Sprite : IDisposable
	{
		public Sprite(Device device) { Device = device; Transform = Matrix.Identity; }

		public Device Device { get; private set; }
		public Matrix Transform { get; set; }

		public Result Begin(SpriteFlags flags) { return ResultCode.Success; }
		public Result End() { return ResultCode.Success; }
		public Result SetWorldViewRH(Matrix world, Matrix view) { return ResultCode.Success; }
		public Result Draw(Texture texture, Rectangle? sourceRectangle, Color4 color) { return ResultCode.Success; }
		public Result Draw(Texture texture, Vector3? center, Vector3? position, Color4 color) { return ResultCode.Success; }
		public void Dispose() { }
	}

	public class Font : IDisposable
	{
		readonly System.Drawing.Font font;

		public Font(Device device, System.Drawing.Font font) { this.font = font; }

		/// <summary>The text's rectangle at (0, 0), measured with GDI+ in the GDI font.</summary>
		public Rectangle MeasureString(Sprite sprite, string text, DrawTextFormat format)
		{
			// The sprite and the format are ignored, so flags such as WordBreak or SingleLine
			// change nothing. D3DX measures through DrawText with the Direct3D font and honours
			// those flags.
			using (var bitmap = new Bitmap(1, 1))
			using (var graphics = Graphics.FromImage(bitmap))
			{
				SizeF size = graphics.MeasureString(text, font);
				return new Rectangle(0, 0, (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
			}
		}

		/// <summary>Draws nothing; returns the text height as D3DX does.</summary>
		public int DrawString(Sprite sprite, string text, int x, int y, Color4 color)
		{
			return MeasureString(sprite, text, DrawTextFormat.Left).Height;
		}

		public void Dispose() { }
	}
}
