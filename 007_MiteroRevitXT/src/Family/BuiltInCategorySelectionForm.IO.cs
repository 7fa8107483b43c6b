using Mitero.Library.WindowsAPI;
using Mitero.RevitXT.Library;
namespace Mitero.RevitXT.Family
{
    public partial class BuiltInCategorySelectionForm
    {
    }
}
