/*
 * A notepad-style Windows Forms window edits and saves text files, and it also works as a
 * tray-resident message display. The first running instance starts a swtoolbar.TCPAccept2 server,
 * and each value that server reports is appended to the text box. AppendTextSafe takes text from
 * other code and marshals it onto the UI thread. It reads a "<command>=" prefix that can retitle,
 * hide or show the window, or pass the text to AddText to insert or replace lines. A single
 * modified flag ties the pieces together: TextChanged sets it, and loading, saving and SetTextSafe
 * clear it. The title, the discard prompt and the closing prompt all read that flag. Window
 * bounds, the topmost state and the font persist through Properties.Settings between runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WinNotepad
{
    public class NotepadForm : Form
    {
        /// <summary>
        /// Stays null when another process with the same name is already running, because the
        /// constructor returns before creating it; toolClose_Click checks for that null.
        /// </summary>
        private swtoolbar.TCPAccept2 TCP1 = null;
        private MenuStrip menuStrip;
        private TextBox txtBody;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuFormat;
        private ToolStripMenuItem chkWrap;
        private ToolStripMenuItem tol3Font;
        
        private const int WM_SETTEXT = 0x0C;
        /// <summary>
        /// An empty string means the text has never been saved or loaded, which routes Save to Save
        /// As and shows the default title.
        /// </summary>
        private string filePath = "";
        /// <summary>
        /// Set by every TextChanged, including programmatic ones, and cleared only after a
        /// successful load or save, in the constructor, or in SetTextSafe.
        /// </summary>
        private bool modified = false;

        private IContainer components = null;
        private ToolStripMenuItem tolNewFile;
        private ToolStripMenuItem tolOpenFile;
        private ToolStripMenuItem tolSaveFile;
        private ToolStripMenuItem tolSaveAs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tolExit;
        private ToolStripMenuItem tol2CheXiao;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tol2JianQie;
        private ToolStripMenuItem tolFuZhi;
        private ToolStripMenuItem tol2ZhanTie;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tol2QuanXuan;
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// Win32 FLASHW_ALL, the caption and taskbar-button flags combined, so both flash.
        /// </summary>
        private const uint FLASHW_ALL = 3;

        /// <summary>
        /// Sequential layout keeps the fields in the order the native FLASHWINFO expects; cbSize
        /// must be set to the marshalled size before the call.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public int dwTimeout;
        }
        private ToolStripMenuItem tol3Top;

        private ToolStripMenuItem tolHide;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolClose;
        private ToolStripMenuItem tolOpen;
        private NotifyIcon notifyIcon1;
        private ToolStripMenuItem toolLogs;
    

        public NotepadForm(string initialText)
        {
            InitializeComponent();
            // Assigning Text raises TextChanged, which sets modified, so the flag is cleared again
            // afterwards to show the initial text as unchanged.
            if (!string.IsNullOrEmpty(initialText))
            {
                txtBody.Text = initialText;
                modified = false;
            }
            UpdateTitle();
            // Counts processes sharing this executable's name; when it is above one, this instance
            // skips the server so only the first one listens.
            if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                //窗口已经打开
                return;
            }
            TCP1 = new swtoolbar.TCPAccept2();
            TCP1.StartServer();
            TCP1.ValueChanged += TCP1_ValueChanged;
        }

        private void TCP1_ValueChanged(string oldVal, string newVal)
        {
            // Appends the new value as is, with no separator added between successive values.
            this.txtBody.Text += newVal;
        }

        private void NotepadForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Location is applied because the designer sets StartPosition to Manual; without
                // that, Windows would choose the position.
                int left = Properties.Settings.Default.FrmLeft;
                int top = Properties.Settings.Default.FrmTop;

                // 1. 确保窗口位置不会跑到屏幕最右下角
                int maxLeft = Screen.PrimaryScreen.WorkingArea.Width - 80;
                if (left > maxLeft) left = maxLeft;

                int maxTop = Screen.PrimaryScreen.WorkingArea.Height - 50;
                if (top > maxTop) top = maxTop;

                // 2. 如果小于0 设为0
                if (left < 0) left = 0;
                if (top < 0) top = 0;

                // 3. 应用窗口位置
                this.Location = new Point(left, top);

                int _width = Properties.Settings.Default.FrmWidth;
                int _height = Properties.Settings.Default.frmHeight;
                // A zero or negative saved size, as on a first run, keeps the designer size;
                // otherwise the saved size is used with a floor of 40 by 20.
                if (_width > 0 && _height > 0)
                {
                    _width = Math.Max(_width, 40);
                    _height = Math.Max(_height, 20);
                    this.Size = new System.Drawing.Size(_width, _height);
                }
                // 加载置顶菜单选中状态
                this.TopMost = this.tol3Top.Checked = Properties.Settings.Default.TopMost;
            }
            catch { }
            // 应用保存的字体
            try{
                if (!string.IsNullOrEmpty(Properties.Settings.Default.FontName)){
                    txtBody.Font = new Font(Properties.Settings.Default.FontName,Properties.Settings.Default.FontSize,(FontStyle)Properties.Settings.Default.FontStyle);}
            }
            catch {}
       }

        private void NotepadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 仅在窗口尺寸正常时保存
            if (this.WindowState == FormWindowState.Normal)
            {
                try{
                    Properties.Settings.Default.FrmWidth = this.Width;
                    Properties.Settings.Default.frmHeight = this.Height;
                    Properties.Settings.Default.TopMost = this.tol3Top.Checked;
                    Properties.Settings.Default.FrmLeft = this.Left;
                    Properties.Settings.Default.FrmTop = this.Top;

                    Properties.Settings.Default.Save();
                }
                catch { }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region 文件操作
        private void UpdateTitle()
        {
            // For example, a modified notes.txt shows as "*notes.txt"; with no file it shows the
            // fixed caption.
            string fileName = string.IsNullOrEmpty(filePath) ? "KYTool提示" : Path.GetFileName(filePath);
            this.Text = (modified ? "*" : "") + fileName;
        }
        private void tolNewFile_Click(object sender, EventArgs e)
        {
            if (modified && !ConfirmDiscard())
                return;

            txtBody.Clear();
            filePath = "";
            modified = false;
            UpdateTitle();
        }

        private void tolOpenFile_Click(object sender, EventArgs e)
        {
            if (modified && !ConfirmDiscard())
                return;

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "文本文件 (*.txt)|*.txt|所有文件 (*.*)|*.*";
                dlg.Title = "打开";
                if (dlg.ShowDialog() == DialogResult.OK)
                    LoadFile(dlg.FileName);
            }
        }

        private void LoadFile(string path)
        {
            try
            {
                // The text is assigned before the path and flag change, so the TextChanged it
                // raises is cancelled out by the reset that follows.
                txtBody.Text = File.ReadAllText(path, DetectEncoding(path));
                filePath = path;
                modified = false;
                UpdateTitle();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"无法打开文件: {ex.Message}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private Encoding DetectEncoding(string path)
        {
            try
            {
                // Only the first four bytes are read; a shorter file leaves the remaining bytes at
                // zero, so an empty file falls through to Encoding.Default.
                byte[] buffer = new byte[4];
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    fs.Read(buffer, 0, buffer.Length);
                }

                // Checks the UTF-8, UTF-16 little-endian and UTF-16 big-endian byte order marks in
                // that order; a file without a mark, or a failed read, gets the system default
                // encoding.
                if (buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF)
                    return Encoding.UTF8;
                if (buffer[0] == 0xFF && buffer[1] == 0xFE)
                    return Encoding.Unicode;
                if (buffer[0] == 0xFE && buffer[1] == 0xFF)
                    return Encoding.BigEndianUnicode;
            }
            catch { }
            return Encoding.Default;
        }

        private void tolSaveFile_Click(object sender, EventArgs e)
        {
            // An untitled document goes through the Save As dialog, so cancelling that dialog
            // leaves modified set, which the discard and closing prompts rely on.
            if (string.IsNullOrEmpty(filePath))
                tolSaveAs_Click(null, null);
            else
                SaveToFile(filePath);
        }

        private void tolSaveAs_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "文本文件 (*.txt)|*.txt|所有文件 (*.*)|*.*";
                dlg.Title = "另存为";
                // Offers the current file name, or a default name when the document is untitled.
                dlg.FileName = string.IsNullOrEmpty(filePath) ? "无标题.txt" : Path.GetFileName(filePath);
                if (dlg.ShowDialog() == DialogResult.OK)
                    SaveToFile(dlg.FileName);
            }
        }

        private void SaveToFile(string path)
        {
            try
            {
                // Always writes UTF-8 with a BOM, whatever encoding the file was read with, so that
                // DetectEncoding reads it back as UTF-8. Path and modified change only on success,
                // which ConfirmDiscard and OnFormClosing read through modified.
                File.WriteAllText(path, txtBody.Text, new UTF8Encoding(true));
                filePath = path;
                modified = false;
                UpdateTitle();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"无法保存文件: {ex.Message}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tolExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancel sets e.Cancel, and so does Yes when the save left the text modified (Save As
            // cancelled or the write failed).
            if (modified)
            {
                // Yes first attempts a save; the close goes ahead only if that save cleared
                // modified.
                DialogResult result = MessageBox.Show("文件内容已修改，是否保存？", "记事本", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Yes)
                    tolSaveFile_Click(null, null);
                if (result == DialogResult.Cancel || (result == DialogResult.Yes && modified))
                    e.Cancel = true;
            }
            // Calling the base raises the FormClosing event, so NotepadForm_FormClosing runs after
            // this prompt.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Returns true when the caller may discard the current text: on No, or on Yes when the
        /// save cleared modified; Cancel or a failed save returns false.
        /// </summary>
        private bool ConfirmDiscard()
        {
            DialogResult result = MessageBox.Show("文件内容已修改，是否保存？", "记事本", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
            if (result == DialogResult.Yes)
            {
                tolSaveFile_Click(null, null);
                return !modified; // 如果保存成功，返回true
            }
            return result == DialogResult.No; // 选择否返回true，取消返回false
        }
        #endregion

        #region 编辑操作
        private void tol2CheXiao_Click(object sender, EventArgs e)
        {
            txtBody.Undo();
        }

        private void tol2JianQie_Click(object sender, EventArgs e)
        {
            txtBody.Cut();
        }

        private void tolFuZhi_Click(object sender, EventArgs e)
        {
            txtBody.Copy();
        }

        private void tol2ZhanTie_Click(object sender, EventArgs e)
        {
            txtBody.Paste();
        }

        private void tol2QuanXuan_Click(object sender, EventArgs e)
        {
            txtBody.SelectAll();
        }

        private void chkWrap_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked before Click fires, so the new state is
            // copied straight to WordWrap.
            txtBody.WordWrap = chkWrap.Checked;
        }

        private void tol3Font_Click(object sender, EventArgs e)
        {
            using (FontDialog fontDlg = new FontDialog())
            {
                fontDlg.Font = txtBody.Font;
                fontDlg.ShowColor = true;
                fontDlg.Color = txtBody.ForeColor;
                // Only the font name, size and style are written to settings; the chosen colour
                // applies to this session only.
                if (fontDlg.ShowDialog() == DialogResult.OK)
                {
                    // 应用字体和颜色到文本框
                    txtBody.Font = fontDlg.Font;
                    txtBody.ForeColor = fontDlg.Color;
                    
                    // 保存到系统配置
                    try
                    {
                        Properties.Settings.Default.FontName = txtBody.Font.Name;
                        Properties.Settings.Default.FontSize = txtBody.Font.Size;
                        Properties.Settings.Default.FontStyle = (int)txtBody.Font.Style;
                        Properties.Settings.Default.Save();
                    }
                    catch { }
                }
            }
            
        }
        #endregion

        #region 其他方法
        private void tol3Top_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked, so TopMost follows the menu state; it is
            // saved when the form closes.
            this.TopMost = tol3Top.Checked;
        }

        private void toolLogs_DropDownOpening(object sender, EventArgs e)
        {
            // Tag marks the list as built, so the log menu is filled only the first time it opens.
            // Files added later do not appear, and a missing directory is not checked again.
            if (toolLogs.Tag == null)
            {
                toolLogs.Tag = "1";
                //添加日志目录下的所有 _*.log　文件
                toolLogs.DropDownItems.Clear();
                var _logPath = WelteVo.StartUpPath2 + "\\log";
                if (!Directory.Exists(_logPath))
                    return;
                // Lists the log files in the top directory whose names start with an underscore,
                // sorted by file name ignoring case.
                var _logFiles = Directory.GetFiles(_logPath, "_*.log", SearchOption.TopDirectoryOnly)
                    .OrderBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase)
                    .ToArray();
                foreach (var _logFile in _logFiles)
                {
                    var _logFileName = Path.GetFileName(_logFile);
                    ToolStripMenuItem _item = new ToolStripMenuItem(_logFileName);
                    _item.Tag = _logFile;
                    _item.Click += (s, e2) =>
                    {
                        // Each item carries its full path in Tag and opens it through LoadFile,
                        // which does not ask about unsaved text.
                        this.LoadFile((s as ToolStripMenuItem).Tag as string);
                    };
                    toolLogs.DropDownItems.Add(_item);
                }
            }
        }

        private void txtBody_TextChanged(object sender, EventArgs e)
        {
            modified = true;
            UpdateTitle();
        }

        private void txtBody_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtBody_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        private void txtBody_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is opened; others are ignored.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files != null && files.Length > 0)
                LoadFile(files[0]);
        }
        #endregion

        public void SetTextSafe(string text)
        {
            if (this.IsDisposed) return;　// 防止窗口关闭后异步调用导致崩溃
            // BeginInvoke queues the update on the UI thread and returns at once, so the text
            // appears later. modified is cleared after the assignment because TextChanged sets it.
            if (this.InvokeRequired){this.BeginInvoke(new Action(() =>{txtBody.Text = text;modified = false;}));}
            else{txtBody.Text = text;modified = false;}
        }

        public void AppendTextSafe(string message)
        {
            if (string.IsNullOrEmpty(message)) return;
            if (this.IsDisposed) return ;　// 防止窗口关闭后异步调用导致崩溃

            var _cmd = "";
            // Only a message that starts with "<" and contains "=" is read as a command; the
            // command is everything before the first "=". For example "<title>=Build" gives _cmd
            // "<title>" and message "Build".
            if (message.StartsWith("<") && message.IndexOf("=") != -1)
            {
                _cmd = message.Remove(message.IndexOf("="));
                message = message.Substring(_cmd.Length + 1);
                if (_cmd == "<title>")
                {
                    if (this.InvokeRequired){this.BeginInvoke(new Action(() =>{this.Text = message;}));}else{this.Text = message;}　//修改标题
                    return;
                }
                else if (_cmd == "<hide>")
                {
                    if (this.InvokeRequired){this.BeginInvoke(new Action(() =>{this.Hide();}));}else{this.Hide();}　// 隐藏到托盘
                    return;
                }
                else if (_cmd == "<show>")
                {
                    if (this.InvokeRequired){this.BeginInvoke(new Action(() =>{this.Show();}));}else{this.Show();}　// 从托盘显示
                    return;
                }
            }

            // An unknown command such as "<x>=y" is not rejected: "y" goes to AddText with "<x>",
            // which appends it normally. An empty remainder, as in "<up>=", adds nothing.
            if (message.Length > 0)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(() =>{AddText(message, _cmd);}));
                }
                else{AddText(message, _cmd);}
            }
        }
        private void AddText(string sTxt, string strCMD)
        {
            //处理回车换行
            txtBody.Text = txtBody.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);

            //<up> 命令是 将当前文本插入到前面
            var _insertUp = strCMD == "<up>";

            //<progress> 命令，需要对包含发送的字符串，末尾为正在执行已经用时的进度条数据，将进度数据替换为新数据，然后文本变红色
            var _progress = strCMD == "<progress>";
            if (_progress)
            {
                //替换进度条，文件中数据为“<progress>xx_5:进度条数据”, 找出xx_5, 找到以该字符串开头的行，删除改行数据 
                int _sepIndex = sTxt.IndexOf('：');
                string prefix = _sepIndex >= 0 ? sTxt.Substring(0, _sepIndex) : sTxt;

                List<string> lines = new List<string>(txtBody.Lines);
                // Goes backwards so RemoveAt does not shift lines still to be checked. For
                // example, an existing "job_5：10%" is removed before "job_5：20%" is inserted at
                // the top.
                for (int i = lines.Count - 1; i >= 0; i--)
                {
                    string line = lines[i];
                    if (line.StartsWith(prefix))
                    {
                        lines.RemoveAt(i);
                    }
                }
                txtBody.Lines = lines.ToArray();
                // ForeColor covers the whole text box, so every line turns red or black, not just
                // the new one.
                txtBody.ForeColor = Color.Red;　// 文本变红色
            }
            else
            {
                txtBody.ForeColor = Color.Black;　// 文本变回黑色
            }

            //如果是正在执行进度条，不需要发送换行符，自动往上插入一行，如果是up则插入前面
            if ( _insertUp || _progress)
            {
                // Prepended text gets its own trailing line break and the view scrolls to the top,
                // so the newest line is seen first.
                txtBody.Text = sTxt + Environment.NewLine + txtBody.Text;
                txtBody.SelectionStart = 0;//定位到当前位置
                txtBody.ScrollToCaret();//滚动到控件光标处
            }
            else
            {
                // Appended text gets no line break here; the sender must include one.
                txtBody.AppendText(sTxt);//追加一行
                txtBody.SelectionStart = txtBody.Text.Length;//定位到末尾
                txtBody.ScrollToCaret();//滚动到控件光标处
            }
        }
        
        // 任务栏闪烁
        public void FlashTaskbar()
        {
            try
            {
                FLASHWINFO fInfo = new FLASHWINFO();
                // cbSize must hold the marshalled size of the struct, and the handle is taken from
                // the form, so the form's handle must exist or be creatable when this is called.
                fInfo.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(fInfo);
                fInfo.hwnd = this.Handle;
                fInfo.dwFlags = FLASHW_ALL;
                fInfo.uCount = 1;　// 闪烁动画循环次数，单位:次
                fInfo.dwTimeout = 500;　// 闪烁动画延迟事件，单位:毫秒
                FlashWindowEx(ref fInfo);
            }
            catch{}
        }

        //延长执行动作
        private void DelayExecute(int milliseconds, Action action)
        {
            // The continuation runs on the synchronization context captured at call time, so the
            // action runs on the UI thread. FromCurrentSynchronizationContext throws if the
            // calling thread has no context.
            System.Threading.Tasks.Task.Delay(milliseconds).ContinueWith(t => {action.Invoke();}, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
         }

            private void tolHide_Click(object sender, EventArgs e)
        {
            this.Hide();
            // The window is only hidden, not closed, so the server and the text stay alive; the
            // tray icon brings it back.
            notifyIcon1.ShowBalloonTip(1000, "提示", "提示窗口已最小化到托盘", ToolTipIcon.Info);
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // 双击托盘图标显示窗口
            if(this.Visible)
                this.Hide();
            else
                this.Show();
            // Runs after both the hide and the show branch, so a double-click that hides the
            // window still sets Normal and calls Activate.
            this.WindowState = FormWindowState.Normal;　// 确保窗口正常状态
            this.Activate();　// 确保窗口在前
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            // 关闭应用程序
            notifyIcon1.Visible = false;
            if (TCP1 != null)
            {
                try
                {
                    TCP1.ReleaseSocket();
                }

                catch
                {}
            }
            Application.Exit();
        }

        private void tolOpen_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;　// 确保窗口正常状态
            this.Activate();　// 确保窗口在前
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns the tray context menu and the NotifyIcon, which were constructed
                // with it, so disposing it also removes the tray icon.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the text box fills the form, starts with word wrap off to match the
        /// unchecked wrap item, and accepts file drops. The tray icon uses the context menu for
        /// Exit and Show.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotepadForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tolNewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tolOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tolSaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tolSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tolExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tol2CheXiao = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tol2JianQie = new System.Windows.Forms.ToolStripMenuItem();
            this.tolFuZhi = new System.Windows.Forms.ToolStripMenuItem();
            this.tol2ZhanTie = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tol2QuanXuan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.chkWrap = new System.Windows.Forms.ToolStripMenuItem();
            this.tol3Font = new System.Windows.Forms.ToolStripMenuItem();
            this.tol3Top = new System.Windows.Forms.ToolStripMenuItem();
            this.tolHide = new System.Windows.Forms.ToolStripMenuItem();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tolOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuFormat,
            this.tolHide,
            this.toolLogs});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(6, 3, 5, 3);
            this.menuStrip.Size = new System.Drawing.Size(765, 27);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tolNewFile,
            this.tolOpenFile,
            this.tolSaveFile,
            this.tolSaveAs,
            this.toolStripSeparator1,
            this.tolExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(58, 21);
            this.mnuFile.Text = "文件(&F)";
            // 
            // tolNewFile
            // 
            this.tolNewFile.Name = "tolNewFile";
            this.tolNewFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.tolNewFile.Size = new System.Drawing.Size(174, 22);
            this.tolNewFile.Text = "新建(&N)";
            this.tolNewFile.Click += new System.EventHandler(this.tolNewFile_Click);
            // 
            // tolOpenFile
            // 
            this.tolOpenFile.Name = "tolOpenFile";
            this.tolOpenFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tolOpenFile.Size = new System.Drawing.Size(174, 22);
            this.tolOpenFile.Text = "打开(&O)...";
            this.tolOpenFile.Click += new System.EventHandler(this.tolOpenFile_Click);
            // 
            // tolSaveFile
            // 
            this.tolSaveFile.Name = "tolSaveFile";
            this.tolSaveFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tolSaveFile.Size = new System.Drawing.Size(174, 22);
            this.tolSaveFile.Text = "保存(&S)";
            this.tolSaveFile.Click += new System.EventHandler(this.tolSaveFile_Click);
            // 
            // tolSaveAs
            // 
            this.tolSaveAs.Name = "tolSaveAs";
            this.tolSaveAs.Size = new System.Drawing.Size(174, 22);
            this.tolSaveAs.Text = "另存为...";
            this.tolSaveAs.Click += new System.EventHandler(this.tolSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(171, 6);
            // 
            // tolExit
            // 
            this.tolExit.Name = "tolExit";
            this.tolExit.Size = new System.Drawing.Size(174, 22);
            this.tolExit.Text = "退出...";
            this.tolExit.Click += new System.EventHandler(this.tolExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tol2CheXiao,
            this.toolStripSeparator2,
            this.tol2JianQie,
            this.tolFuZhi,
            this.tol2ZhanTie,
            this.toolStripSeparator3,
            this.tol2QuanXuan});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(59, 21);
            this.mnuEdit.Text = "编辑(&E)";
            // 
            // tol2CheXiao
            // 
            this.tol2CheXiao.Name = "tol2CheXiao";
            this.tol2CheXiao.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.tol2CheXiao.Size = new System.Drawing.Size(161, 22);
            this.tol2CheXiao.Text = "撤销(&U)";
            this.tol2CheXiao.Click += new System.EventHandler(this.tol2CheXiao_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(158, 6);
            // 
            // tol2JianQie
            // 
            this.tol2JianQie.Name = "tol2JianQie";
            this.tol2JianQie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tol2JianQie.Size = new System.Drawing.Size(161, 22);
            this.tol2JianQie.Text = "剪切(&T)";
            this.tol2JianQie.Click += new System.EventHandler(this.tol2JianQie_Click);
            // 
            // tolFuZhi
            // 
            this.tolFuZhi.Name = "tolFuZhi";
            this.tolFuZhi.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tolFuZhi.Size = new System.Drawing.Size(161, 22);
            this.tolFuZhi.Text = "复制(&C)";
            this.tolFuZhi.Click += new System.EventHandler(this.tolFuZhi_Click);
            // 
            // tol2ZhanTie
            // 
            this.tol2ZhanTie.Name = "tol2ZhanTie";
            this.tol2ZhanTie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tol2ZhanTie.Size = new System.Drawing.Size(161, 22);
            this.tol2ZhanTie.Text = "粘贴(&P)";
            this.tol2ZhanTie.Click += new System.EventHandler(this.tol2ZhanTie_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(158, 6);
            // 
            // tol2QuanXuan
            // 
            this.tol2QuanXuan.Name = "tol2QuanXuan";
            this.tol2QuanXuan.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tol2QuanXuan.Size = new System.Drawing.Size(161, 22);
            this.tol2QuanXuan.Text = "全选(&A)";
            this.tol2QuanXuan.Click += new System.EventHandler(this.tol2QuanXuan_Click);
            // 
            // mnuFormat
            // 
            this.mnuFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkWrap,
            this.tol3Font,
            this.tol3Top});
            this.mnuFormat.Name = "mnuFormat";
            this.mnuFormat.Size = new System.Drawing.Size(62, 21);
            this.mnuFormat.Text = "格式(&O)";
            // 
            // chkWrap
            // 
            this.chkWrap.CheckOnClick = true;
            this.chkWrap.Name = "chkWrap";
            this.chkWrap.Size = new System.Drawing.Size(152, 22);
            this.chkWrap.Text = "自动换行(&W)";
            this.chkWrap.Click += new System.EventHandler(this.chkWrap_Click);
            // 
            // tol3Font
            // 
            this.tol3Font.Name = "tol3Font";
            this.tol3Font.Size = new System.Drawing.Size(152, 22);
            this.tol3Font.Text = "字体...";
            this.tol3Font.Click += new System.EventHandler(this.tol3Font_Click);
            // 
            // tol3Top
            // 
            this.tol3Top.CheckOnClick = true;
            this.tol3Top.Name = "tol3Top";
            this.tol3Top.Size = new System.Drawing.Size(152, 22);
            this.tol3Top.Text = "置顶窗口";
            this.tol3Top.Click += new System.EventHandler(this.tol3Top_Click);
            // 
            // tolHide
            // 
            this.tolHide.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tolHide.Name = "tolHide";
            this.tolHide.Size = new System.Drawing.Size(109, 21);
            this.tolHide.Text = "最小化到托盘(&H)";
            this.tolHide.Click += new System.EventHandler(this.tolHide_Click);
            // 
            // txtBody
            // 
            this.txtBody.AcceptsReturn = true;
            this.txtBody.AcceptsTab = true;
            this.txtBody.AllowDrop = true;
            this.txtBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBody.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBody.HideSelection = false;
            this.txtBody.Location = new System.Drawing.Point(0, 27);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtBody.Size = new System.Drawing.Size(765, 258);
            this.txtBody.TabIndex = 1;
            this.txtBody.WordWrap = false;
            this.txtBody.TextChanged += new System.EventHandler(this.txtBody_TextChanged);
            this.txtBody.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtBody_DragDrop);
            this.txtBody.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtBody_DragEnter);
            this.txtBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBody_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolClose,
            this.tolOpen});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 48);
            // 
            // toolClose
            // 
            this.toolClose.Image = ((System.Drawing.Image)(resources.GetObject("toolClose.Image")));
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new System.Drawing.Size(124, 22);
            this.toolClose.Text = "退出程序";
            this.toolClose.Click += new System.EventHandler(this.toolClose_Click);
            // 
            // tolOpen
            // 
            this.tolOpen.Image = ((System.Drawing.Image)(resources.GetObject("tolOpen.Image")));
            this.tolOpen.Name = "tolOpen";
            this.tolOpen.Size = new System.Drawing.Size(124, 22);
            this.tolOpen.Text = "显示窗口";
            this.tolOpen.Click += new System.EventHandler(this.tolOpen_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "KYTool提示";
            this.notifyIcon1.BalloonTipTitle = "KYTool提示";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "KYTool提示";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // toolLogs
            // 
            this.toolLogs.Name = "toolLogs";
            this.toolLogs.Size = new System.Drawing.Size(60, 21);
            this.toolLogs.Text = "日志(&R)";
            this.toolLogs.DropDownOpening += new System.EventHandler(this.toolLogs_DropDownOpening);
            // 
            // NotepadForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(765, 285);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(250, 100);
            this.Name = "NotepadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "KYTool提示";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NotepadForm_FormClosing);
            this.Load += new System.EventHandler(this.NotepadForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
