using System.Diagnostics;

namespace OpenSea.Tests;

/// <summary>
/// Starts the real game as a process, types the script on its standard input and gives back what
/// it printed: each `screen` as a list of lines.
/// </summary>
public sealed class GameRun
{
    public List<List<string>> Screens { get; } = new();
    public int ExitCode { get; private set; }
    public string Errors { get; private set; } = "";

    /// <summary>The last screen printed.</summary>
    public List<string> Screen => Screens[^1];

    public static GameRun Play(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "OpenSea.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using var process = Process.Start(start)!;
        var errors = process.StandardError.ReadToEndAsync();
        process.StandardInput.Write(string.Join("\n", commands) + "\n");
        process.StandardInput.Close();
        var run = new GameRun();
        var screen = new List<string>();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null)
        {
            if (line.Length == 0) { run.Screens.Add(screen); screen = new List<string>(); }
            else screen.Add(line);
        }
        if (!process.WaitForExit(120_000)) { process.Kill(); throw new TimeoutException("the game did not end"); }
        run.ExitCode = process.ExitCode;
        run.Errors = errors.Result;
        return run;
    }

    /// <summary>Whether the last screen holds a draw whose line starts with the text.</summary>
    public bool Shows(string start) => Screen.Any(l => l.StartsWith(start));
}
