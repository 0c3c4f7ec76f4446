/*
 * Shapes for patch notes read from JSON, where the JsonProperty names map camelCase keys onto
 * these properties. A document holds a current version and a list of patches, and each patch lists
 * bug fixes and features as text with an optional link.
 */
namespace Garlarel.SubLinker.Patcher.Models
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    internal class Info
    {
        [JsonProperty("text")]
        public string Text { get; set; }
        [JsonProperty("httpInfo")]
        public string HttpInfo { get; set; }
    }

    internal class PatchInfo
    {
        [JsonProperty("version")]
        public string Version { get; set; }
        [JsonProperty("bugs")]
        public List<Info> Bugs { get; set; }
        [JsonProperty("features")]
        public List<Info> Features { get; set; }
        /// <summary>
        /// Nullable, so a patch without a released key stays null and gets no date row in the tree.
        /// </summary>
        [JsonProperty("released")]
        public DateTime? ReleaseDate { get; set; }
    }

    internal class PatchNotes
    {
        [JsonProperty("currentVersion")]
        public string CurrentVersion { get; set; }
        [JsonProperty("patchNotes")]
        public List<PatchInfo> Patches { get; set; }
    }
}
