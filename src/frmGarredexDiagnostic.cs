/*
 * Runs a Windows diagnostic from a single form. The start button locks the inputs and launches a
 * BackgroundWorker whose DoWork thread creates a folder on the desktop, runs msinfo32 and dxdiag
 * into it, and optionally appends a pathping trace. Each step posts a percentage and a localized
 * message through ReportProgress. The UI thread turns each one into a numbered log line and a
 * short status label, and the completion handler unlocks the inputs again. All visible text and
 * every step message live in string fields that LocalizeForm fills from the selected language, so
 * those fields must be set before a run starts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Windows.Forms.VisualStyles;
using System.Globalization;

namespace PrideVan
{
    public partial class frmGarredexDiagnostic : Form
    {
        /// <summary>
        /// Step count for the current run and the number of the next step to log. The worker resets
        /// both at the start of each run, and only the progress handler advances the current step.
        /// </summary>
        int nTotalSteps, nCurrentStep;
        /// <summary>
        /// Language code taken from the combo box selection each time LocalizeForm runs.
        /// </summary>
        string sLang;
        /// <summary>
        /// Localized texts assigned by LocalizeForm. The worker hands the step messages to the
        /// progress handler as UserState, and sStart keeps the start caption so the completion
        /// handler can put it back after the checking text.
        /// </summary>
        string sMSInfoMsg, sDxDiagMsg, sTrace1Msg, sAttachMsg,
            sCheckMsg, sStartedMsg, sCompletedMsg, sAbout, sStart;
        DateTime dtStart;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmGarredexDiagnostic()
        {
            // The controls, including the language combo box and its event wiring, must exist
            // before the selection and localization below touch them.
            InitializeComponent();

            // Default language   
            sLang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
            // Falls back to "en" when the UI culture's two-letter code is not among the combo box
            // items. Setting the selection raises SelectedIndexChanged, which already runs
            // LocalizeForm, so the call that follows runs it a second time with the same
            // selection.
            cbLanguage.SelectedItem = cbLanguage.Items.Contains(sLang) ? sLang : "en";

            // Localize messages
            LocalizeForm();
        }

        /// <summary>
        /// Execute diagnostic on a thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Trace and language stay locked for the whole run. The worker reads cbTrace.Checked
            // twice, once for the step total and once to decide on the trace step, and a change in
            // between would make the two disagree.
            this.btnStart.Enabled = false;
            this.cbTrace.Enabled = false;
            this.cbLanguage.Enabled = false;
            this.btnStart.Text = sCheckMsg;
            this.toolStripLabel1.Text = sCheckMsg;
            // The folder button reappears only in the completion handler, after the files have
            // been written.
            this.btnOpenFolder.Visible = false;
            this.pbFlag.Enabled = false;
            // Replaces any log left from a previous run. The progress and completion handlers
            // append to this text instead of replacing it.
            this.tbMessage.Text = String.Format("{0} @ {1}", sStartedMsg, DateTime.Now);

            // Start the worker
            bgwDiagnostics.RunWorkerAsync();
        }       

        /// <summary>
        /// Check if XP OS
        /// </summary>
        /// <returns></returns>
        public bool IsXP()
        {
            // Any Windows that reports major version 5 takes the XP paths below.
            // Check OS
            if (Environment.OSVersion.Version.Major != 5 ) // major 5 is XP
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Perform Garredex diagnostic
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        public void PerformDiagnostic(BackgroundWorker worker, DoWorkEventArgs e)
        {
            dtStart = DateTime.Now;

            // Total steps
            nTotalSteps = 3 + (this.cbTrace.Checked ? 1 : 0);
            // Before this, the cmd "if not exist ... MKDIR" call makes sure the desktop folder
            // exists, because every later step writes into it. Percentages come from integer
            // division. With the trace off, 100 / 3 = 33, so the steps report 33 and 66. With it
            // on, 100 / 4 = 25 gives 25, 50 and 75. The last report is a fixed 100, so the bar
            // fills whatever the rounding.
            nCurrentStep = 1;
            
            // Create Garredex-Diag folder
            this.ExecuteCMDProcess("if not exist \"" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Garredex-Diag\" MKDIR \"" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Garredex-Diag\"");

            // Collect infos
            worker.ReportProgress(100 / nTotalSteps * 1, sMSInfoMsg);
            // On major version 5, msinfo32 is started directly by its full path under the common
            // program files folder rather than through cmd.
            if (IsXP())
            {
                // Dirty patch needed C:\Program Files\Common Files\microsoft sharedmsinfomsinfo32 is not a recognized command
                this.ExecuteProcess("\"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + "\\Microsoft Shared\\msinfo\\msinfo32\"", "/nfo \"" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Garredex-Diag\\system.nfo\" /categories+systemsummary");
            }
            else
            {
                // Other versions rely on cmd finding msinfo32 by name. The /nfo switch writes
                // system.nfo, and the categories switch limits it to the system summary.
                this.ExecuteCMDProcess("msinfo32 /nfo \"" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Garredex-Diag\\system.nfo\" /categories+systemsummary");
            }

            // Collect infos
            worker.ReportProgress(100 / nTotalSteps * 2, sDxDiagMsg);

            // Dirty patch needed #dxdiagDirectX Diagnostic Tool is not a recognized command
            if (IsXP())
            {
                // As with msinfo32, version 5 starts dxdiag by its full path in the system folder
                // instead of through cmd.
                this.ExecuteProcess(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\dxdiag.exe", "/whql:on /t \"" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Garredex-Diag\\diag.txt\"");
            }
            else
            {
                // dxdiag /t writes its text report to diag.txt. This step has to come before the
                // trace, because the trace appends to the same file.
                this.ExecuteCMDProcess("dxdiag.exe /whql:on /t \"" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Garredex-Diag\\diag.txt\"");
            }

            // Trace web services
            if (this.cbTrace.Checked)
            {
                // Only this optional step reports at step 3. With the trace off, the third report
                // is the final 100.
                worker.ReportProgress(100 / nTotalSteps * 3, sTrace1Msg);
                // The ">>" is a cmd redirection, so this line needs the cmd wrapper. It appends
                // the pathping output to the end of the dxdiag report rather than replacing it.
                this.ExecuteCMDProcess("pathping trace.publisher.example >>\"" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Garredex-Diag\\diag.txt\"");
            }

            // End
            worker.ReportProgress(100, sAttachMsg);
        }

        /// <summary>
        /// Execute command using cmd
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public string ExecuteCMDProcess(string command)
        {
            // With "/c", cmd runs the command line and then exits, which lets ExecuteProcess's
            // wait for end of output finish. Shell features such as "if not exist" and ">>" work
            // only when a command goes through this method.
            return ExecuteProcess("cmd", "/c " + command);
        }

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="file"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public string ExecuteProcess(string file, string command)
        {
            // Each call blocks the worker until the child closes its output, so the diagnostic
            // steps run strictly one after another. On any exception the message is shown and then
            // returned in place of the output, and a caller cannot tell the two apart by type.
            try
            {   
                // Create process needed to execute
                ProcessStartInfo processStartInfo = new ProcessStartInfo(file, command);
                // Redirecting standard output requires UseShellExecute to be false, which the next
                // line sets.
                processStartInfo.RedirectStandardOutput = true;
                processStartInfo.UseShellExecute = false;                

                // Set no window to execute
                processStartInfo.CreateNoWindow = true;                

                // Set Admin mode to execute
                processStartInfo.Verb = "runas";

                // Init and start process
                Process process = new Process();
                process.StartInfo = processStartInfo;
                process.Start();

                // Return result
                using (process)
                {
                    // ReadToEnd returns only when the child's standard output closes, normally
                    // when it exits. The using block then releases the process object.
                    return process.StandardOutput.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

                // Return error
                return ex.Message;
            }
        }

        /// <summary>
        /// Thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwDiagnostics_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a thread-pool thread. The sender is the BackgroundWorker itself,
            // passed on so the diagnostic can report its progress.
            PerformDiagnostic(sender as BackgroundWorker, e);
        }

        /// <summary>
        /// Progression
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwDiagnostics_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, because the worker was started from a click handler there, so
            // controls can be updated here directly.
            try
            {
                // Log step
                string msg = (string)e.UserState;
                // For example, the second report of a traced run logs the time, then " - (2/4) ",
                // then the message. The "hh" format is the 12-hour clock with no AM/PM marker.
                this.tbMessage.Text = this.tbMessage.Text + "\r\n"+DateTime.Now.ToString("hh:mm:ss")+" - (" + nCurrentStep + "/" + nTotalSteps + ") " + msg;
                // The post-increment lets the label show the same step number as the log line
                // before the counter moves on. Messages over 37 characters are cut to their first
                // 34 plus "...". A 60-character message therefore becomes 34 characters and the
                // ellipsis, and the part after the step prefix never exceeds 37 characters.
                this.toolStripLabel1.Text = "(" + (nCurrentStep++) + "/" + nTotalSteps + ") " + (msg.Length>37?msg.Substring(0,34)+"...":msg);
            }
            catch (Exception ex)
            {
                // A null UserState would fail at msg.Length. The finally block still moves the
                // progress bar in that case.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Update progress
                this.toolStripProgressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// End
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwDiagnostics_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Puts back the caption of the current language, replacing the checking text set when
            // the run started.
            this.btnStart.Text = sStart;
            this.btnStart.Enabled = true;

            this.cbTrace.Enabled = true;
            this.cbLanguage.Enabled = true;
            // Shown only now that the folder holds the finished files.
            this.btnOpenFolder.Visible = true;
            this.pbFlag.Enabled = true;

            this.toolStripLabel1.Text = sCompletedMsg;
            // Adds a completion line with a timestamp under the step log.
            this.tbMessage.Text = String.Format("{0}\r\n{1} @ {2}", this.tbMessage.Text,sCompletedMsg, DateTime.Now);
        }

        /// <summary>
        /// Change language
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires from the constructor when the default selection is set.
            LocalizeForm();
        }

        /// <summary>
        /// Localize the form
        /// </summary>
        private void LocalizeForm()
        {
            // A missing selection makes ToString throw. The catch then shows the error and leaves
            // every text as it was.
            try
            {
                // Current language
                sLang = cbLanguage.SelectedItem.ToString();

                // Localize form
                switch (sLang)
                {
                    // "en" and any item without its own case both get the English texts.
                    case "en":                        
                    default:
                        pbFlag.Image = Properties.Resources.en;
                        llAbout.Text = "About this tool";                        
                        sCheckMsg = "Checking...";
                        sCompletedMsg = "Completed";
                        llSubmitTicket.Text = "Customer Service";
                        sAbout = "Please note: Garredex will never gather any personal data and keeps no record other than the machine specs to evaluate game performance and improve our product stability and performance.";
                        cbTrace.Text = "Network Check (Takes ~5 min.)";
                        sDxDiagMsg = "Now gathering hardware information using the dxdiag tool.";
                        sMSInfoMsg = "Now gathering system information using the msinfo tool.";
                        sTrace1Msg = "Now running connectivity test to Garredex - This will take ~5 minutes.";
                        sAttachMsg = "Please find the report in the Garredex folder on your desktop.";
                        btnOpenFolder.Text = "Show me the files";                        
                        // The chained assignment keeps the button caption and sStart equal, so the
                        // completion handler restores the same caption.
                        btnStart.Text = sStart = "Start";
                        sStartedMsg = "Started";
                        break;
                    case "de":
                        pbFlag.Image = Properties.Resources.de;
                        llAbout.Text = "Info zu diesem Tool";
                        sCheckMsg = "Prüfung...";
                        sCompletedMsg = "Abgeschlossen";
                        llSubmitTicket.Text = "Kundenservice";
                        sAbout = "Bitte beachten: Garredex sammelt keinerlei persönliche Angaben und speichert keine Daten mit Ausnahme technischer Daten des Computers, um die Spielleistung zu bewerten und die Stabilität und Leistungsfähigkeit unserer Produkte zu verbessern.";
                        cbTrace.Text = "Prüfe Netzwerk (benötigt ~5 Min.)";
                        sDxDiagMsg = "Sammele Hardware-Informationen über das Programm dxdiag.";
                        sMSInfoMsg = "Sammele Systeminformationen über das Programm msinfo.";
                        sTrace1Msg = "Teste Verbindung zu Garredex - dies beansprucht ~5 Minuten.";
                        sAttachMsg = "Ihr könnt den Report im Garredex-Ordner auf eurem Desktop finden.";
                        btnOpenFolder.Text = "Dateien anzeigen";
                        btnStart.Text = sStart = "Start";
                        sStartedMsg = "Gestartet";
                        break;
                    case "fr":
                        pbFlag.Image = Properties.Resources.fr;
                        llAbout.Text = "A propos de cet outil";
                        sCheckMsg = "Vérification...";
                        sCompletedMsg = "Terminé";
                        llSubmitTicket.Text = "Support client";
                        sAbout = "Veuillez noter: Garredex ne recueillera jamais aucune information personnelle et ne sauvegarde aucune autre donnée que la configuration de votre machine et ses performances de jeu afin d’améliorer la stabilité et la qualité de ses jeux.";
                        cbTrace.Text = "Vérification réseau (Durée : ~5 min.)";
                        sDxDiagMsg = "Collecte des informations du matériel grâce à l’outil dxdiag.";
                        sMSInfoMsg = "Collecte des informations du système grâce à l’outil msinfo.";
                        sTrace1Msg = "Test de connexion à Garredex en cours – Cette opération prendra ~5 minutes.";
                        sAttachMsg = "Le rapport a été créé dans le dossier Garredex, sur votre bureau.";
                        btnOpenFolder.Text = "Afficher les fichiers";
                        btnStart.Text = sStart = "Débuter";
                        sStartedMsg = "Débuté";
                        break;
                    case "it":
                        pbFlag.Image = Properties.Resources.it;
                        llAbout.Text = "Riguardo questo tool";
                        sCheckMsg = "Controllo...";
                        sCompletedMsg = "Completato";
                        llSubmitTicket.Text = "Servizio Clienti";
                        sAbout = "Nota: Garredex non tratterrà alcun dato personale ad eccezione di quelli relativi al computer utilizzato al fine di valutare la fruibilità dei nostri prodotti ed aumentarne la qualità.";
                        cbTrace.Text = "Controllo Network (~5 minuti circa)";
                        sDxDiagMsg = "Ottenimento delle informazioni su Hardware utilizzando il Tool DxDiag";
                        sMSInfoMsg = "Ottenimento delle informazioni di Sistema utilizzando il Tool Msinfo";
                        sTrace1Msg = "Test della connettività Garredex - Tempo richiesto: ~5 minuti.";
                        sAttachMsg = "Troverà il report nella cartella Garredex sul suo desktop.";
                        btnOpenFolder.Text = "Mostra i file";
                        btnStart.Text = sStart = "Inizia";
                        sStartedMsg = "Iniziato";
                        break;
                    case "pl":
                        pbFlag.Image = Properties.Resources.pl;
                        llAbout.Text = "O narzędziu";
                        sCheckMsg = "Sprawdzam...";
                        sCompletedMsg = "Zakończono";
                        llSubmitTicket.Text = "Obsługa Klienta";
                        sAbout = "Uwaga: Garredex nie zbiera i nie przechowuje personalnych informacji użytkownika innych niż specyfikacja techniczna komputera. Dzięki temu jesteśmy w stanie ulepszyć wydajność naszych gier oraz poprawić ich stabilność.";
                        cbTrace.Text = "Sprawdzanie sieci (do ~5 minut)";
                        sDxDiagMsg = "Pobieranie informacji o sprzęcie (hardware) z narzędzia dxdiag.";
                        sMSInfoMsg = "Pobieranie informacji systemowych z narzędzia msinfo.";
                        sTrace1Msg = "Sprawdzanie połączenia z Garredex - może zająć do ~5 minut.";
                        sAttachMsg = "Raport można znaleźć w folderze Garredex na pulpicie.";
                        btnOpenFolder.Text = "Pokaż pliki";
                        btnStart.Text = sStart = "Start";
                        sStartedMsg = "Rozpoczęto";
                        break;
                    case "tr":
                        pbFlag.Image = Properties.Resources.tr;
                        llAbout.Text = "Bu araç hakkında";
                        sCheckMsg = "Kontrol ediliyor...";
                        sCompletedMsg = "Tamamlandı";
                        llSubmitTicket.Text = "Müşteri Destek";
                        sAbout = "Lütfen dikkat: Garredex hiç bir zaman kişisel bilgilerinizi toplamamaktadır ve oyun performansını incelemek ve ürünlerimizin sabitlik ve performansını geliştirmek için bilgisayarınızın özellikleri dışında bir kayıt tutmamaktadır.";
                        cbTrace.Text = "Bilgisayar Ağı kontrolü (~5 dak almaktadır)";
                        sDxDiagMsg = "Dxdiag araçı ile donanım bilgisi toplanmaktadır.";
                        sMSInfoMsg = "Msinfo araçı ile sistem bilgisi toplanmaktadır.";
                        sTrace1Msg = "Garredex'ya bağlantı testi uygulanmaktadır - Bu ~5 dakika alacaktır.";
                        sAttachMsg = "Lütfen masaüstünde bulunan Garredex klasöründe ki dosyaları bildiriminize ekleyiniz.";
                        btnOpenFolder.Text = "Dosyaları göster";
                        btnStart.Text = sStart = "Başlat";
                        sStartedMsg = "Başlatıldı";
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Garredex logo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbLogo_Click(object sender, EventArgs e)
        {
            // Process.Start with an address hands it to the shell, which opens it in the default
            // browser.
            Process.Start("http://www.publisher.example");
        }

        /// <summary>
        /// Submit ticket
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llSubmitTicket_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://support.publisher.example");
        }

        /// <summary>
        /// About this tool
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llAbout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the privacy note for the current language, using the link's own text as the
            // title.
            MessageBox.Show(sAbout, llAbout.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Open the folder containing the results
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // Opens the results folder through the shell's file browser. The button is hidden
            // while a run is in progress.
            Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Garredex-Diag");
        }

        /// <summary>
        /// Choose language
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbFlag_Click(object sender, EventArgs e)
        {
            // Drops open the language list. A new pick raises SelectedIndexChanged, which
            // relocalizes the form; the flag is disabled during a run.
            this.cbLanguage.DroppedDown = true;
        }      
    }
}
