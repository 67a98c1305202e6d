using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TxtToBrl.Tests
{
    /// <summary>
    /// Each test keeps its own APPDATA (XDG_CONFIG_HOME under Mono), so the real user's folders are
    /// never touched. The programs read Application.StartupPath + \dict, which in the test host is
    /// not this folder: steps that need it run in a child process of this exe (Harness).
    /// </summary>
    static class TestEnv
    {
        public static readonly string OutDir = Path.GetDirectoryName(new Uri(typeof(TestEnv).Assembly.CodeBase).LocalPath); // not the shadow copy
        public static readonly string ShippedDict = Path.Combine(OutDir, "dict");

        public static string NewAppData()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ttbtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Mono's file dialogs open on the desktop folder, which a fresh machine may not have
            Directory.CreateDirectory(Path.Combine(dir, "Desktop"));
            File.WriteAllText(Path.Combine(dir, "user-dirs.dirs"), "XDG_DESKTOP_DIR=\"" + Path.Combine(dir, "Desktop") + "\"\n");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            return dir;
        }

        public static string UserDict(string appData) => Path.Combine(appData, "ttools", "TxtToBrl", "dict");

        /// <summary>The user's folder as an older install left it: the shipped files, with the
        /// base dictionary dated 2020/01/01 and changed by <paramref name="oldBase"/>, and the
        /// user dictionary changed from that base by <paramref name="user"/>.</summary>
        public static string OldInstall(string appData, Func<string[], string[]> oldBase, Func<string[], string[]> user)
        {
            string dict = UserDict(appData);
            Directory.CreateDirectory(dict);
            foreach (string f in Directory.GetFiles(ShippedDict)) File.Copy(f, Path.Combine(dict, Path.GetFileName(f)), true);
            string[] entries = oldBase(File.ReadAllLines(Path.Combine(ShippedDict, "基準辞書.txt")).Skip(1).ToArray());
            File.WriteAllLines(Path.Combine(dict, "基準辞書.txt"), new[] { "点訳用基準辞書 2020/01/01" }.Concat(entries));
            File.WriteAllLines(Path.Combine(dict, "点訳用辞書.txt"), user(entries));
            return dict;
        }

        public static string[] Without(this string[] lines, string line) => lines.Where(l => l != line).ToArray();

        /// <summary>Inserts an entry in the ordinal order the dictionaries keep.</summary>
        public static string[] With(this string[] lines, string line) =>
            lines.Concat(new[] { line }).OrderBy(l => l.Split('\t')[0], StringComparer.Ordinal).ToArray();

        public static int Run(string exe, string args, string appData, out string output, string harness = "")
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = appData;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["TTB_HARNESS"] = harness;
            using (Process p = Process.Start(psi))
            {
                var err = p.StandardError.ReadToEndAsync();
                var outp = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(120000)) { p.Kill(); throw new TimeoutException(exe + " " + args + harness + "\n" + outp.Result + err.Result); }
                output = outp.Result + err.Result;
                return p.ExitCode;
            }
        }

        /// <summary>Runs Harness.NAME in a child process whose StartupPath is this folder.</summary>
        public static int RunHarness(string name, string appData, out string output) =>
            Run(Path.Combine(OutDir, "TxtToBrl.Tests.exe"), "", appData, out output, name);

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        public static void SetStatic(Type type, string name, object value) =>
            type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
    }
}
