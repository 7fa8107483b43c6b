/*
 * Wraps an existing dimension element and rebuilds its reference list when new references are
 * merged in. The constructor copies the dimension's references, so the element must be a
 * Dimension. UpdateDimension replaces only the References property and does not itself change the
 * dimension element.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Mitero.RevitXT.Annotation.Models
{
  [Obfuscation( Feature = "renaming", ApplyToMembers = true )]
  [JsonObject( MemberSerialization.OptIn )]
  internal class DimensionEditModel
  {
    public const string NAME_PROPERTY = "Name";

    public const string NUMBER_PROPERTY = "Number";

    public const string LEVEL_PROPERTY = "Level";

    public const string DESCRIPTION_PROPERTY = "Description";

    public const string PATH_NAME_PROPERTY = "PathName";

    public const string FILE_NAME_PROPERTY = "FileName";

    public Element RvtElement { get; set; }

    public Dimension RvtDimension { get; set; }

    public ReferenceArray References { get; set; }

    public ElementId Id { get; set; }

    public string Name { get; set; }


    public string Number { get; set; }

    public string Level { get; set; }

    public string Description => $"{Number} {Name}";

    public string PathName { get; set; }

    public string FileName { get; set; }

    public DimensionEditModel( Element element )
    {
      RvtElement = element;
      // The as-cast gives null for any element that is not a Dimension, and the next line then
      // throws.
      RvtDimension = RvtElement as Dimension;
      References = RvtDimension.References;

      PathName = RvtElement.Document.PathName;
      FileName = Path.GetFileName( PathName );
    }

    public DimensionEditModel()
    {
    }

    /// <summary>
    /// Merges by ElementId. An old reference whose element has a match in list is dropped, and that
    /// first match is removed from list. New references left over are appended after the old ones
    /// kept. For example, old A,B with list A',C gives B then C. list is changed in place.
    /// </summary>
    internal void UpdateDimension( List<Reference> list )
    {
      var nref = new ReferenceArray();
      foreach (Reference r in References)
      {
        // check if reference have a match in newList
        var matchReference = list.Where( r2 => r2.ElementId == r.ElementId ).FirstOrDefault();
        if (matchReference == null)
        {
          // if no match, add old reference to new list
          nref.Append( r );
        }
        // but if there is match, remove from newList.
        else
        {
          list.Remove( matchReference );
        }
      }

      foreach (Reference r in list)
      {
        nref.Append( r );
      }

      References = nref;
    }

    internal Line GetDimensionLine()
    {
      // Null when the dimension's curve is not a straight Line.
      return RvtDimension.Curve as Line;
    }
  }
}
