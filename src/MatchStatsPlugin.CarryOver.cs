/*
 * Turns the Match Stats Enabled setting off when an older config file in the same config folder
 * sets it to false. A missing file, or any other value, leaves the setting as it is. Carry writes
 * through Stats.On, so Stats.Bind has to create that entry first.
 */
using System;
using System.IO;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;

namespace MatchStats
{
    public sealed partial class MatchStatsPlugin : BaseUnityPlugin
    {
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
                    // Each header resets inSection, so an Enabled key under any other section is
                    // skipped.
                    inSection = s == "[Match Stats]";
                }
                else if (inSection && s.StartsWith("Enabled", StringComparison.Ordinal))
                {
                    // For "Enabled = False", i is 8 and the text after it trims to "False", which
                    // matches when case is ignored.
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
