// Example host of the driver catalog: does the host program's part and no more.
//   DriverCatalogHost build <folder>                       build the catalog of the folder, print it
//   DriverCatalogHost export <folder> <driver> <destFolder> copy a driver out of the catalog
//   DriverCatalogHost watch <folder> <seconds>             build, then print the catalog's status events
//   DriverCatalogHost rebuild <folder>                     build, then rebuild it in total
//   DriverCatalogHost pdf <folder> <driver>                hand the driver's help PDF to the viewer
//   DriverCatalogHost import <folder>                      import drivers from disk or a device (dialogs)
//   DriverCatalogHost subscribe <folder>                   subscription dialog (download, proxy settings)
//   DriverCatalogHost subscribe-silent <folder>            download the subscribed drivers without the dialog
//   DriverCatalogHost hid-update <folder>                  download the HID drivers of the update server
//   DriverCatalogHost trace <folder>                       show the data trace window until it is closed
//   DriverCatalogHost language <folder> <culture>          set the dialogs' culture, then import
// The update URLs are the catalog library's Settings defaults (its Properties/Settings.settings:
// the update server stand-in on 127.0.0.1:8765); DriverCatalogHost.exe.config holds none.
// The folder reaches the catalog through the registry value it reads
// (HKLM\Software\Lanterex\Common DriverPath2; Mono keeps it under MONO_REGISTRY_PATH).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading;
using Lanterex.Drivers.Catalog;
using Lanterex.Drivers.Catalog.Data_Objects;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DriverCatalogHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: DriverCatalogHost build|export|watch|rebuild|pdf|import|subscribe|subscribe-silent|hid-update|trace|language <folder> [...]");
                return 1;
            }

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Lanterex\Common"))
                key.SetValue("DriverPath2", args[1]);

            DriverCatalogClient client = new DriverCatalogClient();
            client.EventReceived += e => Console.WriteLine("event: " + e.status + " " + e.Message);
            client.BuildDriverCatalog();

            switch (args[0])
            {
                case "build":
                    Print(client);
                    break;
                case "export":
                    Console.WriteLine("export " + args[2] + ": " + client.CopyDriverToFile(args[2], args[3]));
                    break;
                case "watch":
                    Print(client);
                    Thread.Sleep(int.Parse(args[2]) * 1000);
                    Print(client);
                    break;
                case "rebuild":
                    client.TotalRebuildCatalog();
                    Print(client);
                    break;
                case "pdf":
                    Console.WriteLine("pdf " + args[2] + ": " + client.ViewPDFHelpFile(args[2]));
                    break;
                case "import":
                    // The catalog takes the imported files in through its folder watcher and timer
                    // and says REFRESH when it has; print then, or after 10 s (an import that adds
                    // nothing says nothing).
                    ManualResetEvent refreshed = new ManualResetEvent(false);
                    client.EventReceived += e => { if (e.status == DriverCatalogStatus.REFRESH) refreshed.Set(); };
                    client.ImportDrivers();
                    refreshed.WaitOne(10000);
                    Print(client);
                    break;
                case "subscribe":
                    Console.WriteLine("subscribe: " + client.DriverSubscriptionDialog(new List<string>(), new List<string>(),
                        new List<driverTypes> { driverTypes.DRIVERTYPE_ALL }));
                    break;
                case "subscribe-silent":
                    Console.WriteLine("subscribe-silent: " + client.DriverSubscriptionDialogSilent(new List<string>(), new List<string>(),
                        new List<driverTypes> { driverTypes.DRIVERTYPE_ALL }));
                    break;
                case "hid-update":
                    Console.WriteLine("hid-update: " + client.GetHIDDriverUpdate(new List<string>(), new List<string>(),
                        new List<driverTypes> { driverTypes.DRIVERTYPE_HID_USB, driverTypes.DRIVERTYPE_HID_SERIAL }));
                    break;
                case "trace":
                    client.ShowDataTracerDialog();
                    while (Application.OpenForms.Count > 0)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    break;
                case "language":
                    client.SetCultureLanguage(new CultureInfo(args[2]));
                    client.ImportDrivers();
                    break;
                default:
                    Console.WriteLine("unknown command " + args[0]);
                    return 1;
            }
            Environment.Exit(0);
            return 0;
        }

        private static void Print(DriverCatalogClient client)
        {
            Console.WriteLine("catalog " + client.GetDriverCatalogVersion().Version + " in " + client.SearchDirectory
                + ": " + client.DriverCount + " drivers, " + client.AllModelCount + " models");
            driverTypes[] all = { driverTypes.DRIVERTYPE_ALL };
            foreach (Manufacturer m in client.GetManufacturers(all, new int[0]))
                Console.WriteLine("manufacturer " + m.ManufacturerID + " " + m.ManufacturerName);
            foreach (DeviceType d in client.GetDeviceTypes(all, new int[0]))
                Console.WriteLine("device type " + d.DeviceTypeID + " " + d.DeviceTypeName);
            Collection<Model> models = client.GetModels(all, new int[0], new int[0], false);
            foreach (Model m in models)
                Console.WriteLine("model " + m.ModelId + " " + m.ManufacturerName + " " + m.ModelName + " v" + m.Version
                    + " (" + m.DriverTypeName + ") " + m.DriverFileName + " location " + client.GetDriverLocation(m.DriverFileName));
        }
    }
}
