/*
 * An item of the AssemblyAdd template's lists (NewController); the template gives it no members.
 */
namespace Mitero.RevitXT.View.AssemblyAdd.Models
{
    internal class NewModel
    {
    }
}
