/*
 * Stores a pin-sheets name and a settings version, and converts them to and from JSON; only
 * members marked JsonProperty are written.
 */
using Mitero.Library.Extensions;
using Newtonsoft.Json;
using System.Reflection;

#nullable disable
namespace Mitero.RevitXT.PinSheetsTool.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal class UiPinSheetsModel
{
  private const int VERSION_NUMBER = 1;

  [JsonProperty]
  public string Name { get; set; }

  [JsonProperty]
  internal int Version { get; set; }

  public UiPinSheetsModel() => this.Version = VERSION_NUMBER;

  public void Upgrade()
  {
    this.Version = VERSION_NUMBER;
  }

  public static UiPinSheetsModel LoadJson(string settingsJson)
  {
    string json = settingsJson;
    // Deserializing runs the constructor first and then overwrites Version with the stored value,
    // so loaded data keeps its saved number until Upgrade is called.
    return json.IsNotEmpty() ? JsonConvert.DeserializeObject<UiPinSheetsModel>(json) : new UiPinSheetsModel();
  }

  public string GetJson() => JsonConvert.SerializeObject(this);
}
