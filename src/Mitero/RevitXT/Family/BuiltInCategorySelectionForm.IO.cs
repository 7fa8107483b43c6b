using Mitero.RevitXT.Library;
namespace Mitero.RevitXT.Family
{
    public partial class BuiltInCategorySelectionForm
    {
    }
}
