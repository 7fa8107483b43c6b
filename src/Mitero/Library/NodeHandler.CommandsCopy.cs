/*
 * A parameterless callback type for tree nodes that returns a bool.
 */
namespace Mitero.Library
{
    public delegate bool NodeHandler();
}
