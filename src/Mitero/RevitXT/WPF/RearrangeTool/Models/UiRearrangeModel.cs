/*
 * Holds the arrange dialog's saved choices and converts them to and from a JSON string.
 * Serialization is opt-in, so only members marked JsonProperty are written.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Mitero.RevitXT.WPF.Properties;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.RearrangeTool.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal class UiRearrangeModel
{
    private const int VERSION_NUMBER = 1;

    public UiRearrangeModel()
    {
        // New instances start at the current version, so the defaults that LoadJson returns are
        // already current.
        Version = VERSION_NUMBER;
    }

    [JsonProperty] public string Name { get; set; }
    [JsonProperty] internal int Version { get; set; }

    [JsonProperty]
    public bool AlignOtherDirection { get; internal set; }

    [JsonProperty]
    public int AlignMethod { get; internal set; }

    public void Upgrade()
    {
        var version = Version;

        Version = VERSION_NUMBER;
    }

    public static UiRearrangeModel LoadJson(string settingsJson)
    {
        // An empty setting yields defaults and skips deserialization.
        if (settingsJson.IsNotEmpty()) return JsonConvert.DeserializeObject<UiRearrangeModel>(settingsJson);
        return new UiRearrangeModel();
    }

    public string GetJson()
    {
        return JsonConvert.SerializeObject(this);
    }
}
