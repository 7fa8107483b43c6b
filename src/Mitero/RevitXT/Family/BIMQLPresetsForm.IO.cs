namespace Mitero.RevitXT.Family
{
    internal partial class BIMQLPresetsForm
    {
    }
}
