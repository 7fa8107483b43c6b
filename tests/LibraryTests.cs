/*
 * Tests the settings, translation and localization helpers against XML files on disk. Each test
 * reloads a file through a fresh instance to check what was persisted.
 */
using System.IO;
using System.Xml.Linq;
using Mitero.Library;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Each call makes a new, randomly named folder under the temp path, so tests do not see
        /// each other's files.
        /// </summary>
        private static string TempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        [Fact]
        public void ConfigFileKeepsSettingsAndNamedVariantsAcrossLoads()
        {
            var file = Path.Combine(TempFolder(), "cfg.xml");
            var cm = new ConfigManager(file);
            cm.SetSetting("MainWindow", "DataSize", "10");
            // A setting can be stored plainly or under a named variant, here Alt. The plain one is
            // listed as Default.
            cm.SetSetting("MainWindow", "Alt", "DataSize", "20");
            cm.SetBool("MainWindow", "Visible", true);
            // A missing setting returns the fallback and, as the reload below shows, also stores
            // it, since the second manager gets 7 back instead of its own 0.
            Assert.Equal("7", cm.GetSetting("Other", "Width", "7"));

            var again = new ConfigManager(file);
            Assert.Equal("10", again.GetSetting("MainWindow", "DataSize", "0"));
            Assert.Equal("20", again.GetSetting("MainWindow", "Alt", "DataSize", "0"));
            Assert.True(again.GetBool("MainWindow", "Visible", false));
            Assert.Equal("7", again.GetSetting("Other", "Width", "0"));
            Assert.Equal(new[] { "Default", "Alt" }, again.GetCustomEntiresForEntry("MainWindow").ToArray());
        }

        [Fact]
        public void TranslationsAddMissingIdsToTheFileAndKeepChangesOnlyAfterSave()
        {
            // The translation file has a fixed location. It is deleted first so the test starts
            // with no file, and deleted again at the end.
            var file = Translations.TranslationFile();
            File.Delete(file);
            var t = new Translations();
            // An unknown id comes back as itself and is written to the file at once.
            Assert.Equal("Close", t.GetTranslation("Close"));
            Assert.Contains("id=\"Close\"", File.ReadAllText(file));

            t.SetTranslation("Close", "Fermer");
            // An unsaved change stays in memory only, so a new instance still reads Close until
            // SaveFile runs.
            Assert.Equal("Close", new Translations().GetTranslation("Close"));
            t.SaveFile();
            Assert.Equal("Fermer", new Translations().GetTranslation("Close"));
            File.Delete(file);
        }

        [Fact]
        public void LocalizationTranslatesInTheActiveLanguageAndFallsBackToTheKey()
        {
            var file = Path.Combine(TempFolder(), "lang.xml");
            new XDocument(new XElement("languages", new XAttribute("default", "English"),
                new XElement("text", new XAttribute("id", "Save"), new XElement("English", "Save"), new XElement("French", "Enregistrer")))).Save(file);

            var l = new Localization(file);
            Assert.Equal(new[] { "English", "French" }, l.GetLanguages());
            l.SetLocale("French");
            Assert.Equal("Enregistrer", l._T("Save"));
            // A key that is not in the file comes back unchanged, as does any key when the file
            // does not exist.
            Assert.Equal("Cancel", l._T("Cancel"));
            Assert.Equal("Save", new Localization(Path.Combine(TempFolder(), "none.xml"))._T("Save"));
        }
    }
}
