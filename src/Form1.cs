/*
 * Installs, updates or repairs a Subversion working copy of the mod inside the game folder,
 * running each SharpSvn job on a background thread. The text box handlers keep the rFactorPath and
 * SVNrepository fields in step with the UI and start checks that colour the two status labels.
 * GetInfo compares the remote and local revisions and sets currentModStatus, which decides what a
 * download click does: a fresh checkout (DownloadMod) or a revert that then chains into an update
 * (RevertMod, then UpdateMod). Worker threads reach controls only through Invoke, either with the
 * small setter delegates or through handlers that re-invoke themselves. A timer pulses glowAlpha,
 * and the custom Paint handlers use it to draw a glow on buttons whose state calls for one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

using SharpSvn;

using Microsoft.Win32;
using System.Diagnostics;

namespace HydroModUpdater2
{
    public partial class Form1 : Form
    {
        //Default rFactor Path
        String rFactorPath = "";

        //Default SvnRepository path
        String SVNrepository = "";

        /// <summary>
        /// Selects what the download button does and which hover hint it shows. GetInfo sets it
        /// from the revision comparison, and a -dllcall start forces OutOfDate.
        /// </summary>
        ModStatus currentModStatus = ModStatus.NotInstalled;

        //Mod Status
        private enum ModStatus
        {
            /// <summary>
            /// UpToDate and OutOfDate both mean a working copy exists at rFactorPath, so either one
            /// sends a download click down the revert-then-update path. Only NotInstalled leads to
            /// a fresh checkout.
            /// </summary>
            UpToDate,
            OutOfDate,
            NotInstalled
        }

        //Mod Thread
        Thread DownloadThread = null;

        //Download Progress
        int ListCount = 0;

        //DllCall bool
        bool dllcall = false;

        //rfactor Found bool
        bool rFactorFound = false;

        //
        // Member variables
        //
        private string downloadButtonText = "Install Mod";
        /// <summary>
        /// Captions drawn by the Paint handlers. downloadButtonText is rewritten by GetInfo on a
        /// worker thread and shows on the next repaint, which the glow timer requests on every
        /// tick.
        /// </summary>
        private string getStatusButtonText = "Check For Update";
        private string browseButtonText = "Browse...";
        /// <summary>
        /// Each flag is true while the pointer is over the matching button. The Paint handlers skip
        /// the glow fill while it is set.
        /// </summary>
        private bool downloadButtonEntered = false;
        private bool getStatusButtonEntered = false;
        private bool browseButtonEntered = false;
        /// <summary>
        /// Alpha shared by all three glow fills. The timer steps it by 4 between 0 and 252, which
        /// stays inside the 0 to 255 range that Color.FromArgb accepts.
        /// </summary>
        private int glowAlpha = 0;
        /// <summary>
        /// Direction of the pulse: true while glowAlpha climbs, false while it falls.
        /// </summary>
        private bool countUp = true;

        //Class Constructors
        public Form1()
        {
            // Used when no arguments are given. SVNrepository is then filled from the designer's
            // default server text by the explicit TextChanged call in Form1_Load.
            InitializeComponent();
            
            // Any .bak left from an earlier run is removed first, because File.Move throws an
            // IOException when the destination file already exists.
            if (System.IO.File.Exists(Application.StartupPath + "\\HydroModUpdater.exe.bak"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\HydroModUpdater.exe.bak");
            }
            // The executable is renamed to .bak for as long as the form is open. Form1_FormClosing
            // renames it back unless a new HydroModUpdater.exe has been placed there in the
            // meantime.
            System.IO.File.Move(Application.StartupPath + "\\HydroModUpdater.exe", Application.StartupPath + "\\HydroModUpdater.exe.bak");
        }
        /// <summary>
        /// Used when arguments are passed. args must hold at least one element, because args[0] is
        /// read without a check.
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();
            
			if (System.IO.File.Exists(Application.StartupPath + "\\HydroModUpdater.exe.bak"))
			{
				System.IO.File.Delete(Application.StartupPath + "\\HydroModUpdater.exe.bak");
			}
			// Same .bak rotation as the parameterless constructor.
			System.IO.File.Move(Application.StartupPath + "\\HydroModUpdater.exe", Application.StartupPath + "\\HydroModUpdater.exe.bak");
			
            // The handler is detached before Text is set below, so assigning the server text here
            // neither starts a server-check thread nor overwrites SVNrepository. Nothing in this
            // class attaches the handler again.
            textBox_ModServer.TextChanged -= textBox_ModServer_TextChanged;
            // The comparison lowercases the argument first, so -DLLCALL also selects this mode. In
            // this mode the server address is read from Plugins\Hydroplane\modserver.ini under the
            // current directory, and the current directory itself becomes the install target.
            if (args[0].ToLower().Equals("-dllcall"))
            {                
                //Read in the ini file for the server path
                TextReader tr = new StreamReader(Directory.GetCurrentDirectory() + "\\Plugins\\Hydroplane\\modserver.ini");
                // Only the first line of the ini file is used.
                textBox_ModServer.Text = tr.ReadLine();
                SVNrepository = textBox_ModServer.Text;
                textBox_ModServer.Enabled = false;
                tr.Close();

                //Work with the HydroMod rfactorPath directory for rfactorPath
                textBox_rFactorLocation.Text = Directory.GetCurrentDirectory();
                // Only the server box handler was detached, so the assignment above already fired
                // textBox_rFactorLocation_TextChanged whenever the text changed. That set this
                // field and started a rFactor.exe check thread. Setting the field again here means
                // it holds the path even when the text was unchanged.
                rFactorPath = textBox_rFactorLocation.Text;
                textBox_rFactorLocation.Enabled = false;

                // dllcall switches Form1_Load to the unattended path, which checks the server and
                // then presses the download button itself.
                dllcall = true;
            }
            else
            {
                // With the handler detached, SVNrepository is not set here. Form1_Load copies the
                // text into it through its explicit call to textBox_ModServer_TextChanged.
                textBox_ModServer.Text = args[0];
            }
        }

        //Form1_Load
        private void Form1_Load(object sender, EventArgs e)
        {
            // The speed applies whenever the bar is switched to Marquee style during status checks
            // and SVN jobs.
            progressBar_Progress.MarqueeAnimationSpeed = 10;

            if (!dllcall)
            {
                // Narrows the wide second column by the vertical scroll bar width, so both columns
                // still fit once the list shows a scroll bar.
                listView1.Columns[1].Width = listView1.Columns[1].Width - SystemInformation.VerticalScrollBarWidth;

                string rfactorPath = "";
                //get the rFactor directory path and set it to tbge textbox
                try
                {
                    // OpenSubKey returns null when the key is absent, so GetValue then throws and
                    // the catch falls back to the default path. A present key without an
                    // InstallPath value yields the same default through GetValue's second
                    // argument.
                    rfactorPath = (string)Registry.LocalMachine.OpenSubKey("SOFTWARE\\rFactor").GetValue("InstallPath", @"C:\Program Files\rFactor");
                }
                catch (Exception)
                {
                    rfactorPath = @"C:\Program Files\rFactor";
                }
                // Surrounding double quotes are stripped, so a stored value of "C:\Games\X" with
                // quotes becomes C:\Games\X.
                textBox_rFactorLocation.Text = rfactorPath.Trim(new char[] { '"' });

                // Both handlers are called directly because TextChanged fires only when the text
                // actually changes, and the designer sets the default texts before it attaches the
                // handlers. These calls are what first load SVNrepository and rFactorPath and
                // start both status-check threads.
                textBox_ModServer_TextChanged(null, EventArgs.Empty);
                textBox_rFactorLocation_TextChanged(null, EventArgs.Empty);                

                ListViewItem newItem;
                newItem = new ListViewItem();
                newItem.SubItems.Add("Checking Server Status.");
                AddListViewItem(newItem);
            }

            // Unattended path. The rFactor.exe check runs synchronously on the UI thread, then
            // CheckServerStatus runs on a worker thread and presses the download button once the
            // server answers.
            if (dllcall)
            {
                CheckrFactorStatus();
                ListViewItem newItem = new ListViewItem();
                newItem.SubItems.Add("Checking Server Status.");
                AddListViewItem(newItem);
                Thread ThreadServerStatus = new Thread(CheckServerStatus);
                ThreadServerStatus.Start();

                // Forcing OutOfDate without reading any revisions makes the automatic click take
                // the revert-then-update path. Setting it after the thread starts is still in
                // time: the click arrives through Invoke, which cannot run on the UI thread until
                // Form1_Load returns.
                currentModStatus = ModStatus.OutOfDate;
            }
            else
            {
                // Both buttons stay disabled and the bar shows a marquee until GetInfo re-enables
                // them through Invoke.
                button_Download.Enabled = false;
                button_GetStatus.Enabled = false;
                progressBar_Progress.Style = ProgressBarStyle.Marquee;

                Thread ThreadGetInfo = new Thread(GetInfo);
                ThreadGetInfo.Start();
            }
        }

        /// <summary>
        /// Registers the hydromod URL scheme under HKEY_CLASSES_ROOT. The empty value name sets
        /// each key's default value, and the empty URL Protocol value marks the key as a URL
        /// scheme. The shell\open\command key receives the launcher command, in which Windows
        /// replaces %1 with the clicked URL.
        /// </summary>
        public void SetHydroModProtocol()
        {
            //Register the hydromod protocol in the Registry
            RegistryKey hydro = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("hydromod");
            hydro.SetValue("", "URL:HydroMod Protocol");
            hydro.SetValue("URL Protocol", "");

            RegistryKey dicon = hydro.CreateSubKey("DefaultIcon");
            // A trailing backslash is added when missing. For example, C:\Games\X gives the
            // command C:\Games\X\Plugins\Hydroplane\HydroModLauncher.exe %1.
            string filePath = rFactorPath;
            if (!filePath.EndsWith("\\"))
                filePath += "\\";
            // The ,1 suffix selects icon index 1 inside the updater executable.
            dicon.SetValue("", filePath + "Plugins\\Hydroplane\\HydroModUpdater.exe,1");

            RegistryKey shell = hydro.CreateSubKey("shell");
            RegistryKey open = shell.CreateSubKey("open");
            RegistryKey command = open.CreateSubKey("command");
            command.SetValue("", filePath + "Plugins\\Hydroplane\\HydroModLauncher.exe %1");
        }

        private void button_CheckUpdates_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the log and disables both buttons before starting GetInfo. GetInfo re-enables the
        /// status button and decides whether the download button comes back.
        /// </summary>
        private void button_GetStatus_Click(object sender, EventArgs e)
        {
            button_Download.Enabled = false;
            button_GetStatus.Enabled = false;
            progressBar_Progress.Style = ProgressBarStyle.Marquee;
            listView1.Items.Clear();

            Thread ThreadGetStatus = new Thread(GetInfo);
            ThreadGetStatus.Start();
        }

        /// <summary>
        /// Runs on the UI thread, either from a real click or through Invoke from CheckServerStatus
        /// in -dllcall mode. It registers the protocol on every run, asks for confirmation when no
        /// rFactor.exe was found, and then picks the SVN job from currentModStatus.
        /// </summary>
        private void button_Download_Click(object sender, EventArgs e)
        {
            button_Download.Enabled = false;
            button_GetStatus.Enabled = false;

            bool cancel = false;
            SetHydroModProtocol();

            if (!rFactorFound)
            {
                // The default button is No (Button2), so pressing Enter cancels an install into a
                // folder without rFactor.exe. In -dllcall mode this dialog also appears when the
                // current directory lacks rFactor.exe.
                if (MessageBox.Show("No rFactor installation could be found at \"" + rFactorPath + "\". rFactor is required for the mod to work. Go to http://www.rfactor.net to download/buy rFactor. \r\n\r\nAre you sure you want to install to this directory?", "Installing mod to non-rFactor directory.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    cancel = true;
                }
            }
            // Only when the prompt was confirmed or not needed does an SVN job start. Cancelling
            // goes to the else branch, which re-enables both buttons because no worker thread will
            // do it.
            if (!cancel)
            {
                listView1.Items.Clear();
                progressBar_Progress.Value = 0;
                progressBar_Progress.Style = ProgressBarStyle.Marquee;

                //If mod isn't installed install it.
                if (currentModStatus == ModStatus.NotInstalled)
                {
                    // DownloadThread is kept so Form1_FormClosing can tell whether an SVN job is
                    // still running.
                    DownloadThread = new Thread(DownloadMod);
                    DownloadThread.Start();
                }
                //If mod is already installed, revert it.
                else if (currentModStatus == ModStatus.OutOfDate || currentModStatus == ModStatus.UpToDate)
                {
                    progressBar_Progress.Style = ProgressBarStyle.Marquee;
                    // RevertMod discards local edits and then starts UpdateMod itself, so an
                    // existing install is both repaired and brought to the remote revision.
                    DownloadThread = new Thread(RevertMod);
                    DownloadThread.Start();
                }
            }
            else
            {
                button_Download.Enabled = true;
                button_GetStatus.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread. It reads the remote repository's last change revision, then the
        /// working copy's revision at rFactorPath, relocating the working copy first when the two
        /// repository roots differ. The outcome sets currentModStatus and downloadButtonText and
        /// decides whether the download button is enabled. A path that is not a working copy counts
        /// as NotInstalled, and an unreachable or malformed server address leaves the download
        /// button disabled.
        /// </summary>
        private void GetInfo()
        {
            using (SvnClient client = new SvnClient())
            {
                try
                {
                    Uri repos = new Uri(SVNrepository);
                    SvnInfoEventArgs infoargformod;
                    client.GetInfo(repos, out infoargformod);

                    AddListViewItem(new ListViewItem("Remote Version: " + infoargformod.LastChangeRevision));

                    SvnInfoEventArgs infoargformodfile;
                    client.GetInfo(rFactorPath, out infoargformodfile);

                    //fix the URL if it changed for some reason.
                    if (!infoargformodfile.RepositoryRoot.OriginalString.Equals(infoargformod.RepositoryRoot.OriginalString, StringComparison.CurrentCultureIgnoreCase))
                    {
                        ListViewItem ListItem1 = new ListViewItem();
                        ListItem1.SubItems.Add("Local URL doesn't match Remote URL");

                        try
                        {
                            ListViewItem StartRelocate = new ListViewItem();
                            StartRelocate.SubItems.Add("Relocating Local URL...");
                            AddListViewItem(StartRelocate);

                            // Relocate swaps the working copy's stored root URL from the local
                            // root to the remote root without downloading any files. The
                            // comparison above ignores letter case, so roots that differ only in
                            // case are left alone. If the relocate fails, the failure is logged
                            // and the revision check still runs.
                            client.Relocate(rFactorPath, new Uri(infoargformodfile.RepositoryRoot.OriginalString), new Uri(infoargformod.RepositoryRoot.OriginalString));

                            ListViewItem EndRelocate = new ListViewItem();
                            EndRelocate.SubItems.Add("Relocating Completed.");
                            AddListViewItem(EndRelocate);
                        }
                        catch (Exception)
                        {
                            ListViewItem EndRelocate = new ListViewItem();
                            EndRelocate.SubItems.Add("Relocating Failed. Please go to http://www.modserver.example for help.");
                            AddListViewItem(EndRelocate);
                        }
                    }

                    AddListViewItem(new ListViewItem("Local Version: " + infoargformodfile.LastChangeRevision));

                    //If the local version is less than the remote version.
                    if (infoargformod.LastChangeRevision > infoargformodfile.LastChangeRevision)
                    {
                        // A remote revision newer than the local one, for example remote 120 and
                        // local 115, means OutOfDate with the caption Install Update. Equal
                        // revisions, or a local number above the remote one, go to the UpToDate
                        // branch instead.
                        ListViewItem ListItem1 = new ListViewItem();
                        ListItem1.SubItems.Add("Mod Update Available, click \"Install Update\" to install the update.");
                        AddListViewItem(ListItem1);       

                        currentModStatus = ModStatus.OutOfDate;
                        downloadButtonText = "Install Update";
                        button_Download.Invoke(new SetDownloadButtonEnabledDelegate(SetDownloadButtonEnabled), true);
                    }
                    else
                    {
                        ListViewItem ListItem1 = new ListViewItem();
                        ListItem1.SubItems.Add("Mod up to date, if having problems click \"Sync Mod Files\" to sync your files with the server.");
                        AddListViewItem(ListItem1);                        

                        currentModStatus = ModStatus.UpToDate;
                        downloadButtonText = "Sync Mod Files";
                        button_Download.Invoke(new SetDownloadButtonEnabledDelegate(SetDownloadButtonEnabled), true);
                    }
                }
                catch (SvnInvalidNodeKindException)
                {
                    // This exception type is treated as the mod not being installed. The download
                    // button is enabled with the caption Install Mod, so a click performs a fresh
                    // checkout.
                    ListViewItem ListItem1 = new ListViewItem();
                    ListItem1.SubItems.Add("Mod Not installed, click \"Install Mod\" to install the mod.");
                    AddListViewItem(ListItem1);     

                    currentModStatus = ModStatus.NotInstalled;
                    downloadButtonText = "Install Mod";
                    button_Download.Invoke(new SetDownloadButtonEnabledDelegate(SetDownloadButtonEnabled), true);
                } 
                catch (Exception ex) when (ex is SvnRepositoryIOException || ex is UriFormatException)
                {
                    // A server I/O failure or an address that cannot be parsed as a Uri lands
                    // here, for example an empty box. The download button stays disabled, but the
                    // status button is re-enabled below so the user can retry.
                    ListViewItem ListItem1 = new ListViewItem();
                    ListItem1.SubItems.Add("Unable to connect to Download Server, check your port settings.");
                    AddListViewItem(ListItem1);

                    currentModStatus = ModStatus.NotInstalled;
                    downloadButtonText = "Install Mod";
                    button_Download.Invoke(new SetDownloadButtonEnabledDelegate(SetDownloadButtonEnabled), false);                   

                }
            }
            // These two lines run after any of the handled outcomes. Invoke is needed because this
            // method runs on a worker thread.
            button_GetStatus.Invoke(new SetStatusButtonEnabledDelegate(SetStatusButtonEnabled), true);
            progressBar_Progress.Invoke(new SetProgressStyleDelegate(SetProgressStyle), ProgressBarStyle.Blocks);
        }

        /// <summary>
        /// Checks out the whole repository into rFactorPath on a worker thread. Notify events log
        /// each file and step the bar, Progress events update the transferred-size label, and
        /// Processing events log the command name. A working-copy lock triggers CleanUp and a
        /// retry; any other exception is logged as fatal and ends the loop.
        /// </summary>
        private void DownloadMod()
        {
            using (SvnClient client = new SvnClient())
            {
                SvnCheckOutArgs args = new SvnCheckOutArgs();
                // AllowObstructions lets the checkout proceed when unversioned files already sit
                // at the target paths, such as in an existing game folder.
                args.AllowObstructions = true;
                args.Notify += new EventHandler<SvnNotifyEventArgs>(checkOutArgs_Notify);
               
                Uri repos = new Uri(SVNrepository);
                args.Progress += new EventHandler<SvnProgressEventArgs>(client_Progress);
                client.Processing += new EventHandler<SvnProcessingEventArgs>(client_Processing);

                // GetList runs alongside the checkout and counts the repository entries to use as
                // the bar maximum. The 1000 set below is the other candidate, and whichever Invoke
                // runs last decides the maximum.
                Thread ThreadCountList = new Thread(GetList);
                ThreadCountList.Start();

                progressBar_Progress.Invoke(new SetProgressMaxDelegate(SetProgressMax), 1000);
                progressBar_Progress.Invoke(new SetProgressStyleDelegate(SetProgressStyle), ProgressBarStyle.Blocks);                
                
                bool completed = false;
                // Repeats until CheckOut succeeds or a non-lock error occurs. Each lock exception
                // runs CleanUp before the next attempt.
                while (!completed)
                {
                    try
                    {
                        client.CheckOut(repos, rFactorPath, args);
                        completed = true;
                    }
                    catch (SvnWorkingCopyLockException)
                    {
                        client.CleanUp(rFactorPath);
                    }                    
                    catch (Exception ex)
                    {
                        AddFatalError(ex);
                        completed = true;
                    }
                }
            }
            // Only the status button is re-enabled here. The download button stays disabled until
            // the next status check.
            button_GetStatus.Invoke(new SetStatusButtonEnabledDelegate(SetStatusButtonEnabled), true);
        }

        /// <summary>
        /// Lists every entry under the repository at infinite depth and uses the count as the bar
        /// maximum, so each Notify increment stands for about one listed entry. Errors are ignored
        /// here because DownloadMod reports failures from its own CheckOut.
        /// </summary>
        void GetList()
        {
            using (SvnClient client = new SvnClient())
            {
                Collection<SvnListEventArgs> listItems;
                SvnListArgs args = new SvnListArgs();
                args.Depth = SvnDepth.Infinity;

                try
                {
                    client.GetList(new Uri(SVNrepository), args, out listItems);
                    progressBar_Progress.Invoke(new SetProgressMaxDelegate(SetProgressMax), listItems.Count);
                }
                catch (Exception)
                {
                    //DownloadMod shows the error
                }
            }
        }


        /// <summary>
        /// Brings the working copy to the remote repository's last change revision. It first
        /// requests the working copy status, including remote status, and uses the number of
        /// returned entries as the bar maximum. It then runs Update pinned to that revision in a
        /// retry loop that recovers from locks and obstructions. In -dllcall mode it then starts
        /// the game and exits.
        /// </summary>
        private void UpdateMod()
        {
            using (SvnClient client = new SvnClient())
            {
                SvnUpdateArgs args = new SvnUpdateArgs();
                args.AllowObstructions = true;
                args.Notify += new EventHandler<SvnNotifyEventArgs>(updateArgs_Notify);

                Uri repos = new Uri(SVNrepository);

                SvnInfoEventArgs info;
                client.GetInfo(repos, out info);                

                Collection<SvnStatusEventArgs> results;
                SvnStatusArgs argsFiles = new SvnStatusArgs();
                argsFiles.Depth = SvnDepth.Infinity;
                argsFiles.RetrieveRemoteStatus = true;
                // RetrieveRemoteStatus makes the status call contact the server. When results is
                // empty, the earlier maximum and bar style are left as they are.
                client.GetStatus(rFactorPath, argsFiles, out results);

                if (results.Count > 0)
                {
                    progressBar_Progress.Invoke(new SetProgressMaxDelegate(SetProgressMax), results.Count);
                    progressBar_Progress.Invoke(new SetProgressStyleDelegate(SetProgressStyle), ProgressBarStyle.Blocks);
                }

                // Pinning the update to the revision read above makes the update target exactly
                // the revision that GetInfo reported.
                args.Revision = info.LastChangeRevision;
                args.Progress += new EventHandler<SvnProgressEventArgs>(client_Progress);
                client.Processing += new EventHandler<SvnProcessingEventArgs>(client_Processing);

                bool completed = false;
                while (!completed)
                {
                    try
                    {
                        progressBar_Progress.Invoke(new SetProgressStyleDelegate(SetProgressStyle), ProgressBarStyle.Blocks);
                        client.Update(rFactorPath, args);
                        completed = true;
                        // After a successful update the bar is set to 1 of 1, so it reads full
                        // however many notifications arrived.
                        progressBar_Progress.Invoke(new SetProgressMaxDelegate(SetProgressMax), 1);
                        progressBar_Progress.Invoke(new SetProgressValueDelegate(SetProgressValue), 1);
                    }
                    catch (SvnWorkingCopyLockException)
                    {
                        try
                        {
                            // After a lock exception the working copy is cleaned up, and the loop
                            // then tries Update again.
                            client.CleanUp(rFactorPath);
                        }
                        catch (SvnInvalidNodeKindException ex)
                        {
                            // The path is cut from the exception message, starting after its first
                            // character and ending before the next single quote. A message
                            // beginning 'C:\X\Y' gives C:\X\Y. That directory is deleted
                            // recursively and the loop retries, so this step relies on the message
                            // opening with a quote.
                            Directory.Delete(ex.Message.Substring(1,ex.Message.IndexOf("'", 1) - 1), true);
                        }
                        catch (Exception ex)
                        {
                            AddFatalError(ex);
                            completed = true;
                        }
                    }
                    catch (SvnObstructedUpdateException ex)
                    {
                        AddListViewItem(new ListViewItem("Fixing Errors"));
                        // The obstructing directory is read from the message, from just after the
                        // text of existing directory ' up to the next quote; for example, ...of
                        // existing directory 'C:\X\Data' gives C:\X\Data. DeleteFolder removes it,
                        // and the loop retries so the update can place its own copy there.
                        int startIndex = ex.Message.IndexOf("of existing directory '") + "of existing directory '".Length;
                        int endIndex = ex.Message.IndexOf("'", startIndex);
                        int length = endIndex - startIndex;
                        DeleteFolder(ex.Message.Substring(startIndex, length));
                    }
                    catch (Exception ex)
                    {
                        AddFatalError(ex);
                        completed = true;
                    }
                }
            }
            // In -dllcall mode, rFactor.exe is started from rFactorPath and Application.Exit asks
            // all forms to close.
            if (dllcall)
            {
                //Launch rFactor after update finishes.
                Process.Start(rFactorPath + "\\rFactor.exe");
                Application.Exit();
            }
            button_GetStatus.Invoke(new SetStatusButtonEnabledDelegate(SetStatusButtonEnabled), true);
        }

        /// <summary>
        /// Deletes depth first: each subfolder is removed by its own recursive call before its
        /// parent. File attributes are reset to Normal before Delete(true), because read-only files
        /// would make the delete throw.
        /// </summary>
        public void DeleteFolder(string directory)
        {
            DirectoryInfo dir = new DirectoryInfo(directory);
            foreach (DirectoryInfo subdir in dir.GetDirectories())
            {
                DeleteFolder(subdir.FullName);
            }
            foreach (FileInfo file in dir.GetFiles())
            {
                file.Attributes = FileAttributes.Normal;
            }
            dir.Delete(true);
        }

        /// <summary>
        /// Recursively reverts local changes under rFactorPath, logging each reverted path through
        /// updateArgs_Notify, with the same lock recovery as UpdateMod. Whatever the outcome, it
        /// then starts UpdateMod on a new thread and stores it in DownloadThread, so revert and
        /// update run back to back as one job.
        /// </summary>
        private void RevertMod()
        {
            using (SvnClient client = new SvnClient())
            {
                SvnRevertArgs args = new SvnRevertArgs();
                args.Depth = SvnDepth.Infinity;
                args.Notify += new EventHandler<SvnNotifyEventArgs>(updateArgs_Notify);

                Collection<SvnStatusEventArgs> results;
                SvnStatusArgs argsFiles = new SvnStatusArgs();
                argsFiles.Depth = SvnDepth.Infinity;
                argsFiles.RetrieveRemoteStatus = true;
                // The status entries size the bar, and the maximum changes only when at least one
                // entry comes back.
                client.GetStatus(rFactorPath, argsFiles, out results);

                if (results.Count > 0)
                {
                    progressBar_Progress.Invoke(new SetProgressMaxDelegate(SetProgressMax), results.Count);
                    progressBar_Progress.Invoke(new SetProgressStyleDelegate(SetProgressStyle), ProgressBarStyle.Blocks);
                }

                args.Progress += new EventHandler<SvnProgressEventArgs>(client_Progress);
                client.Processing += new EventHandler<SvnProcessingEventArgs>(client_Processing);

                bool completed = false;
                while (!completed)
                {
                    try
                    {
                        client.Revert(rFactorPath, args);
                        completed = true;
                    }
                    catch (SvnWorkingCopyLockException)
                    {
                        try
                        {
                            client.CleanUp(rFactorPath);
                        }
                        catch (SvnInvalidNodeKindException ex)
                        {
                            Directory.Delete(ex.Message.Substring(1, ex.Message.IndexOf("'", 1) - 1), true);
                        }
                        catch (Exception ex)
                        {
                            AddFatalError(ex);
                            completed = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        AddFatalError(ex);
                        completed = true;
                    }

                }
            }
            DownloadThread = new Thread(UpdateMod);
            DownloadThread.Start();
        }

        private void SvnListEvent(object sender, SvnListEventArgs e)
        {  
            ListCount++;
        }

        #region Progress/Notify Delegates
        // Create a delegate that points to the method we're interested in.
        protected delegate void NotifyDelegate(object source, SvnNotifyEventArgs e);
        // A method to be called from some other event.
        private void updateArgs_Notify(object sender, SvnNotifyEventArgs e)
        {
            // SVN raises Notify on the worker thread, so the handler re-invokes itself on the UI
            // thread through the list's Invoke. The else branch then runs on the thread that owns
            // the list and the bar.
            if (listView1.InvokeRequired)
            {
                listView1.Invoke(new NotifyDelegate(updateArgs_Notify), new object[] { sender, e });
            }
            else
            {
                if (!listView1.InvokeRequired)
                {
                    // A notification without a path logs only the action name. One with a path
                    // logs the action and the path and scrolls to the newest row.
                    if (e.FullPath == null)
                    {
                        AddListViewItem(new ListViewItem(ActionToString(e.Action)));
                    }
                    else
                    {
                        ListViewItem actionItem = new ListViewItem(ActionToString(e.Action));
                        actionItem.SubItems.Add(new ListViewItem.ListViewSubItem(actionItem, e.FullPath));
                        AddListViewItem(actionItem);

                        // An action named Completed, or UpdateCompleted after ActionToString
                        // strips its prefix, adds an extra Installation Complete! row.
                        if (ActionToString(e.Action) == "Completed")
                        {
                            ListViewItem finishedTxt = new ListViewItem();
                            finishedTxt.SubItems.Add("Installation Complete!");
                            AddListViewItem(finishedTxt);
                        }

                        listView1.EnsureVisible(listView1.Items.Count - 1);
                    }
                }
                // The bar counts only notifications that carry a path, matching the per-file rows.
                // Increment stops at Maximum, so extra notifications leave the bar full.
                if (!progressBar_Progress.InvokeRequired)
                {
                    if (e.FullPath != null)
                        progressBar_Progress.Increment(1);
                }
            }

        }
        /// <summary>
        /// Strips a leading Update from the enum name, so UpdateAdd shows as Add and
        /// UpdateCompleted as Completed. Other names pass through unchanged.
        /// </summary>
        private string ActionToString(SvnNotifyAction action)
        {
            if (action.ToString().StartsWith("Update"))
                return action.ToString().Remove(0, 6);
            else
                return action.ToString();
        }

        /// <summary>
        /// Has the same body as updateArgs_Notify but is attached to the checkout arguments in
        /// DownloadMod. Checkout and update logs look alike only as long as the two bodies stay the
        /// same.
        /// </summary>
        private void checkOutArgs_Notify(object sender, SvnNotifyEventArgs e)
        {
            if (listView1.InvokeRequired)
            {
                listView1.Invoke(new NotifyDelegate(checkOutArgs_Notify), new object[] { sender, e });
            }
            else
            {
                if (!listView1.InvokeRequired)
                {
                    if (e.FullPath == null)
                    {
                        AddListViewItem(new ListViewItem(ActionToString(e.Action)));
                    }
                    else
                    {
                        ListViewItem actionItem = new ListViewItem(ActionToString(e.Action));
                        actionItem.SubItems.Add(new ListViewItem.ListViewSubItem(actionItem, e.FullPath));
                        AddListViewItem(actionItem);

                        if (ActionToString(e.Action) == "Completed")
                        {
                            ListViewItem finishedTxt = new ListViewItem();
                            finishedTxt.SubItems.Add("Installation Complete!");
                            AddListViewItem(finishedTxt);
                        }

                        listView1.EnsureVisible(listView1.Items.Count - 1);
                    }
                }


                if (!progressBar_Progress.InvokeRequired)
                {
                    if (e.FullPath != null)
                        progressBar_Progress.Increment(1);
                }
                    
            }

        }

        protected delegate void ProgressDelegate(object source, SvnProgressEventArgs e);
        // A method to be called from some other event.
        private void client_Progress(object sender, SvnProgressEventArgs e)
        {
            // e.Progress is a byte count. It is shown in kilobytes, or in megabytes once it
            // exceeds 9,999,999 bytes. For example, 5,000,000 bytes shows as 4,882.81kb, and
            // 20,000,000 bytes gives 19,531.25 / 1024 = 19.07mb. The N2 format adds group
            // separators for the current culture.
            if (label_Transfered.InvokeRequired)
                label_Transfered.Invoke(new ProgressDelegate(client_Progress), new object[] { sender, e });
            else
            {
                string Unit = "kb";
                float TransferedProgress = e.Progress / 1024f;

                if (e.Progress > 9999999)
                {
                    TransferedProgress = TransferedProgress / 1024f;
                    Unit = "mb";
                }

                label_Transfered.Text = String.Format("{0:N2}{1} Total Transfered", TransferedProgress, Unit);
            }
        }

        // Create a delegate that points to the method we're interested in.
        protected delegate void ProcessingDelegate(object source, SvnProcessingEventArgs e);
        private void client_Processing(object sender, SvnProcessingEventArgs e)
        {
            // Processing fires as SharpSvn starts a command. The command type's name is mapped to
            // a log line, and any name not listed is logged as it is.
            if (listView1.InvokeRequired)
                listView1.Invoke(new ProcessingDelegate(client_Processing), new object[] { sender, e });
            else
            {
                if (e.CommandType.ToString() == "Revert")
                {
                    AddListViewItem(new ListViewItem("Checking for mismatches..."));
                }
                else if (e.CommandType.ToString() == "CheckOut")
                {
                    AddListViewItem(new ListViewItem("Getting mod files..."));
                }
                else if (e.CommandType.ToString() == "Update")
                {
                    AddListViewItem(new ListViewItem("Getting updates..."));
                }
                else if (e.CommandType.ToString() == "List")
                {
                    AddListViewItem(new ListViewItem("Getting mod files list..."));
                }
                else if (e.CommandType.ToString() == "CleanUp")
                {
                    AddListViewItem(new ListViewItem("Fixing errors..."));
                }
                else if (e.CommandType.ToString() == "Completed")
                {
                    ListViewItem finishedTxt = new ListViewItem();
                    finishedTxt.SubItems.Add("Installation Complete!");
                    AddListViewItem(finishedTxt);
                }
                else
                {
                    AddListViewItem(new ListViewItem(e.CommandType.ToString()));
                }
            }
        }
        #endregion

        // Create a delegate that points to the method we're interested in.
        protected delegate void rFactorStatusDelegate(String text, Color color);
        /// <summary>
        /// Sets rFactorFound and the status label from whether rFactor.exe exists in rFactorPath;
        /// for example, D:\Games\X is checked as D:\Games\X\rFactor.exe. It runs on worker threads
        /// when started by the location TextChanged handler and on the UI thread in -dllcall
        /// Form1_Load, hence the InvokeRequired checks. rFactorFound drives the Browse glow and the
        /// download confirmation.
        /// </summary>
        private void CheckrFactorStatus()
        {
            string newPath = rFactorPath;
            if (!newPath.EndsWith("\\"))
                newPath += "\\";

            if (System.IO.File.Exists(newPath + "rFactor.exe"))
            {
                //must be called from main thread when called from remote thread
                if (label_rFactorStatus.InvokeRequired)
                    label_rFactorStatus.Invoke(new rFactorStatusDelegate(SetrFactorStatus), new object[] { "rFactor found!", Color.Green });
                else
                    SetrFactorStatus("rFactor found!", Color.Green);
                
                rFactorFound = true;
            }
            else
            {
                //must be called from main thread when called from remote thread
                if (label_rFactorStatus.InvokeRequired)
                    label_rFactorStatus.Invoke(new rFactorStatusDelegate(SetrFactorStatus), new object[] { "rFactor not found.", Color.Red });
                else
                    SetrFactorStatus("rFactor not found.", Color.Red);

                rFactorFound = false;
            }
        }

        // Create a delegate that points to the method we're interested in.
        protected delegate void ServerStatusDelegate(String text, Color color);
        /// <summary>
        /// Always runs on a worker thread, so it calls Invoke without checking first. A successful
        /// GetInfo on the repository marks the server as found and, in -dllcall mode, invokes
        /// button_Download_Click on the UI thread with a null sender to start the job unattended.
        /// Any exception, including an address that cannot be parsed, shows the not-found text.
        /// </summary>
        private void CheckServerStatus()
        {
            using (SvnClient svn = new SvnClient())
            {
                SvnInfoEventArgs infoargformod;
                try
                {
                    svn.GetInfo(new Uri(SVNrepository), out infoargformod);
                    label_ServerStatus.Invoke(new ServerStatusDelegate(SetServerStatus), new object[] { "Mod download server found!", Color.Green });
                    if (dllcall)
                    {
                        button_Download.Invoke(new EventHandler(button_Download_Click), null, EventArgs.Empty);
                    }
                }
                catch (Exception)
                {
                    label_ServerStatus.Invoke(new ServerStatusDelegate(SetServerStatus), new object[] { "Mod download server not found.", Color.Red });
                }
            }
        }

        //SetServerStatus
        private void SetServerStatus(String text, Color color)
        {
            // Touches the control directly, so it is called only through Invoke or from the UI
            // thread.
            label_ServerStatus.Text = text;
            label_ServerStatus.ForeColor = color;
        }

        //SetrFactorStatus
        private void SetrFactorStatus(String text, Color color)
        {
            label_rFactorStatus.Text = text;
            label_rFactorStatus.ForeColor = color;
        }

        protected delegate void AddListViewItemDelegate(ListViewItem item);
        private void AddListViewItem(ListViewItem item)
        {
            // Callable from any thread. Off the UI thread it re-invokes itself through Invoke,
            // which blocks the caller until the row has been added.
            if (listView1.InvokeRequired)
            {
                listView1.Invoke(new AddListViewItemDelegate(AddListViewItem), new object[] { item });
            }
            else
            {
                listView1.Items.Add(item);
            }
        }

        //Show an svn error that ends the job
        private void AddFatalError(Exception ex)
        {
            // A fatal row puts the exception message in the second column, next to the Fatal Error
            // label.
            ListViewItem errorItem = new ListViewItem("Fatal Error");
            errorItem.SubItems.Add(new ListViewItem.ListViewSubItem(errorItem, ex.Message));
            AddListViewItem(errorItem);
        }

        protected delegate void SetProgressMaxDelegate(int max);
        /// <summary>
        /// Thin setters that worker threads call through Invoke, each setting one control property
        /// on the UI thread. Setting Maximum below the current Value also lowers Value to the new
        /// Maximum.
        /// </summary>
        private void SetProgressMax(int max)
        {
            progressBar_Progress.Maximum = max;
        }


        protected delegate void SetProgressValueDelegate(int val);
        private void SetProgressValue(int val)
        {
            // Value must lie between Minimum and Maximum, or the setter throws
            // ArgumentOutOfRangeException.
            progressBar_Progress.Value = val;
        }

        protected delegate void SetProgressStyleDelegate(ProgressBarStyle style);
        private void SetProgressStyle(ProgressBarStyle style)
        {
            progressBar_Progress.Style = style;
        }

        protected delegate void SetDownloadButtonEnabledDelegate(bool val);
        private void SetDownloadButtonEnabled(bool val)
        {
            button_Download.Enabled = val;
        }

        protected delegate void SetStatusButtonEnabledDelegate(bool val);
        private void SetStatusButtonEnabled(bool val)
        {
            button_GetStatus.Enabled = val;
        }

        //textBox_ModServer_TextChanged
        private void textBox_ModServer_TextChanged(object sender, EventArgs e)
        {
            // Runs on every edit, and each edit starts its own server-check thread.
            SVNrepository = textBox_ModServer.Text;
            Thread ThreadServerStatus = new Thread(CheckServerStatus); ThreadServerStatus.Start();

            // An empty address disables the status button. Any edit disables the download button
            // until a new status check enables it.
            if (SVNrepository == "")
            {
                button_GetStatus.Enabled = false;
                
            }
            else
            {
                button_GetStatus.Enabled = true;
            }
            button_Download.Enabled = false;
        }

        //textBox_rFactorLocation_TextChanged
        private void textBox_rFactorLocation_TextChanged(object sender, EventArgs e)
        {
            // rFactorPath is updated synchronously, so work started after this handler already
            // uses the new path. Only the rFactor.exe check runs on its own thread.
            rFactorPath = textBox_rFactorLocation.Text;
            Thread ThreadrFactorStatus = new Thread(CheckrFactorStatus); ThreadrFactorStatus.Start();
            button_Download.Enabled = false;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If no HydroModUpdater.exe exists now, the .bak made by the constructor is renamed
            // back. If a new executable was placed there, it is kept and the .bak stays.
            if (!System.IO.File.Exists(Application.StartupPath + "\\HydroModUpdater.exe"))
            {
                System.IO.File.Move(Application.StartupPath + "\\HydroModUpdater.exe.bak", Application.StartupPath + "\\HydroModUpdater.exe");
            }

            // An SVN job that is still running is ended by killing the whole process, so closing
            // never waits for a checkout or update to finish.
            if (DownloadThread != null)
            {
                if (DownloadThread.IsAlive)
                {
                    Process.GetCurrentProcess().Kill();
                    DownloadThread.Abort();
                }
            }
        }

        /// <summary>
        /// The filter lists only files named rfactor.exe. Choosing one puts its folder in the
        /// location box, which fires textBox_rFactorLocation_TextChanged and rechecks the path.
        /// </summary>
        private void button_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();


            dlg.InitialDirectory = textBox_rFactorLocation.Text;
            dlg.Filter = "rFactor.exe|rfactor.exe";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBox_rFactorLocation.Text = Path.GetDirectoryName(dlg.FileName);
            }
            
        }

        #region Buttons Visual Effects
        
        /// <summary>
        /// Draws over the standard button on each repaint. While the button is enabled and not
        /// hovered, a vertical gradient fills its face, from light green at alpha glowAlpha to
        /// light yellow at half that alpha; at glowAlpha 200 the two alphas are 200 and 100. The
        /// caption is then drawn black when enabled and grey when disabled.
        /// </summary>
        private void button_Download_Paint(object sender, PaintEventArgs e)
        {
            //if enabled
            if (button_Download.Enabled)
            {
                //and not highlighted
                if (downloadButtonEntered == false)
                {
                    //Paint the button with an array of colors forming a gradient effect
                    Color startcolor = Color.FromArgb(glowAlpha, Color.LightGreen);
                    Color endcolor = Color.FromArgb(glowAlpha / 2, Color.LightYellow);

                    LinearGradientBrush linGrBrush = new LinearGradientBrush(
                                                       e.ClipRectangle,
                                                       startcolor,
                                                       endcolor,
                                                       LinearGradientMode.Vertical);
                    // A sigma bell blend with focus 0 and scale 0.85 shapes how the two colours
                    // mix down the height of the fill.
                    linGrBrush.SetSigmaBellShape(0.0f, 0.85f);
                    // The 2-pixel inset on each side keeps the button border visible around the
                    // fill.
                    Rectangle recta = new Rectangle(e.ClipRectangle.X + 2,
                                                    e.ClipRectangle.Y + 2,
                                                    e.ClipRectangle.Width - 4,
                                                    e.ClipRectangle.Height - 4);
                    e.Graphics.FillRectangle(linGrBrush, recta);
                }
                
            }

            //draw text, when button is enabled use black text color
            if (button_Download.Enabled)
            {
                SolidBrush sbText = new SolidBrush(SystemColors.ControlText);
                SizeF textSize = e.Graphics.MeasureString(downloadButtonText, button_Download.Font);
                // The caption is centred horizontally at y = 5 with x = (clip width - text width)
                // / 2. For example, a 91-pixel button with 61-pixel text starts the text at x =
                // 15.
                e.Graphics.DrawString(downloadButtonText, button_Download.Font, sbText, new PointF((e.ClipRectangle.Width - textSize.Width) / 2, 5));

            }
            //and grey text when disabled
            else
            {
                SolidBrush sbText = new SolidBrush(SystemColors.GrayText);
                SizeF textSize = e.Graphics.MeasureString(downloadButtonText, button_Download.Font);
                e.Graphics.DrawString(downloadButtonText, button_Download.Font, sbText, new PointF((e.ClipRectangle.Width - textSize.Width) / 2, 5));
            }
        }
        /// <summary>
        /// The hover hint follows currentModStatus, so it describes what a click would do.
        /// downloadButtonEntered stops the glow while the pointer is over the button.
        /// </summary>
        private void button_Download_Enter(object sender, EventArgs e)
        {
            if (currentModStatus == ModStatus.NotInstalled)
            {
                toolStripStatusLabel_bottom.Text = "Install the latest version of the HydroMod to the current rFactor Location.";
            }
            else if (currentModStatus == ModStatus.OutOfDate)
            {
                toolStripStatusLabel_bottom.Text = "Update the HydroMod at the current rFactor Location to the latest version.";
            }
            else if (currentModStatus == ModStatus.UpToDate)
            {
                toolStripStatusLabel_bottom.Text = "Attempt to correct any problems with your current HydroMod install.";
            }

            downloadButtonEntered = true;
        }
        private void button_Download_Leave(object sender, EventArgs e)
        {
            toolStripStatusLabel_bottom.Text = "Make sure the rFactor Location is correct.";
            downloadButtonEntered = false;
        }

        /// <summary>
        /// Runs every 10 ms, the Interval set in InitializeComponent, and moves glowAlpha by 4 in a
        /// triangle wave. It climbs 0, 4, up to 248, then 252; since 252 is not below 251 it turns
        /// down through 248 to 4 and 0, and 0 restarts the climb. A full cycle is 126 ticks,
        /// nominally 1.26 s. All three buttons are invalidated so their Paint handlers redraw with
        /// the new alpha.
        /// </summary>
        private void timer_glowAnimation_Tick(object sender, EventArgs e)
        {
            if (glowAlpha == 0)
            {
                glowAlpha = glowAlpha + 4;
                countUp = true;
            }
            else if (glowAlpha < 251)
            {
                if (countUp)
                    glowAlpha = glowAlpha + 4;
                else
                    glowAlpha = glowAlpha - 4;
            }
            else
            {
                glowAlpha = glowAlpha - 4;
                countUp = false;
            }

            button_Download.Invalidate();
            button_GetStatus.Invalidate();
            button_Browse.Invalidate();
        }

        #region GetStatus Paint
        /// <summary>
        /// The yellow glow appears only while the download button is disabled, so these two buttons
        /// never glow at the same time. The alphas are glowAlpha / 2 and glowAlpha / 3, at most 126
        /// and 84. While the download button is enabled, this button gets black text and no glow,
        /// whether or not it is enabled itself.
        /// </summary>
        private void button_GetStatus_Paint(object sender, PaintEventArgs e)
        {
            if (button_Download.Enabled == false)
            {
                //if enabled
                if (button_GetStatus.Enabled)
                {
                    //and not highlighted
                    if (getStatusButtonEntered == false)
                    {
                        //Paint the button with an array of colors forming a gradient effect
                        Color startcolor = Color.FromArgb(glowAlpha / 2, Color.Yellow);
                        Color endcolor = Color.FromArgb(glowAlpha / 3, Color.LightYellow);

                        LinearGradientBrush linGrBrush = new LinearGradientBrush(
                                                           e.ClipRectangle,
                                                           startcolor,
                                                           endcolor,
                                                           LinearGradientMode.Vertical);
                        linGrBrush.SetSigmaBellShape(0.0f, 0.85f);
                        Rectangle recta = new Rectangle(e.ClipRectangle.X + 2,
                                                        e.ClipRectangle.Y + 2,
                                                        e.ClipRectangle.Width - 4,
                                                        e.ClipRectangle.Height - 4);
                        e.Graphics.FillRectangle(linGrBrush, recta);
                    }
                    SolidBrush sbText = new SolidBrush(SystemColors.ControlText);
                    SizeF textSize = e.Graphics.MeasureString(getStatusButtonText, button_GetStatus.Font);
                    e.Graphics.DrawString(getStatusButtonText, button_GetStatus.Font, sbText, new PointF((e.ClipRectangle.Width - textSize.Width) / 2, 5));
                }

                //grey text when disabled
                else
                {
                    SolidBrush sbText = new SolidBrush(SystemColors.GrayText);
                    SizeF textSize = e.Graphics.MeasureString(getStatusButtonText, button_GetStatus.Font);
                    e.Graphics.DrawString(getStatusButtonText, button_GetStatus.Font, sbText, new PointF((e.ClipRectangle.Width - textSize.Width) / 2, 5));
                    
                }
            }
            else
            {
                SolidBrush sbText = new SolidBrush(SystemColors.ControlText);
                SizeF textSize = e.Graphics.MeasureString(getStatusButtonText, button_GetStatus.Font);
                e.Graphics.DrawString(getStatusButtonText, button_GetStatus.Font, sbText, new PointF((e.ClipRectangle.Width - textSize.Width) / 2, 5));
            }
        }
        /// <summary>
        /// Sets the hover flag and hint for the status button. The Leave handlers restore the
        /// default hint text.
        /// </summary>
        private void button_GetStatus_MouseEnter(object sender, EventArgs e)
        {
            toolStripStatusLabel_bottom.Text = "Check the Remote Server to see if updates are available.";
            getStatusButtonEntered = true;
        }
        private void button_GetStatus_MouseLeave(object sender, EventArgs e)
        {
            toolStripStatusLabel_bottom.Text = "Make sure the rFactor Location is correct.";
            getStatusButtonEntered = false;
        }
        #endregion

        /// <summary>
        /// Glows from red to light pink while rFactorFound is false and the pointer is elsewhere.
        /// The caption is always black because nothing in this class disables this button.
        /// </summary>
        private void button_Browse_Paint(object sender, PaintEventArgs e)
        {
            if (rFactorFound == false)
            {
                //and not highlighted
                if (browseButtonEntered == false)
                {
                    //Paint the button with an array of colors forming a gradient effect
                    Color startcolor = Color.FromArgb(glowAlpha / 2, Color.Red);
                    Color endcolor = Color.FromArgb(glowAlpha / 3, Color.LightPink);

                    LinearGradientBrush linGrBrush = new LinearGradientBrush(
                                                       e.ClipRectangle,
                                                       startcolor,
                                                       endcolor,
                                                       LinearGradientMode.Vertical);
                    linGrBrush.SetSigmaBellShape(0.0f, 0.85f);
                    Rectangle recta = new Rectangle(e.ClipRectangle.X + 2,
                                                    e.ClipRectangle.Y + 2,
                                                    e.ClipRectangle.Width - 4,
                                                    e.ClipRectangle.Height - 4);
                    e.Graphics.FillRectangle(linGrBrush, recta);
                }
            }
            SolidBrush sbText = new SolidBrush(SystemColors.ControlText);
            SizeF textSize = e.Graphics.MeasureString(browseButtonText, button_Browse.Font);
            e.Graphics.DrawString(browseButtonText, button_Browse.Font, sbText, new PointF((e.ClipRectangle.Width - textSize.Width) / 2, 5));

        }
        private void button_Browse_MouseEnter(object sender, EventArgs e)
        {
            toolStripStatusLabel_bottom.Text = "Browse to your rFactor location and select the \"rFactor.exe\".";
            browseButtonEntered = true;
        }
        private void button_Browse_MouseLeave(object sender, EventArgs e)
        {
            toolStripStatusLabel_bottom.Text = "Make sure the rFactor Location is correct.";
            browseButtonEntered = false;
        }
        #endregion      
        
        /// <summary>
        /// After OK, clearAllSvns runs on a worker thread. It removes every .svn folder under
        /// rFactorPath, so later SVN calls no longer see a working copy there.
        /// </summary>
        private void resetVersionNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Only use this is if you are having problems with your HydroMod install. This will remove the version number from your install and make you do a full install.", "Reset Version Number", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK)
            {
                Thread ThreadClearSVN = new Thread(clearAllSvns);
                ThreadClearSVN.Start();
            }

        }

        /// <summary>
        /// Finds every folder named .svn at any depth under rFactorPath. For each one it resets the
        /// attributes of the folder and of every file inside, deletes those files, then deletes the
        /// folder. Any exception ends the pass without a message, and folders already removed stay
        /// removed.
        /// </summary>
        private void clearAllSvns()
        {
            try
            {
                String[] dirs = System.IO.Directory.GetDirectories(rFactorPath, ".svn", System.IO.SearchOption.AllDirectories);

                // For example, 40 .svn folders set Maximum to 40, and each removal raises Value by
                // one.
                progressBar_Progress.Invoke(new SetProgressMaxDelegate(SetProgressMax), dirs.Length);

                foreach (String dir in dirs)
                {
                    System.IO.File.SetAttributes(dir, System.IO.FileAttributes.Normal);
                    String[] dirfiles = System.IO.Directory.GetFiles(dir, "*.*", System.IO.SearchOption.AllDirectories);
                    foreach (String dirfile in dirfiles)
                    {
                        System.IO.File.SetAttributes(dirfile, System.IO.FileAttributes.Normal);
                        System.IO.File.Delete(dirfile);
                    }
                    System.IO.Directory.Delete(dir, true);
                    progressBar_Progress.Invoke(new SetProgressValueDelegate(SetProgressValue), progressBar_Progress.Value + 1);
                }
            }
            catch (Exception) { }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so the .bak restore and the running-job check
            // there still run.
            Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_About dlg = new Form_About();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Manual registration uses the current rFactorPath. button_Download_Click does the same on
        /// every install, update or sync.
        /// </summary>
        private void registerHydroModProtocolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will register the \"hydromod\" protocol to your windows system. This allows you to launch URLs that start with \"hydromod://\". Your current rFactor Location will be used to register the protocol.\n\nThis is used to launch links from the modserver.example website that connect you directly to the HydroMod rFactor Dedicated servers.\n\nThe HydroMod Protocol is also registered everytime an install/update/sync is performed.", "Register HydroMod Protocol", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK)
            {
                SetHydroModProtocol();
            }
            
        }

    }
}
