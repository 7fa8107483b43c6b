/*
 * Parameterless callback returning a bool; callers decide what true and false mean.
 */
namespace Mitero.Library
{
    public delegate bool NodeHandler();
}
