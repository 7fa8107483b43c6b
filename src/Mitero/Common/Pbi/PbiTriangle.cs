/*
 * Holds a triangle's three PbiPoint corners, all opted into JSON, so serializing writes each
 * corner's Point string.
 */
using Newtonsoft.Json;

namespace Mitero.Common.Pbi
{
    [JsonObject(MemberSerialization.OptIn)]
    public class PbiTriangle
    {
        public PbiTriangle()
        {

        }

        public PbiTriangle(PbiPoint p1, PbiPoint p2, PbiPoint p3)
        {
            RvtP1 = p1;
            RvtP2 = p2;
            RvtP3 = p3;
        }

        [JsonProperty]
        public PbiPoint RvtP1 { get; set; }
        [JsonProperty]
        public PbiPoint RvtP2 { get; set; }
        [JsonProperty]
        public PbiPoint RvtP3 { get; set; }
    }
}
