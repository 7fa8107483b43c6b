/*
 * Contract for objects exposing a settable flag that records initialization.
 */
namespace Mitero.RevitXT.Library.Properties
{
    public interface IRevitObject
    {
        bool IsInitialized
        {
            get; set;
        }
    }
}
