/*
 * Awake stores the plugin logger, logs a load line, then passes the config and a Harmony instance
 * to Stats.Bind, logging any exception as a warning instead of letting it escape.
 */
using System;
using System.IO;
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;

namespace MatchStats
{
    [BepInPlugin(Guid, Name, Version)]
    public sealed partial class MatchStatsPlugin : BaseUnityPlugin
    {
        public const string Guid = "brarafen.straftat.matchstats";
        public const string Name = "MatchStats";
        public const string Version = "1.0.7";

        /// <summary>
        /// Static so other classes can log; it stays null until Awake runs.
        /// </summary>
        internal static ManualLogSource Log;

        private void Awake()
        {
            Log = Logger;
            Log.LogInfo("MatchStats " + Version + " loaded. Brarafen was here.");

            // Checked before binding, because binding settings can write the config file; fresh
            // means no saved choice exists yet.
            bool fresh = !File.Exists(Config.ConfigFilePath);
            try
            {
                // The Harmony instance takes the plugin Guid as its id.
                Stats.Bind(Config, new Harmony(Guid));
            }
            catch (Exception exc)
            {
                // Only the exception message is logged, not its stack trace.
                Log.LogWarning("Match stats are off: " + exc.Message);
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
    }
}
