/*
 * Checks two client features. The data trace window must show a logged line, save its rows to a
 * new trace file in the common application data folder, and keep appending later lines to that
 * same file. SetCultureLanguage must store the culture in the settings and ignore a null culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Lanterex.Drivers.Catalog;
using Lanterex.Drivers.Catalog.Properties;
using Tests.Part002.Catalog;
using Xunit;

namespace Tests.Part002.Dialogs
{
    [Collection("WinForms")]
    public class TraceAndLanguageTests
    {
        [Fact]
        public void TraceWindowShowsTraceLinesAndSavesThemToTheTraceFile()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                DriverCatalogClient client = new DriverCatalogClient();
                client.BuildDriverCatalog();
                client.ShowDataTracerDialog();
                DataTracerForm form = null;
                // The window is taken from Application.OpenForms; if none is open, form stays null
                // and the Find call below throws.
                foreach (Form open in Application.OpenForms)
                    if (open is DataTracerForm)
                        form = (DataTracerForm)open;
                ListView rows = DialogScript.Find<ListView>(form, "m_listViewData");
                form.ShowTraceData("trace line one", "TraceTest", LogLevel.Error);
                // The row may not appear at once, so messages are pumped for up to five seconds;
                // the loop ends either way, and the assertion below decides.
                for (DateTime end = DateTime.Now.AddSeconds(5); !Shows(rows, "ERROR: trace line one") && DateTime.Now < end; )
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // The newest file is taken before and after Save, so the saved file can be told
                // apart from trace files left by earlier runs.
                string before = Latest();

                DialogScript.Find<Button>(form, "btnSave").PerformClick();
                string saved = Latest();
                form.WriteLine("written after save");
                form.Close();

                Assert.True(Shows(rows, "ERROR: trace line one"));
                Assert.NotEqual(before, saved);
                string text = File.ReadAllText(saved);
                File.Delete(saved);
                Assert.Contains("ERROR: trace line one", text);
                // EndsWith shows that the line written after saving went to the same file and ends
                // with a newline.
                Assert.EndsWith("written after save" + Environment.NewLine, text);
            }
        }

        private static bool Shows(ListView rows, string text)
        {
            foreach (ListViewItem row in rows.Items)
                if (row.SubItems.Count > 1 && row.SubItems[1].Text == text)
                    return true;
            return false;
        }

        /// <summary>
        /// Returns the most recently written matching file, or null when there is none; sorting
        /// ascending by write time puts it last.
        /// </summary>
        private static string Latest()
        {
            string[] files = Directory.GetFiles(Application.CommonAppDataPath, "TorteRa_DataTrace_*.txt");
            Array.Sort(files, (a, b) => File.GetLastWriteTime(a).CompareTo(File.GetLastWriteTime(b)));
            return files.Length > 0 ? files[files.Length - 1] : null;
        }

        [Fact]
        public void CultureSetForTheDialogsIsSavedAndANullOneIgnored()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                DriverCatalogClient client = new DriverCatalogClient();
                try
                {
                    client.SetCultureLanguage(new CultureInfo("fr-FR"));
                    // The null call must leave fr-FR in place; Reload rereads the stored settings,
                    // so the assertion checks what was saved and not only the value in memory.
                    client.SetCultureLanguage(null);
                    Settings.Default.Reload();
                    Assert.Equal("fr-FR", Settings.Default.CurrentCultureInfo.Name);
                }
                finally
                {
                    client.SetCultureLanguage(new CultureInfo("en-US"));
                }
            }
        }
    }
}
