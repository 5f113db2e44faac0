/*
 * Converts a barcode bit matrix (wcrmvb) into a WPF Geometry by treating the borders between cells
 * as directed edges between integer grid coordinates. Edges are stored in a set and in an index
 * keyed by endpoint, so that an EdgeWalker can look up the edges meeting at the end of its current
 * edge. The walker pairs each step with an edge, keeps the pairs whose edge touches the step's
 * point, and reads the edge back out of them; Selectors holds these pair and edge delegates. Lists
 * of traced coordinates become scaled PathFigure objects made of straight line segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrmxz : wcrmps<System.Windows.Media.Geometry>
    {
        /// <summary>
        /// Convenience overload that calls the four-argument overload with null encoding options.
        /// </summary>
        public System.Windows.Media.Geometry xiacqq(wcrmvb matrix, ZXing.BarcodeFormat format, string contents)
        {
            return xiacqq(matrix, format, contents, (ZXing.Common.EncodingOptions)null);
        }

        /// <summary>
        /// Bases the result on whether the cell at the edge's start is dark and on which way the
        /// edge runs. An edge running toward larger Y from a dark cell returns a fixed
        /// helper-derived value. Any other edge is judged by comparing "runs toward larger X and
        /// starts dark" with a helper value. Both operands of each &amp; are always evaluated, so
        /// IsDark runs once per call either way.
        /// </summary>
        private static bool TestEdgeOrientation(wcrmvb matrix, wcrmxz.Edge edge)
        {
            bool isDark = wcrmxz.IsDark(edge.Start.X, edge.Start.Y, matrix);
            if (edge.Start.Y < edge.End.Y & isDark)
            {
                return wcrmye.sqfrgc(2) != 0;
            }
            return (edge.Start.X < edge.End.X & isDark ? 1 : 0) == wcrmye.sqfrgc(3);
        }

        /// <summary>
        /// An unknown point yields an empty sequence rather than throwing. A known point returns
        /// the stored list itself, so edges added to that point later also show up through an
        /// earlier result.
        /// </summary>
        private static IEnumerable<wcrmxz.Edge> GetEdgesAt(wcrmxz.Coordinate point, Dictionary<wcrmxz.Coordinate, List<wcrmxz.Edge>> edgesByPoint)
        {
            if (!edgesByPoint.ContainsKey(point))
            {
                return Enumerable.Empty<wcrmxz.Edge>();
            }
            return edgesByPoint[point];
        }

        /// <summary>
        /// Wraps around the Directions array. It takes the elements from an offset past the given
        /// direction's index to the end, then the elements before that index, so the order depends
        /// on where the direction sits in the array. A direction not in the array gives an IndexOf
        /// of -1, so the Take part is empty.
        /// </summary>
        private static IEnumerable<wcrmxz.Coordinate> GetRotatedDirections(wcrmxz.Coordinate direction)
        {
            int index = System.Array.IndexOf(wcrmxz.Coordinate.Directions, direction);
            return Enumerable.Concat(
                Enumerable.Skip(wcrmxz.Coordinate.Directions, index + wcrmye.sqfrgc(2)),
                Enumerable.Take(wcrmxz.Coordinate.Directions, index));
        }

        /// <summary>
        /// Coordinates beyond any of the four bounds all return the same helper-derived value, so
        /// the area outside the matrix reads as one uniform colour. Only coordinates that pass
        /// every check reach the matrix indexer; x is bounded by ggahwi and y by ggahwj.
        /// </summary>
        private static bool IsDark(int x, int y, wcrmvb matrix)
        {
            if (y < wcrmye.sqfrgc(3))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            if (y >= matrix.ggahwj)
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            if (x < wcrmye.sqfrgc(3))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            if (x >= matrix.ggahwi)
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            return matrix[x, y];
        }

        /// <summary>
        /// HashSet.Add ignores an edge already in the set, but both endpoint lists still get
        /// another entry. A repeated edge is therefore listed again at each end, and an edge whose
        /// Start equals its End is listed twice under that one point.
        /// </summary>
        private static void AddEdge(wcrmxz.Edge edge, HashSet<wcrmxz.Edge> edges, Dictionary<wcrmxz.Coordinate, List<wcrmxz.Edge>> edgesByPoint)
        {
            edges.Add(edge);
            wcrmxz.AddEdgeToPoint(edge.Start, edge, edgesByPoint);
            wcrmxz.AddEdgeToPoint(edge.End, edge, edgesByPoint);
        }

        /// <summary>
        /// Creates the list for a point on first use, so every key in the dictionary maps to a
        /// non-empty list.
        /// </summary>
        private static void AddEdgeToPoint(wcrmxz.Coordinate point, wcrmxz.Edge edge, Dictionary<wcrmxz.Coordinate, List<wcrmxz.Edge>> edgesByPoint)
        {
            List<wcrmxz.Edge> list;
            if (!edgesByPoint.TryGetValue(point, out list))
            {
                edgesByPoint[point] = list = new List<wcrmxz.Edge>();
            }
            list.Add(edge);
        }

        public wcrmxz()
            : base()
        {
        }

        /// <summary>
        /// Immutable integer grid point with value equality. It serves both as a position and,
        /// through the four static directions, as a unit step added to positions.
        /// </summary>
        private struct Coordinate
        {
            public readonly int Y;
            public readonly int X;
            private static readonly wcrmxz.Coordinate Left;
            private static readonly wcrmxz.Coordinate Down;
            private static readonly wcrmxz.Coordinate Right;
            private static readonly wcrmxz.Coordinate Up;
            public static readonly wcrmxz.Coordinate[] Directions;

            /// <summary>
            /// The four directions are built from the helper's values and stored into a
            /// helper-sized array at helper-given indices. GetRotatedDirections depends on that
            /// slot order.
            /// </summary>
            static Coordinate()
            {
                Left = new wcrmxz.Coordinate(-1, wcrmye.sqfrgc(3));
                Down = new wcrmxz.Coordinate(wcrmye.sqfrgc(3), wcrmye.sqfrgc(2));
                Right = new wcrmxz.Coordinate(wcrmye.sqfrgc(2), wcrmye.sqfrgc(3));
                Up = new wcrmxz.Coordinate(wcrmye.sqfrgc(3), -1);
                wcrmxz.Coordinate[] directions = new wcrmxz.Coordinate[wcrmye.sqfrgc(10)];
                directions[wcrmye.sqfrgc(3)] = Left;
                directions[wcrmye.sqfrgc(2)] = Down;
                directions[wcrmye.sqfrgc(9)] = Right;
                directions[wcrmye.sqfrgc(20)] = Up;
                Directions = directions;
            }

            public Coordinate(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }

            /// <summary>
            /// Equal only when both X and Y match. Any mismatch returns the helper-derived result.
            /// </summary>
            public bool Equals(wcrmxz.Coordinate other)
            {
                if (other.Y == this.Y)
                {
                    return other.X == this.X;
                }
                return wcrmye.sqfrgc(3) != 0;
            }

            /// <summary>
            /// Requires the exact runtime type, so only a boxed Coordinate can compare equal. Null
            /// and any other type take the helper-derived result.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                if (obj.GetType() != typeof(wcrmxz.Coordinate))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                return this.Equals((wcrmxz.Coordinate)obj);
            }

            /// <summary>
            /// Mixes Y, scaled by a helper constant, with X by XOR. The multiplication wraps on
            /// overflow in the default unchecked context, so large coordinates still hash.
            /// </summary>
            public override int GetHashCode()
            {
                return this.Y * wcrmye.sqfrgc(3344) ^ this.X;
            }

            /// <summary>
            /// Adds a direction label when the value equals one of the four static directions. The
            /// checks run in sequence, so the last matching test wins, and any other point keeps
            /// the empty label.
            /// </summary>
            public override string ToString()
            {
                string name = "";
                if (this == wcrmxz.Coordinate.Up)
                {
                    name = wcrmyh.sqfrgm("", 59939);
                }
                if (this == wcrmxz.Coordinate.Left)
                {
                    name = wcrmyh.sqfrgm("", 59622);
                }
                if (this == wcrmxz.Coordinate.Down)
                {
                    name = wcrmyh.sqfrgm("", 61480);
                }
                if (this == wcrmxz.Coordinate.Right)
                {
                    name = wcrmyh.sqfrgm("", 59691);
                }
                return string.Format(wcrmyh.sqfrgm("", 61166), this.X, this.Y, (object)name);
            }

            public static bool operator ==(wcrmxz.Coordinate left, wcrmxz.Coordinate right)
            {
                return left.Equals(right);
            }

            /// <summary>
            /// Derived from Equals, so == and != use the same field comparison.
            /// </summary>
            public static bool operator !=(wcrmxz.Coordinate left, wcrmxz.Coordinate right)
            {
                return (left.Equals(right) ? 1 : 0) == wcrmye.sqfrgc(3);
            }

            /// <summary>
            /// Component-wise sum, for example (3,4) + (1,-2) = (4,2). EdgeWalker uses this to move
            /// an edge's end by a direction.
            /// </summary>
            public static wcrmxz.Coordinate operator +(wcrmxz.Coordinate c1, wcrmxz.Coordinate c2)
            {
                return new wcrmxz.Coordinate(c1.X + c2.X, c1.Y + c2.Y);
            }

            public static wcrmxz.Coordinate operator -(wcrmxz.Coordinate c1, wcrmxz.Coordinate c2)
            {
                return new wcrmxz.Coordinate(c1.X - c2.X, c1.Y - c2.Y);
            }

            /// <summary>
            /// Multiplies both components by the same factor, for example (3,4) at scale 2.0 gives
            /// the point (6,8).
            /// </summary>
            public Point ToPoint(double scale)
            {
                return new Point((double)this.X * scale, (double)this.Y * scale);
            }
        }

        /// <summary>
        /// Directed segment between two grid coordinates. Equality depends on direction, so an edge
        /// and its Reverse are different keys in the edge set.
        /// </summary>
        private struct Edge
        {
            public readonly wcrmxz.Coordinate Start;
            public readonly wcrmxz.Coordinate End;

            public Edge(wcrmxz.Coordinate start, wcrmxz.Coordinate end)
            {
                this.Start = start;
                this.End = end;
            }

            public Edge(int startX, int startY, int endX, int endY)
                : this(new wcrmxz.Coordinate(startX, startY), new wcrmxz.Coordinate(endX, endY))
            {
            }

            public bool Equals(wcrmxz.Edge other)
            {
                if (!other.Start.Equals(this.Start))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                return other.End.Equals(this.End);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                if (obj.GetType() != typeof(wcrmxz.Edge))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                return this.Equals((wcrmxz.Edge)obj);
            }

            /// <summary>
            /// Combines the two endpoint hashes in order, so swapping Start and End normally
            /// changes the hash, in line with the directional equality.
            /// </summary>
            public override int GetHashCode()
            {
                return this.Start.GetHashCode() * wcrmye.sqfrgc(3344) ^ this.End.GetHashCode();
            }

            /// <summary>
            /// Picks one marker for edges with equal X and another for edges with equal Y. A
            /// zero-length edge meets both tests and ends up with the equal-Y marker because that
            /// check runs last.
            /// </summary>
            public override string ToString()
            {
                char marker = (char)wcrmye.sqfrgc(75);
                if (this.Start.X == this.End.X)
                {
                    marker = (char)wcrmye.sqfrgc(220);
                }
                if (this.Start.Y == this.End.Y)
                {
                    marker = (char)wcrmye.sqfrgc(36);
                }
                return string.Format(wcrmyh.sqfrgm("", 59386), (object)this.Start, (object)this.End, (object)marker);
            }

            public static bool operator ==(wcrmxz.Edge left, wcrmxz.Edge right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(wcrmxz.Edge left, wcrmxz.Edge right)
            {
                return (left.Equals(right) ? 1 : 0) == wcrmye.sqfrgc(3);
            }

            public wcrmxz.Edge Reverse()
            {
                return new wcrmxz.Edge(this.End, this.Start);
            }
        }

        /// <summary>
        /// Holds the endpoint dictionary so that a walker can share it by reference.
        /// </summary>
        private sealed class EdgeIndex
        {
            public Dictionary<wcrmxz.Coordinate, List<wcrmxz.Edge>> EdgesByPoint;

            public EdgeIndex()
            {
            }
        }

        /// <summary>
        /// Keeps the walk state: the edge being followed, the shared index, and delegates that map
        /// a direction to a step and a step to candidate edges.
        /// </summary>
        private sealed class EdgeWalker
        {
            public wcrmxz.Edge CurrentEdge;
            public wcrmxz.EdgeIndex Index;
            public Func<wcrmxz.Coordinate, wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>> StepSelector;
            public Func<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, IEnumerable<wcrmxz.Edge>> EdgesSelector;

            public EdgeWalker()
            {
            }

            /// <summary>
            /// Pairs the direction with the position reached by adding it to the current edge's
            /// end. For example, end (2,5) plus direction (1,-2) gives (3,3).
            /// </summary>
            internal wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate> CreateStep(wcrmxz.Coordinate direction)
            {
                return new wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>(direction, direction + this.CurrentEdge.End);
            }

            /// <summary>
            /// Ignores the step and returns the edges at the current edge's end. Index and its
            /// EdgesByPoint must be set before calling, otherwise the lookup throws
            /// NullReferenceException.
            /// </summary>
            internal IEnumerable<wcrmxz.Edge> GetConnectedEdges(wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate> step)
            {
                return wcrmxz.GetEdgesAt(this.CurrentEdge.End, this.Index.EdgesByPoint);
            }
        }

        /// <summary>
        /// Stateless holder whose instance methods are bound once into static delegate slots.
        /// </summary>
        [Serializable]
        private sealed class Selectors
        {
            /// <summary>
            /// Static delegate slots that start null and are filled lazily with methods bound to
            /// Instance, as CreateFigure does for LineSegmentSelector.
            /// </summary>
            public static Func<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, wcrmxz.Edge, wcrmxu<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, wcrmxz.Edge>> PairSelector;
            public static Func<wcrmxu<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, wcrmxz.Edge>, bool> TouchesPointSelector;
            public static Func<wcrmxu<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, wcrmxz.Edge>, wcrmxz.Edge> EdgeSelector;
            public static Func<wcrmxz.Coordinate, LineSegment> LineSegmentSelector;
            public static Func<List<wcrmxz.Coordinate>, PathFigure> FigureSelector;
            public static readonly wcrmxz.Selectors Instance = new wcrmxz.Selectors();

            public Selectors()
                : base()
            {
            }

            internal wcrmxu<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, wcrmxz.Edge> CreatePair(wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate> step, wcrmxz.Edge edge)
            {
                return new wcrmxu<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, wcrmxz.Edge>(step, edge);
            }

            /// <summary>
            /// True when either endpoint of the pair's edge equals the step's yrwqdl coordinate, so
            /// edges are matched regardless of their direction.
            /// </summary>
            internal bool TouchesPoint(wcrmxu<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, wcrmxz.Edge> pair)
            {
                if (!(pair.jsmkwy.End == pair.jsmkwx.yrwqdl))
                {
                    return pair.jsmkwy.Start == pair.jsmkwx.yrwqdl;
                }
                return wcrmye.sqfrgc(2) != 0;
            }

            internal wcrmxz.Edge GetEdge(wcrmxu<wcrmxt<wcrmxz.Coordinate, wcrmxz.Coordinate>, wcrmxz.Edge> pair)
            {
                return pair.jsmkwy;
            }

            /// <summary>
            /// First throws InvalidOperationException if the list is empty. The first coordinate
            /// becomes the figure's start point, and the coordinates after a helper-given skip
            /// become straight segments, all scaled by the same helper factor. The covariant cast
            /// lets the LineSegment sequence pass as PathSegment, and the helper value decides the
            /// closed flag.
            /// </summary>
            internal PathFigure CreateFigure(List<wcrmxz.Coordinate> points)
            {
                Point start = Enumerable.First(points).ToPoint(wcrmye.sqfrgf(2));
                IEnumerable<wcrmxz.Coordinate> rest = Enumerable.Skip(points, wcrmye.sqfrgc(2));
                // Creates the line-segment delegate only on first use and caches it for later
                // figures.
                Func<wcrmxz.Coordinate, LineSegment> func = LineSegmentSelector;
                if (func == null)
                {
                    func = new Func<wcrmxz.Coordinate, LineSegment>(Instance.CreateLineSegment);
                    LineSegmentSelector = func;
                }
                return new PathFigure(
                    start,
                    (IEnumerable<PathSegment>)Enumerable.Select(rest, func),
                    wcrmye.sqfrgc(2) != 0);
            }

            /// <summary>
            /// Uses the same scale as CreateFigure so that segments line up with the start point.
            /// The boolean is WPF's isStroked flag, taken from the helper.
            /// </summary>
            internal LineSegment CreateLineSegment(wcrmxz.Coordinate point)
            {
                return new LineSegment(point.ToPoint(wcrmye.sqfrgf(2)), wcrmye.sqfrgc(2) != 0);
            }
        }
    }
}
