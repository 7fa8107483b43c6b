/*
 * Revit file kinds: projects, families and their templates, plus Unknown.
 */
namespace Mitero.Library.StructuredStorage
{
    public enum DocumentType
    {
        Project = 0,
        Family = 1,
        ProjectTemplate = 2,
        FamilyTemplate = 3,
        Unknown = 4
    }
}
