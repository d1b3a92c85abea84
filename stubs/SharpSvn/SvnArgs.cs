// Stand-in for SharpSvn's argument and event classes: only the members HydroMod Updater uses.
using System;

namespace SharpSvn
{
    /// <summary>
    /// Only Infinity is defined here; SharpSvn's SvnDepth also has Empty, Files, Children and other
    /// depths.
    /// </summary>
    public enum SvnDepth
    {
        Infinity
    }

    public enum SvnCommandType
    {
        CheckOut,
        Update,
        Revert,
        CleanUp
    }

    public enum SvnNotifyAction
    {
        UpdateAdd,
        UpdateDelete,
        UpdateUpdate,
        UpdateReplace,
        UpdateExists,
        UpdateCompleted,
        Revert
    }

    public abstract class SvnClientArgs
    {
        public event EventHandler<SvnNotifyEventArgs> Notify;
        public event EventHandler<SvnProgressEventArgs> Progress;

        internal void OnNotify(SvnNotifyAction action, string fullPath)
        {
            if (Notify != null)
                Notify(this, new SvnNotifyEventArgs(action, fullPath));
        }

        internal void OnProgress(long progress)
        {
            if (Progress != null)
                Progress(this, new SvnProgressEventArgs(progress));
        }
    }

    public class SvnCheckOutArgs : SvnClientArgs
    {
        public bool AllowObstructions { get; set; }
    }

    public class SvnUpdateArgs : SvnClientArgs
    {
        public bool AllowObstructions { get; set; }

        //null: the newest revision
        public long? Revision { get; set; }
    }

    public class SvnRevertArgs : SvnClientArgs
    {
        public SvnDepth Depth { get; set; }
    }

    public class SvnListArgs
    {
        public SvnDepth Depth { get; set; }
    }

    public class SvnStatusArgs
    {
        public SvnDepth Depth { get; set; }
        public bool RetrieveRemoteStatus { get; set; }
    }

    public class SvnNotifyEventArgs : EventArgs
    {
        public SvnNotifyEventArgs(SvnNotifyAction action, string fullPath)
        {
            Action = action;
            FullPath = fullPath;
        }

        public SvnNotifyAction Action { get; private set; }
        public string FullPath { get; private set; }
    }

    /// <summary>
    /// SharpSvn's version also carries TotalProgress; this stub carries only the running count.
    /// </summary>
    public class SvnProgressEventArgs : EventArgs
    {
        public SvnProgressEventArgs(long progress)
        {
            Progress = progress;
        }

        //Bytes so far
        public long Progress { get; private set; }
    }

    public class SvnProcessingEventArgs : EventArgs
    {
        public SvnProcessingEventArgs(SvnCommandType commandType)
        {
            CommandType = commandType;
        }

        public SvnCommandType CommandType { get; private set; }
    }

    public class SvnInfoEventArgs : EventArgs
    {
        public SvnInfoEventArgs(long lastChangeRevision, Uri repositoryRoot)
        {
            LastChangeRevision = lastChangeRevision;
            RepositoryRoot = repositoryRoot;
        }

        public long LastChangeRevision { get; private set; }
        public Uri RepositoryRoot { get; private set; }
    }

    //One per entry; HydroMod Updater only counts them
    public class SvnListEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Carries no data in this stub, unlike SharpSvn's, which gives each entry's path and status.
    /// </summary>
    public class SvnStatusEventArgs : EventArgs
    {
    }
}
