/*
 * Chooses which wall reference dimensioning by line uses: centerline, core, faces or core faces.
 */
namespace Mitero.RevitXT.Annotation.Models
{
    public enum UiDimensionWallByLineT
    {
        Centerline,
        Core,
        Faces,
        CoreFaces,
        CoreCenter
    }
}
