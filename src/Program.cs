namespace PrideVan
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Security.Principal;
    using System.IO;
    using System.Globalization;

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Only run if Local
            if (Program.IsLocal(new DirectoryInfo(Application.StartupPath)))
            {
                // Visual styles must be enabled before any window is created.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Run only if Admin
                if (Program.IsAdmin())
                {
                    // The form is created only when the process already holds the Administrator
                    // role, because the diagnostics are run from it.
                    Application.Run(new frmGarredexDiagnostic());
                }
                else
                {
                    // A non-admin instance ends here, after IsAdmin has tried to launch an
                    // elevated copy of itself.
                    Application.Exit();
                }
            }
            else
            {
                // Get system culture
                string message = "Please run from a local drive.";
                // The drive check runs before the form exists, so its message is localized here
                // using the same codes and the same English fallback.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLower())
                {
                    case "de":
                        message = "Bitte von einem lokalen Laufwerk ausführen.";
                        break;
                    case "fr":
                        message = "Veuillez lancer ceci depuis un disque local.";
                        break;
                    case "it":
                        message = "Esegui dal Disco Locale";
                        break;
                    case "pl":
                        message = "Uruchom z dysku lokalnego.";
                        break;
                    case "tr":
                        message = "Lütfen yerel sürücüden çalıştırınız.";
                        break;
                    case "en":
                    default:
                        message = "Please run from a local drive.";
                        break;
                }

                // The empty caption leaves the message text alone in the box.
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
            }
        }

        /// <summary>
        /// Check if located on a local drive
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static bool IsLocal(DirectoryInfo dir)
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // The comparison is exact against drive names such as "C:\". A UNC start path
                // matches no drive.
                if (dir.Root.FullName.Equals(drive.Name))
                {
                    if (drive.DriveType == DriveType.Network)
                    {
                        // A mapped network drive counts as not local.
                        return false;
                    }
                    else
                    {
                        // Any matched drive that is not Network counts as local, including
                        // removable and CD drives.
                        return true;
                    }
                }
            }
            // If no drive matches, for example when started from a UNC share, the path is treated
            // as not local.
            return false;
        }

        /// <summary>
        /// Check if current user has Admin credentials and try to get elevated credentials.
        /// </summary>
        /// <returns></returns>
        static bool IsAdmin()
        {
            // Under UAC, a non-elevated token does not report the Administrator role, even for an
            // admin account.
            WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (wp.IsInRole(WindowsBuiltInRole.Administrator))
                return true;

            // If the process is not already running in 
            // elevated mode, then it spawns a new
            // process on the current desktop with elevated
            // security.
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The "runas" verb with the default shell execute triggers the elevation prompt.
            startInfo.Verb = "runas";
            startInfo.FileName = Application.ExecutablePath;
            try
            {
                // If the user declines the elevation prompt, a Win32Exception is thrown.
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Ignore access denied
                return false;
            }
            // This returns false even after a successful launch, so this instance exits and the
            // elevated copy carries on.
            return false;
        }
    }
}
