/*
 * Counts kills per killer name and logs the totals when a match ends, through Harmony postfixes on
 * PlayerHealth.Die and GameManager.EndMatch. Bind has to run first, because Died reads On.
 */
using System.Collections.Generic;
using BepInEx.Configuration;
using HarmonyLib;

namespace MatchStats
{
    internal static class Stats
    {
        internal static ConfigEntry<bool> On;

        private static readonly Dictionary<string, int> Kills = new Dictionary<string, int>();

        internal static void Bind(ConfigFile config, Harmony harmony)
        {
            On = config.Bind("Match Stats", "Enabled", true);
            harmony.Patch(typeof(PlayerHealth).GetMethod("Die"), postfix: new HarmonyMethod(typeof(Stats), "Died"));
            harmony.Patch(typeof(GameManager).GetMethod("EndMatch"), postfix: new HarmonyMethod(typeof(Stats), "Ended"));
        }

        /// <summary>
        /// Harmony fills killer from Die's argument of the same name.
        /// </summary>
        private static void Died(string killer)
        {
            if (On.Value)
            {
                int count;
                // For a new name TryGetValue leaves count at 0, so that name's first kill stores
                // 1.
                Kills.TryGetValue(killer, out count);
                Kills[killer] = count + 1;
            }
        }

        private static void Ended()
        {
            foreach (KeyValuePair<string, int> pair in Kills)
            {
                MatchStatsPlugin.Log.LogInfo(pair.Key + ": " + pair.Value + " kills");
            }
            // Clearing makes the next match start from zero, and Ended logs the counts without
            // checking On.
            Kills.Clear();
        }
    }
}
