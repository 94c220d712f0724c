using System;
using System.IO;
using System.Reflection;
using Jaltevio.HelpUtilities.Checkers;
using Jaltevio.HelpUtilities.Invokers;

namespace Jaltevio.HelpUtilities
{
    static class Program
    {
        /// <summary>
        /// Checks which members of a product assembly have their example in an examples
        /// assembly, then runs those examples: Jaltevio.HelpUtilities.exe PRODUCT.dll EXAMPLES.dll
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Jaltevio.HelpUtilities.exe PRODUCT.dll EXAMPLES.dll");
                // Exit code 2 marks wrong usage; a finished run returns 0 whatever the count of
                // members without an example.
                return 2;
            }
            string product = Path.GetFullPath(args[0]);
            string examples = Path.GetFullPath(args[1]);

            // Attached before Verify, so events raised while it runs reach the console.
            Events.Log += (item, state, detail) => Console.WriteLine("{0}: {1} ({2})", state, item, detail);
            ExamplePresenceChecker checker = new ExamplePresenceChecker();
            checker.Verify(Assembly.LoadFrom(examples), Assembly.LoadFrom(product), @"^Jaltevio\.", "Jaltevio", "Examples",
                "EN", Path.GetFileNameWithoutExtension(product), true, null, null, true);

            MethodInvoker invoker = new MethodInvoker(examples);
            invoker.EndInvoke += Console.WriteLine;
            // Starts from the root of the tree that Verify filled, so it must come after Verify.
            invoker.Invoke(checker.TreeView.Nodes[0]);

            Status status = checker.CompletedStatus;
            Console.WriteLine("{0} members, {1} with an example", status.Total, status.Full);
            return 0;
        }
    }
}
