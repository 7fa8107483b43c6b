/*
 * Data classes for clash issues, saved and read as JSON with Newtonsoft.Json. IssuesModel is the
 * root, holding a version number and a list of IssueModel. Each issue holds its comments, clash
 * point and viewpoint, and a grouped issue also holds child issues in Issues.
 * MemberSerialization.OptIn means only members marked JsonProperty are written or read. The
 * Browsable and ReadOnly attributes decide which issue properties a property grid shows and which
 * it lets the user edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.Tools.Clash
{
    [JsonObject(MemberSerialization.OptIn)]
    class IssuesModel
    {
        private const int VERSION_NUMBER = 1;

        /// <summary>
        /// Deserialization goes through this constructor, so a JSON without Version keeps 1. Issues
        /// already holds an empty list here, which Newtonsoft fills with the items found in the
        /// JSON.
        /// </summary>
        public IssuesModel()
        {
            Version = VERSION_NUMBER;
            Issues = new List<IssueModel>();
        }

        [JsonProperty]
        public List<IssueModel> Issues { get; set; }

        [JsonProperty]
        public int Version { get; set; }

        /// <summary>
        /// This only stamps the current version on the model; no data is converted, and LoadJson
        /// does not call it.
        /// </summary>
        public void Upgrade()
        {
            Version = VERSION_NUMBER;
        }

        public static IssuesModel LoadJson(string settingsJson)
        {
            // Null or empty text gives a new model. Text that deserializes to null, such as
            // "null", is returned as null.
            if (!string.IsNullOrEmpty(settingsJson))
            {
                return
                JsonConvert.DeserializeObject<IssuesModel>(settingsJson);
            }
            return new IssuesModel();
        }

        public string GetJson() => JsonConvert.SerializeObject(this);
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class IssueModel
    {
        public IssueModel()
        {
            Comments = new List<IssueCommentModel>();
        }

        [JsonProperty]
        [ReadOnly(true)]
        public string TestName { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string Status { get; set; }

        [JsonProperty]
        [Browsable(false)]
        public Guid Guid { get; set; }

        [JsonProperty]
        [Browsable(false)]
        public PointModel ClashPoint { get; set; }

        [JsonProperty]
        [Browsable(false)]
        public List<IssueCommentModel> Comments { get; set; }

        /// <summary>
        /// Unlike Comments, this list is not created by the constructor, so it stays null unless it
        /// is set or present in the JSON.
        /// </summary>
        [JsonProperty]
        [Browsable(false)]
        public List<IssueModel> Issues { get; set; }

        [JsonProperty]
        [Browsable(false)]
        public string Preview { get; set; }

        [JsonProperty]
        [Browsable(false)]
        public ViewpointModel Viewpoint { get; set; }

        [JsonProperty]
        [Browsable(false)]
        public string Cr1 { get; set; }

        [JsonProperty]
        [Browsable(false)]
        public string Cr2 { get; set; }

        /// <summary>
        /// When there are child issues, this returns the Cr1 of each child in order; otherwise it
        /// returns a one-item list with this issue's own Cr1, which may be null. For example, two
        /// children with Cr1 "A" and "B" give ["A", "B"], and no children give [Cr1].
        /// </summary>
        public List<string> GetCr1()
        {
            var issues = new List<string>();
            if (Issues != null && Issues.Count > 0)
            {
                Issues.ForEach(x => issues.Add(x.Cr1));
            }
            else
            {
                issues.Add(Cr1);
            }
            return issues;
        }

        /// <summary>
        /// This follows the same rule as GetCr1, for Cr2.
        /// </summary>
        public List<string> GetCr2()
        {
            var issues = new List<string>();
            if (Issues != null && Issues.Count > 0)
            {
                Issues.ForEach(x => issues.Add(x.Cr2));
            }
            else
            {
                issues.Add(Cr2);
            }
            return issues;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class IssueCommentModel
    {
        public IssueCommentModel()
        {
        }

        [JsonProperty]
        public string Comment { get; set; }

        [JsonProperty]
        public DateTime Date { get; set; }

        [JsonProperty]
        public string User { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class ViewpointModel
    {
        public ViewpointModel()
        {
        }

        [JsonProperty]
        public PointModel Origin { get; set; }

        [JsonProperty]
        public PointModel Direction { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class PointModel
    {
        public PointModel()
        {
        }

        [JsonProperty]
        public double X { get; set; }

        [JsonProperty]
        public double Y { get; set; }

        [JsonProperty]
        public double Z { get; set; }
    }
}
