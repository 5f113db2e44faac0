/*
 * Holds one segment of a PDF path: its point, its segment type, whether it closes the subpath, and
 * whether it starts apart from the previous segment. All four values are plain settable properties
 * and are all serialized.
 */
using System.Drawing;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class orrbez : IPdfPathSegment, IPathSegment
    {
        private PointF coordinate;

        private bool isClose;

        private bool separateFromPrevious;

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
        public bool SeparateFromPrevious
        {
            get
            {
                return separateFromPrevious;
            }
            set
            {
                separateFromPrevious = value;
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
