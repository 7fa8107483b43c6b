/*
 * Converts lengths between metric units and feet using 0.3048 meters per foot; the length methods
 * work from the input's numbers alone.
 */
namespace Mitero.RevitXT.Library
{
    public class Units
    {
        public static double MillimetersToImperialLength(double input)
        {
            // 304.8 millimeters gives 304.8 / 0.3048 = 1000, then 1000 / 1000 = 1 foot.
            return (input / 0.3048) / 1000;
        }

        public static double MetricToImperialLength(double input)
        {
            return input / 0.3048;
        }

        public static double ImperialToMetricLength(double input)
        {
            // The result is in millimeters: 1 foot gives 0.3048 × 1000 = 304.8.
            return input * 0.3048 * 1000;
        }

        public static double MetricToImperialArea(double input)
        {
            return 0.0;
        }

        public static double ImperialToMetricArea(double input)
        {
            return 0.0;
        }

    }
}
