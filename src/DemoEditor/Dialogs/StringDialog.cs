/*
 * Modal editor for one line of text. OK and Cancel set the DialogResult that ShowDialog returns,
 * and Enter and Escape press them. getText reads the text once the dialog has closed, and
 * subclasses reach the box through the protected field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DemoEditor.Dialogs
{
    /// <summary>
    /// Small modal box to edit one line of text. Callers place it with SetBounds(x, y, 0, 0), so
    /// the size is restored when it opens.
    /// </summary>
    public class StringDialog : Form
    {
        protected TextBox textBox = new TextBox();

        public StringDialog(string text)
        {
            Button ok = new Button(), cancel = new Button();
            Text = "Enter value";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Manual keeps the location the caller gives with SetBounds instead of moving the box.
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            textBox.Text = text;
            textBox.SetBounds(8, 8, 204, 20);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(56, 36, 75, 23);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(137, 36, 75, 23);
            Controls.AddRange(new Control[] { textBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            // OnLoad runs on ShowDialog, after the caller's SetBounds has zeroed the size.
            ClientSize = new Size(220, 67);
            // Selecting all lets typing replace the old value at once.
            textBox.SelectAll();
            base.OnLoad(e);
        }

        public string getText()
        {
            return textBox.Text;
        }
    }
}
