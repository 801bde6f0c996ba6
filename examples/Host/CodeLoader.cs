using System;
using System.Collections.Generic;

namespace Host
{
    static partial class Program
    {
        static partial void AddCodeLoaderJobs(Dictionary<string, Func<string[], int>> jobs)
        {
            // codeloader PORT: the code loader dialog, opened as the main application opens it.
            jobs["codeloader"] = args =>
            {
                new CodeLoaderUI.CodeLoaderUILauncher().LaunchFormWithUnmanagedOwner(0, args.Length > 0 ? args[0] : null);
                Console.WriteLine("code loader closed");
                return 0;
            };
        }
    }
}
