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
    /// (position and normal, 3 float32 each).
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

                    // A part without smooth faces ends after the colour table.
                    int meshCount = 0;
                    if (reader.BaseStream.Position != reader.BaseStream.Length)
                    {
                        if (reader.ReadByte() != (byte)BlockType.MeshList)
                            throw new InvalidDataException(string.Format("Le fichier \"{0}\" n'est pas un modèle WPT valide.", wptFile));
                        meshCount = reader.ReadByte();
                    }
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

                    if (reader.BaseStream.Position != reader.BaseStream.Length)
                        throw new InvalidDataException(string.Format("Le fichier \"{0}\" contient des données inattendues.", wptFile));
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

        private static Vector3 ReadVector3(BinaryReader reader)
        {
            return new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }
    }
}
