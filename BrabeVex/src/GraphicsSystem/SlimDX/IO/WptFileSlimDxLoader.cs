using System;
using System.Collections.Generic;
using System.IO;

using SlimDX;

using BlockType = BrabeVex.GraphicsSystem.IO.BlockType;
using Color = System.Drawing.Color;

namespace BrabeVex.GraphicsSystem.SlimDX.IO
{
    /// <summary>
    /// Reads a part model written by WptFileWriter (W3D layout, little-endian): bounding box
    /// (2 × 3 float32), colour table (count byte, then R, G, B bytes), and, when the part has smooth
    /// faces, a MeshList block: block type byte, group count byte, then per colour group the colour
    /// index byte, index count and vertex count (uint16), the int16 indices and the vertices
    /// (position and normal, 3 float32 each); then, when it has lines or flat faces, a LineList and
    /// a FaceList block (see ReadLists).
    /// </summary>
    public class WptFileSlimDxLoader
    {
        /// <summary>
        /// Loads the file into a component definition named after the file, with one mesh per
        /// colour group, and registers it in the display list. Throws InvalidDataException or
        /// EndOfStreamException when the file does not follow the layout.
        /// </summary>
        public ComponentDefinition Load(string wptFile, DisplayList displayList)
        {
            var definition = new ComponentDefinition { Name = Path.GetFileNameWithoutExtension(wptFile) };
            try
            {
                using (var reader = new BinaryReader(File.OpenRead(wptFile)))
                {
                    var min = ReadVector3(reader);
                    var max = ReadVector3(reader);
                    definition.BoundingBox = new BoundingBox(min, max);
                    definition.BoundingSphere = BoundingSphere.FromBox(definition.BoundingBox);

                    var colors = new Color[reader.ReadByte()];
                    for (int i = 0; i < colors.Length; i++)
                    {
                        colors[i] = Color.FromArgb(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
                    }

                    // Blocks follow the colour table up to the end of the file: a MeshList for the
                    // smooth faces, then LineList and FaceList blocks for lines and flat faces. A
                    // part with none of them ends after the colour table.
                    while (reader.BaseStream.Position != reader.BaseStream.Length)
                    {
                        int blockType = reader.ReadByte();
                        if (blockType == (byte)BlockType.LineList || blockType == (byte)BlockType.FaceList)
                        {
                            ReadLists(reader, blockType == (byte)BlockType.LineList, colors, definition, displayList.Device.D3dDevice, wptFile);
                            continue;
                        }
                        if (blockType != (byte)BlockType.MeshList)
                            throw new InvalidDataException(string.Format("Le fichier \"{0}\" n'est pas un modèle WPT valide.", wptFile));
                        int meshCount = reader.ReadByte();
                        for (int m = 0; m < meshCount; m++)
                        {
                            int colorIndex = reader.ReadByte();
                            if (colorIndex >= colors.Length)
                                throw new InvalidDataException(string.Format("Le fichier \"{0}\" utilise une couleur absente de sa table.", wptFile));
                            int indexCount = reader.ReadUInt16();
                            int vertexCount = reader.ReadUInt16();
                            if (indexCount % 3 != 0)
                                throw new InvalidDataException(string.Format("Le fichier \"{0}\" contient un nombre d'indices incorrect.", wptFile));
                            var indices = new short[indexCount];
                            for (int i = 0; i < indexCount; i++)
                            {
                                indices[i] = reader.ReadInt16();
                                if (indices[i] < 0 || indices[i] >= vertexCount)
                                    throw new InvalidDataException(string.Format("Le fichier \"{0}\" contient un indice hors limites.", wptFile));
                            }
                            var positions = new Vector3[vertexCount];
                            var normals = new Vector3[vertexCount];
                            for (int v = 0; v < vertexCount; v++)
                            {
                                positions[v] = ReadVector3(reader);
                                normals[v] = ReadVector3(reader);
                            }
                            definition.Meshes.Add(MeshFactory.CreateMesh(displayList.Device.D3dDevice, positions, normals, indices, colors[colorIndex]));
                        }
                    }
                }
            }
            catch
            {
                definition.Dispose();
                throw;
            }

            displayList.AddComponentDefinition(definition);
            return definition;
        }

        /// <summary>
        /// Reads a LineList or FaceList block as W3DFileWriter.WriteLists writes it: list count
        /// byte, total point count (int32), then per colour the colour index byte, the primitive
        /// count (uint16) and the points (3 float32 each). Lines go to the definition's lines, and
        /// each colour's faces to a mesh with one normal per face, counter-clockwise.
        /// </summary>
        private static void ReadLists(BinaryReader reader, bool lines, Color[] colors, ComponentDefinition definition, global::SlimDX.Direct3D9.Device device, string wptFile)
        {
            int listCount = reader.ReadByte();
            reader.ReadInt32();
            for (int l = 0; l < listCount; l++)
            {
                int colorIndex = reader.ReadByte();
                if (colorIndex >= colors.Length)
                    throw new InvalidDataException(string.Format("Le fichier \"{0}\" utilise une couleur absente de sa table.", wptFile));
                var positions = new Vector3[reader.ReadUInt16() * (lines ? 2 : 3)];
                for (int p = 0; p < positions.Length; p++)
                {
                    positions[p] = ReadVector3(reader);
                }
                if (lines)
                {
                    for (int p = 0; p < positions.Length; p += 2)
                    {
                        definition.Lines.Add(new Primitives.Line { color = colors[colorIndex], start = positions[p], end = positions[p + 1] });
                    }
                    continue;
                }
                var normals = new Vector3[positions.Length];
                var indices = new short[positions.Length];
                for (int p = 0; p < positions.Length; p++)
                {
                    int first = p - p % 3;
                    normals[p] = Vector3.Normalize(Vector3.Cross(positions[first + 1] - positions[first], positions[first + 2] - positions[first]));
                    indices[p] = System.Convert.ToInt16(p);
                }
                definition.Meshes.Add(MeshFactory.CreateMesh(device, positions, normals, indices, colors[colorIndex]));
            }
        }

        private static Vector3 ReadVector3(BinaryReader reader)
        {
            return new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }
    }
}
