// Stand-in for SharpSvn's exceptions: the ones HydroMod Updater catches, chosen by the error code
// that Debian's svn client prints first, and carrying svn's message.
using System;
using System.Text.RegularExpressions;

namespace SharpSvn
{
    public class SvnException : Exception
    {
        static readonly Regex ErrorLine = new Regex(@"^svn: (?:warning: )?[EW](\d+): (.*)$", RegexOptions.Multiline);

        public SvnException(string message) : base(message)
        {
        }

        internal static SvnException FromOutput(string output)
        {
            Match error = ErrorLine.Match(output);
            if (!error.Success)
                return new SvnException(output.Trim());

            int code = int.Parse(error.Groups[1].Value);
            string message = error.Groups[2].Value.TrimEnd('\r');
            if (code == 155007 || code == 155010)
                return new SvnInvalidNodeKindException(message); //not a working copy
            if (code == 155004 || code == 155037)
                return new SvnWorkingCopyLockException(message); //locked, or a cleanup is needed
            if (code == 155000)
                return new SvnObstructedUpdateException(message);
            if ((code >= 170000 && code < 185000) || (code >= 210000 && code < 215000))
                return new SvnRepositoryIOException(message); //the repository can't be reached
            return new SvnException(message);
        }
    }

    public class SvnInvalidNodeKindException : SvnException
    {
        public SvnInvalidNodeKindException(string message) : base(message)
        {
        }
    }

    public class SvnRepositoryIOException : SvnException
    {
        public SvnRepositoryIOException(string message) : base(message)
        {
        }
    }

    public class SvnWorkingCopyLockException : SvnException
    {
        public SvnWorkingCopyLockException(string message) : base(message)
        {
        }
    }

    public class SvnObstructedUpdateException : SvnException
    {
        public SvnObstructedUpdateException(string message) : base(message)
        {
        }
    }
}
