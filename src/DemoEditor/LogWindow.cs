using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

/// <summary>
/// A window for displaying log entries in real time. You can freeze the output.
/// </summary>
namespace DemoEditor
{
    public partial class LogWindow : Form
    {
        /// <summary>
        /// See Microsoft DLL reference doc (http://msdn.microsoft.com/en-us/library/ms633591(VS.85).aspx)
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        static extern uint GetWindowLong(
            IntPtr hWnd,
            int nIndex );

        /// <summary>
        /// See Microsoft DLL reference doc (http://msdn.microsoft.com/en-us/library/ms633591(VS.85).aspx)
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nIndex"></param>
        /// <param name="dwNewLong"></param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint SetWindowLong(
            IntPtr hWnd,
            int nIndex,
            uint dwNewLong);

        /// <summary>
        /// See Microsoft DLL reference doc (http://msdn.microsoft.com/en-us/library/ms633591(VS.85).aspx)
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="crKey"></param>
        /// <param name="alpha"></param>
        /// <param name="dwFlags"></param>
        /// <returns></returns>
        [DllImport("User32.DLL", SetLastError = true)]
        static extern bool SetLayeredWindowAttributes(
           IntPtr hWnd,
           uint crKey,
           byte alpha,
           uint dwFlags
        );

        /// <summary>
        /// Initializes a LogWindow object
        /// </summary>
        public LogWindow()
        {
            // Reading Handle forces the native window to exist. The alpha of 160 out of 255 is
            // applied with LWA_ALPHA (2), so the colour key 0 plays no part.
            InitializeComponent();

            // set semi-transparent
            SetLayeredWindowAttributes(
                this.Handle,
                0,
                160,
                /*LWA_ALPHA*/2);
        }

        /// <summary>
        /// frozen is toggled only by the Freeze button.
        /// </summary>
        bool frozen = false;
        /// <summary>
        /// True means the window is movable. False means it is click-through.
        /// </summary>
        bool active = true; // movable

        /// <summary>
        /// Returns the log's text box
        /// </summary>
        public TextBox TextBox1
        {
            get { return textBox1; }
        }

        /// <summary>
        /// Buffer for text while the log is frozen. If this is empty, the log is unfrozen.
        /// </summary>
        string backgroundTextBuffer = "";

        private void LogWindow_ResizeEnd(object sender, EventArgs e)
        {
            // The same handler runs on ResizeBegin, Resize and ResizeEnd. It leaves 50 px of the
            // outer height and 10 px of the outer width outside the text box, so the Freeze button
            // stays visible below it.
            textBox1.Height = this.Height - 50;
            textBox1.Width = this.Width - 10;
        }

        private void setTitle()
        {
            // The count is Helper's global count of verbose calls, not the number of lines shown
            // here.
            this.Text = "Log (" + Helper.LogCounter + " entries)";

            if (active)
                this.Text += " MOVEABLE";
        }

        /// <summary>
        /// Shows text in the log.
        /// </summary>
        /// <param name="msg">String to show</param>
        public void verbose(string msg)
        {
            // While frozen, msg is held in the buffer that unfreezing appends.
            if (frozen)
                backgroundTextBuffer += msg;
            else
                textBox1.Text += msg;

            setTitle();
        }

        /// <summary>
        /// Auto-scrolls the log when new stuff is added.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // On empty text, Length - 1 would be -1, and a negative SelectionStart throws
            // ArgumentOutOfRangeException.
            if (textBox1.Text.Length == 0)
                return;

            // Selecting the last character and scrolling to the caret keeps the newest output in
            // view.
            textBox1.SelectionStart = textBox1.Text.Length - 1;
            textBox1.SelectionLength = 1;
            textBox1.ScrollToCaret();
        }

        /// <summary>
        /// Toggles the clickthrough property of the window.
        /// </summary>
        /// <returns>True if the log window is currently movable; false if it's clickthrough</returns>
        public bool toggleActive()
        {
            // -20 is GWL_EXSTYLE. The mask 0xfff7ffdf clears WS_EX_LAYERED (0x00080000) and
            // WS_EX_TRANSPARENT (0x00000020), so each branch below sets exactly the bits it needs.
            uint oldWindowStyle = GetWindowLong(this.Handle, -20) & 0xfff7ffdf;
            active = !active;

            setTitle();

            // Click-through needs both the layered and the transparent bits. The movable state
            // keeps only layered, so the opacity still applies.
            if (!active)
            {
                this.Opacity = 1.0;
                oldWindowStyle |= /*WS_EX_LAYERED*/0x00080000 | /*WS_EX_TRANSPARENT*/0x00000020;
            }
            else
            {
                this.Opacity = 0.65;
                oldWindowStyle |= /*WS_EX_LAYERED*/0x00080000;
            }

            SetWindowLong(
                this.Handle,
                -20,
                oldWindowStyle);

            return active;
        }

        /// <summary>
        /// Clears the log's output
        /// </summary>
        public void clear()
        {
            textBox1.Clear();
        }

        /// <summary>
        /// Freezes the log. it won't update anymore.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLogFreeze_Click(object sender, EventArgs e)
        {
            // The label names the action the next click will perform.
            if (frozen) buttonLogFreeze.Text = "Freeze";
            else buttonLogFreeze.Text = "Unfreeze";

            frozen = !frozen;

            if(!frozen)
            {
                // Flushes the held text, then empties the buffer so the same text is not appended
                // again on the next unfreeze.
                textBox1.Text += backgroundTextBuffer;
                backgroundTextBuffer = "";
            }

        }

        private void LogWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // BlockClosingEvent cancels a single close. It is reset on every closing attempt, so
            // the following close goes through.
            if (Helper.BlockClosingEvent)
                e.Cancel = true;

            Helper.BlockClosingEvent = false;
        }
    }
}
