using Autodesk.Revit.DB;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [SuppressMessage(@"ReSharper", @"MemberCanBePrivate.Global")]
  [SuppressMessage(@"ReSharper", @"FieldCanBeMadeReadOnly.Global")]
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  [JsonObject(MemberSerialization.OptIn)]
  internal class DocumentParametersModel
  {
    //----- names of family documents specifications properties -----

    public const string NAME_PROPERTY = @"Name";
    public const string NUMBER_PROPERTY = @"Number";
    public const string LEVEL_PROPERTY = @"Level";
    public const string DESCRIPTION_PROPERTY = @"Description";
    public const string PATH_NAME_PROPERTY = @"PathName";
    public const string FILE_NAME_PROPERTY = @"FileName";

    //----- constructors -----

    public DocumentParametersModel(Element element)
    {
      RvtElement = element;
      PathName = RvtElement.Document.PathName;
      FileName = Path.GetFileName(PathName);
    }

    // this is required by newtonsoft deserializer
    public DocumentParametersModel() { }

    //----- properties -----

    // all RevitXT classes that can be serialized should have
    // a reference to a revit element, empty classes can be created
    // with calling the default constructor
    public Element RvtElement { get; set; }
    [JsonProperty]
    public string Name { get; set; }
    [JsonProperty]
    public string Number { get; set; }
    [JsonProperty]
    public string Level { get; set; }

    public string Description
    {
      get { return string.Format(@"{0} {1}", Number, Name); }
    }

    [JsonProperty]
    public string PathName { get; set; }
    [JsonProperty]
    public string FileName { get; set; }
  }
}
