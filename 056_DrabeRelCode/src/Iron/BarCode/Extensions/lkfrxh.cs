/*
 * Holds one path segment: a point, whether the segment closes the path, and its PathSegmentTypes
 * kind. All three properties are opted into JSON, and their plain getters and setters do no
 * validation.
 */
using System.Drawing;
using Newtonsoft.Json;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class lkfrxh : IPathSegment
    {
        private PointF coordinate;

        /// <summary>
        /// Stored apart from Type, so a segment of any kind can carry the close flag.
        /// </summary>
        private bool isClose;

        private PathSegmentTypes type;

        [JsonProperty]
        public PointF Coordinate
        {
            get
            {
                return coordinate;
            }
            set
            {
                coordinate = value;
            }
        }

        [JsonProperty]
        public bool IsClose
        {
            get
            {
                return isClose;
            }
            set
            {
                isClose = value;
            }
        }

        [JsonProperty]
        public PathSegmentTypes Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
