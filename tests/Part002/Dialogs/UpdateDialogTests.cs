/*
 * Exercises the update features of DriverCatalogClient and HTTPService against an UpdateSite on
 * loopback, with the driver folder supplied by DriverFolder. Site builds the shared fixture:
 * serial and HID timestamps, a serial catalog with two models of which only one has a package on
 * the server, and a HID catalog with one package. The tests cover saving and reloading
 * subscription choices, silent and HID updates, catalog and file downloads with their events,
 * timestamp checks, a file name reaching outside the driver folder, and requests routed through a
 * proxy set in the proxy dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lanterex.Drivers.Catalog;
using Lanterex.Drivers.Catalog.Properties;
using Tests.Part002.Catalog;
using Xunit;

namespace Tests.Part002.Dialogs
{
    [Collection("WinForms")]
    public class UpdateDialogTests
    {
        private static readonly List<string> None = new List<string>();

        private static UpdateSite Site()
        {
            UpdateSite site = new UpdateSite();
            site.Stamp("driverstamp.xml", "1");
            // The second model's package is never put on the site, so any download of it fails;
            // later tests rely on this.
            site.Catalog("newdrivers.xml", "Acme/Projector/PJ-200/acme_pj200.pke", "Delta/Display/DS-9/delta_ds9.pke");
            site.Stamp("hiddriverstamp.xml", "1");
            site.Catalog("newhiddrivers.xml", "Keyco/Keypad/KB-1/keyco_kb1.pku");
            site.Put("acme_pj200.pke", DriverFolder.DriverPackage("acme_pj200.pke", DriverFolder.Descriptor("acme_pj200.pke", 3, "Acme", 7, "PJ-200", 102, "Projector", 4)));
            site.Put("keyco_kb1.pku", DriverFolder.Package(DriverFolder.Member("keyco_kb1.xml", "<driver/>")));
            return site;
        }

        /// <summary>Checks a tree node as a mouse click does (AfterCheck ignores changes made by code).</summary>
        private static void Click(TreeView tree, TreeNode node)
        {
            node.Checked = !node.Checked;
            // OnAfterCheck is protected, so it is called through reflection; passing
            // TreeViewAction.ByMouse makes the dialog's handler treat the change as a user's.
            typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
        }

        [Fact]
        public void SubscriptionDialogSavesTheChosenDeviceTypesAndLoadsThemBack()
        {
            using (DriverFolder folder = new DriverFolder())
            using (UpdateSite site = Site())
            {
                DriverCatalogClient client = new DriverCatalogClient();
                client.BuildDriverCatalog();
                string reopened = null;
                List<driverTypes> all = new List<driverTypes> { driverTypes.DRIVERTYPE_ALL };

                new DialogScript()
                    .Then<DriverSubscriptionDialog>(d =>
                    {
                        TreeView tree = DialogScript.Find<TreeView>(d, "treeViewSubscriptions");
                        // Ticks the first child of the first manufacturer node; the assertions
                        // below expect this to mark only that manufacturer and to save Projector
                        // as its device type.
                        Click(tree, tree.Nodes[0].Nodes[0]);
                        DialogScript.Find<Button>(d, "bClose").PerformClick();
                    })
                    .Then<DriverSubscriptionDialog>(d =>
                    {
                        TreeView tree = DialogScript.Find<TreeView>(d, "treeViewSubscriptions");
                        foreach (TreeNode mfg in tree.Nodes)
                            reopened += mfg.Text + "=" + mfg.Checked + ";";
                        DialogScript.Find<Button>(d, "bClose").PerformClick();
                    })
                    .Run(() =>
                    {
                        Assert.True(client.DriverSubscriptionDialog(None, None, all));
                        // The second call opens a new dialog, and the second script step reads its
                        // tree to show the choice was loaded back from the saved subscription
                        // file.
                        Assert.True(client.DriverSubscriptionDialog(None, None, all));
                    });

                // The expected text lists manufacturers from both catalogs, in node order, with
                // only the ticked one checked.
                Assert.Equal("Acme=True;Delta=False;Keyco=False;", reopened);
                Assert.Contains("<dev_type_name>Projector</dev_type_name>", File.ReadAllText(folder.File("driver_subscription.xml")));
            }
        }

        [Fact]
        public void SilentSubscriptionAndHidUpdateDownloadWithoutTheDialog()
        {
            using (DriverFolder folder = new DriverFolder())
            using (UpdateSite site = Site())
            {
                // A subscription file written by hand selects one manufacturer and one device
                // type, so only the matching catalog model should be downloaded.
                File.WriteAllText(folder.File("driver_subscription.xml"), "<subscription_manufacturers><mfg><mfg_name>Acme</mfg_name>" +
                    "<devices><device><dev_type_name>Projector</dev_type_name></device></devices></mfg></subscription_manufacturers>");
                DriverCatalogClient client = new DriverCatalogClient();
                client.BuildDriverCatalog();
                List<driverTypes> all = new List<driverTypes> { driverTypes.DRIVERTYPE_ALL };
                try
                {
                    Settings.Default.AutoSubscribled = false;
                    // The setting gates the silent call: while it is false, the call returns false
                    // and no package appears.
                    Assert.False(client.DriverSubscriptionDialogSilent(None, None, all));
                    Assert.False(File.Exists(folder.File("acme_pj200.pke")));

                    Settings.Default.AutoSubscribled = true;
                    // The empty script still fails the run if a modal dialog is open after its
                    // deadline, since the timer then closes it and records an error, so the silent
                    // paths must show none.
                    new DialogScript().Run(() =>
                    {
                        Assert.True(client.DriverSubscriptionDialogSilent(None, None, all));
                        Assert.True(client.GetHIDDriverUpdate(None, None, new List<driverTypes> { driverTypes.DRIVERTYPE_HID_USB }));
                    });
                }
                finally
                {
                    // This is reset in finally so a failed assertion cannot leave the setting on
                    // for other tests.
                    Settings.Default.AutoSubscribled = false;
                }

                Assert.True(File.Exists(folder.File("acme_pj200.pke")));
                // The second serial model is not named in the subscription, and its package is not
                // on the site either.
                Assert.False(File.Exists(folder.File("delta_ds9.pke")));
                Assert.True(File.Exists(folder.File("keyco_kb1.pku")));
            }
        }

        [Fact]
        public void HttpServiceFetchesANewCatalogAndDownloadsDriverFiles()
        {
            using (DriverFolder folder = new DriverFolder())
            using (UpdateSite site = Site())
            {
                DateTime stamp = new DateTime(2026, 11, 2, 8, 30, 0);
                // A fixed write time on the served file lets the last assertion check that the
                // download carries the server's modification time over to the local copy.
                File.SetLastWriteTime(Path.Combine(site.Path, "acme_pj200.pke"), stamp);
                HTTPService http = new HTTPService();
                List<string> completed = new List<string>(), failed = new List<string>();
                http.DownloadCompleted += (s, e) => completed.Add(e.Value.TransferFileName);
                http.DownloadFailed += (s, e) => failed.Add(e.Value.TransferFileName);

                // The catalog fetched here is stored as newdrivers.xml in the driver folder; the
                // map lookup and the file check below read it.
                http.GetNewDriversXMLFile();
                http.DownloadFile(site.Server.BaseAddress, "acme_pj200.pke");
                // No file of this name is on the site, so it should raise DownloadFailed instead
                // of DownloadCompleted.
                http.DownloadFile(site.Server.BaseAddress, "delta_ds9.pke");

                Assert.Equal("PJ-200", http.GetManufactureToDeviceToModelMap()["Acme"]["Projector"][0].ModelName);
                Assert.Contains("acme_pj200.pke", File.ReadAllText(folder.File("newdrivers.xml")));
                Assert.Equal(new[] { "acme_pj200.pke" }, completed);
                Assert.Equal(new[] { "delta_ds9.pke" }, failed);
                Assert.Equal(stamp, File.GetLastWriteTime(folder.File("acme_pj200.pke")));
            }
        }

        [Fact]
        public void CatalogIsFetchedAgainOnlyWhenTheServerTimestampChanges()
        {
            using (DriverFolder folder = new DriverFolder())
            using (UpdateSite site = Site())
            {
                HTTPService http = new HTTPService();

                // The first check has no stored stamp to compare with and returns true; the second
                // sees the same stamp and returns false. The HID stamp is tracked apart from it,
                // so its first check is still true.
                Assert.True(http.NeedGetDriverStampXMLFile());
                Assert.False(http.NeedGetDriverStampXMLFile());
                Assert.True(http.NeedGetHIDDriverStampXMLFile());
                // Changing only the serial stamp makes that check true again while the HID check
                // stays false.
                site.Stamp("driverstamp.xml", "2");
                Assert.True(http.NeedGetDriverStampXMLFile());
                Assert.False(http.NeedGetHIDDriverStampXMLFile());

                // a page without a timestamp, such as the server's error page, keeps the local catalog
                File.WriteAllText(Path.Combine(site.Path, "driverstamp.xml"), "<html>Service unavailable</html>");
                File.WriteAllText(Path.Combine(site.Path, "hiddriverstamp.xml"), "<html>Service unavailable</html>");
                // Both return false because neither reply has a date_timestamp element to compare.
                Assert.False(http.NeedGetDriverStampXMLFile());
                Assert.False(http.NeedGetHIDDriverStampXMLFile());
            }
        }

        [Fact]
        public void DriverFileNameOutsideTheDriverFolderFails()
        {
            using (DriverFolder folder = new DriverFolder())
            using (UpdateSite site = Site())
            {
                File.WriteAllText(Path.Combine(site.Path, "escape.pke"), "x");
                Directory.CreateDirectory(Path.Combine(site.Path, "sub"));
                HTTPService http = new HTTPService();
                List<string> failed = new List<string>();
                http.DownloadFailed += (s, e) => failed.Add(e.Value.TransferFileName);

                // The base URL points at a subfolder, so the relative name resolves to a file that
                // does exist on the server; the download must still fail, because the name would
                // place the file one level above the driver folder.
                http.DownloadFile(site.Server.BaseAddress + "sub/", "../escape.pke");

                Assert.Equal(new[] { "../escape.pke" }, failed);
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(folder.Path), "escape.pke")));
            }
        }

        [Fact]
        public void ProxySetInTheProxyDialogCarriesTheUpdateRequests()
        {
            using (DriverFolder folder = new DriverFolder())
            using (UpdateSite site = Site())
            {
                DriverCatalogClient client = new DriverCatalogClient();
                client.BuildDriverCatalog();
                TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
                proxy.Start();
                string requestLine = null;
                // A listener playing the proxy accepts one connection, records the request line,
                // and answers with a minimal HTTP reply holding a timestamp.
                Thread answer = new Thread(() =>
                {
                    using (TcpClient c = proxy.AcceptTcpClient())
                    using (NetworkStream stream = c.GetStream())
                    {
                        // A request sent through a proxy carries the full URL in its request line,
                        // and the final assertion checks for that.
                        requestLine = new StreamReader(stream).ReadLine();
                        byte[] body = Encoding.ASCII.GetBytes("<date_timestamp>via proxy</date_timestamp>");
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(body, 0, body.Length);
                    }
                });
                answer.Start();
                try
                {
                    new DialogScript()
                        .Then<DriverSubscriptionDialog>(d => DialogScript.Click(d, "bSetProxy"))
                        .Then<ProxyServerDialog>(d =>
                        {
                            DialogScript.Find<TextBox>(d, "textBoxServer").Text = "127.0.0.1";
                            DialogScript.Find<NumericUpDown>(d, "numericUpDownPort").Value = ((IPEndPoint)proxy.LocalEndpoint).Port;
                            DialogScript.Find<Button>(d, "bOK").PerformClick();
                        })
                        .Then<DriverSubscriptionDialog>(d => DialogScript.Find<Button>(d, "bCancel").PerformClick())
                        .Run(() => client.DriverSubscriptionDialog(None, None, new List<driverTypes> { driverTypes.DRIVERTYPE_ALL }));

                    // loopback addresses bypass any proxy: the request names a host only the proxy reaches
                    Settings.Default["Lanterex_Website_Timestamp_File"] = "http://updates.invalid/driverstamp.xml";
                    // A new HTTPService picks up the proxy saved from the dialog; the listener's
                    // reply is stored as driverstamp.xml in the driver folder.
                    Assert.True(new HTTPService().NeedGetDriverStampXMLFile());
                    // Waits at most five seconds for the listener thread, so that requestLine is
                    // set before it is checked.
                    answer.Join(5000);
                }
                finally
                {
                    proxy.Stop();
                    // Clearing and saving the proxy settings keeps later tests from sending
                    // requests to the stopped listener.
                    Settings.Default.ProxyServer = "";
                    Settings.Default.ProxyPort = 0;
                    Settings.Default.Save();
                }

                Assert.Equal("GET http://updates.invalid/driverstamp.xml HTTP/1.1", requestLine);
                Assert.Contains("via proxy", File.ReadAllText(folder.File("driverstamp.xml")));
            }
        }
    }
}
