/*
 * Runs the StartBehindLicence-style harness case for help, web search and version in a child
 * process whose PATH begins with a logging script named xdg-open, then checks which pages that
 * script was asked to open.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TxtToBrl.Tests
{
    public class HelpTests
    {
        /// <summary>The child's PATH starts with a fake xdg-open that logs what it is asked to open.</summary>
        [Fact]
        public void HelpAndWebSearchOpenTheirPagesAndVersionIsThePrograms()
        {
            string appData = TestEnv.NewAppData();
            string log = Path.Combine(appData, "opened.log");
            string fake = Path.Combine(appData, "xdg-open");
            // The script appends its first argument as one line per call, so the log keeps the
            // order in which pages were opened.
            File.WriteAllText(fake, "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
            Process.Start("chmod", "+x " + fake).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The child copies this environment when it starts; the finally block restores PATH so
            // later tests find the real opener.
            Environment.SetEnvironmentVariable("PATH", appData + ":" + path);
            try
            {
                Assert.True(TestEnv.RunHarness(nameof(Harness.HelpAndWebSearchOpenTheirPagesAndVersionIsThePrograms), appData, out string output) == 0, output);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // The help page must be opened first and the web search second, and nothing else.
            Assert.Equal(new[] { "https://www.vendor.example/product/eyes/best/help/help.html", "https://www.google.com/search?q=%E7%82%B9%E5%AD%97" },
                File.ReadAllLines(log));
        }
    }
}
