// Runs the built example host (Example.dll beside the tests) as a child process on one save folder.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

class Session {
    public readonly string Dir = Directory.CreateTempSubdirectory("shooter-").FullName;
    public string Out, Err;

    public Session() => AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(Dir, true);

    // Types the script (lines split by ';') and returns what each `show` printed. The host must end
    // with `errors: 0` on standard error and must not refuse a click or a command.
    public string[] Run(string script, string locale = "C.UTF-8", bool noAds = false) {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        start.Environment["PERSISTENT_DATA_PATH"] = Dir;
        start.Environment["LC_ALL"] = locale;
        start.Environment["RANDOM_SEED"] = "1";
        if (noAds) start.Environment["ADS_UNAVAILABLE"] = "1";
        using var host = Process.Start(start);
        var err = host.StandardError.ReadToEndAsync();
        var output = host.StandardOutput.ReadToEndAsync();
        // An unknown command marks the end of each show in the output.
        try {
            foreach (var line in script.Split(';'))
                host.StandardInput.WriteLine(line.Trim() == "show" ? "show\n#" : line.Trim());
            host.StandardInput.Close();
        } catch (IOException) { }   // the host quit before reading it all
        Assert.True(host.WaitForExit(60000), "the host did not end");
        Out = output.Result;
        Err = err.Result;
        Assert.EndsWith("errors: 0", Err.TrimEnd());
        var shows = Out.Split("unknown command #\n");
        Assert.DoesNotMatch("cannot |unknown |bad command|no game pad", string.Concat(shows));
        return shows.SkipLast(1).ToArray();
    }

    // A save in the oldest format, written as the first versions of the game wrote it (FileManager).
    public Session OldSave(PlayerSaveData data) {
        using var file = File.Create(Path.Combine(Dir, "playerData.data"));
#pragma warning disable SYSLIB0011
        new BinaryFormatter().Serialize(file, data);
#pragma warning restore SYSLIB0011
        return this;
    }

    // Holds Right and fires A and C every 0.2 s for `seconds`, jumping at `jumps` and letting go of
    // Right at `stop` (seconds from its start); a show each second.
    public static string Play(double seconds, double stop, params double[] jumps) {
        var script = "press Right;";
        for (int i = 0; i < seconds * 5; i++)
            script += (jumps.Any(j => Math.Round(j * 5) == i) ? "press Jump;" : "") + (Math.Round(stop * 5) == i ? "release Right;" : "")
                + "press A;press C;wait 0.2;" + (i % 5 == 4 ? "show;" : "");
        return script;
    }

    // The loading scene, then the status page.
    public const string Enter = "wait 0.1;click Start;wait 1.1;";
    // From the status page into a stage; the hero's first frame runs before any pad button.
    public const string Stage = Enter + "click GameStart;wait 0.1;";
}
