using Newtonsoft.Json;
using System;
using System.Drawing;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents a point on a path.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    internal class PathPoint : IronSoftware.hpw
    {
        /// <summary>
        /// These fields back the JSON-serialized properties, and the class has no native link of
        /// its own.
        /// </summary>
        private PointF _coordinate;
        private bool _isClose;
        /// <summary>
        /// The point type is kept as a value of the opaque enum and is not checked against IsClose.
        /// </summary>
        IronSoftware.hpu _type;
        /// <summary>
        /// The coordinate in the page where this point is located.
        /// </summary>
        [JsonProperty]
        public PointF Coordinate { get => _coordinate; set => _coordinate = value; }

        /// <summary>
        /// When true the renderer draws a line to close the shape.
        /// </summary>
        [JsonProperty]
        public bool IsClose { get => _isClose; set => _isClose = value; }

        /// <summary>
        /// The type of the point.
        /// </summary>
        [JsonProperty]
        public IronSoftware.hpu Type { get => _type; set => _type = value; }
    }
}
