/*
 * A viewport of an assembly sheet definition (version 2): its view's name and direction, view
 * templates, far clip, section plane move/flip, tag template and its centre on the sheet. The
 * templates are saved by name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal class AssemblyViewportModel2
    {
        [JsonProperty] public string Name { get; set; }

        [JsonProperty] public double CenterX { get; set; }

        [JsonProperty] public double CenterY { get; set; }

        [JsonProperty] public AssemblyViewDirectionModel2 ViewDirection { get; set; }

        [JsonProperty] public double FarClipOffset { get; set; }

        [JsonProperty] public double MovePlane { get; set; }

        [JsonProperty] public bool FlipPlane { get; set; }

        [JsonProperty] public string TagTemplate { get; set; } = string.Empty;

        [JsonProperty] public List<string> ViewTemplateNames { get; set; } = new List<string>();

        public List<Autodesk.Revit.DB.View> ViewTemplates { get; set; } = new List<Autodesk.Revit.DB.View>();
    }
}
