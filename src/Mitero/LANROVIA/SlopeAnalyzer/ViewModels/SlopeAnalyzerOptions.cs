/*
 * Modes for valuing sampled points: limit tests, curvature, or raw slope.
 */
namespace Mitero.LANROVIA.SlopeAnalyzer.ViewModels
{
    public enum SlopeAnalyzerOptions
    {
        Max,
        Min,
        Warp,
        SlopeText
    }
}
