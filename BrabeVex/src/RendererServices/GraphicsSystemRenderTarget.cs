/*
 * Draws the scaffolding model into the display list it is given. A part's model is loaded from the
 * catalogue folder the first time its name is asked for, then cached by name, along with a null
 * for a part that has no model file. Later insertions of the same part only add an occurrence that
 * is rotated, then moved. A wall is a fresh box, shifted so that the given point is its corner.
 * Lines and dimensions go on layers found or created by name, but billboard text hands its layer
 * name straight to the display list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.GraphicsSystem.SlimDX.Components;
using BrabeVex.GraphicsSystem.SlimDX.Components.Primitives;
using BrabeVex.GraphicsSystem.SlimDX.IO;
using SlimDX;
using DrawTextFormat = SlimDX.Direct3D9.DrawTextFormat;
using ComponentDefinition = BrabeVex.GraphicsSystem.SlimDX.ComponentDefinition;
using ComponentOccurrence = BrabeVex.GraphicsSystem.SlimDX.ComponentOccurrence;

namespace BrabeVex.RendererServices
{
	/// <summary>
	/// Renders into a display list: each part is loaded once from
	/// &lt;catalogue&gt;\&lt;encoded name&gt;.wpt and placed by occurrences; annotations go on layers
	/// named by the renderer.
	/// </summary>
	public class GraphicsSystemRenderTarget : RenderTarget
	{
		/// <summary>
		/// Each CreateWall call makes a new box under this name, with its own definition.
		/// </summary>
		private const string WALL_NAME = "Mur";
		private readonly Color wallColor = Color.LightGray;

		private readonly DisplayList displayList;
		private readonly string catalogDirectory;
		private readonly WptFileSlimDxLoader loader = new WptFileSlimDxLoader();
		/// <summary>
		/// Loaded definitions by part name; null for a part that has no model file.
		/// </summary>
		private readonly Dictionary<string, ComponentDefinition> definitions = new Dictionary<string, ComponentDefinition>();

		public GraphicsSystemRenderTarget(DisplayList displayList, string catalogDirectory)
		{
			this.displayList = displayList;
			this.catalogDirectory = catalogDirectory;
		}

		public override ComponentOccurrence InsertComponent(string name, Point3dF position, float rotation)
		{
			ComponentDefinition definition = GetDefinition(name);
			if (definition == null)
				return null;
			// SlimDX uses row vectors, so the part turns about its own origin before it is moved.
			// For example, with rotation π/2 and position (2,0,0), the point (1,0,0) goes to
			// (0,1,0), then to (2,1,0).
			var occurrence = new ComponentOccurrence(definition)
			{
				Transformation = Matrix.RotationZ(rotation) * Matrix.Translation(position.ToVector3())
			};
			// The occurrence is returned so that the caller can change its Transformation later.
			definition.Occurrences.Add(occurrence);
			return occurrence;
		}

		public override void CreateWall(float x, float y, float z, float length, float thickness, float height)
		{
			Box wall = CreateBox(WALL_NAME, length, thickness, height, wallColor);
			// The box is centred on its origin, so moving it by half its sizes puts its corner on
			// (x, y, z). With x = 1 and length = 4, the centre is at 3 and the box spans 1 to 5.
			wall.ComponentDefinition.Occurrences.Add(new ComponentOccurrence(wall.ComponentDefinition)
			{
				Transformation = Matrix.Translation(x + length / 2, y + thickness / 2, z + height / 2)
			});
		}

		public override void AddDim(Point3dF start, Point3dF end, Point3dF textPosition, int precision, string layerName)
		{
			new Dimension(start.ToVector3(), end.ToVector3(), textPosition.ToVector3())
			{
				Precision = precision,
				Layer = GetLayer(layerName)
			}.AddTo(displayList);
		}

		public override void AddLine(Point3dF start, Point3dF end, Color color, string layerName)
		{
			displayList.AddLine(start.ToVector3(), end.ToVector3(), color, GetLayer(layerName));
		}

		public override void AddBillboardText(string text, Point3dF position, float height, Color color, DrawTextFormat format, string layerName)
		{
			// Unlike AddLine and AddDim, this passes the layer name as a string, not a resolved
			// Layer.
			displayList.AddBillboardText(text, position.ToVector3(), height, color, format, layerName);
		}

		public override Box CreateBox(string name, float sizeX, float sizeY, float sizeZ, Color color)
		{
			var box = new Box(name, sizeX, sizeY, sizeZ, color);
			box.AddTo(displayList);
			return box;
		}

		private ComponentDefinition GetDefinition(string name)
		{
			ComponentDefinition definition;
			// A cached null also returns here, so a missing model file is looked for on disk only
			// once per name.
			if (definitions.TryGetValue(name, out definition))
				return definition;

			string fileName = Path.Combine(catalogDirectory, EncodeFileName.Encode(name) + ".wpt");
			// The loader is given the display list, so the definition is created in it.
			definition = File.Exists(fileName) ? loader.Load(fileName, displayList) : null;
			// TryGetValue has already ruled out a duplicate key, so Add cannot throw here.
			definitions.Add(name, definition);
			return definition;
		}

		/// <summary>
		/// The layer of that name, created when missing; null (always visible) for no name.
		/// </summary>
		private Layer GetLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
				return null;
			Layer layer;
			// The first use of a name creates its layer, and every later annotation with that name
			// gets the same Layer object.
			if (!displayList.Layers.TryGetValue(layerName, out layer))
			{
				layer = new Layer();
				displayList.Layers.Add(layerName, layer);
			}
			return layer;
		}
	}
}
