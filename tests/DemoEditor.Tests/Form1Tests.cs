using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using DemoEditor;
using Xunit;

namespace DemoEditor.Tests
{
    /// <summary>
    /// The editor's timeline and menu jobs, driven through Form1's own handlers on a form that is
    /// not shown: the timeline is painted into a bitmap (which lays out the parts for the hit
    /// tests), then mouse, key and menu handlers are called as the controls would call them.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        readonly Form1 editor = new Form1(new[] { "editmyass" });
        readonly TrackBar tb;

        public Form1Tests()
        {
            tb = (TrackBar)field(editor, "tb");
        }

        public void Dispose()
        {
            editor.Dispose();
        }

        static object field(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        void call(string handler, params object[] args)
        {
            typeof(Form1).GetMethod(handler, Any).Invoke(editor, args);
        }

        void menu(string handler)
        {
            call(handler, null, EventArgs.Empty);
        }

        void mouse(string what, float x, float y, MouseButtons button = MouseButtons.Left)
        {
            call("pictureBox1_Mouse" + what, null, new MouseEventArgs(button, 1, (int)x, (int)y, 0));
        }

        void drag(float x0, float y0, float x1, float y1)
        {
            mouse("Down", x0, y0);
            mouse("Move", x1, y1);
            mouse("Up", x1, y1);
        }

        void paint()
        {
            PictureBox box = (PictureBox)field(editor, "pictureBox1");
            using (Bitmap bmp = new Bitmap(box.Width, box.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                call("pictureBox1_Paint", null, new PaintEventArgs(g, new Rectangle(0, 0, 10, 10)));
            }
        }

        /// <summary>
        /// A running timer that clicks the button find gives on an open form, once; its ticks
        /// run inside a modal dialog's loop.
        /// </summary>
        static System.Windows.Forms.Timer answerFromTimer(Func<Form, Button> find)
        {
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 100;
            answer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    Button b = find(form);
                    if (b != null)
                    {
                        answer.Stop();
                        b.PerformClick();
                        return;
                    }
                }
            };
            answer.Start();
            return answer;
        }

        /// <summary>
        /// The button on form whose text, without its access key mark, is text; else null.
        /// </summary>
        static Button button(Form form, string text)
        {
            return form.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == text);
        }

        List<Part> parts { get { return (List<Part>)field(tb, "parts"); } }

        float lengthPixel { get { return (float)field(tb, "lengthPixel"); } }

        /// <summary>
        /// Edit > Create part, then a click in the first track at x; the layout is painted again.
        /// </summary>
        Part createPart(float x)
        {
            paint();
            menu("toolStripMenuItemCreatePart_Click");
            mouse("Down", x, 25);
            mouse("Up", x, 25);
            paint();
            return parts[parts.Count - 1];
        }

        [Fact]
        public void CreatePartThenClickAddsOneSelectedPartAtTheMouseTime()
        {
            Part a = createPart(416);
            Part b = createPart(832);
            Assert.Equal(2, parts.Count);
            // 30 s shown by default across the picture box.
            Assert.Equal(416 / lengthPixel, a.StartPos, 3);
            Assert.Equal(832 / lengthPixel, b.StartPos, 3);
            Assert.Equal(1, b.Length);
            Assert.Equal(0, b.Track);
            Assert.False(a.Selected);
            Assert.True(b.Selected);
        }

        [Fact]
        public void ClickRubberBandSelectAllAndNoneSelect()
        {
            Part a = createPart(416);
            Part b = createPart(832);
            mouse("Down", 420, 25);
            mouse("Up", 420, 25);
            Assert.True(a.Selected);
            Assert.False(b.Selected);
            // A band dragged up and left from empty space takes both parts.
            drag(1000, 60, 380, 17);
            Assert.True(a.Selected && b.Selected);
            // A click on empty space selects nothing.
            drag(600, 60, 600, 60);
            Assert.False(a.Selected || b.Selected);
            menu("toolStripMenuItemSelectAll_Click");
            Assert.True(a.Selected && b.Selected);
            menu("toolStripMenuItemSelectNone_Click");
            Assert.False(a.Selected || b.Selected);
        }

        [Fact]
        public void DraggingThePartBarMovesItAndDraggingItsEndChangesTheLength()
        {
            Part a = createPart(416);
            float start = a.StartPos;
            drag(420, 25, 503, 45);
            Assert.Equal(start + 83 / lengthPixel, a.StartPos, 3);
            Assert.Equal(1, a.Track);
            paint();
            float right = (a.StartPos + a.Length) * lengthPixel;
            // Track 1 starts at 16 + 20 + 2; its part bar is 2 px below that.
            drag(right - 2, 48, right - 2 + lengthPixel, 48);
            Assert.Equal(2, a.Length, 1);
            Assert.Equal(start + 83 / lengthPixel, a.StartPos, 3);
        }

        [Fact]
        public void TopBarSetsThePlayheadAndMovesTheLoopEndAlsoWhenPannedAndZoomed()
        {
            paint();
            drag(208, 5, 208, 5);
            Assert.Equal(208 / lengthPixel, tb.CurrentPosition, 3);
            float loopEnd = tb.LoopPosition * lengthPixel;
            drag(loopEnd, 5, loopEnd + lengthPixel, 5);
            Assert.Equal(21, tb.LoopPosition, 1);

            Part p = createPart(1000);
            ((HScrollBar)field(editor, "hScrollBar2")).Value = 10;
            ((HScrollBar)field(editor, "hScrollBar1")).Value = 5000;
            call("hScrollBar2_Scroll", null, null);
            call("hScrollBar1_Scroll", null, null);
            paint();
            Assert.Equal(((PictureBox)field(editor, "pictureBox1")).Width / (float)Math.Pow(1.3, 10), lengthPixel, 2);
            drag(100, 5, 100, 5);
            Assert.Equal(100 / lengthPixel + 0.5f * (p.StartPos + p.Length), tb.CurrentPosition, 2);
        }

        [Fact]
        public void PastedPartsFollowTheMouseDropWithoutOverlapAndCutRemovesThem()
        {
            Part a = createPart(416);
            mouse("Move", 430, 25, MouseButtons.None);
            menu("toolStripMenuItemCopy_Click");
            menu("toolStripMenuItemPaste_Click");
            Part pasted = parts[1];
            // The paste follows the mouse without a button held; a click drops it.
            mouse("Move", 450, 25, MouseButtons.None);
            Assert.Equal(a.StartPos + 20 / lengthPixel, pasted.StartPos, 3);
            mouse("Down", 450, 25);
            mouse("Up", 450, 25);
            Assert.Equal(a.StartPos + a.Length, pasted.StartPos, 3);
            Assert.Equal(2, parts.Count);
            menu("toolStripMenuItemCut_Click");
            Assert.Equal(new List<Part> { a }, parts);
        }

        [Fact]
        public void KeysSnapAndFitThePartUnderTheMouseAndDeleteTheSelection()
        {
            Part a = createPart(416);
            Part b = createPart(832);
            editor.MySound.ticks.AddRange(new[] { 9.5f, 12f });
            mouse("Move", 420, 25, MouseButtons.None);
            call("Form1_KeyDown", null, new KeyEventArgs(Keys.B));
            Assert.Equal(9.5f, a.StartPos);
            Assert.Equal(2.5f, a.Length, 3);
            call("Form1_KeyDown", null, new KeyEventArgs(Keys.F));
            Assert.Equal(b.StartPos - a.StartPos, a.Length, 3);
            call("Form1_KeyDown", null, new KeyEventArgs(Keys.Delete));
            Assert.Equal(new List<Part> { a }, parts);
        }

        [Fact]
        public void RightClickOpensTheMenuOfTheElementUnderTheMouseAndItsItemsActOnIt()
        {
            Part a = createPart(416);
            Function f = new Function("SceneHelper", "clearBuffers");
            f.addParameter(new Parameter("p", 1f));
            f.Unfolded = true;
            a.addFunction(f);
            paint();
            PictureBox box = (PictureBox)field(editor, "pictureBox1");
            // Part bar 18..34, function header 34..48, then the parameter row.
            mouse("Down", 420, 25, MouseButtons.Right);
            Assert.Same(field(editor, "contextMenuStripPart"), box.ContextMenuStrip);
            mouse("Down", 420, 52, MouseButtons.Right);
            Assert.Same(field(editor, "contextMenuStripParameter"), box.ContextMenuStrip);
            mouse("Down", 420, 40, MouseButtons.Right);
            Assert.Same(field(editor, "contextMenuStripFunction"), box.ContextMenuStrip);
            menu("fctFoldUnfoldToolStripMenuItem1_Click");
            Assert.False(f.Unfolded);
            menu("fctDeleteToolStripMenuItem_Click");
            Assert.Empty(a.Functions);
        }

        /// <summary>
        /// A function with the given parameters added to the part and laid out: in the first
        /// track the first function's header is at y 34..48, unfolded its parameter rows follow
        /// 13 px each from 48, folded the next function's header follows.
        /// </summary>
        Function addFunction(Part p, string name, bool unfolded, params Parameter[] pars)
        {
            Function f = new Function("SceneHelper", name);
            foreach (Parameter par in pars)
                f.addParameter(par);
            f.Unfolded = unfolded;
            f.Owner = tb;
            p.addFunction(f);
            paint();
            return f;
        }

        void select(float x, float y)
        {
            mouse("Down", x, y, MouseButtons.Right);
            menu("selectToolStripMenuItem_Click");
        }

        /// <summary>
        /// The chooser behind the scene and object parameters, split and merge; the test clicks
        /// its second button from a timer that runs in the box's modal loop.
        /// </summary>
        [Fact]
        public void ChooserReturnsTheClickedButtonAndGivesTheEditorBack()
        {
            editor.Show();
            System.Windows.Forms.Timer answer = answerFromTimer(form => form is DemoEditor.Dialogs.MyMessageBox ? (Button)form.Controls["1"] : null);
            int chosen = DemoEditor.Dialogs.MyMessageBox.show(editor, "Scene", new List<string> { "none", "cube.3ds" });
            answer.Dispose();
            Assert.Equal(1, chosen);
            Assert.True(editor.Enabled);

            // Closed by its title bar after that choice, the box chose nothing.
            answer = answerFromTimer(form =>
            {
                if (form is DemoEditor.Dialogs.MyMessageBox)
                {
                    answer.Stop();
                    form.BeginInvoke((Action)form.Close);
                }
                return null;
            });
            chosen = DemoEditor.Dialogs.MyMessageBox.show(editor, "Scene", new List<string> { "none", "cube.3ds" });
            answer.Dispose();
            Assert.Equal(-1, chosen);
            Assert.True(editor.Enabled);
        }

        [Fact]
        public void SelectingAParameterLoadsItsTabsWithoutWritingIntoIt()
        {
            Parameter stencil = new Parameter("Stencil", 1f);
            stencil.ParType = 6;
            Parameter flags = new Parameter("Flags", 1f);
            flags.ParType = 12;
            addFunction(createPart(416), "clearBuffers", true, stencil, flags);
            select(420, 52);
            ((CheckBox)field(editor, "cbInverse")).Checked = true;
            Assert.True(stencil.ValSoundInverse);
            // Flags shows tab 0 where Stencil showed tab 1; the box unticks for it.
            select(420, 65);
            select(420, 52);
            select(420, 65);
            Assert.True(stencil.ValSoundInverse);
            Assert.False(flags.ValSoundInverse);
            Assert.Equal(6, stencil.ParType);
            Assert.Equal(12, flags.ParType);
        }

        [Fact]
        public void SnapAndFitMenusActOnTheClickedPartElseTheFirstSelectedOne()
        {
            Part a = createPart(416);
            Part b = createPart(832);
            editor.MySound.ticks.AddRange(new[] { 9.5f, 12f });
            mouse("Down", 420, 25);
            mouse("Up", 420, 25);
            menu("toolStripMenuItemSnapStart_Click");
            Assert.Equal(9.5f, a.StartPos);
            // A right click on empty timeline hits no part: the selected one is snapped.
            mouse("Down", 600, 150, MouseButtons.Right);
            menu("toolStripMenuItemSnapStartlength_Click");
            Assert.Equal(2.5f, a.Length, 3);
            menu("toolStripMenuItemSelectNone_Click");
            mouse("Down", 600, 150, MouseButtons.Right);
            menu("toolStripMenuItemFitInGap_Click");
            menu("toolStripMenuItemSnapLength_Click");
            Assert.Equal(2.5f, a.Length, 3);
            Assert.Equal(1, b.Length);
        }

        [Fact]
        public void AClickOnTheTimelineTakesTheFocusFromTheTextBoxes()
        {
            Part a = createPart(416);
            Parameter sine = new Parameter("Sine", 1f);
            sine.ParType = 8;
            addFunction(a, "clearBuffers", true, sine);
            select(420, 52);
            editor.MySound.ticks.Add(9.5f);
            editor.Show();
            TextBox amplitude = (TextBox)field(editor, "tbAmplitude");
            amplitude.Focus();
            Assert.Same(amplitude, editor.ActiveControl);
            mouse("Down", 420, 25);
            mouse("Up", 420, 25);
            Assert.NotSame(amplitude, editor.ActiveControl);
            call("Form1_KeyDown", null, new KeyEventArgs(Keys.S));
            Assert.Equal(9.5f, a.StartPos);
        }

        [Fact]
        public void ReorderingFunctionsBlocksOnlyTheClickThatEndsIt()
        {
            Part a = createPart(416);
            Function first = addFunction(a, "clearBuffers", false, new Parameter("p", 1f));
            Function second = addFunction(a, "endScene", false, new Parameter("p", 1f));
            Function other = addFunction(createPart(832), "beginScene", false, new Parameter("p", 1f));
            drag(420, 55, 420, 40);
            Assert.Equal(new List<Function> { second, first }, a.Functions);
            Assert.False(second.Unfolded);
            drag(836, 40, 836, 40);
            Assert.True(other.Unfolded);
        }

        /// <summary>
        /// Saved through File > Save and read back by the project loader the player uses. The
        /// name goes through FileSystem (program folder + "\" + name), so the file is written
        /// under exactly that path.
        /// </summary>
        [Fact]
        public void ProjectBuiltInTheEditorIsSavedAndReadBack()
        {
            Part a = createPart(416);
            Part b = createPart(832);
            // Edit > Toggle enabled acts on the selection, the part created last.
            call("toolStripMenuItemEnabled_Click", field(editor, "toolStripMenuItemEnabled"), EventArgs.Empty);
            drag(208, 5, 208, 5);
            string name = "form1test_" + Guid.NewGuid().ToString("N") + ".sqp";
            string path = Application.StartupPath + "\\" + name;
            string refused = Path.Combine(Environment.CurrentDirectory, "refused_" + name);
            typeof(Form1).GetField("thisFilename", Any).SetValue(editor, path);
            try
            {
                menu("toolStripMenuItemSave_Click");
                float position = tb.CurrentPosition;
                string music = "";
                StartupDialog player = (StartupDialog)FormatterServices.GetUninitializedObject(typeof(StartupDialog));
                Form1.openProject(name, tb, new List<Function>(), ref music, player);
                Assert.Equal(2, parts.Count);
                Assert.Equal(a.StartPos, parts[0].StartPos, 3);
                Assert.True(parts[0].Enabled);
                Assert.Equal(b.StartPos, parts[1].StartPos, 3);
                Assert.False(parts[1].Enabled);
                Assert.Equal(position, tb.CurrentPosition);
                Assert.NotNull(player.MySound);
                // Open refuses a file of another version and keeps the project's own name, so
                // Save does not write over the refused file.
                File.WriteAllBytes(refused, new byte[] { 4, (byte)'2', (byte)'.', (byte)'0', (byte)'0' });
                using (answerFromTimer(form => button(form, "No")))
                using (answerFromTimer(form =>
                {
                    Button open = button(form, "Open");
                    if (open != null)
                        form.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = refused;
                    return open;
                }))
                using (answerFromTimer(form => button(form, "OK")))
                {
                    menu("toolStripMenuItemOpen_Click");
                }
                Assert.Equal(path, field(editor, "thisFilename"));
            }
            finally
            {
                File.Delete(refused);
                File.Delete(path);
                File.Delete(Path.Combine(Application.StartupPath, name));
            }
        }

        [Fact]
        public void TransportPlaysFasterAndSlowerAndGoesBackToTheStart()
        {
            Label speed = (Label)field(editor, "labelSpeed");
            menu("buttonFaster_Click");
            menu("buttonFaster_Click");
            Assert.Equal("Speed: 4x", speed.Text);
            menu("buttonPlay_Click");
            Thread.Sleep(50);
            menu("timerDemo_Tick");
            menu("buttonPlay_Click");
            Assert.InRange(tb.CurrentPosition, 0.19f, 1f);
            menu("buttonSlower_Click");
            menu("buttonSlower_Click");
            menu("buttonSlower_Click");
            Assert.Equal("Speed: 1/2", speed.Text);
            call("buttonToStart_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.Equal(0, tb.CurrentPosition);
        }

        /// <summary>
        /// New asks whether to save first; the test answers No from a timer that runs in the
        /// message box's modal loop.
        /// </summary>
        [Fact]
        public void NewAsksToSaveThenClearsTheProject()
        {
            createPart(416);
            System.Windows.Forms.Timer answer = answerFromTimer(form => button(form, "No"));
            menu("toolStripMenuItemNew_Click");
            answer.Dispose();
            Assert.Empty(parts);
            Assert.Equal("FentaLix DemoEditor " + Form1.SQP_FILE_VERSION, editor.Text);
        }
    }
}
