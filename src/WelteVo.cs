using System.Windows.Forms;

namespace WinNotepad
{
    /// <summary>
    /// Program-wide values.
    /// </summary>
    public static class WelteVo
    {
        /// <summary>
        /// The folder the program started from, without a trailing separator.
        /// </summary>
        public static string StartUpPath2
        {
            get { return Application.StartupPath; }
        }
    }
}
