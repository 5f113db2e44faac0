/*
 * Carries a mask id and name together with two string-to-string dictionaries, Fields and Map.
 */
using System.Collections.Generic;

namespace RenvaVex
{
    public class EloMetadata
    {
        public int MaskId { get; set; }
        public string MaskNameOriginal { get; set; }

        public Dictionary<string, string> Fields { get; set; }
        public Dictionary<string, string> Map { get; set; }
    }
}
