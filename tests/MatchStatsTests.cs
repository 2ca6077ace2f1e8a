/*
 * Runs the example program in-process, with a config folder as its argument and killer names as
 * console input. It then checks the captured output and the config files written to that folder.
 */
using System;
using System.IO;
using System.Reflection;
using HarmonyLib;
using MatchStats;
using Xunit;

public class MatchStatsTests
{
    private static string Run(string folder, string input)
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Console.SetIn(new StringReader(input));
        Assembly.Load("example").EntryPoint.Invoke(null, new object[] { new string[] { folder } });
        // Harmony patches stay on the methods for the rest of the process, so they are removed
        // here before the next Run patches again.
        new Harmony(MatchStatsPlugin.Guid).UnpatchAll(MatchStatsPlugin.Guid);
        return log.ToString();
    }

    [Fact]
    public void LogsEachPlayersKills()
    {
        string log = Run(Directory.CreateTempSubdirectory().FullName, "ana\nbo\nana");
        Assert.Contains("MatchStats 1.0.7 loaded", log);
        Assert.Contains("ana: 2 kills", log);
        Assert.Contains("bo: 1 kills", log);
    }

    [Fact]
    public void OldConfigCountsOnlyWhileThereIsNoOwnConfig()
    {
        string folder = Directory.CreateTempSubdirectory().FullName + "/";
        File.WriteAllText(folder + "brarafen.straftat.monolith.cfg", "[Match Stats]\nEnabled = False");
        Assert.DoesNotContain("kills", Run(folder, "ana"));
        string own = folder + MatchStatsPlugin.Guid + ".cfg";
        // Setting On from the old file also wrote the value into the plugin's own config file.
        Assert.Contains("Enabled = False", File.ReadAllText(own));
        File.WriteAllText(own, "[Match Stats]\nEnabled = true");
        Assert.Contains("ana: 1 kills", Run(folder, "ana"));
    }

    [Fact]
    public void BindingFailureWarnsAndGoesOn()
    {
        // The temp path is a file, so creating the config folder under it fails while the bound
        // setting is saved. The plugin is expected to warn and keep running.
        Assert.Contains("Match stats are off: ", Run(Path.GetTempFileName(), "ana"));
    }
}
