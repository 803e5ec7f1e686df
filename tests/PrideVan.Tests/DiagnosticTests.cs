/*
 * Drives the diagnostic form through reflection and real clicks. The first test sets the private
 * step counters and calls the progress handler directly; the second clicks start, pumps the
 * message loop until the open-folder button appears, then reads the reports written under a
 * temporary desktop folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PrideVan.Tests
{
    /// <summary>
    /// The diagnostic run: its progress steps, and the whole run through the stand-ins in stubs/,
    /// which the test command puts first on PATH.
    /// </summary>
    public class DiagnosticTests
    {
        /// <summary>
        /// Reaches the form's private counters and progress handler.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void TheStripLabelCountsTheStepAndCutsMessagesLongerThan37Characters()
        {
            using (var form = new frmGarredexDiagnostic())
            {
                typeof(frmGarredexDiagnostic).GetField("nTotalSteps", Private).SetValue(form, 3);
                typeof(frmGarredexDiagnostic).GetField("nCurrentStep", Private).SetValue(form, 1);
                MethodInfo progressChanged = typeof(frmGarredexDiagnostic).GetMethod("bgwDiagnostics_ProgressChanged", Private);
                ToolStripItemCollection strip = ((ToolStrip)form.Controls["toolStrip1"]).Items;

                // A 38-character message is over the limit, so it is cut to 34 characters plus
                // three dots, 37 in all.
                progressChanged.Invoke(form, new object[] { null, new ProgressChangedEventArgs(33, new string('a', 38)) });
                Assert.Equal("(1/3) " + new string('a', 34) + "...", strip["toolStripLabel1"].Text);

                // Exactly 37 characters stays whole, and the step reads 2 with no field set in
                // between, so the handler advances the counter itself.
                progressChanged.Invoke(form, new object[] { null, new ProgressChangedEventArgs(66, new string('b', 37)) });
                Assert.Equal("(2/3) " + new string('b', 37), strip["toolStripLabel1"].Text);
                Assert.Equal(66, ((ToolStripProgressBar)strip["toolStripProgressBar1"]).Value);
            }
        }

        [Theory]
        [InlineData(true, 4)]
        [InlineData(false, 3)]
        public void StartWritesTheReportsToTheDesktopFolderStepByStep(bool networkCheck, int steps)
        {
            // A random folder under the temp path is given as the desktop through XDG_DESKTOP_DIR,
            // so each run writes somewhere fresh.
            string desktop = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            try
            {
                using (var form = new frmGarredexDiagnostic())
                {
                    form.Show();
                    ((ComboBox)form.Controls["cbLanguage"]).SelectedItem = "en";
                    ((CheckBox)form.Controls["cbTrace"]).Checked = networkCheck;

                    ((Button)form.Controls["btnStart"]).PerformClick();
                    // The run works in the background, so this pumps window messages until the
                    // open-folder button shows, giving up after two minutes.
                    for (DateTime end = DateTime.Now.AddMinutes(2); !form.Controls["btnOpenFolder"].Visible && DateTime.Now < end; Thread.Sleep(20))
                        Application.DoEvents();

                    string folder = Path.Combine(desktop, "Garredex-Diag");
                    Assert.Contains("<Item><![CDATA[System Name]]></Item><Value><![CDATA[" + Environment.MachineName, File.ReadAllText(Path.Combine(folder, "system.nfo")));
                    string[] diag = File.ReadAllLines(Path.Combine(folder, "diag.txt"));
                    Assert.Contains("       Machine name: " + Environment.MachineName, diag);
                    Assert.Equal(networkCheck, diag.Last() == "Unable to resolve target system name trace.publisher.example.");
                    string[] log = form.Controls["tbMessage"].Text.Split('\n');
                    // Each log line after the first carries its step marker as the third
                    // space-separated word, such as (2/4) with the check on.
                    Assert.Equal(Enumerable.Range(1, steps).Select(step => "(" + step + "/" + steps + ")"),
                        log.Skip(1).Take(steps).Select(line => line.Split(' ')[2]));
                    Assert.StartsWith("Completed @", log.Last());
                    Assert.True(form.Controls["btnOpenFolder"].Visible);
                    Assert.Equal(100, ((ToolStripProgressBar)((ToolStrip)form.Controls["toolStrip1"]).Items["toolStripProgressBar1"]).Value);
                }
            }
            finally
            {
                // Runs even when an assert fails, so no later test sees this desktop.
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
                if (Directory.Exists(desktop)) Directory.Delete(desktop, true);
            }
        }
    }
}
