using System;
using System.Collections.Generic;

using SlimDX;
using SlimDX.Direct3D9;

using Color = System.Drawing.Color;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    /// <summary>
    /// Builds the Direct3D meshes of the display list from vertex data: one subset, one material
    /// of the given colour, vertices as CustomVertex.PositionNormal, 16-bit indices.
    /// </summary>
    internal static class MeshFactory
    {
        public static Mesh CreateMesh(global::SlimDX.Direct3D9.Device device, IList<Vector3> positions, IList<Vector3> normals, IList<short> indices, Color color)
        {
            var mesh = new Mesh(device, indices.Count / 3, positions.Count, MeshFlags.Managed, CustomVertex.PositionNormal.Format);

            DataStream vertexData = mesh.LockVertexBuffer(LockFlags.None);
            for (int i = 0; i < positions.Count; i++)
            {
                vertexData.Write(positions[i]);
                vertexData.Write(normals[i]);
            }
            mesh.UnlockVertexBuffer();

            DataStream indexData = mesh.LockIndexBuffer(LockFlags.None);
            foreach (short index in indices)
            {
                indexData.Write(index);
            }
            mesh.UnlockIndexBuffer();

            // Every face belongs to subset 0, the one DisplayList draws.
            DataStream attributeData = mesh.LockAttributeBuffer(LockFlags.None);
            for (int i = 0; i < indices.Count / 3; i++)
            {
                attributeData.Write(0);
            }
            mesh.UnlockAttributeBuffer();

            Color4 diffuse = new Color4(color);
            mesh.SetMaterials(new[]
            {
                new ExtendedMaterial
                {
                    MaterialD3D = new Material { Diffuse = diffuse, Ambient = diffuse }
                }
            });
            return mesh;
        }

        /// <summary>
        /// A box of the given sizes along X, Y and Z, centred on the origin, with flat faces
        /// turning counter-clockwise seen from outside.
        /// </summary>
        public static Mesh CreateBox(global::SlimDX.Direct3D9.Device device, float sizeX, float sizeY, float sizeZ, Color color)
        {
            var positions = new List<Vector3>();
            var normals = new List<Vector3>();
            var indices = new List<short>();
            Vector3 half = new Vector3(sizeX / 2, sizeY / 2, sizeZ / 2);
            Vector3[] axes = { new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1) };
            for (int a = 0; a < 3; a++)
            {
                for (int sign = -1; sign <= 1; sign += 2)
                {
                    Vector3 normal = axes[a] * sign;
                    // u × v = normal, so the corners below turn counter-clockwise around it.
                    Vector3 u = axes[(a + 1) % 3] * sign;
                    Vector3 v = axes[(a + 2) % 3];
                    short first = (short)positions.Count;
                    foreach (var corner in new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1) })
                    {
                        Vector3 p = normal + u * corner.X + v * corner.Y;
                        positions.Add(new Vector3(p.X * half.X, p.Y * half.Y, p.Z * half.Z));
                        normals.Add(normal);
                    }
                    indices.AddRange(new short[] { first, (short)(first + 1), (short)(first + 2), first, (short)(first + 2), (short)(first + 3) });
                }
            }
            return CreateMesh(device, positions, normals, indices, color);
        }
    }
}
