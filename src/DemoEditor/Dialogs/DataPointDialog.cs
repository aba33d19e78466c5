using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DemoEditor.Dialogs
{
    /// <summary>
    /// "Enter data": the curve points of a parameter as text, one "time value" pair per line
    /// (time 0..1 across the part). Apply replaces the points; deleting a line deletes a point.
    /// </summary>
    public class DataPointDialog : Form
    {
        TextBox textBox = new TextBox();
        Parameter par;
        Form1 form;

        public DataPointDialog(Parameter par, Form1 form)
        {
            this.par = par;
            this.form = form;
            Button apply = new Button();
            Text = "Enter data";
            ClientSize = new Size(220, 300);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.SetBounds(8, 8, 204, 254);
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            apply.Text = "Apply";
            apply.SetBounds(137, 270, 75, 23);
            apply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            apply.Click += new EventHandler(apply_Click);
            Controls.AddRange(new Control[] { textBox, apply });
            if (par == null)
            {
                textBox.Text = "Select a parameter first";
                textBox.Enabled = apply.Enabled = false;
                return;
            }
            foreach (MyPointF p in par.Points)
            {
                textBox.AppendText(p.X.ToString("0.####", CultureInfo.CurrentCulture) + " " + p.Y.ToString("0.####", CultureInfo.CurrentCulture) + "\r\n");
            }
        }

        /// <summary>
        /// Lines that are not two numbers are skipped; times are clamped to 0..1 and sorted. At
        /// least one point must remain.
        /// </summary>
        void apply_Click(object sender, EventArgs e)
        {
            List<MyPointF> points = new List<MyPointF>();
            foreach (string line in textBox.Lines)
            {
                string[] tok = line.Split(new char[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
                float x, y;
                if (tok.Length == 2 && Helper.parseFloat(tok[0], out x) && Helper.parseFloat(tok[1], out y))
                {
                    points.Add(new MyPointF(Math.Max(0, Math.Min(1, x)), y));
                }
            }
            if (points.Count == 0)
            {
                MessageBox.Show("Enter at least one line \"time value\"");
                return;
            }
            points.Sort(delegate (MyPointF a, MyPointF b) { return a.X.CompareTo(b.X); });
            par.Points.Clear();
            par.Points.AddRange(points);
            par.Unbound = false;
            form.updateGraphicsLinear(par);
        }
    }
}
