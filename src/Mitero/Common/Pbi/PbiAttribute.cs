/*
 * Holds one attribute as plain strings; PbiHelper strips unit letters from values typed "Double".
 */
namespace Mitero.Common.Pbi
{
    public class PbiAttribute
    {
        public PbiAttribute()
        {

        }

        public string Name { get; set; }
        public string Value { get; set; }
        public string AttributeType { get; set; }
        public string AttributeValueType { get; set; }
    }
}
