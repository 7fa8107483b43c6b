/*
 * Holds the export record for one model element. It carries an identity, category, level, family
 * and type strings, an attribute dictionary and three geometry lists. PbiHelper writes only
 * records whose Checked flag is set. It reads Attributes by key, for example "Category" and
 * "Level", and reads the first entry of Geometry to draw the SVG underlay. The two getters turn
 * the 2D and 3D geometry lists into compressed Base64 text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mitero.Common.Pbi
{
    [JsonObject(MemberSerialization.OptIn)]
    public class PbiExportModelBase
    {
        public PbiExportModelBase()
        {

        }

        public const double ONE_UNIT = 1;
        public string Id { get; set; }
        public string Name { get; set; }
        public Dictionary<string, PbiAttribute> Attributes { get; set; }
        public List<MiteroGeometry> Geometry { get; set; }
        public List<MiteroGeometry> Geometry3D { get; set; }
        public List<MiteroGeometry> GeometryBB { get; set; }
        public string Category { get; set; }
        public string Level { get; set; }
        public string Family { get; set; }
        public string Type { get; set; }
        public bool Checked { get; set; }

        /// <summary>
        /// Serializes Geometry with the invariant culture, so any culture-dependent formatting does
        /// not follow the machine's locale. PbiHelper.Gzip then compresses the JSON into Base64
        /// text that starts with a 4-byte length prefix, and PbiHelper.Gunzip reverses this.
        /// </summary>
        public string Get2DGeometry()
        {
            JsonSerializerSettings settings =
                new JsonSerializerSettings() { Culture = System.Globalization.CultureInfo.InvariantCulture};

            return PbiHelper.Gzip(Newtonsoft.Json.JsonConvert.SerializeObject(Geometry, settings));
        }

        /// <summary>
        /// Works the same way as Get2DGeometry, but uses the Geometry3D list.
        /// </summary>
        public string Get3DGeometry()
        {
            JsonSerializerSettings settings =
                new JsonSerializerSettings() { Culture = System.Globalization.CultureInfo.InvariantCulture };

            return PbiHelper.Gzip(Newtonsoft.Json.JsonConvert.SerializeObject(Geometry3D, settings));
        }
    }
}
