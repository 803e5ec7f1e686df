/*
 * Tests a Windows Forms diagnostic window by launching Program.Main under a chosen UI culture,
 * switching its language combo box and triggering its About link. Controls are found by name in
 * the form's Controls collection, and non-public members are reached through reflection. Parallel
 * test runs are turned off because each test pumps a message loop and searches the process-wide
 * Application.OpenForms.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrideVan.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Static is included so this one flag set finds both the static Main and instance members
        /// such as OnClick.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Runs Program.Main under the given UI culture and reads the window it shows.
        /// </summary>
        static string[] ShowMain(string culture)
        {
            string[] seen = null;
            EventHandler idle = null;
            // The handler removes itself first so it runs only once, on the first idle after
            // Main's form is up.
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                Form form = Application.OpenForms.OfType<frmGarredexDiagnostic>().Single();
                seen = new[] { ((ComboBox)form.Controls["cbLanguage"]).SelectedItem.ToString(), form.Controls["llAbout"].Text };
                form.Close();
            };
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            // The culture is set before Main runs so the form starts in it, and the finally block
            // restores it for later tests.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            Application.Idle += idle;
            try { typeof(Program).GetMethod("Main", Private).Invoke(null, null); }
            finally { Thread.CurrentThread.CurrentUICulture = old; }
            // Stays null if the idle handler never ran.
            return seen;
        }

        [Fact]
        public void StartsFromTheLocalDriveInTheUiCulturesLanguageElseEnglish()
        {
            Assert.True(Program.IsLocal(new DirectoryInfo(Application.StartupPath)));
            Assert.Equal(new[] { "de", "Info zu diesem Tool" }, ShowMain("de-DE"));
            // Japanese is expected to fall back to the English entry.
            Assert.Equal(new[] { "en", "About this tool" }, ShowMain("ja-JP"));
        }

        [Fact]
        public void PickingALanguageRelabelsTheWindowAndTheFlagOpensTheList()
        {
            using (var form = new frmGarredexDiagnostic())
            {
                form.Show();
                var language = (ComboBox)form.Controls["cbLanguage"];
                var flag = (PictureBox)form.Controls["pbFlag"];
                language.SelectedItem = "de";
                // Keeping the German image lets NotSame prove the flag changed when Turkish was
                // picked.
                var germanFlag = flag.Image;

                language.SelectedItem = "tr";

                Assert.Equal(new[] { "Bu araç hakkında", "Müşteri Destek", "Bilgisayar Ağı kontrolü (~5 dak almaktadır)", "Başlat", "Dosyaları göster" },
                    new[] { "llAbout", "llSubmitTicket", "cbTrace", "btnStart", "btnOpenFolder" }.Select(name => form.Controls[name].Text));
                Assert.NotSame(germanFlag, flag.Image);
                // OnClick is protected, so it is invoked by reflection to simulate a click on the
                // flag.
                typeof(Control).GetMethod("OnClick", Private).Invoke(flag, new object[] { EventArgs.Empty });
                Assert.True(language.DroppedDown);
            }
        }

        [Fact]
        public void AboutShowsThePrivacyNoteTitledWithTheLinkInTheChosenLanguage()
        {
            using (var form = new frmGarredexDiagnostic())
            {
                form.Show();
                ((ComboBox)form.Controls["cbLanguage"]).SelectedItem = "fr";
                string title = null, text = null;
                // The About handler blocks on a modal box, so a form timer keeps ticking inside
                // that modal loop. Every 100 ms it polls for the box, reads its title and private
                // text field, then closes it so the invoked call returns.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    timer.Stop();
                    title = box.Text;
                    text = (string)box.GetType().GetField("msgbox_text", Private).GetValue(box);
                    box.Close();
                };
                timer.Start();

                typeof(frmGarredexDiagnostic).GetMethod("llAbout_LinkClicked", Private).Invoke(form, new object[] { null, null });

                Assert.Equal("A propos de cet outil", title);
                Assert.StartsWith("Veuillez noter: Garredex ne recueillera jamais", text);
            }
        }
    }
}
