/*
 * Stores the default settings for spreadsheet import and round-trips them as JSON with a version
 * number. The constructor sets the current version and the defaults. LoadJson returns a new
 * default object for empty text; otherwise it deserializes and then upgrades the result.
 */
using Mitero.Library.Extensions;
using Newtonsoft.Json;
using System.Reflection;

namespace Mitero.RevitXT.Annotation.Models
{
  [Obfuscation( Feature = "renaming", ApplyToMembers = true ), JsonObject( MemberSerialization.OptIn )]
  public class UiImportSpreadsheetModel
  {
    private const int VERSION_NUMBER = 3;

    [JsonProperty]
    public string Name { get; set; }

    [JsonProperty]
    public string LineStyleName { get; set; }

    [JsonProperty]
    public double ColumnWidthFactor { get; set; }

    [JsonProperty]
    public double RowHeightFactor { get; set; }

    [JsonProperty]
    public int NumberOfHeaderRows { get; set; }

    [JsonProperty]
    public int RowsPerPage { get; set; }

    [JsonProperty]
    internal int Version { get; set; }

    public UiImportSpreadsheetModel()
    {
      Version = VERSION_NUMBER;
      LoadDefaults();
    }

    /// <summary>
    /// Version 1 has both factors reset. Like any version below 3, it then has all four defaults
    /// reloaded, so older saved values are replaced while Name and LineStyleName are kept. For
    /// example, a version 2 object with RowsPerPage 40 comes back with 25 and version 3.
    /// </summary>
    public void Upgrade()
    {
      if (Version == 1)
      {
        ResetToDefault();
      }

      if (Version < VERSION_NUMBER)
      {
        LoadDefaults();
      }

      Version = VERSION_NUMBER;
    }

    public static UiImportSpreadsheetModel LoadJson( string settingsJson )
    {
      if (settingsJson.IsNotEmpty())
      {
        var item = JsonConvert.DeserializeObject<UiImportSpreadsheetModel>( settingsJson );
        item.Upgrade();
        return item;
      }

      return new UiImportSpreadsheetModel();
    }

    public string GetJson()
    {
      return JsonConvert.SerializeObject( this );
    }

    /// <summary>
    /// Resets only the two factors; header rows and rows per page are left as they are.
    /// </summary>
    internal void ResetToDefault()
    {
      ColumnWidthFactor = 1.0;
      RowHeightFactor = 1.5;
    }

    private void LoadDefaults()
    {
      ColumnWidthFactor = 1.0;
      RowHeightFactor = 1.5;
      NumberOfHeaderRows = 1;
      RowsPerPage = 25;
    }
  }
}
