namespace Mitero.LANROVIA.RevitTools.Shared.Models
{
    /// <summary>
    /// Base of the tools' models.
    /// </summary>
    public class BaseModel
    {
    }
}
