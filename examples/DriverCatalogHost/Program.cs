// Example host of the driver catalog: does the host program's part and no more.
//   DriverCatalogHost build <folder>                       build the catalog of the folder, print it
//   DriverCatalogHost export <folder> <driver> <destFolder> copy a driver out of the catalog
//   DriverCatalogHost watch <folder> <seconds>             build, then print the catalog's status events
//   DriverCatalogHost rebuild <folder>                     build, then rebuild it in total
//   DriverCatalogHost pdf <folder> <driver>                hand the driver's help PDF to the viewer
// The folder reaches the catalog through the registry value it reads
// (HKLM\Software\Lanterex\Common DriverPath2; Mono keeps it under MONO_REGISTRY_PATH).
using System;
using System.Collections.ObjectModel;
using System.Threading;
using Lanterex.Drivers.Catalog;
using Lanterex.Drivers.Catalog.Data_Objects;
using Microsoft.Win32;

namespace DriverCatalogHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: DriverCatalogHost build|export|watch|rebuild|pdf <folder> [...]");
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
