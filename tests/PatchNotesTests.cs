/*
 * Checks that patchnotes.json, read from the working directory, deserializes into the patch-notes
 * models with the expected values.
 */
namespace Garlarel.SubLinker.Patcher.Tests
{
    using System;
    using System.IO;
    using Garlarel.SubLinker.Patcher.Models;
    using Newtonsoft.Json;
    using Xunit;

    public class PatchNotesTests
    {
        [Fact]
        public void ExampleFile_ReadsIntoTheModels()
        {
            var notes = JsonConvert.DeserializeObject<PatchNotes>(File.ReadAllText("patchnotes.json"));

            Assert.Equal("1.1.0", notes.CurrentVersion);
            Assert.Equal(2, notes.Patches.Count);
            // The list keeps the file's order, and the first entry is expected to be the newer
            // release.
            var newer = notes.Patches[0];
            Assert.Equal("1.1.0", newer.Version);
            Assert.Equal(new DateTime(2026, 11, 20), newer.ReleaseDate);
            Assert.Equal(2, newer.Features.Count);
            Assert.Equal("Opis zmian w oknie patchera", newer.Features[0].Text);
            Assert.Equal("https://example.com/sublinker/1.1.0", newer.Features[0].HttpInfo);
            // Null here means the link was absent or null in the file, not an empty string.
            Assert.Null(newer.Features[1].HttpInfo);
            Assert.Single(newer.Bugs);
            var older = notes.Patches[1];
            Assert.Equal("1.0.0", older.Version);
            // An omitted date or feature list deserializes to null rather than a default or an
            // empty list, so readers of the models must check for null.
            Assert.Null(older.ReleaseDate);
            Assert.Null(older.Features);
            Assert.Equal("Odczyt wartości komponentu", older.Bugs[0].Text);
        }
    }
}
