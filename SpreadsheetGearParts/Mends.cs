/*
 * Mends for the 003/005 files that SpreadsheetGearParts builds: the SpreadsheetGear component's internal
 * types that they name and that are not in the repository, with only what those files use.
 */

// Implemented by 003 CheckableTreeNode.cs.
internal interface ISideNode
{
    bool Checked { get; set; }
    bool Expanded { get; set; }
    int NodeCount { get; }
    ISideNode Parent { get; }
    object Tag { get; set; }
    string Text { get; set; }
    void Add(ISideNode item);
    ISideNode GetNode(int index);
}

// Kept by 005 DeviceScaling.cs.
internal class RenderContext
{
}

internal enum DeviceMode
{
    None
}

internal abstract class GraphicsDevice
{
    internal abstract double DpiX();
    internal abstract double DpiY();
}

// Their Properties are stored by 003 CellExtendedProperties.cs.
internal class ValidationPropertiesDialog
{
    internal class Properties
    {
    }
}

internal class HyperlinkPropertiesDialog
{
    internal class Properties
    {
    }
}
