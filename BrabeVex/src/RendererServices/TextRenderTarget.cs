using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.GraphicsSystem.SlimDX.Components.Primitives;
using SlimDX;
using DrawTextFormat = SlimDX.Direct3D9.DrawTextFormat;

namespace BrabeVex.RendererServices
{
	/// <summary>
	/// Writes the parts of the model to a text file, one line per placed part:
	/// "name;x;y;z;rotation", x, y, z in metres and the rotation in radians about +Z
	/// (counter-clockwise seen from above), with the invariant culture. Lines are grouped by part
	/// in the order the parts first appear. The file is written when the target is disposed, so the
	/// changes the renderer makes to the returned occurrences are included. Annotations and the wall
	/// are not written.
	/// </summary>
	public class TextRenderTarget : RenderTarget, IDisposable
	{
		private const char SEPARATOR = ';';
		private readonly string outputPath;
		private readonly List<ComponentDefinition> definitions = new List<ComponentDefinition>();
		private readonly Dictionary<string, ComponentDefinition> definitionsByName = new Dictionary<string, ComponentDefinition>();

		public TextRenderTarget(string outputPath)
		{
			this.outputPath = outputPath;
		}

		public override ComponentOccurrence InsertComponent(string name, Point3dF position, float rotation)
		{
			ComponentDefinition definition;
			if (!definitionsByName.TryGetValue(name, out definition))
			{
				definition = new ComponentDefinition { Name = name };
				definitionsByName.Add(name, definition);
				definitions.Add(definition);
			}
			var occurrence = new ComponentOccurrence(definition)
			{
				Transformation = Matrix.RotationZ(rotation) * Matrix.Translation(position.ToVector3())
			};
			definition.Occurrences.Add(occurrence);
			return occurrence;
		}

		public override void CreateWall(float x, float y, float z, float length, float thickness, float height)
		{
		}

		public override void AddDim(Point3dF start, Point3dF end, Point3dF textPosition, int precision, string layerName)
		{
		}

		public override void AddLine(Point3dF start, Point3dF end, Color color, string layerName)
		{
		}

		public override void AddBillboardText(string text, Point3dF position, float height, Color color, DrawTextFormat format, string layerName)
		{
		}

		/// <summary>
		/// The box has no mesh here; the occurrences the renderer adds to it are written like parts.
		/// </summary>
		public override Box CreateBox(string name, float sizeX, float sizeY, float sizeZ, Color color)
		{
			var box = new Box(name, sizeX, sizeY, sizeZ, color);
			definitions.Add(box.ComponentDefinition);
			return box;
		}

		public void Dispose()
		{
			using (var writer = new StreamWriter(outputPath))
			{
				foreach (ComponentDefinition definition in definitions)
				{
					foreach (ComponentOccurrence occurrence in definition.Occurrences)
					{
						Matrix m = occurrence.Transformation;
						// The image of the X axis gives the turn about Z.
						double rotation = Math.Atan2(m.M12, m.M11);
						writer.WriteLine(string.Join(SEPARATOR.ToString(),
							definition.Name,
							m.M41.ToString(CultureInfo.InvariantCulture),
							m.M42.ToString(CultureInfo.InvariantCulture),
							m.M43.ToString(CultureInfo.InvariantCulture),
							((float)rotation).ToString(CultureInfo.InvariantCulture)));
					}
				}
			}
		}
	}
}
