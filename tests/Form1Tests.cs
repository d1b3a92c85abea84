/*
 * End-to-end tests that open the updater's main form against real Subversion repositories built in
 * a fresh temp folder, then read its private controls and fields through reflection to check what
 * it shows. Each test writes a folder into the registry's InstallPath, builds the form with one
 * server URL as its argument, and pumps the message loop until the startup check settles; helpers
 * click buttons and wait the same way. svn and svnadmin run as child processes to build
 * repositories, working copies and later revisions, and svnserve serves the repository on a
 * loopback port where a network server is needed. Dispose closes the form, restores or removes the
 * registry value, stops svnserve and deletes the temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace HydroModUpdater2.Tests
{
    //Drives the real Form1, one at a time, against a Subversion repository made with svnadmin
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder for the mod
        /// source, repository and working copies; Dispose deletes it recursively.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "hydromod-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The InstallPath found before the test, or null when the key or value is absent; Dispose
        /// uses it to choose between restoring and deleting.
        /// </summary>
        readonly object installPath;
        /// <summary>
        /// Set by Start; Dispose only closes it when non-null, which is why the Exit test clears it
        /// after the form has closed itself.
        /// </summary>
        Form1 form;
        /// <summary>
        /// Only set by Serve; tests without a network server leave it null.
        /// </summary>
        Process svnserve;

        public Form1Tests()
        {
            // Created first so Location, Server and Serve can write beneath it.
            Directory.CreateDirectory(root);
            installPath = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\rFactor", "InstallPath", null);
        }

        public void Dispose()
        {
            if (form != null)
            {
                // Half a second of message processing lets pending timer ticks and calls from the
                // form's worker threads run before the form is closed.
                Pump(500);
                form.Close();
                form.Dispose();
            }
            // With no earlier value the whole SOFTWARE\rFactor key goes; the false argument stops
            // DeleteSubKeyTree throwing if the key is already missing.
            if (installPath != null)
                Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\rFactor", "InstallPath", installPath);
            else
                Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\rFactor", false);
            // HasExited covers tests that already killed svnserve themselves.
            if (svnserve != null && !svnserve.HasExited)
                svnserve.Kill();
            // Runs last, after svnserve has stopped serving the repository under root.
            Directory.Delete(root, true);
        }

        [Fact]
        public void Start_ShowsLocationFromRegistryAndChecksServer()
        {
            string location = Location(true);
            Start(location, Server());

            Assert.Equal(location, Get<TextBox>("textBox_rFactorLocation").Text);
            Assert.Equal("rFactor found!", Get<Label>("label_rFactorStatus").Text);
            Assert.Equal("Mod download server found!", Get<Label>("label_ServerStatus").Text);
            Assert.Equal(new[] { "Checking Server Status.", "Remote Version: 1", "Mod Not installed, click \"Install Mod\" to install the mod." }, Rows());
            Assert.Equal("Install Mod", Get<string>("downloadButtonText"));
            Assert.True(Get<Button>("button_Download").Enabled);
            // Starting the form leaves HydroModUpdater.exe.bak in the startup folder;
            // Exit_PutsUpdaterBackUnderItsName checks the reverse.
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "HydroModUpdater.exe.bak")));
        }

        [Fact]
        public void CheckForUpdate_SaysUpdateAvailable()
        {
            string server = Server();
            // The working copy sits at revision 1 while the repository holds revision 2, giving
            // Remote Version 2 and Local Version 1.
            string location = OutOfDate(server);
            Start(location, server);

            // The asserted rows hold only this check's lines, so a check replaces the list left by
            // startup.
            Check();

            Assert.Equal(new[] { "Remote Version: 2", "Local Version: 1", "Mod Update Available, click \"Install Update\" to install the update." }, Rows());
            Assert.Equal("Install Update", Get<string>("downloadButtonText"));
        }

        [Fact]
        public void CheckForUpdate_RelocatesWorkingCopyFromAnotherUrl()
        {
            string server = Server();
            string location = Location(true);
            Svn("checkout", server, location);

            Start(location, Serve() + "/trunk");

            Assert.Contains("Relocating Local URL...", Rows());
            Assert.Contains("Relocating Completed.", Rows());
            Assert.Contains("Mod up to date, if having problems click \"Sync Mod Files\" to sync your files with the server.", Rows());
            // The working copy's own root URL now starts with the svnserve address, so the
            // relocation changed the working copy itself.
            Assert.StartsWith("svn://127.0.0.1:", Svn("info", "--show-item", "repos-root-url", location));
        }

        [Fact]
        public void CheckForUpdate_WithoutServer_SaysUnableToConnect()
        {
            string location = Location(true);
            // FreePort hands back a loopback port that nothing listens on, so the connection
            // fails.
            Start(location, "svn://127.0.0.1:" + FreePort() + "/trunk");

            Assert.Equal("Mod download server not found.", Get<Label>("label_ServerStatus").Text);
            Assert.Equal("Unable to connect to Download Server, check your port settings.", Rows().Last());
            Assert.False(Get<Button>("button_Download").Enabled);

            //A server without its scheme
            Pump(500);
            form.Close();
            form.Dispose();
            // Without a scheme the form still ends with the same connection message.
            Start(location, "127.0.0.1/trunk");
            Assert.Equal("Unable to connect to Download Server, check your port settings.", Rows().Last());
        }

        [Fact]
        public void InstallMod_ChecksOutModFiles()
        {
            string location = Location(true);
            Start(location, Server());

            Download();

            string[] rows = Rows();
            Assert.Equal("Getting mod files...", rows[0]);
            Assert.Contains("Add " + Path.Combine(location, "GameData", "track.txt"), rows);
            Assert.Contains("Add " + Path.Combine(location, "Plugins", "Hydroplane", "hydro.txt"), rows);
            // The last two rows are the completion line for the folder and the final message.
            Assert.Equal(new[] { "Completed " + location, "Installation Complete!" }, rows.Skip(rows.Length - 2));
            ProgressBar progress = Get<ProgressBar>("progressBar_Progress");
            // The bar is full when the download ends.
            Assert.Equal(progress.Maximum, progress.Value);
            // The count must be non-zero and keep the form's own spelling, "Transfered".
            Assert.NotEqual("0.00kb Total Transfered", Get<Label>("label_Transfered").Text);
            Assert.EndsWith("kb Total Transfered", Get<Label>("label_Transfered").Text);
            Assert.Equal("track", File.ReadAllText(Path.Combine(location, "GameData", "track.txt")));
            // The unversioned rFactor.exe already in the folder stays beside the checked-out
            // files.
            Assert.True(File.Exists(Path.Combine(location, "rFactor.exe")));
        }

        [Fact]
        public void InstallMod_WhenServerGoesAway_ShowsFatalError()
        {
            Server();
            Start(Location(true), Serve() + "/trunk");
            // The startup check succeeded against svnserve; killing it and waiting for exit makes
            // the later checkout fail to connect.
            svnserve.Kill();
            svnserve.WaitForExit();

            Download();

            Assert.StartsWith("Fatal Error Unable to connect to a repository", Rows().Last());
        }

        [Fact]
        public void InstallUpdate_RevertsEditsAndUpdates()
        {
            string server = Server();
            string location = OutOfDate(server);
            // The local edit gives the revert step something to report as a Revert row.
            File.AppendAllText(Path.Combine(location, "GameData", "track.txt"), " edited");
            Start(location, server);

            Download();

            string[] rows = Rows();
            Assert.Equal("Checking for mismatches...", rows[0]);
            Assert.Contains("Revert " + Path.Combine(location, "GameData", "track.txt"), rows);
            Assert.Contains("Getting updates...", rows);
            Assert.Contains("Add " + Path.Combine(location, "GameData", "new.txt"), rows);
            Assert.Contains("Installation Complete!", rows);
            Assert.Equal("track", File.ReadAllText(Path.Combine(location, "GameData", "track.txt")));
            // svn info reports the working copy at revision 2 after the update.
            Assert.Equal("2", Svn("info", "--show-item", "revision", location).Trim());

            // With matching revisions a new check says up to date and the button becomes Sync Mod
            // Files.
            Check();

            Assert.Equal("Mod up to date, if having problems click \"Sync Mod Files\" to sync your files with the server.", Rows().Last());
            Assert.Equal("Sync Mod Files", Get<string>("downloadButtonText"));
        }

        [Fact]
        public void InstallUpdate_WhenWorkingCopyCantBeWritten_ShowsFatalErrors()
        {
            string server = Server();
            string location = OutOfDate(server);
            File.AppendAllText(Path.Combine(location, "GameData", "track.txt"), " edited");
            //A copy of the mod folder that lost the empty .svn/tmp folder
            Directory.Delete(Path.Combine(location, ".svn", "tmp"));
            Start(location, server);

            //The revert fails, then the update's cleanup
            Download();
            // A count of exactly 2 shows both failing steps each added their own Fatal Error row.
            Assert.Equal(2, Rows().Count(r => r.StartsWith("Fatal Error Failed to run the WC DB work queue")));

            //The revert's cleanup fails, then the update's cleanup
            Check();
            // The Getting updates row shows the update step still runs after the revert's cleanup
            // failed.
            Download();
            Assert.Equal(2, Rows().Count(r => r.StartsWith("Fatal Error Failed to run the WC DB work queue")));
            Assert.Contains("Getting updates...", Rows());
        }

        [Fact]
        public void InstallMod_ToFolderWithoutrFactor_AsksFirst()
        {
            // No rFactor.exe here, so installing first asks a question.
            string location = Location(false);
            Start(location, Server());
            string question = null;

            // Armed before the click because PerformClick blocks inside the modal message box; the
            // timer then ticks in that box's own message loop.
            Answer("No", dialog => question = dialog.Text);
            Get<Button>("button_Download").PerformClick();

            Assert.Equal("Installing mod to non-rFactor directory.", question);
            Assert.True(Get<Button>("button_Download").Enabled);
            // No .svn folder after answering No means nothing was checked out.
            Assert.False(Directory.Exists(Path.Combine(location, ".svn")));
        }

        [Fact]
        public void Location_BrowseOrTyped_SaysWhetherrFactorIsThere()
        {
            Start(Location(false), Server());
            string other = Path.Combine(root, "other");
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(other, "rFactor.exe"), "");

            // Writes the file path into the Open dialog's name box: among all descendants, the
            // first control whose exact type is ComboBox and whose text is empty.
            Answer("Open", dialog => Children(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = Path.Combine(other, "rFactor.exe"));
            Get<Button>("button_Browse").PerformClick();
            WaitFor(() => Get<Label>("label_rFactorStatus").Text == "rFactor found!");
            Assert.Equal(other, Get<TextBox>("textBox_rFactorLocation").Text);

            // Typing into the box is enough to refresh the status, which is awaited rather than
            // asserted at once.
            Get<TextBox>("textBox_rFactorLocation").Text = root;
            WaitFor(() => Get<Label>("label_rFactorStatus").Text == "rFactor not found.");
            Assert.Equal(System.Drawing.Color.Red, Get<Label>("label_rFactorStatus").ForeColor);

            Get<TextBox>("textBox_rFactorLocation").Text = "";
            Check();
            // With an empty location a check reports the mod as not installed.
            Assert.Equal("Mod Not installed, click \"Install Mod\" to install the mod.", Rows().Last());
        }

        [Fact]
        public void ResetVersionNumber_RemovesSvnFolders()
        {
            string server = Server();
            string location = Location(true);
            Svn("checkout", server, location);
            Start(location, server);

            //What Tools > Reset Version Number runs after OK
            typeof(Form1).GetMethod("clearAllSvns", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);

            // Every .svn folder at any depth is gone while mod files stay, so a later check finds
            // no installed mod.
            Assert.Empty(Directory.GetDirectories(location, ".svn", SearchOption.AllDirectories));
            Assert.True(File.Exists(Path.Combine(location, "GameData", "track.txt")));
            Check();
            Assert.Equal("Mod Not installed, click \"Install Mod\" to install the mod.", Rows().Last());
        }

        [Fact]
        public void RegisterHydroModProtocol_WritesClassesRoot()
        {
            string location = Location(true);
            Start(location, Server());

            //What Tools > Register HydroMod Protocol runs after OK
            form.SetHydroModProtocol();

            // Built with backslashes and a trailing one, not Path.Combine, to match the strings
            // the form writes.
            string plugin = location + "\\Plugins\\Hydroplane\\";
            Assert.Equal("URL:HydroMod Protocol", Registry.GetValue("HKEY_CLASSES_ROOT\\hydromod", "", null));
            // URL Protocol must exist with an empty value.
            Assert.Equal("", Registry.GetValue("HKEY_CLASSES_ROOT\\hydromod", "URL Protocol", null));
            Assert.Equal(plugin + "HydroModUpdater.exe,1", Registry.GetValue("HKEY_CLASSES_ROOT\\hydromod\\DefaultIcon", "", null));
            Assert.Equal(plugin + "HydroModLauncher.exe %1", Registry.GetValue("HKEY_CLASSES_ROOT\\hydromod\\shell\\open\\command", "", null));
        }

        [Fact]
        public void About_ShowsNameAndVersion()
        {
            Start(Location(true), Server());
            string[] labels = null;

            // Labels come from every descendant of the About dialog in control order: product
            // name, then "Version " and the assembly version.
            Answer("OK", dialog => labels = Children(dialog).OfType<Label>().Select(l => l.Text).ToArray());
            Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick();

            Assert.Equal(new[] { "HydroMod Updater", "Version " + typeof(Form1).Assembly.GetName().Version }, labels);
            // After OK the About form is no longer among the open forms.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Form_About);
        }

        [Fact]
        public void Exit_PutsUpdaterBackUnderItsName()
        {
            Start(Location(true), Server());
            string updater = Path.Combine(Application.StartupPath, "HydroModUpdater.exe");
            // While the form runs, the updater exists only under its .bak name.
            Assert.False(File.Exists(updater));

            // Lets startup work finish before Exit is chosen.
            Pump(500);
            Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick();

            Assert.True(File.Exists(updater));
            Assert.False(File.Exists(updater + ".bak"));
            // Exit already closed the form, so null keeps Dispose from closing it again.
            form = null;
        }

        [Fact]
        public void DllCall_UpdatesModRevertsEditsAndStartsrFactor()
        {
            string server = Server();
            string location = OutOfDate(server);
            File.AppendAllText(Path.Combine(location, "GameData", "track.txt"), " edited");
            string plugin = Path.Combine(location, "Plugins", "Hydroplane");
            // Copies every DLL and the updater into the mod's plugin folder so it runs from where
            // an installed mod keeps it.
            foreach (string file in Directory.GetFiles(Application.StartupPath, "*.dll").Concat(new[] { Path.Combine(Application.StartupPath, "HydroModUpdater.exe") }))
                File.Copy(file, Path.Combine(plugin, Path.GetFileName(file)));
            // The server URL followed by a CRLF line end.
            File.WriteAllText(Path.Combine(plugin, "modserver.ini"), server + "\r\n");

            // Started from the game folder with a relative path under Mono; MONO_IOMAP=all lets
            // Mono accept Windows-style paths that differ in case or separator.
            ProcessStartInfo start = new ProcessStartInfo("mono", "Plugins/Hydroplane/HydroModUpdater.exe -dllcall");
            start.UseShellExecute = false;
            start.WorkingDirectory = location;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process updater = Process.Start(start))
            {
                // Up to 60 seconds; a hung updater is killed before the assertion so no process
                // outlives the test.
                bool ended = updater.WaitForExit(60000);
                if (!ended)
                    updater.Kill();
                Assert.True(ended, "the updater is still running");
            }

            string started = Path.Combine(location, "rFactor.started");
            // The updater can exit before the launched rFactor.exe has written this file, so the
            // test waits for it.
            WaitFor(() => File.Exists(started));
            Assert.Equal(new[] { "rFactor started" }, File.ReadAllLines(started));
            Assert.Equal("2", Svn("info", "--show-item", "revision", location).Trim());
            Assert.Equal("track", File.ReadAllText(Path.Combine(location, "GameData", "track.txt")));
            // After the run the updater is back under its own name with no .bak beside it.
            Assert.True(File.Exists(Path.Combine(plugin, "HydroModUpdater.exe")));
            Assert.False(File.Exists(Path.Combine(plugin, "HydroModUpdater.exe.bak")));
        }

        [Fact]
        public void Buttons_GlowAndExplainThemselves()
        {
            Start(Location(true), Server());
            Button check = Get<Button>("button_GetStatus");
            // Read before the hover so any change can be seen.
            int glow = Get<int>("glowAlpha");

            Pump(300);
            // OnMouseEnter and OnMouseLeave are protected, so reflection raises hover events
            // without a real mouse.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(check, new object[] { EventArgs.Empty });
            string hint = Get<ToolStripStatusLabel>("toolStripStatusLabel_bottom").Text;
            typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(check, new object[] { EventArgs.Empty });

            Assert.NotEqual(glow, Get<int>("glowAlpha"));
            Assert.Equal("Check the Remote Server to see if updates are available.", hint);
            // After the mouse leaves, the status strip goes back to its default hint.
            Assert.Equal("Make sure the rFactor Location is correct.", Get<ToolStripStatusLabel>("toolStripStatusLabel_bottom").Text);
        }

        //Starts the program as Program.Main does, with the rFactor Location in the registry
        void Start(string location, string server)
        {
            // Written under HKEY_LOCAL_MACHINE, so the test process needs rights to write there.
            Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\rFactor", "InstallPath", location);
            // The server URL is the single command-line argument.
            form = new Form1(new[] { server });
            form.Show();
            // An enabled check button and a status label changed from its initial "Server Status"
            // mean the startup check has finished.
            WaitFor(() => Get<Button>("button_GetStatus").Enabled && Get<Label>("label_ServerStatus").Text != "Server Status");
        }

        void Check()
        {
            Get<Button>("button_GetStatus").PerformClick();
            // The check button turning enabled again marks the check as done.
            WaitFor(() => Get<Button>("button_GetStatus").Enabled);
        }

        void Download()
        {
            Get<Button>("button_Download").PerformClick();
            // Both conditions are needed: the button alone can be enabled before the worker thread
            // has ended.
            WaitFor(() => Get<Button>("button_GetStatus").Enabled && !Get<Thread>("DownloadThread").IsAlive);
        }

        T Get<T>(string name)
        {
            // GetField yields null for an unknown name, so GetValue throws; a wrong T fails at the
            // cast.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        string[] Rows()
        {
            // Each row is the item text plus its second column when present, trimmed; an item
            // "Add" with subitem "C:\x" gives "Add C:\x", a one-column item stays as it is.
            return Get<ListView>("listView1").Items.Cast<ListViewItem>().Select(i => (i.Text + " " + (i.SubItems.Count > 1 ? i.SubItems[1].Text : "")).Trim()).ToArray();
        }

        //Answers the next dialog with the named button, after fill has read or filled it
        static void Answer(string button, Action<Form> fill)
        {
            // A Windows Forms timer ticks on the UI thread, also inside a modal dialog's loop,
            // which is how it can find and click the dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                // The last open modal form counts as the dialog; until one appears the timer keeps
                // polling every 100 ms.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // Disposed before acting so exactly one dialog is answered.
                timer.Dispose();
                fill(dialog);
                // Ampersands are stripped because mnemonic markers such as "&Open" are part of
                // button text.
                Children(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
            timer.Start();
        }

        static Control[] Children(Control control)
        {
            // Depth-first, each control listed before its own descendants.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Children(c))).ToArray();
        }

        static void WaitFor(Func<bool> condition)
        {
            // Thirty seconds at most; running out fails the test through an assertion.
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < until, "timed out");
                // Pumping between polls keeps the form's events and timers running while waiting.
                Pump(10);
            }
        }

        static void Pump(int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                // The do loop runs DoEvents at least once, even for zero milliseconds.
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while (DateTime.Now < until);
        }

        string Location(bool withrFactor)
        {
            // Always the same subfolder, so a second call in one test returns the same folder.
            string location = Path.Combine(root, "rFactor");
            Directory.CreateDirectory(location);
            if (withrFactor)
                File.Copy(Path.Combine(Application.StartupPath, "..", "..", "..", "..", "stubs", "rFactor", "rFactor.exe"), Path.Combine(location, "rFactor.exe"));
            return location;
        }

        //A mod repository at revision 1, its trunk holding two files
        string Server()
        {
            string mod = Path.Combine(root, "mod");
            Directory.CreateDirectory(Path.Combine(mod, "GameData"));
            Directory.CreateDirectory(Path.Combine(mod, "Plugins", "Hydroplane"));
            File.WriteAllText(Path.Combine(mod, "GameData", "track.txt"), "track");
            File.WriteAllText(Path.Combine(mod, "Plugins", "Hydroplane", "hydro.txt"), "hydro");
            // An empty repository; the import commits the mod folder as revision 1 under trunk.
            Run("svnadmin", "create", Path.Combine(root, "repo"));
            Svn("import", "-m", "HydroMod", mod, "file://" + root + "/repo/trunk");
            return "file://" + root + "/repo/trunk";
        }

        //The mod installed at revision 1 in a folder with rFactor, while the server moves on to revision 2
        string OutOfDate(string server)
        {
            string location = Location(true);
            Svn("checkout", server, location);
            // Committing after the checkout leaves the checked-out folder at revision 1.
            Commit(server);
            return location;
        }

        //Revision 2 adds GameData/new.txt
        void Commit(string server)
        {
            string work = Path.Combine(root, "work");
            // A separate working copy under root/work, so the tested folder stays at revision 1.
            Svn("checkout", server, work);
            File.WriteAllText(Path.Combine(work, "GameData", "new.txt"), "new");
            Svn("add", Path.Combine(work, "GameData", "new.txt"));
            Svn("commit", "-m", "new", work);
        }

        //Serves the repository on 127.0.0.1 with svnserve
        string Serve()
        {
            int port = FreePort();
            // --foreground keeps svnserve as a child that Kill can stop; -r makes repo the URL
            // root, so "/trunk" maps to repo/trunk.
            svnserve = Process.Start(new ProcessStartInfo("svnserve", "-d --foreground --listen-host 127.0.0.1 --listen-port " + port + " -r " + Path.Combine(root, "repo")) { UseShellExecute = false });
            string url = "svn://127.0.0.1:" + port;
            // Polls until svn info exits with 0, meaning the server answers.
            WaitFor(() => Run("svn", "info", url) == 0);
            return url;
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port; Stop releases it for later use.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string Svn(params string[] args)
        {
            string output;
            // Asserts a zero exit code and returns standard output.
            Assert.Equal(0, Run("svn", out output, args));
            return output;
        }

        static int Run(string program, params string[] args)
        {
            string output;
            return Run(program, out output, args);
        }

        static int Run(string program, out string output, params string[] args)
        {
            // Each argument is wrapped in double quotes so paths with spaces stay one argument.
            ProcessStartInfo start = new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                output = process.StandardOutput.ReadToEnd();
                // Standard error is read to the end and dropped before waiting for exit.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
