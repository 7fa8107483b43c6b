/*
 * Door swing types numbered 1 to 10, so a default zero value is not a named member, not even None.
 * Each member carries a System.ComponentModel Description attribute with a readable label, for
 * example "Reversed Left Swing" for LeftReversed, which is 7.
 */
using System.ComponentModel;

namespace Mitero.RevitXT.Analysis
{
    public enum DoorSwingTypeEnum
    {
        [Description("No Swing")]
        None = 1,

        [Description("Left Swing")]
        Left = 2,

        [Description("Right Swing")]
        Right = 3,

        [Description("Double Door")]
        Double = 4,

        [Description("Double Door Left Swing")]
        DoubleLeft = 5,

        [Description("Double Door Right Swing")]
        DoubleRight = 6,

        [Description("Reversed Left Swing")]
        LeftReversed = 7,

        [Description("Reversed Right Swing")]
        RightReversed = 8,

        [Description("Reversed Double Door Left Swing")]
        LeftDoubleReversed = 9,

        [Description("Reversed Double Door Right Swing")]
        RightDoubleReversed = 10
    }
}
