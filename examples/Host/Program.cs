using System;
using System.Collections.Generic;

namespace Host
{
    /// <summary>
    /// The host's part that the missing main application plays: `Host.exe JOB [args]` creates the
    /// real classes with the input on the command line, shows or runs them, and prints the result.
    /// Each area adds its jobs in its own file.
    /// </summary>
    static partial class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            var jobs = new Dictionary<string, Func<string[], int>>(StringComparer.OrdinalIgnoreCase);
            AddLicensingJobs(jobs);
            AddCodeLoaderJobs(jobs);
            AddScreenJobs(jobs);
            AddPlatformJobs(jobs);
            AddFillEngineJobs(jobs);
            AddVoiceJobs(jobs);
            Func<string[], int> job;
            if (args.Length == 0 || !jobs.TryGetValue(args[0], out job))
                return Usage("JOB [args]; jobs: " + string.Join(", ", jobs.Keys));
            var rest = new string[args.Length - 1];
            Array.Copy(args, 1, rest, 0, rest.Length);
            return job(rest);
        }

        // A wrong argument: the job's usage line, exit code 2.
        static int Usage(string line)
        {
            Console.Error.WriteLine("usage: Host.exe " + line);
            return 2;
        }

        static partial void AddLicensingJobs(Dictionary<string, Func<string[], int>> jobs);
        static partial void AddCodeLoaderJobs(Dictionary<string, Func<string[], int>> jobs);
        static partial void AddScreenJobs(Dictionary<string, Func<string[], int>> jobs);
        static partial void AddPlatformJobs(Dictionary<string, Func<string[], int>> jobs);
        static partial void AddFillEngineJobs(Dictionary<string, Func<string[], int>> jobs);
        static partial void AddVoiceJobs(Dictionary<string, Func<string[], int>> jobs);
    }
}
