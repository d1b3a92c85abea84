// Stand-in for SharpSvn's SvnClient: only the members HydroMod Updater calls,
// each running Debian's svn client (svn --non-interactive) and reading what it prints.
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;

namespace SharpSvn
{
    public class SvnClient : IDisposable
    {
        //"A    path", as svn checkout and svn update print each item
        static readonly Regex ItemLine = new Regex(@"^([ADUCGER ])[ UCG][ B][ C] (.+)$");
        static readonly Regex CompletedLine = new Regex(@"^(Checked out|Updated to|At) revision \d+\.$");
        static readonly Regex RevertedLine = new Regex(@"^Reverted '(.+)'$");

        public event EventHandler<SvnProcessingEventArgs> Processing;

        public bool GetInfo(Uri target, out SvnInfoEventArgs info)
        {
            return GetInfo(target.AbsoluteUri, out info);
        }

        public bool GetInfo(string target, out SvnInfoEventArgs info)
        {
            XmlNode entry = RunXml("info", target).SelectSingleNode("/info/entry");
            info = new SvnInfoEventArgs(long.Parse(entry.SelectSingleNode("commit/@revision").Value), new Uri(entry.SelectSingleNode("repository/root").InnerText));
            return true;
        }

        public bool GetList(Uri target, SvnListArgs args, out Collection<SvnListEventArgs> list)
        {
            XmlNodeList entries = RunXml("list", "--depth", Depth(args.Depth), target.AbsoluteUri).SelectNodes("/lists/list/entry");
            // Each entry becomes an empty argument object, unlike SharpSvn's, which carries the
            // entry's path and details, so only the count of entries means anything.
            list = new Collection<SvnListEventArgs>(entries.Cast<XmlNode>().Select(e => new SvnListEventArgs()).ToList());
            return true;
        }

        public bool GetStatus(string path, SvnStatusArgs args, out Collection<SvnStatusEventArgs> statuses)
        {
            XmlNodeList entries = RunXml("status", "--depth", Depth(args.Depth), args.RetrieveRemoteStatus ? "--show-updates" : null, path).SelectNodes("/status/target/entry");
            statuses = new Collection<SvnStatusEventArgs>(entries.Cast<XmlNode>().Select(e => new SvnStatusEventArgs()).ToList());
            return true;
        }

        public bool CheckOut(Uri url, string path, SvnCheckOutArgs args)
        {
            OnProcessing(SvnCommandType.CheckOut);
            RunItems(args, path, "checkout", args.AllowObstructions ? "--force" : null, url.AbsoluteUri, Path.GetFullPath(path));
            return true;
        }

        public bool Update(string path, SvnUpdateArgs args)
        {
            OnProcessing(SvnCommandType.Update);
            string revision = args.Revision.HasValue ? "--revision=" + args.Revision : null;
            RunItems(args, path, "update", args.AllowObstructions ? "--force" : null, revision, Path.GetFullPath(path));
            return true;
        }

        public bool Revert(string path, SvnRevertArgs args)
        {
            OnProcessing(SvnCommandType.Revert);
            Run(line =>
            {
                Match reverted = RevertedLine.Match(line);
                if (reverted.Success)
                    args.OnNotify(SvnNotifyAction.Revert, Path.GetFullPath(reverted.Groups[1].Value));
            }, "revert", "--depth", Depth(args.Depth), path);
            return true;
        }

        public bool CleanUp(string path)
        {
            OnProcessing(SvnCommandType.CleanUp);
            Run(line => { }, "cleanup", path);
            return true;
        }

        public bool Relocate(string path, Uri from, Uri to)
        {
            Run(line => { }, "relocate", from.AbsoluteUri, to.AbsoluteUri, path);
            return true;
        }

        /// <summary>
        /// Empty in this stub, since each svn process ends within its own call, while SharpSvn's
        /// client frees native resources it holds.
        /// </summary>
        public void Dispose()
        {
        }

        void OnProcessing(SvnCommandType commandType)
        {
            if (Processing != null)
                Processing(this, new SvnProcessingEventArgs(commandType));
        }

        static string Depth(SvnDepth depth)
        {
            return depth.ToString().ToLowerInvariant();
        }

        //Checkout and update: notify each item as svn prints it, and count the bytes of the files that arrived
        static void RunItems(SvnClientArgs args, string path, params string[] arguments)
        {
            long transferred = 0;
            Run(line =>
            {
                Match item = ItemLine.Match(line);
                if (item.Success)
                {
                    SvnNotifyAction action = ToAction(item.Groups[1].Value[0]);
                    string fullPath = Path.GetFullPath(item.Groups[2].Value);
                    args.OnNotify(action, fullPath);
                    if (action != SvnNotifyAction.UpdateDelete && action != SvnNotifyAction.UpdateExists && File.Exists(fullPath))
                    {
                        // Unlike SharpSvn, whose Progress counts bytes moved over the network,
                        // this adds the on-disk size of each file as svn names it, so the total
                        // grows once per file rather than during a transfer.
                        transferred += new FileInfo(fullPath).Length;
                        args.OnProgress(transferred);
                    }
                }
                else if (CompletedLine.IsMatch(line))
                {
                    args.OnNotify(SvnNotifyAction.UpdateCompleted, Path.GetFullPath(path));
                }
            }, arguments);
        }

        static SvnNotifyAction ToAction(char status)
        {
            switch (status)
            {
                case 'A': return SvnNotifyAction.UpdateAdd;
                case 'D': return SvnNotifyAction.UpdateDelete;
                case 'E': return SvnNotifyAction.UpdateExists;
                case 'R': return SvnNotifyAction.UpdateReplace;
                default: return SvnNotifyAction.UpdateUpdate;
            }
        }

        static XmlDocument RunXml(params string[] arguments)
        {
            StringBuilder output = new StringBuilder();
            Run(line => output.AppendLine(line), new[] { "--xml" }.Concat(arguments).ToArray());
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(output.ToString());
            return xml;
        }

        //Runs svn, hands each line it prints to onLine on the calling thread, and throws what it reports
        static void Run(Action<string> onLine, params string[] arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("svn", "--non-interactive " + string.Join(" ", arguments.Where(a => a != null).Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.StandardOutputEncoding = Encoding.UTF8;
            using (Process svn = Process.Start(start))
            {
                Task<string> error = svn.StandardError.ReadToEndAsync();
                string line;
                while ((line = svn.StandardOutput.ReadLine()) != null)
                    onLine(line);
                svn.WaitForExit();
                if (svn.ExitCode != 0)
                    throw SvnException.FromOutput(error.Result);
            }
        }
    }
}
