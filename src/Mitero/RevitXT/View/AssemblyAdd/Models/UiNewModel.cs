/*
 * The UI settings of the AssemblyAdd template (NewController); the template gives it no members.
 */
namespace Mitero.RevitXT.View.AssemblyAdd.Models
{
    internal class UiNewModel
    {
    }
}
