/*
 * A floating window whose panel is the render-output surface. Dragging anywhere on the panel moves
 * the window. Each move either docks the panel into the main form's panel or returns it to this
 * window. Position and size go to a small binary settings file on every move or resize, and Load
 * reads them back. Any size change marks the owner's DX device as lost and resets it with the
 * panel's new aspect ratio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace DemoEditor.Dialogs
{
    /// <summary>
    /// Short description of DemoWindow.
    /// </summary>
    public class DemoWindow : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel demoPanel;
        /// <summary>
        /// The TrackBar whose Owner is cast to Form1 when docking, and whose DxEngine and
        /// resetDevice are used on resize; it stays null while InitializeComponent runs.
        /// </summary>
        private TrackBar owner;
        private bool docked;
        private bool dragged;
        /// <summary>
        /// Cursor position minus window Location, both in screen coordinates. MouseDown stores it
        /// and MouseMove subtracts it.
        /// </summary>
        private Point dragStart;

        public Panel DemoPanel {
            get {
                return demoPanel;
            }
        }

        public DemoWindow(TrackBar owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DemoWindow));
            this.demoPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // demoPanel
            // 
            this.demoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.demoPanel.Location = new System.Drawing.Point(0, 0);
            this.demoPanel.Name = "demoPanel";
            this.demoPanel.Size = new System.Drawing.Size(456, 356);
            this.demoPanel.TabIndex = 0;
            this.demoPanel.MouseLeave += new System.EventHandler(this.demoPanel_MouseLeave);
            this.demoPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.demoPanel_MouseDown);
            this.demoPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.demoPanel_MouseMove);
            this.demoPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.demoPanel_MouseUp);
            // 
            // DemoWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 358);
            this.Controls.Add(this.demoPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DemoWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Render output";
            this.SizeChanged += new System.EventHandler(this.DemoWindow_SizeChanged);
            this.Resize += new System.EventHandler(this.DemoWindow_Resize);
            this.Move += new System.EventHandler(this.DemoWindow_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DemoWindow_FormClosing);
            this.Load += new System.EventHandler(this.DemoWindow_Load);
            this.ResumeLayout(false);
        }

        private void DemoWindow_FormClosing(object sender, FormClosingEventArgs e) {
            // Mono's Application.Exit raises FormClosing again on this form: run once.
            FormClosing -= DemoWindow_FormClosing;
            // Closing this window shuts down Helper and then the whole application, not only this
            // form.
            Helper.Close();
            Application.Exit();
        }

        /// <summary>
        /// Any size change marks the device as lost and resets it. The aspect ratio comes from the
        /// panel, so a panel height of zero (minimized) is skipped until the window is restored.
        /// </summary>
        private void DemoWindow_SizeChanged(object sender, EventArgs e) {
            // Mono's auto-scaling resizes the window inside InitializeComponent, before the owner
            // and its DX engine exist.
            if (owner == null || owner.DxEngine == null || demoPanel.Height == 0) {
                return;
            }
            owner.DxEngine.DeviceLost = true;
            // The default 456x356 panel, for example, gives 456 / 356 ≈ 1.281.
            Helper.AspectRatio = (float)demoPanel.Width / demoPanel.Height;
            owner.resetDevice();

            this.BringToFront();
        }

        public void dock(bool docked) {
            // Docking moves the panel into Form1's DemoPanel, sizes it to match, and hides this
            // form. Undocking moves the panel back and shows the form. The backdrop colour shows
            // which state is active.
            if (docked) {
                this.FormBorderStyle = FormBorderStyle.None;
                this.demoPanel.Parent = ((Form1)this.owner.Owner).DemoPanel;
                ((Form1)this.owner.Owner).DemoPanel.BackColor = Color.Red;
                this.demoPanel.Width = ((Form1)this.owner.Owner).DemoPanel.Width;
                this.demoPanel.Height = ((Form1)this.owner.Owner).DemoPanel.Height;
                this.Hide();
            } else {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.demoPanel.Parent = this;
                ((Form1)this.owner.Owner).DemoPanel.BackColor = Color.LightGray;
                this.Show();
            }
            this.docked = docked;
            this.demoPanel.BringToFront();
        }

        /// <summary>
        /// The record is four Int32 values: X, Y, Width, Height. DemoWindow_Load reads them in the
        /// same order. Write errors are ignored. A minimized window's place is not saved.
        /// </summary>
        private void saveWindowPositionToFile() {
            if (this.WindowState == FormWindowState.Minimized) {
                return;
            }
            try {
                // FileMode.Create truncates any earlier record. The relative name resolves against
                // the process's working directory.
                FileStream fs = new FileStream("window_default.setting", FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs);

                bw.Write(this.Location.X);
                bw.Write(this.Location.Y);
                bw.Write(this.Size.Width);
                bw.Write(this.Size.Height);
                bw.Close();
                fs.Close();
            } catch (Exception ex) {

            }
        }

        private void DemoWindow_Move(object sender, EventArgs e) {
            // Docking zone in the owner form's client coordinates: X strictly between 0 and 50, Y
            // strictly between 20 and 70. For example, p = (10, 30) gives |10−25| = 15 and |30−45|
            // = 15, so the window docks.
            Point p = owner.Owner.PointToClient(this.Location);
            if (Math.Abs(p.X - 25) < 25 &&
                Math.Abs(p.Y - 45) < 25) {
                dock(true);
            } else {
                dock(false);
            }
            saveWindowPositionToFile();
        }

        private void demoPanel_MouseDown(object sender, MouseEventArgs e) {
            // The cursor's screen offset from the window's place: the panel moves with the window,
            // so its own coordinates cannot place the window.
            dragStart = new Point(MousePosition.X - Location.X, MousePosition.Y - Location.Y);
            dragged = true;
        }

        private void demoPanel_MouseLeave(object sender, EventArgs e) {
            // Leaving the panel ends the drag, so a cursor that outruns the panel stops moving the
            // window.
            dragged = false;
        }

        private void demoPanel_MouseUp(object sender, MouseEventArgs e) {
            dragged = false;
        }

        private void demoPanel_MouseMove(object sender, MouseEventArgs e) {
            if (!dragged) {
                return;
            }
            // Keeps the grabbed point under the cursor. With the window at (100,100) and a press
            // at (150,120), the offset is (50,20); a cursor at (200,200) then places the window at
            // (150,180).
            this.Location = new Point(MousePosition.X - dragStart.X, MousePosition.Y - dragStart.Y);
        }

        private void DemoWindow_Resize(object sender, EventArgs e) {
            // Not during Mono's auto-scaling in InitializeComponent: Load has not yet read the
            // saved place that this would overwrite.
            if (owner == null) {
                return;
            }
            saveWindowPositionToFile();
        }
        private void DemoWindow_Load(object sender, EventArgs e) {
            FileStream fs = null;
            try {
                // A missing or short file throws inside the try, which keeps the designer size and
                // place. The four reads match the write order in saveWindowPositionToFile.
                fs = new FileStream("window_default.setting", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                BinaryReader br = new BinaryReader(fs);
                int x = br.ReadInt32();
                int y = br.ReadInt32();
                int width = br.ReadInt32();
                int height = br.ReadInt32();
                // Changing Location and Size raises Move and Resize, which can dock the panel and
                // write the record again.
                this.Location = new Point(x, y);
                this.Size = new Size(width, height);
                br.Close();
            } catch (Exception ex) {

            } finally {
                if (fs != null) fs.Close();
            }
        }
    }
}
