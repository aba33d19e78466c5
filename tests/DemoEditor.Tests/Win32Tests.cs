using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DemoEditor;
using Xunit;

namespace DemoEditor.Tests
{
    /// <summary>
    /// MIDI.cs keeps the open device and its callback in static fields, so the newest editor
    /// timeline takes the input and every finalized MIDI closes it: these tests run alone, after
    /// the parallel ones.
    /// </summary>
    [CollectionDefinition("Win32", DisableParallelization = true)]
    public class Win32Collection { }

    /// <summary>
    /// The user32/winmm imports as StartupDialog, LogWindow, MIDI and Form1's render timer use
    /// them, under the X display in DISPLAY.
    /// </summary>
    [Collection("Win32")]
    public class Win32Tests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static object field(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        static void xdotool(string args)
        {
            Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();
        }

        static bool waitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(50);
            return condition();
        }

        [Fact]
        public void StartupDialog_lists_the_display_resolution_and_rate()
        {
            StartupDialog dialog = new StartupDialog(new string[0]);
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            Assert.Equal(new[] { screen.Width + "x" + screen.Height }, ((ComboBox)field(dialog, "cbResolution")).Items.Cast<string>());
            // The call past the last mode returns false and adds no rate.
            Assert.Equal(new[] { "60 Hz" }, ((ComboBox)field(dialog, "cbFrequency")).Items.Cast<string>());
            Assert.Equal(screen.Width, dialog.ResWidth);

            // The background timer's frames leave no bitmap, graphics or brush behind.
            MethodInfo renderBackground = typeof(StartupDialog).GetMethod("renderBackground", Any);
            renderBackground.Invoke(dialog, null);
            Process self = Process.GetCurrentProcess();
            long before = self.WorkingSet64;
            for (int i = 0; i < 500; i++) renderBackground.Invoke(dialog, null);
            self.Refresh();
            Assert.InRange(self.WorkingSet64 - before, long.MinValue, 16 << 20);

            // Start repainted only in its left half draws there what the whole paint draws.
            MyButton start = (MyButton)field(dialog, "buttonStart");
            MethodInfo onPaint = typeof(MyButton).GetMethod("OnPaint", Any);
            Rectangle half = new Rectangle(0, 0, start.Width / 2, start.Height);
            Bitmap whole = new Bitmap(start.Width, start.Height), part = new Bitmap(start.Width, start.Height);
            using (Graphics g = Graphics.FromImage(whole))
                onPaint.Invoke(start, new object[] { new PaintEventArgs(g, start.ClientRectangle) });
            using (Graphics g = Graphics.FromImage(part))
            {
                g.SetClip(half);
                onPaint.Invoke(start, new object[] { new PaintEventArgs(g, half) });
            }
            for (int x = 0; x < half.Width; x++)
                for (int y = 0; y < half.Height; y++)
                    Assert.Equal(whole.GetPixel(x, y).ToArgb(), part.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void Playback_poll_sees_Escape_held_on_the_display()
        {
            MethodInfo poll = typeof(StartupDialog).GetMethod("GetAsyncKeyState", Any);
            Assert.Equal((short)0, poll.Invoke(null, new object[] { Keys.Escape }));
            xdotool("keydown Escape");
            try
            {
                Assert.NotEqual((short)0, poll.Invoke(null, new object[] { Keys.Escape }));
            }
            finally
            {
                xdotool("keyup Escape");
            }
        }

        [Fact]
        public void Toggle_log_moveable_switches_click_through_styles()
        {
            LogWindow log = new LogWindow();
            MethodInfo getWindowLong = typeof(LogWindow).GetMethod("GetWindowLong", Any);
            Assert.False(log.toggleActive());
            Assert.Equal(0x00080020u, getWindowLong.Invoke(null, new object[] { log.Handle, -20 }));
            Assert.True(log.toggleActive());
            Assert.Equal(0x00080000u, getWindowLong.Invoke(null, new object[] { log.Handle, -20 }));

            // Freeze holds what is logged until Unfreeze appends it.
            MethodInfo freeze = typeof(LogWindow).GetMethod("buttonLogFreeze_Click", Any);
            log.verbose("one\r\n");
            freeze.Invoke(log, new object[] { null, EventArgs.Empty });
            log.verbose("two\r\n");
            Assert.Equal("one\r\n", log.TextBox1.Text);
            freeze.Invoke(log, new object[] { null, EventArgs.Empty });
            log.verbose("three");
            Assert.Equal("one\r\ntwo\r\nthree", log.TextBox1.Text);
            log.Dispose();
        }

        /// <summary>
        /// Pressing the mouse on the Render output panel and moving it drags the window along by
        /// the mouse's move.
        /// </summary>
        [Fact]
        public void Dragging_the_render_output_panel_moves_its_window_with_the_mouse()
        {
            Form1 editor = new Form1(new[] { "editmyass" });
            DemoEditor.Dialogs.DemoWindow window = (DemoEditor.Dialogs.DemoWindow)field(editor, "demoWindow");
            window.Show();
            window.Location = new Point(600, 500);
            MethodInfo down = window.GetType().GetMethod("demoPanel_MouseDown", Any);
            MethodInfo move = window.GetType().GetMethod("demoPanel_MouseMove", Any);
            xdotool("mousemove 800 700");
            down.Invoke(window, new object[] { window.DemoPanel, new MouseEventArgs(MouseButtons.Left, 1, 200, 200, 0) });
            xdotool("mousemove 804 703");
            move.Invoke(window, new object[] { window.DemoPanel, new MouseEventArgs(MouseButtons.Left, 0, 204, 203, 0) });
            Assert.Equal(new Point(604, 503), window.Location);
            editor.Dispose();
        }

        /// <summary>
        /// Short messages written to the input source move slider 2 and the parameter bound to it,
        /// jog the playhead while note 12 is held, and stop arriving once MIDI's finalizer closed
        /// the device.
        /// </summary>
        [Fact]
        public void Midi_input_moves_bound_slider_and_playhead_until_closed()
        {
            // MIDI objects of earlier tests would close the shared device when finalized.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            string source = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("DEMOEDITOR_MIDI_IN", source);
            try
            {
                Form1 editor = new Form1(new[] { "editmyass" });
                TrackBar tb = (TrackBar)field(editor, "tb");
                List<Function> lib = new List<Function>();
                Form1.importFunctions(new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "functions.fct")), null, lib, tb);
                Function f = lib.Find(l => l.SceneName + "." + l.Name == "Scene2D.blendColor").clone(null);
                Parameter par = ((List<Parameter>)field(f, "parameters"))[2];
                par.Max = 10;
                Part part = new Part("p", 0, 10);
                part.addFunction(f);
                tb.addPart(part);
                editor.GetType().GetField("selectedParam", Any).SetValue(editor, par);
                editor.GetType().GetMethod("buttonMidiSet02_Click", Any).Invoke(editor, new object[] { null, EventArgs.Empty });
                MethodInfo tick = editor.GetType().GetMethod("timerRender_Tick", Any);
                System.Windows.Forms.TrackBar tbMidi02 = (System.Windows.Forms.TrackBar)field(editor, "tbMidi02");

                // Pitch wheel on channel 1: 0x1000 of 0x3FFF is a quarter.
                File.AppendAllText(source, "E1 00 20\n");
                int quarter = (int)(4096 / 16383f * tbMidi02.Maximum);
                Assert.True(waitFor(() => { tick.Invoke(editor, new object[] { null, EventArgs.Empty }); return tbMidi02.Value == quarter; }));
                Assert.Equal(10f * tbMidi02.Value / tbMidi02.Maximum, par.getFloatValue(0, 0), 3);

                // Note on channel 12 held with the wheel at 0.7 moves the playhead by +0.2 a tick.
                tb.CurrentPosition = 1;
                File.AppendAllText(source, "9C 40 7F\nEC 4C 59\n");
                float knob = 0;
                Assert.True(waitFor(() => { tb.Midi.getMIDIValue(12, out knob); return tb.Midi.getButtonState(12) && knob > 0.6f; }));
                tick.Invoke(editor, new object[] { null, EventArgs.Empty });
                Assert.Equal(1.2f, tb.CurrentPosition, 2);

                // Reset, stop and close in the finalizer end the delivery.
                typeof(MIDI).GetMethod("Finalize", Any).Invoke(tb.Midi, null);
                GC.SuppressFinalize(tb.Midi);
                File.AppendAllText(source, "8C 40 00\n");
                Thread.Sleep(300);
                Assert.True(tb.Midi.getButtonState(12));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEMOEDITOR_MIDI_IN", null);
                File.Delete(source);
            }
        }
    }
}
