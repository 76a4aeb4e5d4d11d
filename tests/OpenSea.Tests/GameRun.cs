using System.Diagnostics;
using System.Text.RegularExpressions;

namespace OpenSea.Tests;

/// <summary>
/// The real game as a process: commands are typed on its standard input one at a time, and
/// Screen() asks for `screen` and reads what the last frame drew.
/// </summary>
public sealed class GameRun : IDisposable
{
    /// <summary>From the start to Santo Domingo: the menu, New game, the intro, Enter.</summary>
    public static readonly string[] ToSantoDomingo = { "wait 60", "click 80 270", "wait 55", "press Enter", "wait 120" };

    readonly Process process;
    readonly Task<string> errors;

    public GameRun()
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "OpenSea.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        process = Process.Start(start)!;
        errors = process.StandardError.ReadToEndAsync();
    }

    public GameRun Do(params string[] commands)
    {
        foreach (var command in commands)
            process.StandardInput.WriteLine(command);
        return this;
    }

    public List<string> Screen()
    {
        Do("screen");
        var lines = new List<string>();
        string line;
        while (!string.IsNullOrEmpty(line = process.StandardOutput.ReadLine()))
            lines.Add(line);
        return lines;
    }

    /// <summary>Whether the game ends by itself, with its input still open.</summary>
    public bool EndsByItself() => process.WaitForExit(10_000);

    /// <summary>Ends the input and gives the exit code and what the game wrote on standard error.</summary>
    public (int Code, string Errors) End()
    {
        process.StandardInput.Close();
        if (!process.WaitForExit(60_000)) process.Kill();
        return (process.ExitCode, errors.Result);
    }

    public void Dispose()
    {
        if (!process.HasExited) { process.StandardInput.Close(); if (!process.WaitForExit(10_000)) process.Kill(); }
        process.Dispose();
    }

    /// <summary>A started game in Santo Domingo.</summary>
    public static GameRun InSantoDomingo() => new GameRun().Do(ToSantoDomingo);

    static readonly Regex Drawn = new(@"^(.*) (-?[\d.]+),(-?[\d.]+)$");

    /// <summary>The position of the first draw named so, or null.</summary>
    public static (float X, float Y)? Where(List<string> screen, string name)
    {
        foreach (var line in screen)
        {
            var m = Drawn.Match(line);
            if (m.Success && m.Groups[1].Value == name)
                return (float.Parse(m.Groups[2].Value), float.Parse(m.Groups[3].Value));
        }
        return null;
    }

    /// <summary>The texts on screen, without quotes.</summary>
    public static List<string> Texts(List<string> screen) =>
        screen.Select(l => Drawn.Match(l)).Where(m => m.Success && m.Groups[1].Value.StartsWith('"'))
              .Select(m => m.Groups[1].Value.Trim('"')).ToList();

    /// <summary>The number written at x,y.</summary>
    public static int Number(List<string> screen, int x, int y) => int.Parse(Texts(screen.Where(l => l.EndsWith($" {x},{y}")).ToList()).Single());

    /// <summary>The number drawn by the digit sprites on row y (money 62, date 65), read left to right.</summary>
    public static List<(float X, int Digit)> Digits(List<string> screen, string folder, int y) =>
        screen.Select(l => Drawn.Match(l))
              .Where(m => m.Success && m.Groups[1].Value.StartsWith(folder) && m.Groups[3].Value == y.ToString())
              .Select(m => (float.Parse(m.Groups[2].Value), int.Parse(m.Groups[1].Value[folder.Length..])))
              .OrderBy(d => d.Item1).ToList();

    /// <summary>The balance shown by the money digits.</summary>
    public static int Money(List<string> screen) =>
        int.Parse(string.Concat(Digits(screen, "Sprites/interface/numbers/", 62).Where(d => d.Digit >= 0).Select(d => d.Digit)));
}
