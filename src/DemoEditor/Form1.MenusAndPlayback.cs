/*
 * Loads and saves project files, handles the editor's menu, context-menu and transport commands,
 * and drives playback, MIDI input and the spectrum display. A project file is a binary stream with
 * a fixed field order: version string, executable name, function file name, music file name, sound
 * settings, four scroll-bar values, the timeline data from tb, and Helper.ID. saveFile writes it,
 * and both open paths read it back in that same order. Playback runs on timers: timerDemo advances
 * tb by stopwatch time scaled by playSpeed and keeps sound and engine in step, while timerRender
 * polls MIDI channels, renders a frame and redraws the spectrum and level meters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DemoEditor.Dialogs;


namespace DemoEditor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads a project into the given timeline and function library without touching this
        /// form's controls. It uses the same field order as toolStripMenuItemOpen_Click, but
        /// discards the executable name and the four stored scroll-bar values. Instead of loading
        /// the music file, it hands a freshly built Sound to owner.MySound. A missing file or a
        /// version mismatch shows a message and returns before tb is cleared.
        /// </summary>
        public static void openProject(string filename, TrackBar tb, List<Function> fctLibrary, ref string musicFilename, StartupDialog owner)
        {
            Helper.verboseLine("Reading project " + filename);
            Stream iStream = FileSystem.getStreamForFilename(filename);
            if (iStream == null)
            {
                MessageBox.Show("File " + filename + " not found");
                return;
            }
            BinaryReader br = new BinaryReader(iStream);
            string fctFilename;

            // The first string must equal SQP_FILE_VERSION; on a mismatch nothing has been cleared
            // yet, so the current timeline stays as it was.
            if (br.ReadString() != SQP_FILE_VERSION)
            {
                MessageBox.Show("Fileformat is not version " + SQP_FILE_VERSION, "Not loaded", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                br.Close();
                return;
            }

            // Clearing comes only after the version check, so a refused file leaves the timeline
            // untouched; accepted files rebuild it from an empty state.
            tb.clearAll();
            br.ReadString(); // only exe
            fctFilename = br.ReadString();
            Helper.verboseLine("fctFilename " + fctFilename);
            Stream fctStream = FileSystem.getStreamForFilename(fctFilename);
            // A function file that cannot be opened is skipped without a message, and loading
            // carries on with whatever fctLibrary already holds.
            if (fctStream != null)
            {
                StreamReader fctReader = new StreamReader(fctStream);
                importFunctions(fctReader, null, fctLibrary, tb);
            }
            musicFilename = br.ReadString();
            Helper.verboseLine("music " + musicFilename);
            // The Sound is built with an empty name and only its stored settings are read from the
            // stream; no music file is loaded here.
            Sound sound = new Sound("");
            sound.loadFromFile(br);
            owner.MySound = sound;
            // These four integers are the scroll-bar values saveFile writes; they are read only to
            // keep the stream position aligned with the timeline data that follows.
            br.ReadInt32();
            br.ReadInt32();
            br.ReadInt32();
            br.ReadInt32();
            // The timeline loader is given fctLibrary, which is why the function file is imported
            // before this call.
            tb.loadFromFile(br, fctLibrary);
            Helper.ID = br.ReadInt32();
            br.Close();
            iStream.Close();
            // EngineNeedsInit is raised before callInit, the same pair the Call Init Parts menu
            // item uses. Parameter references are rebuilt next, and the engine is then moved to
            // the loaded current position.
            tb.EngineNeedsInit = true;
            tb.callInit();
            tb.setParamReferences();
            tb.DxEngine.syncToTime(tb.CurrentPosition);
        }

        /// <summary>
        /// Menu Open proceeds only after checkForChanges agrees, then asks for an .sqp file and
        /// reads it in the same layout as openProject. It also restores the form's own state:
        /// executable name, function list box, music, scroll bars, the unbound-parameter check
        /// mark, window title and MIDI sliders.
        /// </summary>
        private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            if (!checkForChanges())
            {
                return;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.Filter = "FentaLix Project (*.sqp)|*.sqp";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The dialog's path is turned into a project-local one by Helper.getProjectLocalPath
            // before it is opened and later stored.
            string filename = Helper.getProjectLocalPath(dlg.FileName);
            Stream iStream = FileSystem.getStreamForFilename(filename);
            BinaryReader br = null;
            if (iStream != null)
            {
                br = new BinaryReader(iStream);
            }
            else
            {
                MessageBox.Show("File " + filename + " not found");
                return;
            }
            if (br.ReadString() != SQP_FILE_VERSION)
            {
                MessageBox.Show("Fileformat is not version " + SQP_FILE_VERSION, "Not loaded", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                br.Close();
                return;
            }
            // The name is taken only once the file is accepted, so Save never writes over a
            // refused file.
            thisFilename = filename;
            tb.clearAll();
            exeFilename = br.ReadString();
            fctFilename = br.ReadString();
            Stream fctStream = FileSystem.getStreamForFilename(fctFilename);
            if (fctStream != null)
            {
                StreamReader fctReader = new StreamReader(fctStream);
                importFunctions(fctReader, listBoxFunctions, fctLibrary, tb);
            }
            musicFilename = br.ReadString();
            // An empty music name skips loading a music file, but the stored sound settings are
            // still read next so the stream stays aligned.
            if (musicFilename != "")
            {
                mySound.load(musicFilename);
            }
            mySound.loadFromFile(br);
            // The four scroll bars are restored in the order saveFile wrote them.
            hScrollBar1.Value = br.ReadInt32();
            hScrollBar2.Value = br.ReadInt32();
            vScrollBar1.Value = br.ReadInt32();
            vScrollBar2.Value = br.ReadInt32();
            tb.loadFromFile(br, fctLibrary);
            // The menu check shows the inverse of IsShowingUnbound, read only after the timeline
            // has been loaded.
            hideUnboundParametersToolStripMenuItem.Checked = !tb.IsShowingUnbound;
            Helper.ID = br.ReadInt32();
            br.Close();
            iStream.Close();
            Text = "FentaLix DemoEditor " + SQP_FILE_VERSION + " - " + thisFilename;
            tb.EngineNeedsInit = true;
            allowUpdateGUI = true;
            // Setting Value from code does not raise Scroll, so each handler is called directly to
            // apply the restored position to the view.
            hScrollBar1_Scroll(this, null);
            hScrollBar2_Scroll(this, null);
            vScrollBar1_Scroll(this, null);
            vScrollBar2_Scroll(this, null);
            tb.callInit();
            tb.setParamReferences();
            setMidiSliderPositions();
            tb.DxEngine.syncToTime(tb.CurrentPosition);
        }

        /// <summary>
        /// Writes the project in the field order both open paths read. A null or empty name writes
        /// nothing, and FileMode.Create replaces any existing file of that name.
        /// </summary>
        private void saveFile(string filename)
        {
            if ((filename == null) || (filename == ""))
            {
                return;
            }
            FileStream fs = new FileStream(filename, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            // Both open paths compare this first string with SQP_FILE_VERSION and refuse the file
            // on any difference, so this literal decides whether the saved project can be
            // reopened.
            bw.Write("3.01");
            bw.Write(exeFilename);
            bw.Write(fctFilename);
            bw.Write(musicFilename);
            // The sound block written here must be exactly what Sound.loadFromFile reads back, or
            // every later field is read from the wrong position.
            mySound.saveToFile(bw);
            bw.Write(hScrollBar1.Value);
            bw.Write(hScrollBar2.Value);
            bw.Write(vScrollBar1.Value);
            bw.Write(vScrollBar2.Value);
            tb.saveToFile(bw);
            bw.Write(Helper.ID);
            bw.Close();
            fs.Close();
            Helper.verboseLine("Successfully saved");
        }

        /// <summary>
        /// Save falls back to Save As while thisFilename is still the empty string.
        /// </summary>
        private void toolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            if (thisFilename == "")
            {
                toolStripMenuItemSaveAs_Click(sender, e);
                return;
            }
            saveFile(thisFilename);
        }

        /// <summary>
        /// The dialog starts at the current file name. On OK, the chosen path is made project-local
        /// and stored as thisFilename so later Save calls reuse it; the file is then written and
        /// the title updated. Cancel changes nothing.
        /// </summary>
        private void toolStripMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.CheckFileExists = false;
            dlg.Filter = "FentaLix Project (*.sqp)|*.sqp";
            dlg.FileName = thisFilename;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            thisFilename = Helper.getProjectLocalPath(dlg.FileName);
            saveFile(thisFilename);
            Text = "FentaLix DemoEditor " + SQP_FILE_VERSION + " - " + thisFilename;
        }

        /// <summary>
        /// Quit is abandoned when checkForChanges returns false; otherwise Helper.Close runs before
        /// the application exits.
        /// </summary>
        private void toolStripMenuItemQuit_Click(object sender, EventArgs e)
        {
            if (!checkForChanges())
            {
                return;
            }
            Helper.Close();
            Application.Exit();
        }

        private void toolStripMenuItemCreatePart_Click(object sender, EventArgs e)
        {
            mouseMode = MM_CREATE_PART;
        }

        private void toolStripMenuItemCut_Click(object sender, EventArgs e)
        {
            tb.cutSelected();
            updateGUI();
        }

        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            tb.copySelected();
        }

        /// <summary>
        /// After pasting, the form is put into move mode with the mouse button marked as held. The
        /// drag origin is set to the last known mouse position, so mouse handling treats the pasted
        /// parts as already being dragged.
        /// </summary>
        private void toolStripMenuItemPaste_Click(object sender, EventArgs e)
        {
            tb.paste();
            mouseMode = MM_MOVE_PART;
            mouseDown = true;
            mouseDiffX = allLastMouseX;
            lastMouseY = (int)allLastMouseY;
            updateGUI();
        }

        /// <summary>
        /// The dialog is pre-filled with the clicked part's name, or empty when none, and placed at
        /// the mouse position. OK passes the text to tb.renameSelected; updateGUI runs even after
        /// Cancel.
        /// </summary>
        private void toolStripMenuItemRename_Click(object sender, EventArgs e)
        {
            StringDialog dlg;
            if (clickedPart != null)
            {
                dlg = new StringDialog(clickedPart.Name);
            }
            else
            {
                dlg = new StringDialog("");
            }
            dlg.SetBounds(currentMouseX, currentMouseY, 0, 0);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                tb.renameSelected(dlg.getText());
            }
            dlg.Dispose();
            updateGUI();
        }

        /// <summary>
        /// Opens a fully expanded colour picker preset to the clicked part's colour, or gray when
        /// no part was clicked; OK applies the choice through tb.colorSelected.
        /// </summary>
        private void toolStripMenuItemColor_Click(object sender, EventArgs e)
        {
            tb.getFirstSelectedPart();
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.AnyColor = true;
            if (clickedPart != null)
            {
                colorDialog.Color = clickedPart.Color;
            }
            else
            {
                colorDialog.Color = Color.Gray;
            }
            colorDialog.FullOpen = true;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                tb.colorSelected(colorDialog.Color);
            }
            colorDialog.Dispose();
            updateGUI();

        }

        /// <summary>
        /// The Speed menu item only writes a verbose log line.
        /// </summary>
        private void toolStripMenuItemSpeed_Click(object sender, EventArgs e)
        {
            Helper.verboseLine("speed");
        }

        /// <summary>
        /// Moves the part's start onto the nearest tick while keeping its end where it was.
        /// Example: start 1.3 and length 2 (end 3.3), with the nearest tick at 1.0, gives start 1.0
        /// and length 2.3, still ending at 3.3.
        /// </summary>
        private void snapPartStartToTick(Part p)
        {
            float newTickPos = mySound.getClosestTick(p.StartPos);
            p.Length += p.StartPos - newTickPos;
            p.StartPos = newTickPos;
        }

        /// <summary>
        /// Moves the part's end onto the tick nearest to it while the start stays put. Example:
        /// start 1.0 and length 2.3 (end 3.3), with the nearest tick at 3.5, gives length 2.5.
        /// </summary>
        private void snapPartLengthToTick(Part p)
        {
            float newTickPos = mySound.getClosestTick(p.StartPos + p.Length);
            p.Length = newTickPos - p.StartPos;
        }

        /// <summary>
        /// The part that snap and fit act on: the part last clicked, else the first selected one.
        /// False when there is none.
        /// </summary>
        private bool takeClickedPart()
        {
            if (clickedPart == null)
                clickedPart = tb.getFirstSelectedPart();
            return clickedPart != null;
        }

        private void toolStripMenuItemSnapStart_Click(object sender, EventArgs e)
        {
            if (!takeClickedPart())
                return;
            snapPartStartToTick(clickedPart);
            updateGUI();
        }

        private void toolStripMenuItemSnapStartlength_Click(object sender, EventArgs e)
        {
            if (!takeClickedPart())
                return;
            // The start is snapped first because that step keeps the end fixed; snapping the end
            // afterwards then measures the length from the already snapped start.
            snapPartStartToTick(clickedPart);
            snapPartLengthToTick(clickedPart);
            updateGUI();
        }

        private void toolStripMenuItemSnapLength_Click(object sender, EventArgs e)
        {
            if (!takeClickedPart())
                return;
            snapPartLengthToTick(clickedPart);
            updateGUI();
        }

        /// <summary>
        /// Stretches the part into the free space around it, treating a negative result from
        /// getEndOfPreviousPart or getStartOfNextPart as no neighbour on that side. With both
        /// neighbours the part spans the whole gap. With only a next part its end moves to that
        /// start; with only a previous part its start moves back to that end and its end stays.
        /// With neither, the part is unchanged.
        /// </summary>
        private void toolStripMenuItemFitInGap_Click(object sender, EventArgs e)
        {
            if (!takeClickedPart())
                return;
            float end = tb.getEndOfPreviousPart(clickedPart);
            float start = tb.getStartOfNextPart(clickedPart);
            if (start >= 0)
            {
                if (end >= 0)
                {
                    // Example: the previous part ends at 4 and the next starts at 10, and this
                    // part starts at 5 with length 2; it becomes start 4, length 6.
                    clickedPart.StartPos = end;
                    clickedPart.Length = start - end;
                }
                else
                {
                    clickedPart.Length = start - clickedPart.StartPos;
                }
            }
            else
            {
                if (end >= 0)
                {
                    // Length grows by exactly the distance the start moves back, so the end is
                    // kept. Example: start 5, length 2 and a previous end of 3 give start 3,
                    // length 4.
                    clickedPart.Length += clickedPart.StartPos - end;
                    clickedPart.StartPos = end;
                }
            }
            updateGUI();
        }

        // drag and drop support in function list
        private void listBoxFunctions_MouseDown(object sender, MouseEventArgs e)
        {
            // An empty library has nothing to drag, and a click below the last item yields
            // NoMatches, so neither case starts a drag.
            if (fctLibrary.Count == 0)
            {
                return;
            }
            // draggedIndex is kept in a field because the drop is handled later in
            // listBoxFunctions_QueryContinueDrag. There list box row i is used directly as
            // fctLibrary index i.
            draggedIndex = listBoxFunctions.IndexFromPoint(e.X, e.Y);
            if (draggedIndex == ListBox.NoMatches)
            {
                return;
            }
            // DoDragDrop blocks until the drag ends, so the cursor is reset only after the drop or
            // cancel.
            listBoxFunctions.DoDragDrop(listBoxFunctions, DragDropEffects.Copy);
            Cursor = Cursors.Default;
        }

        void listBoxFunctions_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // The default drag cursors are replaced by the up arrow on the form for the whole
            // drag.
            e.UseDefaultCursors = false;
            Cursor = Cursors.UpArrow;
        }

        /// <summary>
        /// The drop is handled here. When the button is released over pictureBox1, the mouse
        /// position is taken in form client coordinates and then offset by the picture box
        /// position. A clone of the dragged library function is added to the part under that point.
        /// Escape, or a drop outside any part, adds nothing.
        /// </summary>
        void listBoxFunctions_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            int x, y;
            x = PointToClient(Control.MousePosition).X;
            y = PointToClient(Control.MousePosition).Y;
            if (e.EscapePressed)
            {
                return;
            }
            if (e.Action == DragAction.Drop)
            {
                if (pictureBox1.Bounds.Contains(x, y))
                {
                    x -= pictureBox1.Left;
                    y -= pictureBox1.Top;
                    Part p = tb.inPart(x, y);
                    if (p != null)
                    {
                        // The part receives a clone rather than the library instance itself.
                        p.addFunction(fctLibrary[draggedIndex].clone(null));
                        updateGUI();
                    }
                }
            }
        }

        private void timerToolTip_Tick(object sender, EventArgs e)
        {
            // The timer works as a one-shot: it stops itself before showing the hint for the last
            // mouse position, so each start yields a single hint.
            timerToolTip.Stop();

            tb.showHint(allLastMouseX, allLastMouseY);
        }

        /// <summary>
        /// The message goes to the status label through setStatus; x and y are not used.
        /// </summary>
        public static void showTooltip(String msg, int x, int y)
        {
            setStatus(msg);
        }

        /// <summary>
        /// Disposes any tooltip held in myTooltip and clears the field, so a second call does
        /// nothing.
        /// </summary>
        public static void hideTooltip()
        {
            if (myTooltip != null)
            {
                myTooltip.Dispose();
                myTooltip = null;
            }
        }

        public static void setStatus(String msg)
        {
            // Does nothing while myStatus is null, so callers need not check whether the status
            // label exists.
            if (myStatus != null)
            {
                myStatus.Text = msg;
            }
        }

        public static void setCursor(Cursor c)
        {
            // A null cursor restores the default cursor on picBox.
            if (c != null)
            {
                picBox.Cursor = c;
                return;
            }
            picBox.Cursor = Cursors.Default;
        }

        private void showhideLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myLogWindow.Visible = !myLogWindow.Visible;
            // The check mark follows the log window's visibility after the toggle.
            showhideLogToolStripMenuItem.Checked = myLogWindow.Visible;
        }

        private void makeLogActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // toggleActive's return value becomes the check state.
            makeLogActiveToolStripMenuItem.Checked = myLogWindow.toggleActive();
        }

        /// <summary>
        /// Toggles playback. Starting keeps demoIncreaseWatch running so timerDemo_Tick can measure
        /// real elapsed time, then reinitialises the timeline and starts the sound. Stopping halts
        /// the watch so the paused span is not counted as playback time.
        /// </summary>
        private void buttonPlay_Click(object sender, EventArgs e)
        {
            playing = !playing;
            // level auto setting only while playing with sound dialog enabled
            buttonLevelAuto.Enabled = playing && isSoundDialogEnabled;

            if (playing)
            {
                if (!demoIncreaseWatch.IsRunning)
                {
                    demoIncreaseWatch.Start();
                }
                buttonPlay.BackgroundImage = global::DemoEditor.Properties.Resources.pause;
                tb.callInit();
                mySound.start();
            }
            else
            {
                demoIncreaseWatch.Stop();
                buttonPlay.BackgroundImage = global::DemoEditor.Properties.Resources.play;
            }

            // The sound stays paused while muted even during playback, since pause receives true
            // whenever playing is false or muting is true.
            mySound.pause(!playing || muting);
        }

        private void timerDemo_Tick(object sender, EventArgs e)
        {
            if (playing)
            {
                // Advances the timeline by real elapsed seconds times playSpeed, then restarts the
                // watch so the next tick measures only its own interval. Example: 20 ms elapsed at
                // speed 2 advances by 0.04 s.
                tb.advanceTimer(((float)demoIncreaseWatch.Elapsed.TotalMilliseconds/1000f)*playSpeed);
                demoIncreaseWatch.Reset();
                demoIncreaseWatch.Start();
                // Sound and engine are both moved to the timeline's new position, so audio and
                // picture follow one clock.
                mySound.syncToTime(tb.CurrentPosition);
                mySound.getSpectrum();
                tb.DxEngine.syncToTime(tb.CurrentPosition);
                // call updateGUI every 100 ms only, if checkBoxSynced is set
                playingShowCount = playingShowCount + timerDemo.Interval;
                if (checkBoxSynced.Checked && playingShowCount >= 100)
                {
                    updateGUI();
                    playingShowCount = 0;
                }
            }
        }

        /// <summary>
        /// Speeds below 1 are shown as a fraction: 0.25 gives "Speed: 1/4", while 2 gives "Speed:
        /// 2x".
        /// </summary>
        private void updateSpeedLabel()
        {
            if (playSpeed >= 1)
            {
                labelSpeed.Text = "Speed: " + playSpeed + "x";
            }
            else
            {
                labelSpeed.Text = "Speed: 1/"+(1f/playSpeed);
            }
        }
        private void buttonSlower_Click(object sender, EventArgs e)
        {
            // Halving stops once the speed is at or below 0.05. From 1 it goes 0.5, 0.25, 0.125,
            // 0.0625, 0.03125, so the slowest speed is 1/32.
            if (playSpeed > 0.05)
            {
                playSpeed /= 2;
            }
            updateSpeedLabel();
        }

        private void buttonFaster_Click(object sender, EventArgs e)
        {
            // Doubling is allowed while the speed is below 20. From 1 it goes 2, 4, 8, 16, 32, so
            // the fastest speed is 32x.
            if (playSpeed < 20)
            {
                playSpeed *= 2;
            }
            updateSpeedLabel();
        }

        private void cbRecord_Click(object sender, EventArgs e)
        {
            // Only flips the recording flag; buttonToStart_MouseDown clears it again together with
            // the check box.
            recording = !recording;
        }

        /// <summary>
        /// Copies MIDI values onto the on-screen sliders and handles the position and scroll
        /// channels. It feeds armed channels into the timeline, draws the spectrum and renders a
        /// frame. While paused, a frame is rendered only on every third tick.
        /// </summary>
        private void timerRender_Tick(object sender, EventArgs e)
        {
            float midiSliderValue = 0.5f;
            // When getMIDIValue returns false the slider is left alone; otherwise midiSliderValue
            // is used as a fraction of the slider's Maximum.
            if (tb.Midi.getMIDIValue(0, out midiSliderValue))
            {
                // Value is set from code, which raises no Scroll event, so the Scroll handler is
                // called directly. Example: 0.5 on a slider with Maximum 100 sets Value 50.
                tbMidi01.Value = (int)(midiSliderValue * tbMidi01.Maximum);
                tbMidi01_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(1, out midiSliderValue))
            {
                tbMidi02.Value = (int)(midiSliderValue * tbMidi02.Maximum);
                tbMidi02_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(2, out midiSliderValue))
            {
                tbMidi03.Value = (int)(midiSliderValue * tbMidi03.Maximum);
                tbMidi03_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(3, out midiSliderValue))
            {
                tbMidi04.Value = (int)(midiSliderValue * tbMidi04.Maximum);
                tbMidi04_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(4, out midiSliderValue))
            {
                tbMidi05.Value = (int)(midiSliderValue * tbMidi05.Maximum);
                tbMidi05_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(5, out midiSliderValue))
            {
                tbMidi06.Value = (int)(midiSliderValue * tbMidi06.Maximum);
                tbMidi06_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(6, out midiSliderValue))
            {
                tbMidi07.Value = (int)(midiSliderValue * tbMidi07.Maximum);
                tbMidi07_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(7, out midiSliderValue))
            {
                tbMidi08.Value = (int)(midiSliderValue * tbMidi08.Maximum);
                tbMidi08_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(8, out midiSliderValue))
            {
                tbMidi09.Value = (int)(midiSliderValue * tbMidi09.Maximum);
                tbMidi09_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(9, out midiSliderValue))
            {
                tbMidi10.Value = (int)(midiSliderValue * tbMidi10.Maximum);
                tbMidi10_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(10, out midiSliderValue))
            {
                tbMidi11.Value = (int)(midiSliderValue * tbMidi11.Maximum);
                tbMidi11_Scroll(sender, e);
            }
            if (tb.Midi.getMIDIValue(11, out midiSliderValue))
            {
                tbMidi12.Value = (int)(midiSliderValue * tbMidi12.Maximum);
                tbMidi12_Scroll(sender, e);
            }
            // While button 12 is held, channel 12 moves the position relatively: the value minus
            // 0.5 is added to the current position. The result is then wrapped back into
            // StartPosition..LoopPosition by one loop length. Example: start 10, loop 20, current
            // 19.8 and value 0.9 give 20.2, which wraps to 10.2.
            if (tb.Midi.getButtonState(12)) // time set button active?
            {
                tb.Midi.getMIDIValue(12, out midiSliderValue);
                tb.PositionMode = TrackBar.SPM_C;
                tb.setPositionAbsolute(tb.CurrentPosition + midiSliderValue - 0.5f);
                if (tb.CurrentPosition < tb.StartPosition)
                {
                    tb.CurrentPosition += tb.LoopPosition - tb.StartPosition;
                }
                if (tb.CurrentPosition > tb.LoopPosition)
                {
                    tb.CurrentPosition -= tb.LoopPosition - tb.StartPosition;
                }
                updateGUI();
                if (selectedParam != null)
                {
                    updateGraphicsLinear(selectedParam);
                }
            }
            else if (tb.Midi.getMIDIValue(12, out midiSliderValue))
            {
                tb.PositionMode = TrackBar.SPM_C;
                tb.setPositionAbsolute(midiSliderValue * tb.getTotalLength());
                updateGUI();
                if (selectedParam != null)
                {
                    updateGraphicsLinear(selectedParam);
                }
            }
            // Channels 13 and 14 set positions the same way under modes SPM_S and SPM_L.
            if (tb.Midi.getMIDIValue(13, out midiSliderValue))
            {
                tb.PositionMode = TrackBar.SPM_S;
                tb.setPositionAbsolute(midiSliderValue * tb.getTotalLength());
                updateGUI();
            }
            if (tb.Midi.getMIDIValue(14, out midiSliderValue))
            {
                tb.PositionMode = TrackBar.SPM_L;
                tb.setPositionAbsolute(midiSliderValue * tb.getTotalLength());
                updateGUI();
            }
            // Channel 15 scrolls: with button 15 held it drives hScrollBar2, otherwise
            // hScrollBar1. The value maps linearly from 0..1 onto Minimum..Maximum, and the scroll
            // handler is called directly.
            if (tb.Midi.getMIDIValue(15, out midiSliderValue))
            {
                if (tb.Midi.getButtonState(15)) // scroll button active?
                {
                    hScrollBar2.Value = (int)(hScrollBar2.Minimum + (hScrollBar2.Maximum - hScrollBar2.Minimum) * midiSliderValue);
                    hScrollBar2_Scroll(null, null);
                }
                else
                {
                    hScrollBar1.Value = (int)(hScrollBar1.Minimum + (hScrollBar1.Maximum - hScrollBar1.Minimum) * midiSliderValue);
                    hScrollBar1_Scroll(null, null);
                }
                updateGUI();
            }
            // Buttons 0 to 11 show red while their MIDI button state is set and light gray
            // otherwise.
            buttonMidiSet01.BackColor = (tb.Midi.getButtonState(0)) ? Color.Red : Color.LightGray;
            buttonMidiSet02.BackColor = (tb.Midi.getButtonState(1)) ? Color.Red : Color.LightGray;
            buttonMidiSet03.BackColor = (tb.Midi.getButtonState(2)) ? Color.Red : Color.LightGray;
            buttonMidiSet04.BackColor = (tb.Midi.getButtonState(3)) ? Color.Red : Color.LightGray;
            buttonMidiSet05.BackColor = (tb.Midi.getButtonState(4)) ? Color.Red : Color.LightGray;
            buttonMidiSet06.BackColor = (tb.Midi.getButtonState(5)) ? Color.Red : Color.LightGray;
            buttonMidiSet07.BackColor = (tb.Midi.getButtonState(6)) ? Color.Red : Color.LightGray;
            buttonMidiSet08.BackColor = (tb.Midi.getButtonState(7)) ? Color.Red : Color.LightGray;
            buttonMidiSet09.BackColor = (tb.Midi.getButtonState(8)) ? Color.Red : Color.LightGray;
            buttonMidiSet10.BackColor = (tb.Midi.getButtonState(9)) ? Color.Red : Color.LightGray;
            buttonMidiSet11.BackColor = (tb.Midi.getButtonState(10)) ? Color.Red : Color.LightGray;
            buttonMidiSet12.BackColor = (tb.Midi.getButtonState(11)) ? Color.Red : Color.LightGray;
            // Every armed channel's value is passed to tb.promoteMIDIValue on each tick, whether
            // or not it changed.
            for (int i = 0; i < 12; i++)
            {
                if (tb.Midi.getButtonState(i))
                {
                    tb.Midi.getMIDIValue(i, out midiSliderValue);
                    tb.promoteMIDIValue(i, midiSliderValue);
                }
            }
            // The spectrum is drawn whenever playback is stopped, and during playback only when
            // checkBoxSynced is checked.
            if (!playing || checkBoxSynced.Checked)
            {
                renderSpectrum((float)demoIncreaseWatch.Elapsed.TotalMilliseconds / 1000f);
            }
            // While paused, the first two ticks return here and the third renders, after which the
            // count is reset; during playback every tick renders.
            renderPauseCount++;
            if (!playing && renderPauseCount < 3)
            {
                return;
            }
            // The timer is stopped while the frame renders and restarted at the end, so its next
            // interval counts from when this frame finished.
            timerRender.Enabled = false;
            if ((tb == null) || (tb.DxEngine == null))
            {
                return;
            }
            tb.DxEngine.render((float)demoIncreaseWatch.Elapsed.TotalMilliseconds / 1000f);
            labelTime.Text = Helper.getTimeString(tb.CurrentPosition, 2);
            double fps = tb.DxEngine.getFPS();
            // Frame rates of 100000 or more show as ">100k"; lower ones are rounded to whole
            // numbers.
            if (fps < 100000)
            {
                labelFPS.Text = fps.ToString("F0");
            }
            else
            {
                labelFPS.Text = ">100k";
            }
            // After a frame, GUI updates are allowed unless playback runs unsynced.
            allowUpdateGUI = !playing || checkBoxSynced.Checked;
            renderPauseCount = 0;
            timerRender.Enabled = true;
        }

        private void timerUpdateGUI_Tick(object sender, EventArgs e)
        {
            // Sets allowUpdateGUI on its own timer, but only while paused or synced.
            if (!playing || checkBoxSynced.Checked)
            {
                allowUpdateGUI = true;
            }
        }

        private void toolStripLooping_Click(object sender, EventArgs e)
        {
            // This handler and the unbound, delete-function and fold handlers act on whatever lies
            // at the last recorded mouse position.
            tb.toggleLooping(allLastMouseX, allLastMouseY);
            updateGUI();
        }

        private void dumpPartsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tb.dumpParts();
            setStatus("Dump finished");
        }

        private void toolStripMusic_Click(object sender, EventArgs e)
        {
            // After a file is chosen, playback is stopped first by calling the play handler, which
            // toggles it off. Only the name returned by Helper.getFileName is then stored and
            // loaded.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.Filter = "MP3 music (*.mp3)|*.mp3|OGG music (*.ogg)|*.ogg";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (playing)
                {
                    buttonPlay_Click(null, null);
                }
                musicFilename = Helper.getFileName(dlg.FileName);
                mySound.load(musicFilename);
            }
        }

        /// <summary>
        /// A single click jumps to StartPosition and any other click count jumps to 0. Playback is
        /// paused first, the engine is synced to the new position, and recording is switched off
        /// together with its check box.
        /// </summary>
        private void buttonToStart_MouseDown(object sender, MouseEventArgs e)
        {
            if (playing)
            {
                buttonPlay_Click(null, null);
            }
            if (e.Clicks == 1)
            {
                tb.CurrentPosition = tb.StartPosition;
            }
            else
            {
                tb.CurrentPosition = 0;
            }
            tb.DxEngine.syncToTime(tb.CurrentPosition);
            recording = false;
            cbRecord.Checked = false;
            updateGUI();
        }

        private void callInitPartsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tb.EngineNeedsInit = true;
            tb.callInit();
        }

        /// <summary>
        /// Muting pauses the sound and disables the automatic level button. Unmuting re-enables
        /// that button only while playing with the sound dialog enabled, and resumes the sound only
        /// if playback is running.
        /// </summary>
        private void buttonMute_Click(object sender, EventArgs e)
        {
            muting = !muting;
            if (muting)
            {
                buttonMute.BackgroundImage = global::DemoEditor.Properties.Resources.soundoff;
                mySound.pause(true);
                buttonLevelAuto.Enabled = false;
            }
            else
            {
                buttonMute.BackgroundImage = global::DemoEditor.Properties.Resources.soundon;
                buttonLevelAuto.Enabled = playing && isSoundDialogEnabled;
                if (playing)
                {
                    mySound.pause(false);
                }
            }
        }

        private void parUnboundToolStripMenuItem_Click(object sender, EventArgs e)
        {
             tb.toggleBound(allLastMouseX, allLastMouseY);
            updateGUI();
        }

        private void fctDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tb.deleteFunction(allLastMouseX, allLastMouseY);
            updateGUI();
        }

        private void partFoldUnfoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tb.toggleFolding(allLastMouseX, allLastMouseY);
            updateGUI();
        }

        private void cutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The right-click selection is made first so cut, copy and enable toggling act on the
            // item under the mouse rather than on the previous selection.
            tb.selectByRightClick(allLastMouseX, allLastMouseY);
            tb.cutSelected();
            updateGUI();
        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            tb.selectByRightClick(allLastMouseX, allLastMouseY);
            updateGUI();
            tb.copySelected();
        }

        private void enabledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tb.selectByRightClick(allLastMouseX, allLastMouseY);
            tb.invertEnabled();
            updateGUI();
        }

        private void toolStripMenuPaste_Click(object sender, EventArgs e)
        {
            // Delegates to the main Paste handler so both menus behave the same way.
            toolStripMenuItemPaste_Click(sender, e);
        }

        /// <summary>
        /// Maps a level to a red-to-green colour. With the sound dialog enabled, red is the level
        /// times 256 and green is 256 minus that, each clamped to 0..255. Level 0.25 gives red 64,
        /// green 192; level 1 gives red 255, green 0. With the dialog disabled, green computes to
        /// at most 64 for levels 0 to 1 and clamps to 96, so only red moves, from 96 to 160.
        /// </summary>
        private SolidBrush getColorForLevel(float l)
        {
            float red, green;
            if (isSoundDialogEnabled)
            {
                red = l * 256;
                green = 256 - red;
                if (red > 255)
                {
                    red = 255;
                }
                if (red < 0)
                {
                    red = 0;
                }
                if (green > 255)
                {
                    green = 255;
                }
                if (green < 0)
                {
                    green = 0;
                }
            }
            else
            {
                red = l * 64 + 96;
                green = 160 - red;
                if (red > 160)
                {
                    red = 160;
                }
                if (red < 96)
                {
                    red = 96;
                }
                if (green > 160)
                {
                    green = 160;
                }
                if (green < 96)
                {
                    green = 96;
                }
            }
            return new SolidBrush(Color.FromArgb((int)red, (int)green, 0));
        }

        /// <summary>
        /// Draws the spectrum and the three level meters into their off-screen graphics, then
        /// invalidates the picture boxes. The triggered and filtered levels carry state between
        /// calls through triggeredLevel and lastSumLevel. deltaTime is passed to the trigger
        /// calculation along with fallDownTime.
        /// </summary>
        public void renderSpectrum(float deltaTime)
        {
            if (mySound == null)
            {
                return;
            }
            float[] spectrum = mySound.getSpectrum();
            Pen p = new Pen(Brushes.Gray, 1);
            SolidBrush b = new SolidBrush(colBackground);
            fallDownTime = getFalldownTime();
            // The spectrum area is a fixed 256 by 256 drawing. Gray vertical lines mark 50 Hz to
            // 20 kHz at the columns getIndexForFrequency returns.
            gSpectrum.FillRectangle(b, 0, 0, 256, 256);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(50), 0, (int)mySound.getIndexForFrequency(50), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(100), 0, (int)mySound.getIndexForFrequency(100), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(200), 0, (int)mySound.getIndexForFrequency(200), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(500), 0, (int)mySound.getIndexForFrequency(500), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(1000), 0, (int)mySound.getIndexForFrequency(1000), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(2000), 0, (int)mySound.getIndexForFrequency(2000), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(5000), 0, (int)mySound.getIndexForFrequency(5000), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(10000), 0, (int)mySound.getIndexForFrequency(10000), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(15000), 0, (int)mySound.getIndexForFrequency(15000), 255);
            gSpectrum.DrawLine(p, (int)mySound.getIndexForFrequency(20000), 0, (int)mySound.getIndexForFrequency(20000), 255);
            p = new Pen(colSpectrum);
            float h = pictureBoxSpectrum.Bounds.Height;
            int index;
            float num;
            if (spectrum != null)
            {
                // Column i shows bin (i/n)^2 * n, so low bins spread over more columns. Example
                // with 256 bins: column 16 shows bin 1, column 128 shows bin 64, column 255 shows
                // bin 254.
                for (int i = 0; i < spectrum.Length; i++)
                {
                    num = (float)i / spectrum.Length;
                    index = (int)(num * num * spectrum.Length);
                    // Each bar grows up from y 255 by the normalised level times the picture box
                    // height.
                    gSpectrum.DrawLine(p, i, 255, i, 255 - h * (mySound.getNormLevel(spectrum[index])));
                }
            }


            // The vertical lines sit one pixel outside leftIndex and rightIndex, and the
            // horizontal ones mark bottomLevel and topLevel, so together they frame the selected
            // band.
            gSpectrum.DrawLine(new Pen(colLevelLine), leftIndex - 1, 256 - (bottomLevel * h), leftIndex - 1, 254 - (topLevel * h));
            gSpectrum.DrawLine(new Pen(colLevelLine), rightIndex + 1, 256 - (bottomLevel * h), rightIndex + 1, 254 - (topLevel * h));
            gSpectrum.DrawLine(new Pen(colFreqLine), leftIndex, 256 - (bottomLevel * h), rightIndex, 256 - (bottomLevel * h));
            gSpectrum.DrawLine(new Pen(colFreqLine), leftIndex, 254 - (topLevel * h), rightIndex, 254 - (topLevel * h));
            pictureBoxSpectrum.Invalidate();

            // levels

            gLevel.FillRectangle(b, 0, 0, pictureBoxLevel.Width, 256);
            gTrigger.FillRectangle(b, 0, 0, pictureBoxTrigger.Width, 256);
            gFilter.FillRectangle(b, 0, 0, pictureBoxFilter.Width, 256);
            // The plain meter shows the band's average within bottomLevel..topLevel. Each meter
            // fills from the bottom by level times height.
            float l = mySound.getAverage(leftIndex, rightIndex, bottomLevel, topLevel);
            float filterLevel;
            float triggerLevel = mySound.getTriggeredLevel(topLevel, leftIndex, rightIndex, fallDownTime, deltaTime, ref triggeredLevel);
            filterLevel = mySound.getFilteredLevel(leftIndex, rightIndex, bottomLevel, topLevel, ref lastSumLevel);
            int height = pictureBoxLevel.Height;
            gLevel.FillRectangle(getColorForLevel(l), 0, (height - (l * height)), pictureBoxLevel.Width, l * height);
            gTrigger.FillRectangle(getColorForLevel(triggerLevel), 0, (height - (triggerLevel * height)), pictureBoxTrigger.Width, triggerLevel * height);
            gFilter.FillRectangle(getColorForLevel(filterLevel), 0, (height - (filterLevel * height)), pictureBoxFilter.Width, filterLevel * height);
            // While the level button is held, the band's full-range average drives the window. The
            // first reading sets a window 0.0001 either side of it; later readings above topLevel
            // or below bottomLevel are written through TopLevel and BottomLevel.
            if (buttonLevelDown)
            {
                l = mySound.getAverage(leftIndex, rightIndex, 0, 1);
                if (!autoSettingsDone)
                {
                    BottomLevel = l - 0.0001f;
                    TopLevel = l + 0.0001f;
                    autoSettingsDone = true;
                }
                if (l > topLevel)
                {
                    TopLevel = l;
                }
                if (l < bottomLevel)
                {
                    BottomLevel = l;
                }
            }
            pictureBoxLevel.Invalidate();
            pictureBoxTrigger.Invalidate();
            pictureBoxFilter.Invalidate();
            labelLength.Text = Helper.getTimeString(mySound.getLength(), 2);
        }

        /// <summary>
        /// Hit-tests the band frame: each edge within Configuration.clickEpsilon of the click adds
        /// its DRAG flag to dragging. If both left and right are hit, a click left of leftIndex
        /// drops DRAG_RIGHT, otherwise DRAG_LEFT is dropped. If both bottom and top are hit, a
        /// click above the bottom line drops DRAG_TOP, otherwise DRAG_BOTTOM is dropped.
        /// </summary>
        private void pictureBoxSpectrum_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = 0;
            if (Math.Abs(e.X - leftIndex) < Configuration.clickEpsilon)
            {
                dragging += DRAG_LEFT;
            }
            if (Math.Abs(e.X - rightIndex) < Configuration.clickEpsilon)
            {
                dragging += DRAG_RIGHT;
            }
            // Edge heights are taken as 255 minus 256 times the level, so level 0 lies at y 255
            // and level 0.5 at y 127.
            if (Math.Abs(e.Y - (255 - (256 * bottomLevel))) < Configuration.clickEpsilon)
            {
                dragging += DRAG_BOTTOM;
            }
            if (Math.Abs(e.Y - (255 - (256 * topLevel))) < Configuration.clickEpsilon)
            {
                dragging += DRAG_TOP;
            }
            if (((dragging & DRAG_LEFT) > 0) && ((dragging & DRAG_RIGHT) > 0))
            {
                if (e.X < leftIndex)
                {
                    dragging -= DRAG_RIGHT;
                }
                else
                {
                    dragging -= DRAG_LEFT;
                }
            }
            if (((dragging & DRAG_BOTTOM) > 0) && ((dragging & DRAG_TOP) > 0))
            {
                if (e.Y < (255 - (256 * bottomLevel)))
                {
                    dragging -= DRAG_TOP;
                    return;
                }
                dragging -= DRAG_BOTTOM;
            }
        }

    }
}
