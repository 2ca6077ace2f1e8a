// Stand-in for BepInEx, the mod loader that runs the plugin in the game: only what it calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public readonly string GUID;

        /// <summary>
        /// Name and version are ignored here, while BepInEx keeps them as Name and Version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version)
        {
            GUID = guid;
        }
    }

    public static class Paths
    {
        /// <summary>
        /// In this stub this is a writable field with a fixed relative default. In BepInEx it is a
        /// read-only property that the loader sets.
        /// </summary>
        public static string ConfigPath = "BepInEx/config";
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected readonly ManualLogSource Logger = new ManualLogSource();
        protected readonly ConfigFile Config;

        protected BaseUnityPlugin()
        {
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg"));
        }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogInfo(object data)
        {
            Console.WriteLine("[Info] " + data);
        }

        public void LogWarning(object data)
        {
            Console.WriteLine("[Warning] " + data);
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        // Keyed by "[Section]\nKey", as written.
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public readonly string ConfigFilePath;

        public ConfigFile(string path)
        {
            ConfigFilePath = path;
            string section = "";
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string[] parts = line.Split('=');
                if (line.StartsWith("["))
                {
                    section = line.Trim();
                }
                else if (parts.Length == 2)
                {
                    values[section + "\n" + parts[0].Trim()] = parts[1].Trim();
                }
            }
        }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue)
        {
            key = "[" + section + "]\n" + key;
            ConfigEntry<T> entry = new ConfigEntry<T>();
            entry.Save = value =>
            {
                values[key] = value.ToString();
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
                File.WriteAllLines(ConfigFilePath, values.Select(pair => pair.Key + " = " + pair.Value));
            };
            entry.Value = values.ContainsKey(key) ? (T)Convert.ChangeType(values[key], typeof(T)) : defaultValue;
            return entry;
        }
    }

    public class ConfigEntry<T>
    {
        internal Action<T> Save;
        private T value;

        public T Value
        {
            get { return value; }
            set
            {
                this.value = value;
                // This stub saves on every set, even when the value is unchanged. BepInEx returns
                // early when the new value equals the old one.
                Save(value);
            }
        }
    }
}
