using System;
using System.Drawing;
using System.Windows.Forms;

namespace DemoEditor.Dialogs
{
    /// <summary>
    /// "Set ticks...": sets the music's ticks to one per beat, from the first beat to the end of
    /// the song. Opens with the values of the current ticks, if there are two or more.
    /// </summary>
    public class SoundDialog : Form
    {
        private Form1 owner;
        private TextBox textBoxBpm = new TextBox();
        private TextBox textBoxFirstBeat = new TextBox();

        public SoundDialog(Form1 owner)
        {
            this.owner = owner;
            Text = "Set ticks";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(200, 90);
            StartPosition = FormStartPosition.CenterParent;

            Label labelBpm = new Label();
            labelBpm.Text = "BPM";
            labelBpm.SetBounds(8, 11, 90, 20);
            Label labelFirstBeat = new Label();
            labelFirstBeat.Text = "First beat (sec)";
            labelFirstBeat.SetBounds(8, 37, 90, 20);
            textBoxBpm.SetBounds(100, 8, 90, 20);
            textBoxFirstBeat.SetBounds(100, 34, 90, 20);
            Button buttonOk = new Button();
            buttonOk.Text = "OK";
            buttonOk.SetBounds(115, 60, 75, 23);
            buttonOk.Click += new EventHandler(buttonOk_Click);
            Controls.AddRange(new Control[] { labelBpm, labelFirstBeat, textBoxBpm, textBoxFirstBeat, buttonOk });
            AcceptButton = buttonOk;

            Sound sound = owner.MySound;
            textBoxBpm.Text = "120";
            textBoxFirstBeat.Text = "0";
            if (sound.ticks.Count > 1)
            {
                textBoxBpm.Text = "" + 60 / (sound.ticks[1] - sound.ticks[0]);
                textBoxFirstBeat.Text = "" + sound.ticks[0];
            }
        }

        /// <summary>
        /// Replaces the ticks and repaints the editor so the timeline shows them. A BPM of 0
        /// clears them.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            float bpm, firstBeat;
            if (!Helper.parseFloat(textBoxBpm.Text, out bpm) || bpm < 0 || !Helper.parseFloat(textBoxFirstBeat.Text, out firstBeat))
            {
                return;
            }
            Sound sound = owner.MySound;
            sound.ticks.Clear();
            if (bpm > 0)
            {
                for (int i = 0; firstBeat + i * 60 / bpm <= sound.getLength(); i++)
                {
                    sound.ticks.Add(firstBeat + i * 60 / bpm);
                }
            }
            owner.Invalidate(true);
            Close();
        }
    }
}
