/*
 * Tracks cell outlines of a boolean grid, read through a kytcro matrix, as unit edges between grid
 * corner vertices. AddEdge and RemoveEdge keep a HashSet of edges and a per-vertex edge index in
 * step, so a caller can find the edges touching a vertex and delete them. IsSet makes cells
 * outside the grid read as unset. GetOffsetsAfter rotates the four corner offsets. Vertex and Edge
 * compare by value so that they can serve as hash keys.
 */
using DrabeRelCode.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ZXing;
using ZXing.Common;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Renders barcodes as a System.Windows.Media.Geometry.
    /// </summary>
    internal sealed class kytcum : kytcmc<Geometry>
    {
        /// <summary>
        /// Forwards to the four-argument overload, passing null as the last argument.
        /// </summary>
        public Geometry uetnyx(kytcro bctu, BarcodeFormat bctv, string bctw) => uetnyx(bctu, bctv, bctw, null);

        /// <summary>
        /// Returns true for a downward edge whose start cell is set, false for a rightward edge
        /// whose start cell is set, and true in every other case. For example, a rightward edge
        /// from (2,3) to (3,3) gives false if cell (2,3) is set and true if it is not.
        /// </summary>
        private static bool IsEdgeFilled(kytcro matrix, Edge edge)
        {
            var flag = IsSet(edge.Start.Column, edge.Start.Row, matrix);
            if (edge.Start.Row < edge.End.Row && flag)
                return true;

            return !(edge.Start.Column < edge.End.Column && flag);
        }

        private static IEnumerable<Edge> GetEdgesAt(
            Vertex vertex,
            Dictionary<Vertex, List<Edge>> edgesByVertex)
        {
            // A vertex with no indexed edges yields an empty sequence rather than throwing.
            return !edgesByVertex.ContainsKey(vertex) ? Enumerable.Empty<Edge>() : edgesByVertex[vertex];
        }

        private static IEnumerable<Vertex> GetOffsetsAfter(Vertex offset)
        {
            // If the offset is not in Offsets, IndexOf returns -1, so Skip(0) plus Take(-1) yields
            // all four offsets in order. For Left (index 1), the result is Top, Origin, TopLeft.
            var num = Array.IndexOf(Vertex.Offsets, offset);
            return Enumerable.Skip(Vertex.Offsets, num + 1).Concat(Enumerable.Take(Vertex.Offsets, num));
        }

        /// <summary>
        /// The &amp;&amp; chain checks the bounds first, so the matrix is indexed only for in-range
        /// coordinates. Anything outside reads as unset, which lets border cells compare against
        /// empty neighbours.
        /// </summary>
        private static bool IsSet(int x, int y, kytcro matrix) => y >= 0 && y < matrix.kwifpa && x >= 0 && x < matrix.kwifoz && matrix[x, y];

        private static void RemoveEdge(
            Edge edge,
            HashSet<Edge> edges,
            Dictionary<Vertex, List<Edge>> edgesByVertex)
        {
            // The direct dictionary lookups throw if the edge's vertices were never indexed, so
            // only edges added through AddEdge may be removed.
            edges.Remove(edge);
            edgesByVertex[edge.Start].Remove(edge);
            edgesByVertex[edge.End].Remove(edge);
        }

        private static void AddEdge(
            Edge edge,
            HashSet<Edge> edges,
            Dictionary<Vertex, List<Edge>> edgesByVertex)
        {
            edges.Add(edge);
            AddToIndex(edge.Start, edge, edgesByVertex);
            AddToIndex(edge.End, edge, edgesByVertex);
        }

        private static void AddToIndex(
            Vertex vertex,
            Edge edge,
            Dictionary<Vertex, List<Edge>> edgesByVertex)
        {
            // Creates each vertex's list the first time that vertex is indexed.
            if (!edgesByVertex.TryGetValue(vertex, out var edgeList))
                edgesByVertex[vertex] = edgeList = new List<Edge>();
            edgeList.Add(edge);
        }

        /// <summary>
        /// A vector.
        /// </summary>
        private struct Vertex
        {
            /// <summary>
            /// Row
            /// </summary>
            public readonly int Row;

            /// <summary>
            /// Column
            /// </summary>
            public readonly int Column;

            /// <summary>
            /// These are the vertex itself and its neighbours one step left, up, or both, stored as
            /// (column, row).
            /// </summary>
            private static readonly Vertex TopLeft = new Vertex(-1, -1);
            private static readonly Vertex Left = new Vertex(-1, 0);
            private static readonly Vertex Top = new Vertex(0, -1);
            private static readonly Vertex Origin = new Vertex(0, 0);
            public static readonly Vertex[] Offsets = new Vertex[4]
            {
        TopLeft,
        Left,
        Top,
        Origin
            };

            /// <summary>
            /// Column comes before row here, which is the reverse of the field declaration order.
            /// </summary>
            public Vertex(int column, int row)
            {
                Column = column;
                Row = row;
            }

            public bool Equals(Vertex other) => other.Row == Row && other.Column == Column;

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                // Only a boxed Vertex of exactly this type can compare equal.
                return obj.GetType() != typeof(Vertex) ? false : Equals((Vertex)obj);
            }

            /// <summary>
            /// Multiplication binds tighter than ^, so column 2, row 1 hashes to 31 ^ 2 = 29.
            /// </summary>
            public override int GetHashCode() => Row * 31 ^ Column;

            public override string ToString()
            {
                var str = "";
                if (this == Origin)
                    str = "(0, 0)";
                if (this == TopLeft)
                    str = "(-1, -1)";
                if (this == Left)
                    str = "(-1, 0)";
                if (this == Top)
                    str = "(0, -1)";
                // Named offsets get their label appended, so Left prints "(-1, 0) (-1, 0)".
                return string.Format("({0}, {1}) {2}", Column, Row, str);
            }

            public static bool operator ==(Vertex left, Vertex right) => left.Equals(right);

            public static bool operator !=(Vertex left, Vertex right) => !left.Equals(right);

            public static Vertex operator +(Vertex c1, Vertex c2) => new Vertex(c1.Column + c2.Column, c1.Row + c2.Row);

            public static Vertex operator -(Vertex c1, Vertex c2) => new Vertex(c1.Column - c2.Column, c1.Row - c2.Row);

            /// <summary>
            /// Column maps to X and row to Y. Vertex (3,2) at scale 4 becomes Point(12, 8).
            /// </summary>
            public Point ToPoint(double scale) => new Point(Column * scale, Row * scale);
        }

        /// <summary>
        /// An edge.
        /// </summary>
        private struct Edge
        {
            public readonly Vertex Start;
            public readonly Vertex End;

            public Edge(Vertex start, Vertex end)
            {
                Start = start;
                End = end;
            }

            public Edge(int startColumn, int startRow, int endColumn, int endRow)
              : this(new Vertex(startColumn, startRow), new Vertex(endColumn, endRow))
            {
            }

            /// <summary>
            /// Equality depends on direction, so an edge and its Reversed() are different set
            /// entries.
            /// </summary>
            public bool Equals(Edge other) => other.Start.Equals(Start) && other.End.Equals(End);

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                return obj.GetType() != typeof(Edge) ? false : Equals((Edge)obj);
            }

            public override int GetHashCode() => Start.GetHashCode() * 31 ^ End.GetHashCode();

            public override string ToString()
            {
                var ch = '\\';
                // The loop body runs at most once and acts like an if: vertical edges get '='.
                for (var j = Start.Column; j == End.Column; ++j)
                {
                    ch = '=';
                    break;
                }
                // This check runs last, so a zero-length edge prints '-'. Edges that are neither
                // vertical nor horizontal keep '\'.
                if (Start.Row == End.Row)
                    ch = '-';
                return string.Format("{0} {1} {2}", Start, End, ch);
            }

            public static bool operator ==(Edge left, Edge right) => left.Equals(right);

            public static bool operator !=(Edge left, Edge right) => !left.Equals(right);

            public Edge Reversed() => new Edge(End, Start);
        }
    }
}
