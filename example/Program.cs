// The host's part: creates the plugin, calls its Awake as Unity does, then plays one match.
using System;
using System.Reflection;
using BepInEx;
using MatchStats;

if (args.Length > 0)
{
    Paths.ConfigPath = args[0];
}
MatchStatsPlugin plugin = new MatchStatsPlugin();
plugin.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
string line;
while ((line = Console.ReadLine()) != null)
{
    new PlayerHealth().Die(line.Trim());
}
new GameManager().EndMatch();
