/*
 * Holds one geometry record for JSON exchange through Newtonsoft.Json: points, a flat numeric
 * array, size, rotation, elevation, color and triangles. Opt-in serialization handles only members
 * marked [JsonProperty].
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mitero.Common.Pbi
{
    [JsonObject(MemberSerialization.OptIn)]
    public class MiteroGeometry
    {
        public MiteroGeometry()
        {
            // The lists start empty rather than null, so callers can add to them right after
            // construction.
            Points = new List<PbiPoint>();
            Triangles = new List<PbiTriangle>();
            PointsArray = new List<double>();
        }
        [JsonProperty]
        public string PbiType { get; set; }
        [JsonProperty]
        public List<PbiPoint> Points { get; set; }
        [JsonProperty]
        public List<double> PointsArray { get; set; }
        [JsonProperty]
        public double Diameter { get; set; }
        [JsonProperty]
        public double Length { get; set; }
        [JsonProperty]
        public double Rotation { get; set; }
        [JsonProperty]
        public double Width { get; set; }
        [JsonProperty]
        public double Height { get; set; }
        [JsonProperty]
        public double Elevation { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        /// <summary>
        /// Without [JsonProperty], opt-in serialization neither writes nor reads Triangles, so it
        /// keeps only what code sets in memory.
        /// </summary>
        public List<PbiTriangle> Triangles { get; set; }
    }
}
