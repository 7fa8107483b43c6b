/*
 * Names the four renumbering methods: by mark, number, grid or viewport.
 */
namespace Mitero.RevitXT.Annotation.Models
{
    internal enum RenumberMethodT
    {
        Mark,
        Number,
        Grid,
        Viewport
    }
}
