/*
 * Runs the shell in two ways. The first test copies the test binaries into a new temp app folder,
 * writes a config that points at a two-book library, starts Talbenor.Shell.exe under mono as a
 * separate process, and waits for an index to appear. The second test builds MenuShellForm inside
 * a CompositeUI WorkItem, drives its private bar items through reflection, and counts the broker
 * events that a Heard object in the same WorkItem receives. It changes the shared
 * Preferences.Default and puts the old values back in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.Domain.Files;
using Talbenor.Resources;
using Talbenor.Shell;
using Xunit;

namespace Talbenor.Tests
{
    // The shell: the program started as a user starts it, and the main window's View choices and closing.
    [Collection("AppSettings")]
    public class ShellTests
    {
        [Fact]
        public void StartLoadsTheModulesAndIndexesALibraryThatHasNoIndex()
        {
            string root = Path.Combine(Path.GetTempPath(), "TalbenorShellTests-" + Guid.NewGuid().ToString("N"));
            string app = Path.Combine(root, "app"), library = Path.Combine(root, "library");
            Directory.CreateDirectory(app);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Only .dll, .exe and .xml files are copied, so the shell runs with the same
            // assemblies this test was built against.
            foreach (string file in Directory.GetFiles(bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".xml")))
                File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
            // The file is named after the exe so the runtime reads it as the shell's app config,
            // with the library root set to the temp library.
            File.WriteAllText(Path.Combine(app, "Talbenor.Shell.exe.config"),
                "<configuration><appSettings><add key=\"BaseInstallFolder\" value=\"" + library + "\" />" +
                "<add key=\"AllowInternetUse\" value=\"false\" /><add key=\"LengthOfSearchResultInTree\" value=\"150\" /></appSettings></configuration>");
            // The library is laid out as DATA/language/category/author/book.txt, and the test
            // expects the index under INDEX/English, beside DATA.
            string author = Path.Combine(library, "DATA", "English", "Bahai", "First Author");
            Directory.CreateDirectory(author);
            File.WriteAllText(Path.Combine(author, "Book_of_Light.txt"), "The light of the morning.\r\n\r\nThe river runs to the sea.");
            File.WriteAllText(Path.Combine(author, "Hidden_Words.txt"), "A word of truth.");

            // Standard error can only be redirected when UseShellExecute is false. MONO_IOMAP=all
            // lets Mono resolve paths that differ in case or use backslashes.
            ProcessStartInfo start = new ProcessStartInfo("mono", "Talbenor.Shell.exe") { WorkingDirectory = app, UseShellExecute = false, RedirectStandardError = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process shell = Process.Start(start))
            {
                string errors = "";
                // Lines are joined with no separator. The null Data sent at end of stream adds
                // nothing, because "" + null is "".
                shell.ErrorDataReceived += (s, e) => errors += e.Data;
                shell.BeginErrorReadLine();
                string index = Path.Combine(library, "INDEX", "English");
                // Polls every 500 ms, at most 120 times (60 seconds), and stops as soon as
                // INDEX/English exists and holds at least one file.
                for (int i = 0; i < 120 && !(Directory.Exists(index) && Directory.GetFiles(index).Length > 0); i++)
                    Thread.Sleep(500);
                // Gives the shell one more second, so a crash just after indexing shows up as
                // HasExited.
                Thread.Sleep(1000);
                // Taken before Kill, so the assertion reports whether the shell stayed up on its
                // own.
                bool running = !shell.HasExited;
                if (running) shell.Kill();
                // The parameterless WaitForExit also waits for the redirected stderr to reach its
                // end, so errors is complete before the asserts read it.
                shell.WaitForExit();
                Assert.True(running, errors);
                // If INDEX/English was never created, GetFiles throws DirectoryNotFoundException
                // instead of failing this assertion.
                Assert.True(Directory.GetFiles(index).Length > 0, "no index was built: " + errors);
                Assert.DoesNotContain("Exception", errors);
            }
            Directory.Delete(root, true);
        }

        [Fact]
        public void ViewChoicesAreKeptAndAnnouncedAndClosingEmptiesTheTempFolder()
        {
            Preferences p = Preferences.Default;
            // Preferences.Default is shared, so these three values are saved here and restored in
            // finally.
            string[] saved = { p.SearchResultStructure, p.UIFontSizePt, p.UIColorBackground };
            string temp = Path.Combine(FolderHelper.OkToDeleteFolder, "left-over.htm");
            WorkItem root = new WorkItem();
            // Set before the form is built, so the check below shows the form turning "#FF8000"
            // into the color 255,128,0.
            p.UIColorBackground = "#FF8000";
            try
            {
                UIThread.Run(() =>
                {
                    // Added to the same WorkItem as the form, so the EventBroker wires Heard's
                    // subscriptions to the topics the form publishes.
                    Heard heard = root.Items.AddNew<Heard>();
                    MenuShellForm form = root.Items.AddNew<MenuShellForm>();
                    form.Show();
                    // Lets pending window messages be handled before the controls are inspected.
                    Application.DoEvents();
                    // Looks only at MenuStrips one level below the form's own controls, and only
                    // at their top-level items.
                    List<string> menus = form.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<MenuStrip>())
                        .SelectMany(m => m.Items.Cast<ToolStripItem>()).Select(i => i.Text).ToList();
                    Assert.Equal(new[] { "&File", "&Tools", "&View", "&Help" }, menus);
                    Assert.Equal(System.Drawing.Color.FromArgb(255, 128, 0).ToArgb(), ((System.Drawing.Color)Item<BarEditItem>(form, "cboColorBackground").EditValue).ToArgb());

                    Item<BarCheckItem>(form, "chkViewSearchBooksOnly").PerformClick();
                    Assert.Equal("BooksOnly", p.SearchResultStructure);
                    Assert.True(Item<BarCheckItem>(form, "chkViewSearchBooksOnly").Checked);
                    Assert.False(Item<BarCheckItem>(form, "chkViewSearchFullTree").Checked);
                    Assert.Equal(1, heard.FormatChanged);

                    // Setting EditValue directly runs the editors' change handling. The color
                    // 0,128,255 is expected back as hex RGB with no alpha: 00, 80, FF gives
                    // "#0080FF".
                    Item<BarEditItem>(form, "txtFontSize").EditValue = "14";
                    Item<BarEditItem>(form, "cboColorBackground").EditValue = System.Drawing.Color.FromArgb(0, 128, 255);
                    Assert.Equal("14", p.UIFontSizePt);
                    Assert.Equal("#0080FF", p.UIColorBackground);
                    // At least two, since each of the two changes above is expected to force a CSS
                    // refresh.
                    Assert.True(heard.CssRefreshed >= 2);

                    Directory.CreateDirectory(FolderHelper.OkToDeleteFolder);
                    File.WriteAllText(temp, "x");
                    // Closing is expected to publish ApplicationShuttingDown and to empty
                    // OkToDeleteFolder, which holds the file written just above.
                    form.Close();
                    Assert.True(heard.ShuttingDown > 0);
                    Assert.False(File.Exists(temp));
                });
            }
            finally
            {
                p.SearchResultStructure = saved[0];
                p.UIFontSizePt = saved[1];
                p.UIColorBackground = saved[2];
                // Removes every item from the WorkItem on the UI thread, which detaches both the
                // form and Heard.
                UIThread.Run(() => { foreach (object o in root.Items.FindByType<object>()) root.Items.Remove(o); });
            }
        }

        /// <summary>
        /// Reads a private instance field of MenuShellForm by name. A wrong name makes GetField
        /// return null, so GetValue throws NullReferenceException; a wrong type throws
        /// InvalidCastException.
        /// </summary>
        private static T Item<T>(MenuShellForm form, string name)
        {
            return (T)typeof(MenuShellForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Counts how many times each event topic reaches it. Each count starts at zero and goes up
        /// by one per call.
        /// </summary>
        public class Heard
        {
            public int FormatChanged, CssRefreshed, ShuttingDown;

            [EventSubscription("event://SystemEvents.SearchFormatChanged")]
            public void OnFormat(object sender, EventArgs e) { FormatChanged++; }

            [EventSubscription("event://ForceCSSRefresh")]
            public void OnCss(object sender, EventArgs e) { CssRefreshed++; }

            [EventSubscription("event://SystemEvents.ApplicationShuttingDown")]
            public void OnShutDown(object sender, EventArgs e) { ShuttingDown++; }
        }
    }
}
