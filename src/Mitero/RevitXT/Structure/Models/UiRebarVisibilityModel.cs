/*
 * Keeps the command's dialog settings, a name and a format version, as JSON. LoadJson turns a
 * stored string back into an instance, or returns a new one at the current version when the string
 * is empty. GetJson writes the instance back to a string. Upgrade ends by stamping the current
 * version.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Structure.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal class UiRebarVisibilityModel
{
    private const int VERSION_NUMBER = 1;

    public UiRebarVisibilityModel()
    {
        this.Version = VERSION_NUMBER;
    }
    
    [JsonProperty] 
    public string Name { get; set; }

    /// <summary>
    /// Version is internal but marked JsonProperty, so it is still written and read under opt-in
    /// serialization.
    /// </summary>
    [JsonProperty] 
    internal int Version { get; set; }

    /// <summary>
    /// Upgrades this instance's version properties.
    /// </summary>
    public void Upgrade()
    {
        switch (this.Version)
        {
        }

        this.Version = VERSION_NUMBER;
    }

    /// <summary>
    /// Loads the json.
    /// </summary>
    /// <param name="settingsJson">The settings.</param>
    /// <returns></returns>
    public static UiRebarVisibilityModel LoadJson(string settingsJson)
    {
        if (settingsJson.IsNotEmpty())
        {
            // The parameterless constructor runs first and sets Version to 1, so JSON that has no
            // Version field still loads as version 1.
            return JsonConvert.DeserializeObject<UiRebarVisibilityModel>(settingsJson);
        }

        return new UiRebarVisibilityModel();
    }

    /// <summary>
    /// Gets the json.
    /// </summary>
    /// <returns></returns>
    public string GetJson()
    {
        return JsonConvert.SerializeObject(this);
    }
}
