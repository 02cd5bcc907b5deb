/*
 * Drives FormMain end to end through xUnit facts. A WinForms timer checks every 50 ms for newly
 * visible forms other than the main one, records each as "TypeName: Text" in seen and answers it
 * from the answer table, which is keyed by type name. The timer only ticks while a message loop
 * runs, so Pump and WaitFor call Application.DoEvents in a loop; dialogs that the form shows
 * modally are answered from inside their own loop. Private fields are read by reflection through
 * Get. Shell runs the panel script with paths under the per-test tmp prefix, and Dispose stops the
 * timer, releases the modem, stops the script and deletes every file with that prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MC16.Tests
{
    /// <summary>
    /// FormMain as the program joins it: its menus, buttons and fields, with dialogs answered as
    /// a user would, and the panel stand-in on a line pair of the test's own.
    /// Needs a display and LD_PRELOAD=stubs/bin/modemlines.so.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// Five parent steps up from the test binaries' folder; Shell looks for stubs/panel.sh
        /// under this root.
        /// </summary>
        static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        readonly string tmp = "/tmp/mc16-t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Each answered form appears here once, in the order it showed up. Tests check the last
        /// entry, the only entry, or the type names before the colon.
        /// </summary>
        readonly List<string> seen = new List<string>();
        /// <summary>
        /// Keyed by the form's runtime type name. A visible form with no entry makes the indexer in
        /// the Tick handler throw, so a test sets or replaces an entry before the action that opens
        /// that dialog.
        /// </summary>
        readonly Dictionary<string, Action<Form>> answer = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// A WinForms timer runs its Tick on the UI thread. It also ticks inside a modal dialog's
        /// own loop or during DoEvents, which is how blocking dialogs get answered.
        /// </summary>
        readonly System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer();
        /// <summary>
        /// Keeps a form that stays open across several ticks from being answered twice.
        /// </summary>
        readonly HashSet<Form> handled = new HashSet<Form>();
        bool panelStarted;
        /// <summary>
        /// Null until Start runs; Dispose checks this before touching the form.
        /// </summary>
        FormMain form;
        /// <summary>
        /// The path typed into every file dialog; when it is null, the dialog answer presses Cancel
        /// instead.
        /// </summary>
        string file;

        public FormMainTests()
        {
            // Relative paths such as "mc16.dflt", read by Client and by the New test, then resolve
            // to the test output folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            answer["AboutBox1"] = f => Click(f, "OK");
            answer["DialogForm"] = f =>
            {
                // Picks the first control whose exact type is ComboBox, so subclasses are skipped.
                // It must also not contain "*.", which leaves out the file-type filter box.
                Controls(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*.")).Text = file;
                Click(f, file == null ? "Cancel" : "Open");
            };
            answer["MessageBoxForm"] = f => Click(f, "OK");
            answer["ConnectBox"] = f => Connect(f, tmp + "-port", "5551234", null);
            driver.Interval = 50;
            driver.Tick += delegate
            {
                // The open forms are copied to a list first, because answering a dialog can close
                // it and change OpenForms while the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A form is only taken once it is visible, so its controls exist before its
                    // answer looks for them.
                    if (f == form || handled.Contains(f) || !f.Visible) continue;
                    handled.Add(f);
                    seen.Add(f.GetType().Name + ": " + f.Text);
                    answer[f.GetType().Name](f);
                }
            };
            driver.Start();
        }

        public void Dispose()
        {
            // Stopped first, so that no tick answers anything while teardown runs.
            driver.Stop();
            if (form != null)
            {
                // The modem held in the form's private field is shut down before the form itself
                // is disposed.
                Get<Utilities.Modem.ModemControl>("themodem").DeInitialise();
                form.Dispose();
            }
            if (panelStarted) Shell("stop");
            // Removes the .mc16, .log and line files, plus any other file the test created with
            // the tmp prefix.
            foreach (string f in Directory.GetFiles("/tmp", Path.GetFileName(tmp) + "*")) File.Delete(f);
        }

        #region Helpers

        /// <summary>
        /// Depth-first walk, each parent before its children. Tests that pick check boxes by
        /// position rely on this order.
        /// </summary>
        static IEnumerable<Control> Controls(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control x in Controls(k)) yield return x;
            }
        }

        /// <summary>
        /// First throws if no button's text matches exactly, so a renamed button fails the test at
        /// once.
        /// </summary>
        static void Click(Form f, string text)
        {
            Controls(f).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        static void Connect(Form box, string port, string phone, string password)
        {
            // The test's line is not among the listed ports: its name is typed into the box.
            box.Controls.Find("comboBoxModemPort", true)[0].Text = port;
            ((MaskedTextBox)box.Controls.Find("maskedTextBoxConnectPhoneNumber", true)[0]).Text = phone;
            // With no password given, the box's password field is left as it is.
            if (password != null) ((MaskedTextBox)box.Controls.Find("maskedTextBoxConnectPassword", true)[0]).Text = password;
            Click(box, "Connect");
        }

        /// <summary>
        /// Reflection on a private instance field of FormMain. A wrong name makes GetField return
        /// null and the GetValue call throw; a wrong T makes the cast throw.
        /// </summary>
        T Get<T>(string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// The panel model held by the form's packet processor; tests compare its panel_image and
        /// reference_image byte by byte.
        /// </summary>
        interface_Z16.interface_Z16_v00 Panel
        {
            get { return Get<Utilities.Packet.PacketProcessor>("thepacket").localPanel; }
        }

        /// <summary>
        /// Also added to every WaitFor failure message, to show where the program stood.
        /// </summary>
        string Status
        {
            get { return Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text; }
        }

        /// <summary>
        /// Walks the menu strip by item text with ampersands removed. For example, ("Panel",
        /// "Output Control", "Output 4 On") goes down two drop-downs and clicks only the last item.
        /// </summary>
        void Menu(params string[] path)
        {
            ToolStripItemCollection items = form.Controls.OfType<MenuStrip>().First().Items;
            ToolStripItem item = null;
            foreach (string text in path)
            {
                item = items.Cast<ToolStripItem>().First(i => i.Text.Replace("&", "") == text);
                // Only a ToolStripMenuItem has a drop-down, so the search descends only through
                // those.
                if (item is ToolStripMenuItem) items = ((ToolStripMenuItem)item).DropDownItems;
            }
            item.PerformClick();
        }

        /// <summary>
        /// Calls a protected Control method such as OnLeave. Setting Text in code moves no focus,
        /// so the leave handlers that commit a field to the image would otherwise never run.
        /// </summary>
        void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// The 200 ms pump lets the tab-change handlers fill the page before the test reads or
        /// edits it.
        /// </summary>
        void ShowTab(string text)
        {
            TabControl tabs = Get<TabControl>("MainTabControl");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == text);
            Pump(200);
        }

        /// <summary>
        /// Selecting the item in code only takes effect in the detail fields after the resulting
        /// messages are handled, hence the pump.
        /// </summary>
        void Pick(string list, int index)
        {
            Get<ListView>(list).Items[index].Selected = true;
            Pump(100);
        }

        /// <summary>
        /// Runs the message loop for a fixed time, which lets the driver tick about ms/50 times.
        /// </summary>
        static void Pump(int ms)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (w.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Polls for up to 20 s. The final Assert evaluates the condition once more, so a condition
        /// that becomes true right at the deadline still passes.
        /// </summary>
        void WaitFor(Func<bool> done, string what)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (!done() && w.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), what + " (status: " + Status + ")");
        }

        string Log
        {
            get { return File.Exists(tmp + ".log") ? File.ReadAllText(tmp + ".log") : ""; }
        }

        void Shell(string args)
        {
            // The environment variables hand the script the port link, its own line end and the
            // log path, all under the tmp prefix.
            ProcessStartInfo p = new ProcessStartInfo("bash", Repo + "/stubs/panel.sh " + args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            p.EnvironmentVariables["MC16_PORT"] = tmp + "-port";
            p.EnvironmentVariables["MC16_LINE"] = tmp + "-line";
            p.EnvironmentVariables["MC16_LOG"] = tmp + ".log";
            Process sh = Process.Start(p);
            // Stdout is read to its end before WaitForExit, so a full output pipe cannot hold the
            // script up.
            sh.StandardOutput.ReadToEnd();
            sh.WaitForExit();
        }

        /// <summary>
        /// A client file from the template: PIN 4321, area A exit delay 3, phone 1 5551234, zone 3
        /// "Back door", user 2 "Anna"; area B armed, zone 5 open and bypassed, output 2 on, mains
        /// fault; a zone 3 alarm and an opening by user 2 in the log.
        /// </summary>
        string Client()
        {
            // The image starts as zeros with only the listed bytes set, so every setting not named
            // in the summary is zero in the file.
            byte[] image = new byte[2412];
            image[384] = image[385] = image[386] = 0x0A;
            image[362] = 0x43; image[363] = 0x21;
            image[406] = 3;
            new byte[] { 0x55, 0x51, 0x23, 0x40 }.CopyTo(image, 85);
            new byte[] { 0, 0x10, 0, 0, 0x01, 1, 0, 0x10, 0, 0, 0, 0x10, 0, 0x02 }.CopyTo(image, 746);
            new byte[] { 0, 1, 3, 1, 0x4E, 0x20, 0x26, 0x74 }.CopyTo(image, 778);
            new byte[] { 0, 26, 2, 1, 0x52, 0x08, 0x26, 0x74 }.CopyTo(image, 794);
            // The template is read from the current directory set in the constructor.
            string s = File.ReadAllText("mc16.dflt");
            // The pattern replaces whatever hex follows the opening tag, whatever its length.
            // BitConverter gives "0A-21-…", and stripping the dashes leaves upper-case hex in the
            // same form as the template.
            s = Regex.Replace(s, "<Panel_Image>[0-9A-F]*", "<Panel_Image>" + BitConverter.ToString(image).Replace("-", ""));
            // These are exact-text replacements of empty elements in the template; if the
            // template's text differs, they change nothing and the assertions on names fail.
            s = s.Replace("<Client_Name></Client_Name>", "<Client_Name>Smith Farm</Client_Name>").Replace("<Panel_Phone></Panel_Phone>", "<Panel_Phone>5551234</Panel_Phone>");
            s = s.Replace("<Zone_3>Zone 3</Zone_3>", "<Zone_3>Back door</Zone_3>").Replace("<User_2>User 2</User_2>", "<User_2>Anna</User_2>");
            File.WriteAllText(tmp + ".mc16", s);
            return tmp + ".mc16";
        }

        /// <summary>
        /// Starts the program as its users do: About at start, then the Open dialog with the file.
        /// </summary>
        void Start(string name)
        {
            // Set before Show, so the Open dialog that comes after the About box at start-up
            // receives this path.
            file = name;
            form = new FormMain();
            form.Show();
            // The tab control only becomes visible once a client file has loaded; the short-file
            // check in the first test shows it hidden again after a failed load.
            WaitFor(() => Get<TabControl>("MainTabControl").Visible, "client file open");
        }

        /// <summary>
        /// The panel stand-in with the client file, then Connect, until the download is complete.
        /// </summary>
        void Connected()
        {
            Shell("start " + Client());
            panelStarted = true;
            Start(tmp + ".mc16");
            // The click opens ConnectBox, which the default answer fills in with the test's port
            // and number.
            Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
            // "Events history loaded" is the status set when the event history has finished
            // arriving, which is the end of the download.
            WaitFor(() => Status == "Events history loaded", "download complete");
        }

        #endregion

        [Fact]
        public void StartShowsAboutThenOpensTheClientFileWithEditsOff()
        {
            Start(Client());
            // Only the names before the colon are compared, so the dialogs' titles do not matter
            // here.
            Assert.Equal(new[] { "AboutBox1", "DialogForm" }, seen.Select(s => s.Split(':')[0]));
            Assert.Equal("Smith Farm", Get<TextBox>("textBoxClientName").Text);
            Assert.Equal("5551234", Get<MaskedTextBox>("maskedTextBoxPhoneNumber1").Text);
            // List rows are zero-based: Items[2] is zone 3 and, two lines down, Items[1] is user
            // 2.
            Assert.Equal("Back door", Get<ListView>("listViewZoneList").Items[2].SubItems[1].Text);
            Assert.Equal("Anna", Get<ListView>("listViewUserList").Items[1].SubItems[1].Text);
            ComboBox exitDelay = Get<ComboBox>("comboBoxPartitionAExitDelay");
            Assert.Equal(3, exitDelay.SelectedIndex);
            // Before any connection the field is shown but disabled; ConnectDownloads… checks that
            // the same box is enabled after Connect.
            Assert.False(exitDelay.Enabled);

            // a file cut short is reported, its tabs hidden and the file let go
            file = tmp + "-short.mc16";
            // Keeps only the first 100 hex digits (50 bytes) of the image, so the file loads as
            // too short.
            File.WriteAllText(file, Regex.Replace(File.ReadAllText(tmp + ".mc16"), "(<Panel_Image>[0-9A-F]{100})[0-9A-F]*", "$1"));
            Menu("File", "Open");
            // The error box has an empty caption, so its record is just the type name, a colon and
            // a space.
            Assert.Equal("MessageBoxForm: ", seen.Last());
            Assert.False(Get<TabControl>("MainTabControl").Visible);
            // FileShare.None throws an IOException if the form still holds the file open, so
            // getting here shows the file was closed.
            new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void HelpAboutShowsTheAboutBox()
        {
            Start(Client());
            // Clears the start-up About and Open entries, so Single sees only the box the menu
            // opens.
            seen.Clear();
            Menu("Help", "About");
            Assert.Equal("AboutBox1: About MC16", seen.Single());
        }

        [Fact]
        public void NewCopiesTheTemplateAndAsksBeforeOverwriting()
        {
            Start(Client());
            file = tmp + "-new.mc16";
            Menu("File", "New");
            // The dialog answer supplies the new path, and the file there must match the template
            // exactly.
            Assert.Equal(File.ReadAllText("mc16.dflt"), File.ReadAllText(file));
            File.WriteAllText(file, "kept");
            // From here on, the overwrite prompt is answered with Cancel.
            answer["MessageBoxForm"] = f => Click(f, "Cancel");
            Menu("File", "New");
            Assert.Equal("kept", File.ReadAllText(file));
            Assert.StartsWith("MessageBoxForm: File Exists", seen.Last());
        }

        [Fact]
        public void SavedFileOpensBackToTheSameScreensWithTheNewZoneName()
        {
            Start(Client());
            ShowTab("Zones");
            // Index 4 is zone 5, a different zone from the "Back door" zone checked after
            // reopening.
            Pick("listViewZoneList", 4);
            TextBox name = Get<TextBox>("textBoxZoneName");
            name.Text = "Garage";
            // The leave handler is what writes the name to the image.
            Raise(name, "OnLeave", EventArgs.Empty);
            // A copy is taken before Save, to compare with the image loaded from the saved file.
            byte[] image = (byte[])Panel.panel_image.Clone();
            file = tmp + "-saved.mc16";
            Menu("File", "Save");
            form.Dispose();
            // Starting again shows About and the Open dialog with the saved path, exactly as at
            // first start.
            Start(file);
            Assert.Equal("Garage", Get<ListView>("listViewZoneList").Items[4].SubItems[1].Text);
            Assert.Equal("Back door", Get<ListView>("listViewZoneList").Items[2].SubItems[1].Text);
            Assert.Equal("Smith Farm", Get<TextBox>("textBoxClientName").Text);
            Assert.Equal(image, Panel.panel_image);
        }

        [Fact]
        public void EachFieldEditsOnlyItsOwnBytes()
        {
            // Connected first, because the fields stay disabled until the panel has been
            // downloaded.
            Connected();
            byte[] before = (byte[])Panel.panel_image.Clone();
            Get<ComboBox>("comboBoxPartitionBExitDelay").SelectedIndex = 5;
            Get<CheckBox>("checkBoxPartitionAllowForcedArmingC").Checked = true;
            Get<ComboBox>("comboBoxPagerStartDigit").SelectedIndex = 0;
            MaskedTextBox account = Get<MaskedTextBox>("maskedTextBoxPartitionAccountA");
            account.Text = "12AB";
            Raise(account, "OnLeave", EventArgs.Empty);
            Get<MaskedTextBox>("maskedTextBoxSystemAutoArmTime").Text = "23:45";
            ShowTab("Zones");
            Pick("listViewZoneList", 2);
            Get<CheckBox>("checkBoxZoneSmoke").Checked = true;
            ShowTab("Users");
            Pick("listViewUserList", 1);
            Get<CheckBox>("checkBoxUserPartitionB").Checked = true;
            MaskedTextBox pin = Get<MaskedTextBox>("maskedTextBoxUserPassword");
            pin.Focus();
            pin.Text = "1029";
            Raise(pin, "OnLeave", EventArgs.Empty);
            ShowTab("Outputs");
            Pick("listViewOutputs", 1);
            Controls(Get<GroupBox>("groupBoxOutputEvents")).OfType<CheckBox>().First(c => (string)c.Tag == "map_Output_Events_Duress").Checked = true;
            ShowTab("Contact ID");
            MaskedTextBox cid = Controls(Get<GroupBox>("groupBoxCIDZoneCodes")).OfType<MaskedTextBox>().First(c => (string)c.Tag == "map_CidZone2");
            cid.Focus();
            // Byte 585 is expected to be 0x7C: only the last two hex characters of the text become
            // the stored byte.
            cid.Text = "x7C";

            // Maps each address to the byte expected there after all the edits above; every
            // address not listed must keep its earlier value.
            Dictionary<int, byte> changed = new Dictionary<int, byte>
            {
                { 407, 5 }, { 447, 0x04 }, { 384, 0x0A }, { 352, 0x12 }, { 353, 0xAB }, { 366, 0x23 }, { 367, 0x45 },
                { 34, 0x08 }, { 450, 0x02 }, { 164, 0x1A }, { 165, 0x29 }, { 62, 0x02 }, { 585, 0x7C },
            };
            // Checks every byte of the image, and names the first byte that differs.
            for (int a = 0; a < before.Length; a++)
                Assert.True((changed.ContainsKey(a) ? changed[a] : before[a]) == Panel.panel_image[a], "byte " + a);
        }

        [Fact]
        public void HexBoxesTakeOnlyHexDigitsRaisedToUpperCase()
        {
            Start(Client());
            // Mono's MaskedTextBox raises no KeyPress: the box's own KeyPress handlers are called.
            MaskedTextBox box = Controls(Get<GroupBox>("groupBox42ZoneEvents")).OfType<MaskedTextBox>().First();
            // The static key under which Control stores KeyPress handlers in its event list.
            object key = typeof(Control).GetField("KeyPressEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Invoking the delegate stored under that key calls every KeyPress handler attached to
            // the box, in the order they were added.
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            // a hex digit goes in (a to f raised); anything else printable is dropped, not a backspace
            foreach (var typed in new[] { Tuple.Create('a', 'A', false), Tuple.Create('7', '7', false), Tuple.Create('g', 'g', true),
                Tuple.Create('\b', '\b', false), Tuple.Create('\u00E9', '\u00E9', true), Tuple.Create('\u4E2D', '\u4E2D', true) })
            {
                KeyPressEventArgs e = new KeyPressEventArgs(typed.Item1);
                ((KeyPressEventHandler)events[key])(box, e);
                Assert.Equal(typed.Item2, e.KeyChar);
                Assert.Equal(typed.Item3, e.Handled);
            }
        }

        [Fact]
        public void ConnectDownloadsTheConfigurationStatusAndHistory()
        {
            Connected();
            Assert.Contains("ATZ -> OK", Log);
            // A successful connect saves the port name in the user settings.
            Assert.Equal(tmp + "-port", Properties.Settings.Default.LastComPort);
            ComboBox exitDelay = Get<ComboBox>("comboBoxPartitionAExitDelay");
            Assert.Equal(3, exitDelay.SelectedIndex);
            Assert.True(exitDelay.Enabled);
            Assert.Equal("Armed", Get<Label>("labelStatusPartitionB").Text);
            Assert.Equal("DISARM", Get<Button>("buttonPartitionArmingB").Text);
            Assert.Equal("Bypassed", Get<Label>("labelStateZone_5").Text);
            Assert.Equal(Color.Orange, Get<Panel>("panelStateZone_5").BackColor);
            Assert.Equal("On", Get<Label>("labelStateOutput_2").Text);
            Assert.Equal("Mains", Get<Label>("labelSystemStatus").Text);
            ListView history = Get<ListView>("listViewHistory");
            // The rows are sorted so the order of the panel's event history does not matter; the
            // type column is trimmed before it is compared.
            string[] rows = history.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text.Trim() + " | " + i.SubItems[2].Text).OrderBy(r => r).ToArray();
            Assert.Equal(new[] { "Opening | Area A  User 2 Anna", "Zone Alarm | Area A  Zone 3 Back door" }, rows);
        }

        [Fact]
        public void ConnectReportsAMissingPortAWrongNumberAndAWrongPin()
        {
            Shell("start " + Client());
            panelStarted = true;
            Start(tmp + ".mc16");
            ToolStripButton connect = Get<ToolStripButton>("toolStripButtonConnect");
            // The missing port fails while the modem is being set up. The message box is answered
            // inside the click, so Status already reads "Failed" when PerformClick returns.
            answer["ConnectBox"] = f => Connect(f, tmp + "-missing", "5551234", null);
            connect.PerformClick();
            Assert.Equal("Failed", Status);
            Assert.StartsWith("MessageBoxForm: Modem Initialisation", seen.Last());

            answer["ConnectBox"] = f => Connect(f, tmp + "-port", "5550000", null);
            connect.PerformClick();
            WaitFor(() => Status == "Modem not responding - NO ANSWER", "no answer shown");
            connect.PerformClick();

            answer["ConnectBox"] = f => Connect(f, tmp + "-port", "5551234", "9999");
            connect.PerformClick();
            WaitFor(() => Status == "Modem not responding - NO CARRIER", "wrong PIN ends the call");
            Assert.Contains("sign-on PIN 9999 -> wrong (3 of 3), NO CARRIER", Log);
        }

        [Fact]
        public void ModemSettingsInitStringIsSentOnTheNextConnect()
        {
            // The dialog changes a saved setting, so the old value is kept here and restored in
            // finally, even when the test fails.
            string init = Properties.Settings.Default.ModemInitString;
            answer["FormModemConfig"] = f =>
            {
                // The modem settings form has exactly one TextBox; Single throws if that ever
                // changes.
                Controls(f).OfType<TextBox>().Single().Text = "ATE0V1";
                Click(f, "OK");
            };
            try
            {
                Shell("start " + Client());
                panelStarted = true;
                Start(tmp + ".mc16");
                Menu("Configuration", "Modem Settings");
                Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
                // Waiting for CONNECT in the log shows the init string was sent during this
                // connect.
                WaitFor(() => Log.Contains("CONNECT"), "connected");
                Assert.Contains("ATE0V1 -> OK", Log);
            }
            finally
            {
                Properties.Settings.Default.ModemInitString = init;
                Properties.Settings.Default.Save();
            }
        }

        [Fact]
        public void ArmAndDisarmFollowThePanel()
        {
            Connected();
            ShowTab("Status");
            Button arm = Get<Button>("buttonPartitionArmingA");
            arm.PerformClick();
            // Both the status label and the button text must change, showing the form updated from
            // the panel's reply.
            WaitFor(() => Get<Label>("labelStatusPartitionA").Text == "Armed" && arm.Text == "DISARM", "area A armed");
            arm.PerformClick();
            WaitFor(() => Get<Label>("labelStatusPartitionA").Text == "Disarmed" && arm.Text == "ARM", "area A disarmed");
            Assert.Contains("area 1 armed", Log);
        }

        [Fact]
        public void ZoneBypassTogglesOnlyTheZonesWhoseCheckChanged()
        {
            Connected();
            // Check boxes are zero-based: zones[4] is zone 5, bypassed in the client file. Ticking
            // zones[2] and zones[6] asks for zones 3 and 7.
            answer["FormZoneBypass"] = f =>
            {
                List<CheckBox> zones = Controls(f).OfType<CheckBox>().ToList();
                Assert.True(zones[4].Checked);
                zones[2].Checked = true;
                zones[6].Checked = true;
                Click(f, "OK");
            };
            Menu("Panel", "Zone Bypass");
            WaitFor(() => Get<Label>("labelStateZone_3").Text == "Bypassed" && Get<Label>("labelStateZone_7").Text == "Bypassed", "zones 3 and 7 bypassed");
            // Only zones whose check changed are sent, in order, so zone 5 gets no toggle and
            // stays bypassed.
            Assert.Equal(new[] { "3", "7" }, Regex.Matches(Log, "bypass toggle zone (\\d+)").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Equal("Bypassed", Get<Label>("labelStateZone_5").Text);
        }

        [Fact]
        public void Output4SwitchesOnAndOff()
        {
            Connected();
            // The menu's Output 4 is shown by labelStateOutput_5. Output 2, on in the client file,
            // must stay on throughout.
            Menu("Panel", "Output Control", "Output 4 On");
            WaitFor(() => Get<Label>("labelStateOutput_5").Text == "On", "output 4 on");
            Menu("Panel", "Output Control", "Output 4 Off");
            WaitFor(() => Get<Label>("labelStateOutput_5").Text == "Off", "output 4 off");
            Assert.Equal("On", Get<Label>("labelStateOutput_2").Text);
        }

        [Fact]
        public void TimeSyncSetsThePanelClockToThePcTimeOfDay()
        {
            Connected();
            ShowTab("Status");
            // Cleared, so the wait below sees only a value from a fresh time reply.
            Panel.panel_Time = 0;
            Get<Button>("buttonTimeSync").PerformClick();
            WaitFor(() => Panel.panel_Time != 0, "time reply");
            // The panel clock counts 2-second ticks, so the expected value is the PC's seconds of
            // the day divided by 2. At 10:00:00 that is 36000 / 2 = 18000, and 17998 to 18001 is
            // accepted to allow for the delay.
            Assert.InRange((int)Panel.panel_Time, (int)DateTime.Now.TimeOfDay.TotalSeconds / 2 - 2, (int)DateTime.Now.TimeOfDay.TotalSeconds / 2 + 1);
            Assert.Contains("clock set", Log);
        }

        [Fact]
        public void DownloadSendsOnlyTheChangedRunsAndReadsThemBack()
        {
            Connected();
            Get<ToolStripButton>("toolStripButtonDownload").PerformClick();
            // Right after the download, panel_image equals reference_image, so there is nothing to
            // write.
            Assert.Equal("Nothing to send to panel ", Status);
            Get<ComboBox>("comboBoxPartitionBExitDelay").SelectedIndex = 5;
            Get<ComboBox>("comboBoxPartitionDExitDelay").SelectedIndex = 2;
            Get<ToolStripButton>("toolStripButtonDownload").PerformClick();
            // Bytes 407 and 409 are not next to each other, so they go as two runs rather than one
            // packet spanning 408.
            Assert.StartsWith("Sending 2 Bytes and 2 packets", Status);
            // Byte 409 of the reference image only changes once the written byte has been read
            // back from the panel.
            WaitFor(() => Panel.reference_image[409] == 2, "written and read back");
            Assert.Equal(new[] { "407..407", "409..409" }, Regex.Matches(Log, "write (\\S+)").Cast<Match>().Select(m => m.Groups[1].Value));
            // After the read-back, the reference image again matches the edited image.
            Assert.Equal(Panel.panel_image, Panel.reference_image);
        }

        [Fact]
        public void HangUpClosesTheLineAndExitEndsTheProgram()
        {
            Connected();
            Menu("Panel", "Hang Up");
            WaitFor(() => Log.Contains("ATH0 -> OK, hung up"), "hung up");
            Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
            Assert.Equal("Connect", Get<ToolStripButton>("toolStripButtonConnect").Text);
            Menu("File", "Exit");
            // Exit disposes the form; Dispose then still shuts down the modem field of the
            // disposed form.
            Assert.True(form.IsDisposed);
        }
    }
}
