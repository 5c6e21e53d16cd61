/*
 * Loads key/value pairs from the appSettings element of an app.config file beside the executable
 * into a dictionary, reached through one lazily created shared instance. GetValue converts a
 * stored value to the requested type, and SetValue adds or replaces entries in memory only.
 * Nothing reaches disk until Save, which rewrites the whole file from the dictionary, so any other
 * content in the file is dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace PriceChecker.Configuration
{
    public class Configuration
    {
        /// <summary>
        /// Values loaded from the file are strings; SetValue can store any object, which Save
        /// writes back through ToString.
        /// </summary>
        private readonly Dictionary<string, object> _settings;

        public Dictionary<string, object> Settings => _settings;

        private static Configuration _configuration;

        public static Configuration AppConfig => _configuration ?? (_configuration = new Configuration());

        protected Configuration()
        {
            var fileName = GetAppFile();
            _settings = new Dictionary<string, object>();
            if (!File.Exists(fileName))
                return;
      
                var xDoc = new XmlDocument();
                // A null resolver keeps the loader from fetching external resources such as a
                // referenced DTD.
                xDoc.XmlResolver = null;
                xDoc.Load(fileName);
                XmlNodeList nodes = xDoc.GetElementsByTagName("appSettings");
                foreach (XmlNode node in nodes)
                {
                    foreach (XmlNode pair in node.ChildNodes)
                    {
                        // Each child of appSettings is read as an entry with key and value
                        // attributes; a repeated key makes Add throw, and the constructor fails.
                        _settings.Add(pair.Attributes["key"].Value, pair.Attributes["value"].Value);
                    }
                }

        }

        public T GetValue<T>(string name)
        {
            // A missing key returns default(T); a present string such as "5" is converted using
            // the current culture, so GetValue<int> yields 5.
            return Settings.ContainsKey(name) ? (T)Convert.ChangeType(Settings[name], typeof(T), null) : default(T);
        }

        public void SetValue(string name, object value)
        {
            if (Settings.ContainsKey(name))
            {
                _settings[name] = value;
            }
            else
            {
                _settings.Add(name, value);
            }
        }

        private string GetAppFile()
        {
            // CodeBase is the executable's URI; its local path gives the program folder, where the
            // config file sits.
            var currentFolder = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            return Path.Combine(currentFolder, "app.config");
        }

        public void Save()
        {
            var writer = new XmlTextWriter(GetAppFile(), Encoding.UTF8);
            writer.WriteStartDocument();

            writer.WriteStartElement("configuration");

            writer.WriteStartElement("appSettings");

            foreach (var pair in Settings)
            {
                writer.WriteStartElement("add");

                writer.WriteStartAttribute("key", string.Empty);
                writer.WriteString(pair.Key);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("value", string.Empty);
                writer.WriteString(pair.Value.ToString());
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.Close();

        }

    }
}
