/*
 * Describe a stored Revit file along four axes: document type, worksharing mode, platform and
 * product, each ending with an Unknown member.
 */
using System.Runtime.InteropServices.ComTypes;
using Mitero.RevitXT.Library.Data;
using Microsoft.Win32;

namespace Mitero.Library.StructuredStorage
{
    public enum DocumentType
    {
        Project,
        Family,
        ProjectTemplate,
        FamilyTemplate,
        Unknown
    }

    public enum WorkSharingMode
    {
        NotEnabled,
        Local,
        Central,
        Unknown
    }

    public enum PlatformType
    {
        x86,
        x64,
        Unknown
    }

    public enum ProductType
    {
        Architecture,
        Structure,
        MEP,
        Unknown
    }
}
