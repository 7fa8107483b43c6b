/*
 * Keeps the project cleanup dialog's view configurations in the settings file, as JSON. The list
 * is read when the model is made and written back after every change.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Mitero.RevitXT.Family.Business
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class ProjectCleanupModel
    {
        private readonly string _fileName;
        private List<ViewConfigurationData> _configurations;

        public ProjectCleanupModel(string fileName)
        {
            _fileName = fileName;
            _configurations = File.Exists(fileName)
                ? JsonConvert.DeserializeObject<List<ViewConfigurationData>>(File.ReadAllText(fileName)) ?? new List<ViewConfigurationData>()
                : new List<ViewConfigurationData>();
        }

        /// <summary>
        /// A copy of the configurations, so that a combo box bound to it sees each change as a new list.
        /// </summary>
        public List<ViewConfigurationData> GetAll()
        {
            return _configurations.ToList();
        }

        public void Add(ViewConfigurationData configuration)
        {
            _configurations.Add(configuration);
            Save();
        }

        public void Update(string name, List<string> viewNames)
        {
            foreach (var configuration in _configurations.Where(c => string.Compare(c.ConfigurationNameProperty, name, true) == 0))
            {
                configuration.ViewNamesProperty = viewNames;
            }
            Save();
        }

        public void Delete(ViewConfigurationData configuration)
        {
            _configurations.Remove(configuration);
            Save();
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
            File.WriteAllText(_fileName, JsonConvert.SerializeObject(_configurations, Formatting.Indented));
        }
    }
}
