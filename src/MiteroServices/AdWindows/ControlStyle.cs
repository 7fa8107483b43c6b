/*
 * The names Loader/Commands.Individual.cs imports: the services namespaces and the control style
 * type. The file uses none of them in its body.
 */
namespace MiteroServices.AdWindows
{
}

namespace MiteroServices.CustomRibbon
{
}

namespace Mitero.Library
{
    public class ControlStyle
    {
    }
}
