using System;
using System.IO;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;

namespace MatchStats
{
    [BepInPlugin(Guid, Name, Version)]
    public sealed class MatchStatsPlugin : BaseUnityPlugin
    {
        public const string Guid = "brarafen.straftat.matchstats";
        public const string Name = "MatchStats";
        public const string Version = "1.0.0";

        internal static ManualLogSource Log;

        private void Awake()
        {
            Log = Logger;
            Log.LogInfo($"{Name} {Version} loaded. Brarafen was here.");

            // Checked before binding, because binding settings can write the config file; fresh
            // means no saved choice exists yet.
            bool fresh = !File.Exists(Config.ConfigFilePath);
            try
            {
                Stats.Bind(Config, new Harmony(Guid));
            }
            catch (Exception e)
            {
                Log.LogWarning($"Match stats are off: {e.Message}");
                // Returning here also skips the carry-over, since the stats setting was never
                // bound.
                return;
            }

            if (fresh)
            {
                // Any failure reading the old file is ignored and the default stays.
                try { Carry(); } catch { }
            }
        }

        private void Carry()
        {
            string path = Path.Combine(Paths.ConfigPath, "brarafen.straftat.monolith.cfg");
            if (!File.Exists(path))
            {
                return;
            }
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string s = raw.Trim();
                if (s.StartsWith("[", StringComparison.Ordinal))
                {
                    inSection = s == "[Match Stats]";
                }
                else if (inSection && s.StartsWith("Enabled", StringComparison.Ordinal))
                {
                    int i = s.IndexOf('=');
                    // Only an explicit false changes the setting; other values leave the default.
                    if (i > 0 && s.Substring(i + 1).Trim().Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        Stats.On.Value = false;
                    }
                    // Only the first Enabled line in the section counts.
                    return;
                }
            }
        }
    }
}
