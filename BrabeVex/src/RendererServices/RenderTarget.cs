using System;
using System.Drawing;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.GraphicsSystem.SlimDX.Components.Primitives;
using DrawTextFormat = SlimDX.Direct3D9.DrawTextFormat;

namespace BrabeVex.RendererServices
{
	/// <summary>
	/// What ScaffoldingRenderer draws into. Parts are known only by their catalogue name; the
	/// target finds their geometry. Positions are in metres, rotations in radians about +Z,
	/// counter-clockwise seen from above.
	/// </summary>
	public abstract class RenderTarget
	{
		public ComponentOccurrence InsertComponent(string name, Point3dF position)
		{
			return InsertComponent(name, position, 0f);
		}

		/// <summary>
		/// Places one part; returns its occurrence, or null when the part has no model.
		/// </summary>
		public abstract ComponentOccurrence InsertComponent(string name, Point3dF position, float rotation);

		/// <summary>
		/// A wall whose corner is (x, y, z), running along +X for length, +Y for thickness and +Z
		/// for height.
		/// </summary>
		public abstract void CreateWall(float x, float y, float z, float length, float thickness, float height);

		public abstract void AddDim(Point3dF start, Point3dF end, Point3dF textPosition, int precision, string layerName);

		public abstract void AddLine(Point3dF start, Point3dF end, Color color, string layerName);

		public abstract void AddBillboardText(string text, Point3dF position, float height, Color color, DrawTextFormat format, string layerName);

		/// <summary>
		/// A box centred on its origin; its occurrences are added to its ComponentDefinition.
		/// </summary>
		public abstract Box CreateBox(string name, float sizeX, float sizeY, float sizeZ, Color color);
	}
}
