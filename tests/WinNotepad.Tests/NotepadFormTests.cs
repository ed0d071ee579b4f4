using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WinNotepad;
using Xunit;

namespace WinNotepad.Tests
{
    /// <summary>
    /// Drives the window as Program.Main makes it, through its controls and menu items.
    /// </summary>
    public class NotepadFormTests : IDisposable
    {
        /// <summary>
        /// Title while no file is open; a leading "*" marks unsaved edits.
        /// </summary>
        private const string NoFileTitle = "KYTool提示";
        private readonly List<NotepadForm> forms = new List<NotepadForm>();

        [Fact]
        public void StartShowsTheCommandLineTextUnmodified()
        {
            NotepadForm form = Open("hello world");
            Assert.Equal("hello world", Body(form).Text);
            Assert.Equal(NoFileTitle, form.Text);
        }

        [Fact]
        public void TextSentOverTcpIsAppendedAsSentAndASecondInstanceStillOpens()
        {
            NotepadForm form = Open("start ");
            byte[] bytes = Encoding.UTF8.GetBytes("one\n二\n");
            // The port must match the listener's, and only the first form gets it, so the second
            // form below must open with the port taken.
            using (TcpClient client = new TcpClient("127.0.0.1", 9527))
            {
                // The second piece begins inside the three bytes of 二.
                client.GetStream().Write(bytes, 0, 5);
                // The pause makes it likely that the two writes arrive as separate reads, so the
                // split character must survive between them.
                Thread.Sleep(200);
                client.GetStream().Write(bytes, 5, bytes.Length - 5);
            }
            // Received text is posted to the UI thread, so it shows only while messages are
            // pumped.
            Pump(() => Body(form).Text.Length == "start one\n二\n".Length);
            Assert.Equal("start one\n二\n", Body(form).Text);

            Assert.True(Open("second").Visible);
        }

        [Fact]
        public void LogMenuListsLogFilesAndOpensOneAsTheCurrentFile()
        {
            string folder = Path.Combine(WelteVo.StartUpPath2, "log");
            bool made = !Directory.Exists(folder);
            // "other.log" lacks the leading underscore and must stay off the menu; "_b" comes
            // first to check that the menu sorts by name.
            string[] files = new[] { "_b.log", "_a.log", "other.log" }.Select(name => Path.Combine(folder, name)).ToArray();
            Directory.CreateDirectory(folder);
            try
            {
                // A UTF-8 file with a byte-order mark and a UTF-16 one check that opening detects
                // the encoding; saving below must keep the mark.
                File.WriteAllText(files[0], "日志 b", new UTF8Encoding(true));
                File.WriteAllText(files[1], "log a", Encoding.Unicode);
                File.WriteAllText(files[2], "other");
                NotepadForm form = Open("");
                ToolStripMenuItem logs = (ToolStripMenuItem)form.MainMenuStrip.Items["toolLogs"];
                logs.ShowDropDown();
                Assert.Equal(new[] { "_a.log", "_b.log" }, logs.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));

                logs.DropDownItems[0].PerformClick();
                Assert.Equal("log a", Body(form).Text);
                logs.DropDownItems[1].PerformClick();
                Assert.Equal("日志 b", Body(form).Text);
                Assert.Equal("_b.log", form.Text);

                Body(form).AppendText("!");
                Assert.Equal("*_b.log", form.Text);
                Item(form, "mnuFile", "tolSaveFile").PerformClick();
                Assert.Equal("_b.log", form.Text);
                Assert.Equal(Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes("日志 b!")), File.ReadAllBytes(files[0]));

                Item(form, "mnuFile", "tolNewFile").PerformClick();
                Assert.Equal("", Body(form).Text);
                Assert.Equal(NoFileTitle, form.Text);
            }
            finally
            {
                foreach (string file in files)
                    File.Delete(file);
                if (made)
                    Directory.Delete(folder);
            }
        }

        [Fact]
        public void ModifiedTextAsksBeforeNewAndClose()
        {
            NotepadForm form = Open("");
            Body(form).AppendText("draft");
            Assert.Equal("*" + NoFileTitle, form.Text);

            // Answer is armed before each action, because the dialog blocks until a button is
            // clicked.
            Answer("Cancel");
            Item(form, "mnuFile", "tolNewFile").PerformClick();
            Assert.Equal("draft", Body(form).Text);
            Answer("Cancel");
            form.Close();
            Assert.False(form.IsDisposed);
            // Yes, then cancelling Save As, keeps the window and its text.
            Answer("Yes", "Cancel");
            form.Close();
            Assert.False(form.IsDisposed);
            Assert.Equal("draft", Body(form).Text);

            Answer("No");
            Item(form, "mnuFile", "tolNewFile").PerformClick();
            Assert.Equal("", Body(form).Text);
            Assert.Equal(NoFileTitle, form.Text);
        }

        [Fact]
        public void EditMenuUndoesCutsCopiesPastesAndSelectsAll()
        {
            NotepadForm form = Open("abc");
            TextBox body = Body(form);
            Item(form, "mnuEdit", "tol2QuanXuan").PerformClick();
            Assert.Equal(3, body.SelectionLength);
            Clipboard.Clear();
            Item(form, "mnuEdit", "tolFuZhi").PerformClick();
            Assert.Equal("abc", Clipboard.GetText());
            Item(form, "mnuEdit", "tol2JianQie").PerformClick();
            Assert.Equal("", body.Text);
            Item(form, "mnuEdit", "tol2ZhanTie").PerformClick();
            Item(form, "mnuEdit", "tol2ZhanTie").PerformClick();
            Assert.Equal("abcabc", body.Text);
            Item(form, "mnuEdit", "tol2CheXiao").PerformClick();
            Assert.Equal("abc", body.Text);
        }

        [Fact]
        public void FormatMenuTogglesWordWrapAndTopMost()
        {
            NotepadForm form = Open("");
            Item(form, "mnuFormat", "chkWrap").PerformClick();
            Assert.True(Body(form).WordWrap);
            Item(form, "mnuFormat", "chkWrap").PerformClick();
            Assert.False(Body(form).WordWrap);

            bool topMost = form.TopMost;
            Item(form, "mnuFormat", "tol3Top").PerformClick();
            Assert.Equal(!topMost, form.TopMost);
            Assert.Equal(!topMost, Item(form, "mnuFormat", "tol3Top").Checked);
        }

        [Fact]
        public void BoundsTopMostAndFontComeBackAtTheNextStartInsideTheScreen()
        {
            NotepadForm form = Open("");
            Body(form).Font = new Font(FontFamily.GenericMonospace, 14f, FontStyle.Bold);
            // Accepts the font dialog unchanged, so the font set above is the one stored.
            Answer("OK");
            Item(form, "mnuFormat", "tol3Font").PerformClick();
            Item(form, "mnuFormat", "tol3Top").PerformClick();
            bool topMost = form.TopMost;
            Font font = Body(form).Font;
            // X 5000 lies off screen; the next start pulls it to 80 pixels inside the right edge,
            // so 1840 on a 1920-wide working area, with y and size kept.
            form.Bounds = new Rectangle(5000, 120, 500, 300);
            // Exit stores bounds, TopMost and font for the next form.
            Item(form, "mnuFile", "tolExit").PerformClick();
            Assert.True(form.IsDisposed);

            NotepadForm next = Open("");
            Assert.Equal(new Rectangle(Screen.PrimaryScreen.WorkingArea.Width - 80, 120, 500, 300), next.Bounds);
            Assert.Equal(topMost, next.TopMost);
            Assert.Equal(topMost, Item(next, "mnuFormat", "tol3Top").Checked);
            Assert.Equal(font, Body(next).Font);
        }

        [Fact]
        public void ADroppedFileIsOpened()
        {
            string path = Path.Combine(Path.GetTempPath(), "dropped.txt");
            File.WriteAllText(path, "big endian", Encoding.BigEndianUnicode);
            NotepadForm form = Open("");
            // Two files are dropped and only the first is opened. Effect starts as None, so
            // DragEnter must set Copy.
            DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path, "other.txt" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Raise(Body(form), "OnDragEnter", drag);
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            Raise(Body(form), "OnDragDrop", drag);
            File.Delete(path);
            Assert.Equal("big endian", Body(form).Text);
            Assert.Equal("dropped.txt", form.Text);
        }

        [Fact]
        public void MinimiseToTrayHidesTheWindow()
        {
            NotepadForm form = Open("");
            ((ToolStripMenuItem)form.MainMenuStrip.Items["tolHide"]).PerformClick();
            Assert.False(form.Visible);
        }

        [Fact]
        public void HostCallsRunTheirCommandsOrAppendTheText()
        {
            NotepadForm form = Open("");
            TextBox body = Body(form);
            string nl = Environment.NewLine;
            form.SetTextSafe("a" + nl + nl + "b");
            Assert.Equal("a" + nl + nl + "b", body.Text);
            // Replacing the whole text leaves the private modified flag false.
            Assert.False((bool)typeof(NotepadForm).GetField("modified", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));

            // Double line breaks collapse first; an unknown command's payload is appended.
            form.AppendTextSafe("<a>=c=d");
            // The payload is everything after the first "=", so the second "=" stays in it.
            Assert.Equal("a" + nl + "bc=d", body.Text);
            form.AppendTextSafe("<up>=top");
            // "<up>" puts its payload in as a new first line.
            Assert.Equal("top" + nl + "a" + nl + "bc=d", body.Text);
            Assert.Equal(Color.Black, body.ForeColor);
            form.AppendTextSafe("<progress>=job：10%");
            form.AppendTextSafe("<progress>=job：50%");
            // A second progress line replaces the first instead of adding one, and turns the text
            // red.
            Assert.Equal(new[] { "job：50%", "top", "a", "bc=d" }, body.Lines);
            Assert.Equal(Color.Red, body.ForeColor);
            // Off the UI thread, with the check that .NET makes under a debugger.
            Exception error = null;
            // Makes control access from the wrong thread throw, so error catches calls that are
            // not marshalled; reset below for later tests.
            Control.CheckForIllegalCrossThreadCalls = true;
            Thread host = new Thread(() =>
            {
                try
                {
                    form.AppendTextSafe("!");
                    form.AppendTextSafe("<title>=Build 3");
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            host.Start();
            host.Join();
            Control.CheckForIllegalCrossThreadCalls = false;
            Assert.Null(error);
            // Changes from the host thread may arrive through the message loop, so wait for them.
            Pump(() => form.Text == "Build 3");
            Assert.EndsWith("bc=d!", body.Text);
            Assert.Equal("Build 3", form.Text);
            form.AppendTextSafe("<hide>=");
            Assert.False(form.Visible);
            form.AppendTextSafe("<show>=");
            Assert.True(form.Visible);
            form.FlashTaskbar();
        }

        public void Dispose()
        {
            // Releases each listener as the tray's exit does, so the next test's form can listen.
            foreach (NotepadForm form in forms)
            {
                ((swtoolbar.TCPAccept2)typeof(NotepadForm).GetField("TCP1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form))?.ReleaseSocket();
                form.Dispose();
            }
        }

        private NotepadForm Open(string text)
        {
            NotepadForm form = new NotepadForm(text);
            forms.Add(form);
            form.Show();
            return form;
        }

        private static TextBox Body(NotepadForm form)
        {
            return (TextBox)form.Controls["txtBody"];
        }

        private static ToolStripMenuItem Item(NotepadForm form, string menu, string item)
        {
            return (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items[menu]).DropDownItems[item];
        }

        /// <summary>
        /// Clicks the button with each text in turn on the next modal dialogs, once each is open.
        /// </summary>
        private static void Answer(params string[] buttons)
        {
            // A Forms timer ticks on the UI thread, also inside a modal dialog's message loop,
            // which lets it click while the dialog blocks.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            Form answered = null;
            int next = 0;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f != answered);
                if (dialog == null)
                    return;
                answered = dialog;
                // Stopping after the last button keeps the timer from clicking dialogs of later
                // steps or tests.
                if (++next == buttons.Length)
                    timer.Dispose();
                dialog.Controls.OfType<Button>().First(b => b.Text == buttons[next - 1]).PerformClick();
            };
            timer.Start();
        }

        private static void Pump(Func<bool> done)
        {
            // At most 100 rounds of 50 ms, about five seconds; it returns without failing, so the
            // following assertion reports the real state.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static void Raise(Control control, string method, DragEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}
