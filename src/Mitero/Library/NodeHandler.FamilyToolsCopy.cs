/*
 * Declares a parameterless callback type that returns a bool.
 */
namespace Mitero.Library
{
    public delegate bool NodeHandler();
}
