using System.Reflection;
using Newtonsoft.Json;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  [JsonObject(MemberSerialization.OptIn)]
  public class UiCalculatedParameterSettingsModel
  {
    //----- current settings version -----

    private const int VERSION_NUMBER = 1;

    //----- constructors -----

    public UiCalculatedParameterSettingsModel()
    {
      Version = VERSION_NUMBER;
    }

    //----- properties -----

    // version number
    [JsonProperty] internal int Version { get; set; }

    // stores what item is selected in the list at RevitApp run
    [JsonProperty] public int SelectedItem { get; set; }

    //----- upgrade from different versions -----

    public void Upgrade()
    {
      var ver = Version;
      switch (ver)
      {
        default:
          Version = VERSION_NUMBER;
          break;
      }
    }
  }
}
