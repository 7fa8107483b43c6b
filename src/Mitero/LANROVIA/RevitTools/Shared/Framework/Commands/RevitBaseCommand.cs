namespace Mitero.LANROVIA.RevitTools.Shared.Framework.Commands
{
    /// <summary>
    /// Base of the tools' external commands.
    /// </summary>
    public abstract class RevitBaseCommand
    {
    }
}
