using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs the start (the host program) as a new process: what a restart of the game needs.</summary>
    public static class HostProcess
    {
        /// <summary>In-process tests save to a temporary GAME_DATA_DIR.</summary>
        [ModuleInitializer]
        internal static void UseTemporaryData()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid()));
        }

        public static string Run(IDictionary<string, string> environment, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(typeof(Host.Program).Assembly.Location),
            };
            start.ArgumentList.Add(typeof(Host.Program).Assembly.Location);
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            foreach (KeyValuePair<string, string> variable in environment)
            {
                start.Environment[variable.Key] = variable.Value;
            }
            using Process process = Process.Start(start);
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }

        /// <summary>The Game scene on fresh save data and with no consent dialog, played on an input file: the output, cut at each screen.</summary>
        public static string[] PlayGame(string input)
        {
            string output = Run(new Dictionary<string, string> { ["GAME_DATA_DIR"] = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), ["GAME_GDPR_APPLIES"] = "false" }, "Game", Input(input));
            Assert.DoesNotContain("Error", output);
            return output.Split("--- screen ---");
        }

        /// <summary>Fresh save data holding the given files, with no consent dialog: the environment for Run.</summary>
        public static Dictionary<string, string> SaveData(params (string File, string Text)[] files)
        {
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(data);
            foreach ((string file, string text) in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(data, file)));
                File.WriteAllText(Path.Combine(data, file), text);
            }
            return new Dictionary<string, string> { ["GAME_DATA_DIR"] = data, ["GAME_GDPR_APPLIES"] = "false" };
        }

        /// <summary>An input file kept with the host (host/inputs/).</summary>
        public static string Input(string name, [CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "host", "inputs", name);
        }
    }
}
