/*
 * Collects coloured lines, flat triangles and smooth (normal-carrying) triangles in memory, then
 * writes them as a binary W3D stream through a BinaryWriter. Every Add method registers its colour
 * in a shared colour table, appends points to a per-colour bucket and grows the shared bounding
 * box. Write opens the file and emits the bounding box, the colour table, the smooth-face meshes
 * and then the line and face lists, with each triangle set reduced to an index array plus a table
 * of unique vertices. The bw and fs fields are only set inside Write, so the protected write
 * helpers work only when called from there.
 */
using System;
using System.Collections.Generic;
using BrabeVex.Geometry.Float;
using System.IO;

namespace BrabeVex.GraphicsSystem.IO
{
    public class W3DFileWriter
    {
        /// <summary>
        /// Colours in first-seen order; a colour's position here is the byte index written in place
        /// of that colour everywhere in the file.
        /// </summary>
        protected List<System.Drawing.Color> colorTable = new List<System.Drawing.Color>();


        /// <summary>
        /// Grown by every Add method; its minimum and maximum corners open the file.
        /// </summary>
        protected Extents3dF boundingBox;
        protected BinaryWriter bw;
        /// <summary>
        /// Per-colour point buckets, one dictionary per slot, indexed by the BlockType value cast
        /// to int; AddLine uses the LineList slot and AddFace the FaceList slot, so those enum
        /// values must fall between 0 and 3.
        /// </summary>
        protected Dictionary<int, List<Point3dF>>[] lists =
            new Dictionary<int, List<Point3dF>>[]
                {new Dictionary<int, List<Point3dF>>(),
                 new Dictionary<int, List<Point3dF>>(),
                 new Dictionary<int, List<Point3dF>>(),
                 new Dictionary<int, List<Point3dF>>()};
        /// <summary>
        /// Smooth triangles per colour index, stored as consecutive vertex triples.
        /// </summary>
        protected Dictionary<int, List<Primitives.SmoothVertex>> meshes =
            new Dictionary<int, List<Primitives.SmoothVertex>>();
        protected FileStream fs;

        #region Méthodes publiques

        /// <summary>
        /// Stores the two end points one after the other in the colour's bucket, so each
        /// consecutive pair in a LineList bucket is one segment.
        /// </summary>
        public void AddLine(Point3dF start, Point3dF end, System.Drawing.Color color)
        {
            int indexColor = AddColor(color);
            Dictionary<int, List<Point3dF>> linesDictionary = lists[(int)BlockType.LineList];
            if (!linesDictionary.ContainsKey(indexColor))
            {
                linesDictionary.Add(indexColor, new List<Point3dF>());
            }
            linesDictionary[indexColor].Add(start);
            linesDictionary[indexColor].Add(end);
            boundingBox.Add(start);
            boundingBox.Add(end);
        }

        /// <summary>
        /// Same pattern as AddLine with three points per entry, so a FaceList bucket of 9 points
        /// holds 3 triangles.
        /// </summary>
        public void AddFace(Point3dF p1, Point3dF p2, Point3dF p3, System.Drawing.Color color)
        {
            int indexColor = AddColor(color);
            Dictionary<int, List<Point3dF>> trianglesDictionary = lists[(int)BlockType.FaceList];
            if (!trianglesDictionary.ContainsKey(indexColor))
            {
                trianglesDictionary.Add(indexColor, new List<Point3dF>());
            }
            trianglesDictionary[indexColor].Add(p1);
            trianglesDictionary[indexColor].Add(p2);
            trianglesDictionary[indexColor].Add(p3);
            boundingBox.Add(p1);
            boundingBox.Add(p2);
            boundingBox.Add(p3);
        }

        /// <summary>
        /// Pairs each point with its normal; these triangles go to the mesh block written by
        /// WriteMeshes, not to the face list.
        /// </summary>
        public void AddSmoothFace(Point3dF p1, Vector3dF n1,
            Point3dF p2, Vector3dF n2, Point3dF p3, Vector3dF n3, System.Drawing.Color color)
        {
            int indexColor = AddColor(color);
            if (!meshes.ContainsKey(indexColor))
            {
                meshes.Add(indexColor, new List<Primitives.SmoothVertex>());
            }
            meshes[indexColor].Add(new Primitives.SmoothVertex(p1, n1));
            meshes[indexColor].Add(new Primitives.SmoothVertex(p2, n2));
            meshes[indexColor].Add(new Primitives.SmoothVertex(p3, n3));
            boundingBox.Add(p1);
            boundingBox.Add(p2);
            boundingBox.Add(p3);
        }

        public void AddSmoothFace(Primitives.SmoothFace face, System.Drawing.Color color)
        {
            int indexColor = AddColor(color);
            if (!meshes.ContainsKey(indexColor))
            {
                meshes.Add(indexColor, new List<Primitives.SmoothVertex>());
            }
            meshes[indexColor].Add(face.V1);
            meshes[indexColor].Add(face.V2);
            meshes[indexColor].Add(face.V3);
            boundingBox.Add(face.V1.Position);
            boundingBox.Add(face.V2.Position);
            boundingBox.Add(face.V3.Position);
        }
        #endregion

        #region Méthodes utilitaires protégées

        /// <summary>
        /// Returns the colour's existing index if present, otherwise appends it; the cast to byte
        /// wraps past 255 (a 257th colour would get index 0), and WriteColorTable throws once more
        /// than 255 colours are held.
        /// </summary>
        protected byte AddColor(System.Drawing.Color color)
        {
            if (colorTable.Contains(color))
                return (byte)colorTable.IndexOf(color);

            colorTable.Add(color);

            // Le compte vient d'être incrémenté
            return (byte)(colorTable.Count - 1);
        }

        /// <summary>
        /// Reduces vertices to a table of unique ones plus one Int16 index per input vertex,
        /// comparing with ApproximatelyEqual; the first vertex always becomes entry 0 and
        /// indexes[0] keeps its default 0. Example: A, B, A' where A' is approximately A gives
        /// indexes 0, 1, 0 and table A, B. Empty input throws on vertices[0], and the search is
        /// linear, so cost grows with input size times table size.
        /// </summary>
        protected void SmoothVerticesToIndexed(Primitives.SmoothVertex[] vertices, out short[] indexes,
            out List<Primitives.SmoothVertex> indexedVertices)
        {
            indexes = new short[vertices.Length];
            indexedVertices = new List<BrabeVex.GraphicsSystem.Primitives.SmoothVertex>(
                new Primitives.SmoothVertex[] { vertices[0] });
            for (int i = 1; i < vertices.Length; ++i)
            {
                BrabeVex.GraphicsSystem.Primitives.SmoothVertex point = vertices[i];
                // On part de la fin de la liste
                // car, statistiquement, il est plus probable de trouver
                // le point en fin de liste.
                bool found = false;
                for (int iv = indexedVertices.Count - 1; iv >= 0; --iv)
                {
                    if (point.ApproximatelyEqual(indexedVertices[iv]))
                    {
                        indexes[i] = (short)iv;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    indexedVertices.Add(point);
                    // Convert.ToInt16 throws OverflowException once the table exceeds 32768
                    // entries rather than wrapping.
                    indexes[i] = System.Convert.ToInt16(indexedVertices.Count - 1);
                }
            }
        }
        #endregion

        #region Méthodes de sauvegarde
        /// <summary>
        /// Write a body component in a W3D Vision file.
        /// </summary>
        public virtual void Write(string fileName)
        {
            // FileMode.Create overwrites any existing file.
            fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            bw = new BinaryWriter(fs);
            try
            {
                // The file order is bounding box, colour table, smooth-face meshes, then the lines
                // and flat faces added through AddLine and AddFace.
                WriteBoundingBox();
                WriteColorTable();

                // Mailles
                WriteMeshes(meshes);
                WriteLists(BlockType.LineList);
                WriteLists(BlockType.FaceList);
            }
            finally
            {
                // Closing the writer flushes its buffered bytes; the finally closes both even when
                // a count check throws midway, leaving a partly written file.
                bw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Add points to a list, only if they are not already contained in the list.
        /// </summary>
        /// <param name="points">A list of points</param>
        /// <param name="indexes">The indexes of index vertices.</param>
        protected void PointsToIndexed(Point3dF[] points, out short[] indexes,
            out List<Point3dF> indexedPoints)
        {
            // Same reduction as SmoothVerticesToIndexed but for plain points; for example two
            // triangles sharing an edge, 6 points, give 6 indexes over 4 unique points.
            indexes = new short[points.Length];
            // We initialize the list with first element.
            indexedPoints = new List<Point3dF>(new Point3dF[] { points[0] });
            for (int i = 1; i < points.Length; ++i)
            {
                Point3dF point = points[i];
                // We start from the end of the list, because
                // statistically, it is more probable to find
                // point at the end of the list.
                bool found = false;
                for (int ip = indexedPoints.Count - 1; ip >= 0; --ip)
                {
                    if (point.ApproximatelyEqual(indexedPoints[ip]))
                    {
                        indexes[i] = (short)ip;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    indexedPoints.Add(point);
                    indexes[i] = System.Convert.ToInt16(indexedPoints.Count - 1);
                }
            }
        }

        /// <summary>
        /// Writes X, Y, Z in that order, so every point and vector takes three components in the
        /// stream.
        /// </summary>
        protected void Write(Point3dF pt)
        {
            bw.Write(pt.X);
            bw.Write(pt.Y);
            bw.Write(pt.Z);
        }

        protected void Write(Vector3dF vec)
        {
            bw.Write(vec.X);
            bw.Write(vec.Y);
            bw.Write(vec.Z);
        }

        /// <summary>
        /// Emits a LineList block (type byte, Int32 count, then per line its start, end and colour
        /// index) and a MeshList block, each only when its collection is non-empty.
        /// </summary>
        protected void WriteBodyComponentDefinition(ComponentDefinition compDef)
        {
            // Lines
            if (compDef.Lines.Count > 0)
            {
                bw.Write((byte)BlockType.LineList);
                bw.Write(compDef.Lines.Count);
                foreach (Primitives.Line line in compDef.Lines)
                {
                    Write(line);
                }
            }

            // Meshes
            if (compDef.Meshes.Count > 0)
            {
                bw.Write((byte)BlockType.MeshList);
                bw.Write(compDef.Meshes.Count);
                foreach (Primitives.Mesh mesh in compDef.Meshes)
                {
                    // IndexOf must find the colour, since a missing one gives -1, which the byte
                    // cast turns into 255; WamFileWriter.Write registers every mesh colour before
                    // the table is written.
                    bw.Write((byte)colorTable.IndexOf(mesh.Color));

                    // Faces
                    if (mesh.Faces.Count > 0)
                    {
                        // Written as a triangle list block.
                        bw.Write((byte)BlockType.FaceList);
                        // Flattens faces into consecutive triples so face i fills slots 3i to
                        // 3i+2, the grouping WriteIndexedFaces keeps in its index array.
                        Point3dF[] vertices = new Point3dF[mesh.Faces.Count * 3];
                        for (int iFace = 0; iFace < mesh.Faces.Count; ++iFace)
                        {
                            vertices[iFace * 3] = mesh.Faces[iFace].P1;
                            vertices[iFace * 3 + 1] = mesh.Faces[iFace].P2;
                            vertices[iFace * 3 + 2] = mesh.Faces[iFace].P3;
                        }
                        WriteIndexedFaces(vertices);
                    }
                    // Smooth faces
                    if (mesh.SmoothFaces.Count > 0)
                    {
                        // Written as a smooth triangle list block.
                        bw.Write((byte)BlockType.SmoothFaceList);
                        Primitives.SmoothVertex[] vertices
                            = new Primitives.SmoothVertex[mesh.SmoothFaces.Count * 3];
                        for (int iFace = 0; iFace < mesh.SmoothFaces.Count; ++iFace)
                        {
                            vertices[iFace * 3] = mesh.SmoothFaces[iFace].V1;
                            vertices[iFace * 3 + 1] = mesh.SmoothFaces[iFace].V2;
                            vertices[iFace * 3 + 2] = mesh.SmoothFaces[iFace].V3;
                        }
                        WriteIndexedSmoothFaces(vertices);
                    }
                }
                // One End byte closes the whole mesh list, after every mesh's optional FaceList
                // and SmoothFaceList blocks.
                bw.Write((byte)BlockType.End);
            }
        }

        /// <summary>
        /// Layout: UInt16 index count, UInt16 unique-point count, the Int16 indexes, then the
        /// unique points; the UInt16 casts wrap above 65535.
        /// </summary>
        private void WriteIndexedFaces(Point3dF[] points)
        {
            short[] indexes;
            List<Point3dF> indexedPoints;
            PointsToIndexed(points, out indexes, out indexedPoints);
            bw.Write((UInt16)indexes.Length);
            bw.Write((UInt16)indexedPoints.Count);
            for (int i = 0; i < indexes.Length; ++i)
            {
                bw.Write(indexes[i]);
            }
            for (int ip = 0; ip < indexedPoints.Count; ++ip)
            {
                Write(indexedPoints[ip]);
            }
        }

        private void Write(Primitives.Line l)
        {
            Write(l.Start);
            Write(l.End);
            // Goes through AddColor, which returns the existing index because WamFileWriter.Write
            // registers every line colour before the table is written.
            Write(l.Color);
        }

        private void Write(System.Drawing.Color color)
        {
            bw.Write(AddColor(color));
        }

        protected void WriteColorTable()
        {
            // Checked before anything is written, because the count is stored in a single byte.
            if (colorTable.Count > byte.MaxValue)
                throw new ApplicationException("Le nombre de couleurs ne doit pas dépasser 255");

            bw.Write((byte)colorTable.Count);
            foreach (System.Drawing.Color color in colorTable)
            {
                // Only R, G and B are stored; alpha is not written.
                bw.Write(color.R);
                bw.Write(color.G);
                bw.Write(color.B);
            }
        }

        /// <summary>
        /// Appends an End byte after the body; when meshes were written the body has already
        /// emitted its own End, so the definition then ends with two.
        /// </summary>
        protected void WriteComponentDefinition(ComponentDefinition compDef)
        {
            WriteBodyComponentDefinition(compDef);

            // On termine la définition du composant
            bw.Write((byte)BlockType.End);
        }

        /// <summary>
        /// Six components: minimum corner then maximum corner.
        /// </summary>
        protected void WriteBoundingBox()
        {
            Write(boundingBox.MinPoint);
            Write(boundingBox.MaxPoint);
        }

        /// <summary>
        /// Block layout: type byte, list-count byte, Int32 total of points (not primitives) across
        /// all lists, then per colour the colour byte, a UInt16 primitive count and the raw points.
        /// Example: one colour with 3 lines holds 6 points, so it writes 6, then the colour, 3 and
        /// the six points. Points are not reduced to indexes here, unlike the mesh path.
        /// </summary>
        internal void WriteLists(BlockType blockType)
        {
            Dictionary<int, List<Point3dF>> pointsDictionary = lists[(int)blockType];
            // Si la liste est vide, on passe.
            if (pointsDictionary.Count == 0)
                return;

            // Type de primitive du bloc
            bw.Write((byte)blockType);
            // Thrown after the type byte is already written; the finally in Write still closes the
            // file.
            if (pointsDictionary.Count > byte.MaxValue)
                throw new ApplicationException("Le nombre de listes ne doit pas dépasser 255");

            // Nombre de listes dans le bloc
            bw.Write((byte)pointsDictionary.Count);

            // Nombre total de primitives dans le bloc
            int totalPointsCount = 0;
            foreach (int indexColor in pointsDictionary.Keys)
            {
                totalPointsCount += pointsDictionary[indexColor].Count;
            }
            // On divise le nombre de primitives du bloc par le nombre de points par primitive
            // pour obtenir le nombre de primitives propre au bloc
            int nombrePointsParPrimitive = (blockType == BlockType.LineList) ? 2 : 3;
            bw.Write(totalPointsCount);

            // Liste des primitives
            foreach (int indexColor in pointsDictionary.Keys)
            {
                bw.Write((byte)indexColor);
                // Nombre de primitives de la liste
                if (pointsDictionary[indexColor].Count / nombrePointsParPrimitive > UInt16.MaxValue)
                    throw new ApplicationException("Le nombre de primitives ne doit pas dépasser " + UInt16.MaxValue);
                // Points per list divided by 2 for lines or 3 for faces; the check above keeps the
                // result within UInt16.
                bw.Write((UInt16)(pointsDictionary[indexColor].Count / nombrePointsParPrimitive));
                foreach (Point3dF pointDef in pointsDictionary[indexColor])
                {
                    Write(pointDef);
                }
            }
        }

        /// <summary>
        /// Writes the MeshList type byte, the mesh count as a byte, then per colour its index byte
        /// and the indexed smooth triangles; nothing when empty, and unlike the MeshList in
        /// WriteBodyComponentDefinition no End byte follows.
        /// </summary>
        internal void WriteMeshes(Dictionary<int, List<Primitives.SmoothVertex>> meshes)
        {
            // Si le dictionnaire est vide, on passe.
            if (meshes.Count == 0)
                return;

            // Type de primitive du bloc
            bw.Write((byte)BlockType.MeshList);
            if (meshes.Count > byte.MaxValue)
                throw new ApplicationException("Le nombre de maillages ne doit pas dépasser 255");

            // Nombre de listes dans le bloc
            bw.Write((byte)meshes.Count);
            // Liste des primitives
            foreach (int indexColor in meshes.Keys)
            {
                bw.Write((byte)indexColor);
                WriteIndexedSmoothFaces(meshes[indexColor].ToArray());
            }
        }

        /// <summary>
        /// Write a smooth face in a vision file.
        /// </summary>
        /// <param name="vertices">A list of vertices.</param>
        protected void WriteIndexedSmoothFaces(Primitives.SmoothVertex[] vertices)
        {
            short[] indexes;
            List<Primitives.SmoothVertex> indexedVertices;
            SmoothVerticesToIndexed(vertices, out indexes, out indexedVertices);
            // Same layout as WriteIndexedFaces, except each unique vertex is written as its
            // position followed by its normal.
            bw.Write((UInt16)indexes.Length);
            bw.Write((UInt16)indexedVertices.Count);
            for (int i = 0; i < indexes.Length; ++i)
            {
                bw.Write(indexes[i]);
            }
            for (int ip = 0; ip < indexedVertices.Count; ++ip)
            {
                Write(indexedVertices[ip].Position);
                Write(indexedVertices[ip].Normal);
            }
        }
        #endregion
    }
}
