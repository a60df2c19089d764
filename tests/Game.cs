using System.Diagnostics;

/// <summary>
/// Starts the example as its own process, as a launch on a device does, with commands on standard
/// input and its own data folder, and gives back what it printed.
/// </summary>
class Game
{
    public readonly string DataPath = Directory.CreateTempSubdirectory("dollspa").FullName;
    public string Output = "";

    public static readonly string[] ToSpa = { "UIMenuHandler.PlayBtn", "SelectionHandler.SceneChange Spa", "wait 2" };
    public static readonly string[] ToMakeup = { "UIMenuHandler.PlayBtn", "SelectionHandler.SceneChange Makeup", "wait 2" };
    public static readonly string[] ToDressup = { "UIMenuHandler.PlayBtn", "SelectionHandler.SceneChange Dressup", "wait 2" };

    public static Game Launch(params string[] commands) => new Game().Run(commands);

    /// <summary>Screen pixels of a point in the scenes' centred coordinates (1080 x 1920).</summary>
    public static string At(int x, int y) => $"{x + 540} {y + 960}";

    /// <summary>Hold a long-press button for 0.3 s, then drag over the given screen points.</summary>
    public static string[] Hold(string button, params string[] points) =>
        new[] { $"down 0 0 {button}", "wait 0.3" }.Concat(points.Select(p => "move " + p)).ToArray();

    public Game Run(params string[] commands) => RunWith("", commands);

    public Game RunWith(string arguments, params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Example.dll")}\" {arguments}")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PERSISTENT_DATA_PATH"] = DataPath;
        using var process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", commands.SelectMany(c => c.Split("\n"))) + "\n");
        process.StandardInput.Close();
        Output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.DoesNotContain("Exception:", Output);
        return this;
    }

    /// <summary>The n-th "name: ..." line that show printed (the last by default).</summary>
    public string Show(string name, int n = -1)
    {
        var lines = Output.Split('\n').Where(l => l.StartsWith(name + ": ")).ToList();
        return lines[n < 0 ? lines.Count + n : n];
    }

    public string[] Lines(string start) => Output.Split('\n').Where(l => l.StartsWith(start)).ToArray();

    public string Prefs => File.ReadAllText(Path.Combine(DataPath, "prefs.txt"));
}
