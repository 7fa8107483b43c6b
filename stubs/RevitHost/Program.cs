/*
 * Stand-in for Revit itself: a console program that does Revit's part for the add-in and no more.
 *   RevitHost.exe --model <file.json> [--select <id,id>] [--run <command class>]
 * It opens the model file, loads the add-in assembly, creates its IExternalApplication and calls
 * OnStartup, prints the ribbon that it built, then, for --run, creates the named command class as
 * a button press would, calls Execute with the document and selection, prints the Result and the
 * message (Failed and the exception's message when one escapes the command), runs what waits for
 * Revit to go idle, and prints the document's elements after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        private const string StartupClass = "Mitero.RevitXT.WPF.Startup";

        [STAThread]
        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (var i = 0; i + 1 < args.Length; i += 2) options[args[i]] = args[i + 1];
            if (!options.ContainsKey("--model"))
            {
                Console.Error.WriteLine("usage: RevitHost.exe --model <file.json> [--select <id,id>] [--run <command class>]");
                return 2;
            }

            var app = new Autodesk.Revit.ApplicationServices.Application();
            var doc = ModelFile.Open(app, options["--model"]);
            app.Documents.Insert(doc);
            var uiapp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
            string select;
            if (options.TryGetValue("--select", out select))
                uiapp.ActiveUIDocument.Selection.SetElementIds(select.Split(',').Select(s => new ElementId(long.Parse(s))).ToList());

            var addIn = Assembly.Load("Mitero.RevitXT");
            var controlled = new UIControlledApplication(app);
            var startup = (IExternalApplication)Activator.CreateInstance(addIn.GetType(StartupClass, true));
            Console.WriteLine("OnStartup: " + startup.OnStartup(controlled));
            PrintRibbon(controlled);

            string run;
            var rc = 0;
            if (options.TryGetValue("--run", out run))
            {
                var command = (IExternalCommand)Activator.CreateInstance(addIn.GetType(run, true), true);
                var message = string.Empty;
                Result result;
                // As Revit does, an exception that escapes the command fails it and the session goes on.
                try { result = command.Execute(new ExternalCommandData(uiapp), ref message, new ElementSet()); }
                catch (Exception e) { result = Result.Failed; message = e.GetType().Name + ": " + e.Message; }
                Console.WriteLine("Result: " + result);
                Console.WriteLine("Message: " + message);
                uiapp.RaiseIdling();
                rc = result == Result.Failed ? 1 : 0;
            }

            Console.WriteLine("Document \"" + doc.Title + "\":");
            Console.WriteLine(ModelFile.Describe(doc));
            startup.OnShutdown(controlled);
            return rc;
        }

        private static void PrintRibbon(UIControlledApplication controlled)
        {
            foreach (var tab in controlled.Tabs)
            {
                Console.WriteLine("Tab: " + tab.Key);
                foreach (var panel in tab.Value)
                {
                    Console.WriteLine("  Panel: " + panel.Name);
                    foreach (var item in panel.GetItems())
                    {
                        var button = item as PushButton;
                        Console.WriteLine("    " + item.Name + (button == null ? "" : " -> " + button.ClassName));
                    }
                }
            }
        }
    }
}
