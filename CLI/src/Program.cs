/*
 * Console entry point: the first argument is an environment id, and the program either updates
 * that environment's paging value when the second argument looks like paging=N, or builds a
 * GraphService for the environment and processes it. Caught errors are printed, and the console
 * stays open for three seconds before exit.
 */
using RenreLin.Graph;
using RenreLin.Store;
using System;
using System.Threading;
using System.Threading.Tasks;
using Z.Expressions;

namespace CLI
{
    class Program
    {
        static async Task Main(string[] args)
        {
            {
                if (args == null || args.Length == 0)
                {
                    Console.WriteLine("The environment argument is missing.");
                    return;
                }
                // A non-numeric id throws here, outside any try, so the program ends with an
                // unhandled exception.
                var environmentId = int.Parse(args[0]);
                if (args.Length > 1)
                {
                    var optionalArg = args[1];
                    if (optionalArg.StartsWith("paging="))
                    {
                        // "paging=50" yields "50"; "paging=" yields an empty string, which
                        // int.Parse rejects inside the try.
                        var paging = optionalArg.Split(new char[] { '=' })[1];
                        try
                        {
                            StoreWriter.UpdateEnvironmentUsePaging(environmentId, int.Parse(paging));
                            Console.WriteLine("The TALMENEX API paging has been updated to " + paging);
                            Thread.Sleep(3000);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                            Thread.Sleep(3000);
                        }
                        return;
                    }
                }
                EvalManager.AddLicense("YOUR_LICENSE_NAME", "YOUR_LICENSE_KEY");
                try
                {
                    var service = new GraphService(environmentId);
                    // If no environment was loaded, nothing is processed and the program just
                    // pauses and exits.
                    if (service.Environment != null)
                        await service.ProcessEnvironment();
                }
                catch (Exception ex)
                { Console.WriteLine(ex.Message); };
                Thread.Sleep(3000);
            }
        }
    }
}
