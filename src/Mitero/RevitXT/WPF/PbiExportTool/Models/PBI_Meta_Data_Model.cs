/*
 * Plain data classes with public get/set properties that nest into one tree. The root holds a
 * type, float arc arrays, a scale and translate transform, and an objects wrapper whose collection
 * lists geometries with their own integer arc arrays and styling properties. No class holds logic,
 * defaults or validation.
 */
namespace Mitero.RevitXT.WPF.PbiExportTool.Models
{
    public class Rootobject
    {
        public string type { get; set; }
        /// <summary>
        /// Jagged three levels deep and never initialised here, so any level may be null or ragged.
        /// </summary>
        public float[][][] arcs { get; set; }
        public Transform transform { get; set; }
        public Objects objects { get; set; }
    }

    public class Transform
    {
        public float[] scale { get; set; }
        public float[] translate { get; set; }
    }

    public class Objects
    {
        public Collection collection { get; set; }
    }

    public class Collection
    {
        public string type { get; set; }
        public Geometry[] geometries { get; set; }
    }

    public class Geometry
    {
        public int[][] arcs { get; set; }
        public string type { get; set; }
        public Properties properties { get; set; }
    }

    public class Properties
    {
        public string stroke { get; set; }
        public int strokewidth { get; set; }
        /// <summary>
        /// Stroke width and opacity are integers while fill opacity is a float, so fractional
        /// stroke values cannot be stored.
        /// </summary>
        public int strokeopacity { get; set; }
        public string fill { get; set; }
        public float fillopacity { get; set; }
        public string name { get; set; }
    }

}
