/*
 * Event handlers and helpers for one part of the editor window, covering three areas. The first is
 * binding the selected parameter to one of twelve MIDI channels and editing each channel's Min/Max
 * text boxes. The second is the right-click menus that act on the parameter, function or part
 * under the last mouse position (allLastMouseX/allLastMouseY), and the third is template
 * drag-and-drop onto pictureBox1. Almost every change goes through the shared tb object and is
 * followed by updateGUI so the drawing matches the model. selectedParam is the shared selection
 * that the MIDI buttons, reference linking and the data dialog all read, and initMidiControls
 * briefly overwrites it to reuse the button handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using System.Windows.Forms;
using DemoEditor.Dialogs;

namespace DemoEditor
{
    public partial class Form1 : Form
    {
        #region Members

        //increase this every time file format changes
        public static String SQP_FILE_VERSION = "3.01";

        #endregion

        #region Private members

        /// <summary>
        /// Static, so one instance of each field is shared by every Form1, and all of them start
        /// out null.
        /// </summary>
        private static TextBox verboseBox = null;
        private static PictureBox picBox = null;
        private static ToolTip myTooltip = null;
        private static ToolStripStatusLabel myStatus = null;
        private static LogWindow myLogWindow = null;
        private static DemoWindow demoWindow = null;
        /// <summary>
        /// Timer read by getFloatTime; it is static, so every form reads the same elapsed time.
        /// </summary>
        private static Stopwatch demoIncreaseWatch = new Stopwatch();

        #endregion

        #region Form methods

        /// <summary>
        /// Binds the selected parameter to channel index 2, which is one less than the button
        /// number. Any existing binding on that channel is removed first, so a channel has at most
        /// one parameter. With no selection the channel is only cleared, and the label and min/max
        /// boxes keep their old text.
        /// </summary>
        private void buttonMidiSet03_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(2);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 2;
                labelParam3.Text = selectedParam.getFullPath();
                textBoxMin3.Text = "" + selectedParam.Min;
                textBoxMax3.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern as buttonMidiSet03_Click, for channel index 3 and the fourth row of label
        /// and min/max boxes.
        /// </summary>
        private void buttonMidiSet04_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(3);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 3;
                labelParam4.Text = selectedParam.getFullPath();
                textBoxMin4.Text = "" + selectedParam.Min;
                textBoxMax4.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern, channel index 4.
        /// </summary>
        private void buttonMidiSet05_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(4);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 4;
                labelParam5.Text = selectedParam.getFullPath();
                textBoxMin5.Text = "" + selectedParam.Min;
                textBoxMax5.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern, channel index 5.
        /// </summary>
        private void buttonMidiSet06_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(5);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 5;
                labelParam6.Text = selectedParam.getFullPath();
                textBoxMin6.Text = "" + selectedParam.Min;
                textBoxMax6.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern, channel index 6.
        /// </summary>
        private void buttonMidiSet07_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(6);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 6;
                labelParam7.Text = selectedParam.getFullPath();
                textBoxMin7.Text = "" + selectedParam.Min;
                textBoxMax7.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern, channel index 7.
        /// </summary>
        private void buttonMidiSet08_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(7);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 7;
                labelParam8.Text = selectedParam.getFullPath();
                textBoxMin8.Text = "" + selectedParam.Min;
                textBoxMax8.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern, channel index 8.
        /// </summary>
        private void buttonMidiSet09_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(8);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 8;
                labelParam9.Text = selectedParam.getFullPath();
                textBoxMin9.Text = "" + selectedParam.Min;
                textBoxMax9.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern, channel index 9.
        /// </summary>
        private void buttonMidiSet10_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(9);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 9;
                labelParam10.Text = selectedParam.getFullPath();
                textBoxMin10.Text = "" + selectedParam.Min;
                textBoxMax10.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern, channel index 10.
        /// </summary>
        private void buttonMidiSet11_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(10);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 10;
                labelParam11.Text = selectedParam.getFullPath();
                textBoxMin11.Text = "" + selectedParam.Min;
                textBoxMax11.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same pattern, channel index 11, the last of the twelve rows.
        /// </summary>
        private void buttonMidiSet12_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(11);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 11;
                labelParam12.Text = selectedParam.getFullPath();
                textBoxMin12.Text = "" + selectedParam.Min;
                textBoxMax12.Text = "" + selectedParam.Max;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A blocked close is cancelled only once; the flag is reset right after, so the next
            // close attempt goes through. A cancelled close keeps the log and the sound.
            if (Helper.BlockClosingEvent)
            {
                e.Cancel = true;
                Helper.BlockClosingEvent = false;
                return;
            }

            // Set before the release so other code can see the form is shutting down while the
            // sound is being released.
            Helper.IsClosing = true;
            // The MIDI finalizer still logs at exit, when the controls can no longer draw.
            myLogWindow = null; myStatus = null;

            mySound.release();
        }

        /// <summary>
        /// Converts the shared stopwatch's elapsed milliseconds to seconds; for example, 2500 ms
        /// gives 2.5.
        /// </summary>
        public float getFloatTime()
        {
            return (float)demoIncreaseWatch.Elapsed.TotalMilliseconds / 1000f;
        }

        private void reload3DSScenesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Helper.verboseLine("Reloading all 3DS scenes");

            // Scenes are reloaded first, and then the parts are initialised again through the same
            // handler as the menu item.
            tb.reloadScenes();
            callInitPartsToolStripMenuItem_Click(sender, e);
        }

        private void reloadTexturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Helper.verboseLine("Reloading all textures");

            Helper.textureManager.reloadTextures();
        }

        /// <summary>
        /// Runs two dialogs in a row, first for Min and then for Max, both placed at the last click
        /// position. Cancelling or entering a value that reads as NaN in one dialog leaves that
        /// bound unchanged, and the second dialog still opens.
        /// </summary>
        private void setMinmaxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Parameter p = tb.getParameterAtPoint(allLastMouseX, allLastMouseY);
            if (p == null)
            {
                MessageBox.Show("Parameter at point " + allLastMouseX + ", " + allLastMouseY + " not found", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FloatDialog floatDialog = new FloatDialog(p.Min);
            floatDialog.SetBounds((int)allLastMouseX, (int)allLastMouseY, 0, 0);
            if (floatDialog.ShowDialog() == DialogResult.OK)
            {
                float f = floatDialog.getValue();
                if (!float.IsNaN(f))
                {
                    p.Min = f;
                }
            }
            floatDialog.Dispose();

            floatDialog = new FloatDialog(p.Max);
            floatDialog.SetBounds((int)allLastMouseX, (int)allLastMouseY, 0, 0);
            if (floatDialog.ShowDialog() == DialogResult.OK)
            {
                float f = floatDialog.getValue();
                if (!float.IsNaN(f))
                {
                    p.Max = f;
                }
            }
            floatDialog.Dispose();
        }

        private void switchToFullscreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void textBoxMin1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps a min or max box to its channel index by control name: both "textBoxMin7" and
        /// "textBoxMax7" give 6. Any other name gives -1.
        /// </summary>
        private int getChannelForTextBox(TextBox textBox)
        {
            int channel = -1;

            switch (textBox.Name)
            {
                case "textBoxMin1":
                case "textBoxMax1":
                    channel = 0;
                    break;

                case "textBoxMin2":
                case "textBoxMax2":
                    channel = 1;
                    break;

                case "textBoxMin3":
                case "textBoxMax3":
                    channel = 2;
                    break;

                case "textBoxMin4":
                case "textBoxMax4":
                    channel = 3;
                    break;

                case "textBoxMin5":
                case "textBoxMax5":
                    channel = 4;
                    break;

                case "textBoxMin6":
                case "textBoxMax6":
                    channel = 5;
                    break;

                case "textBoxMin7":
                case "textBoxMax7":
                    channel = 6;
                    break;

                case "textBoxMin8":
                case "textBoxMax8":
                    channel = 7;
                    break;

                case "textBoxMin9":
                case "textBoxMax9":
                    channel = 8;
                    break;

                case "textBoxMin10":
                case "textBoxMax10":
                    channel = 9;
                    break;

                case "textBoxMin11":
                case "textBoxMax11":
                    channel = 10;
                    break;

                case "textBoxMin12":
                case "textBoxMax12":
                    channel = 11;
                    break;
            }
            return channel;
        }

        /// <summary>
        /// Reads the parameter bound to the box's channel and does nothing if there is none. Text
        /// that parses sets Min; text that doesn't is replaced with the current Min, so the box
        /// never keeps a value the parameter doesn't have.
        /// </summary>
        private void setParamMin(TextBox textBox)
        {
            Parameter p = tb.getParameterForMidiChannel(getChannelForTextBox(textBox));
            if (p == null)
            {
                return;
            }

            float f;
            if (Helper.parseFloat(textBox.Text, out f))
            {
                p.Min = f;
            }
            else
            {
                textBox.Text = p.Min + "";
            }
        }

        /// <summary>
        /// Mirror of setParamMin for Max: a valid number is stored, and invalid text is overwritten
        /// with the current Max.
        /// </summary>
        private void setParamMax(TextBox textBox)
        {
            Parameter p = tb.getParameterForMidiChannel(getChannelForTextBox(textBox));
            if (p == null)
            {
                return;
            }

            float f;
            if (Helper.parseFloat(textBox.Text, out f))
            {
                p.Max = f;
            }
            else
            {
                textBox.Text = p.Max + "";
            }
        }

        /// <summary>
        /// Enter commits the typed minimum; other keys only edit the text.
        /// </summary>
        private void textBoxMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                setParamMin((TextBox)sender);
            }
        }

        /// <summary>
        /// Tab is caught in PreviewKeyDown, so leaving the box with Tab also commits the value.
        /// </summary>
        private void textBoxMin_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                setParamMin((TextBox)sender);
            }
        }

        /// <summary>
        /// Enter commits the typed maximum.
        /// </summary>
        private void textBoxMax_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                setParamMax((TextBox)sender);
            }
        }

        /// <summary>
        /// Tab commits the maximum before focus moves on.
        /// </summary>
        private void textBoxMax_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                setParamMax((TextBox)sender);
            }
        }

        /// <summary>
        /// Refreshes all twelve MIDI rows from the current bindings. For each channel that has a
        /// parameter, selectedParam is set to it and that channel's button handler runs. The
        /// handler removes the binding and sets it again to the same channel, so the net effect is
        /// refreshed label and min/max text. The user's selection is saved first and restored at
        /// the end.
        /// </summary>
        public void initMidiControls()
        {
            Parameter currSel = selectedParam;

            selectedParam = tb.getParameterForMidiChannel(0);
            if (selectedParam != null)
            {
                buttonMidiSet01_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(1);
            if (selectedParam != null)
            {
                buttonMidiSet02_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(2);
            if (selectedParam != null)
            {
                buttonMidiSet03_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(3);
            if (selectedParam != null)
            {
                buttonMidiSet04_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(4);
            if (selectedParam != null)
            {
                buttonMidiSet05_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(5);
            if (selectedParam != null)
            {
                buttonMidiSet06_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(6);
            if (selectedParam != null)
            {
                buttonMidiSet07_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(7);
            if (selectedParam != null)
            {
                buttonMidiSet08_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(8);
            if (selectedParam != null)
            {
                buttonMidiSet09_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(9);
            if (selectedParam != null)
            {
                buttonMidiSet10_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(10);
            if (selectedParam != null)
            {
                buttonMidiSet11_Click(null, null);
            }

            selectedParam = tb.getParameterForMidiChannel(11);
            if (selectedParam != null)
            {
                buttonMidiSet12_Click(null, null);
            }

            // Without this restore, the selection would be left on the last bound channel's
            // parameter.
            selectedParam = currSel;
        }

        private void setTicksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modeless, so the editor stays usable while the dialog is open.
            SoundDialog sd = new SoundDialog(this);
            sd.Show();
        }

        private void buttonShowData_MouseClick(object sender, MouseEventArgs e)
        {
            // Opened modeless for the current selection; selectedParam may be null here.
            DataPointDialog d = new DataPointDialog(selectedParam, this);
            d.Show();
        }

        /// <summary>
        /// Makes the parameter under the click refer to the already selected parameter.
        /// selectedParam is the target and the clicked parameter is the one that changes. The
        /// checks run in order: a selection must exist, the click must hit a parameter, and the two
        /// must be compatible.
        /// </summary>
        private void useReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Parameter clickedParam = tb.getParameterAtPoint(allLastMouseX, allLastMouseY);
            if (selectedParam == null)
            {
                MessageBox.Show("You must first select the referenced parameter");
                return;
            }

            if (clickedParam == null)
            {
                MessageBox.Show("Couldn't get clicked parameter");
                return;
            }

            if (!clickedParam.isParameterCompatible(selectedParam))
            {
                MessageBox.Show("Parameters are not compatible");
                return;
            }

            // Both the ID and the object link are set so the two stay consistent.
            clickedParam.ReferencedParamID = selectedParam.ID;
            clickedParam.ReferencedParam = selectedParam;
            updateGUI();
        }

        private void renameToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Parameter p = tb.getParameterAtPoint(allLastMouseX, allLastMouseY);
            if (p == null)
            {
                return;
            }

            // The rename dialog is placed at the current mouse position, while the parameter is
            // found at the last recorded click position.
            StringDialog sd = new StringDialog(p.DisplayName);
            sd.SetBounds(currentMouseX, currentMouseY, 0, 0);
            if (sd.ShowDialog() == DialogResult.OK)
            {
                p.DisplayName = sd.getText();
            }
            sd.Dispose();

            updateGUI();
        }

        /// <summary>
        /// The check mark takes the old IsShowingUnbound value before the toggle. As a result it
        /// ends up checked exactly when unbound parameters are now hidden.
        /// </summary>
        private void hideUnboundParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hideUnboundParametersToolStripMenuItem.Checked = tb.IsShowingUnbound;
            tb.IsShowingUnbound = !tb.IsShowingUnbound;
            updateGUI();
        }

        /// <summary>
        /// Splits the part holding the clicked function into two parts on adjacent tracks. A part
        /// on track 0 always puts the new part on track 1 without asking. Otherwise the user picks
        /// above (track minus 1) or below (track plus 1), and dismissing the choice (-1) aborts
        /// before anything changes.
        /// </summary>
        private void splitPartHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Function splitFunction = tb.getFunctionAtPoint(allLastMouseX, allLastMouseY);

            Part originalPart = splitFunction.OwnerPart;

            int newTrack = -1;
            if (originalPart.Track == 0)
            {
                newTrack = 1;
            }
            else
            {
                List<string> options = new List<string>();
                options.Add("Create new part above");
                options.Add("Create new part below");

                int whereToCreate = MyMessageBox.show(this, "Where shall the new split part be created?", options);
                if (whereToCreate == -1)
                {
                    return;
                }

                if (whereToCreate == 0)
                {
                    //above
                    newTrack = originalPart.Track - 1;
                }
                else
                {
                    //below
                    newTrack = originalPart.Track + 1;
                }
            }

            // The function list is copied before it is cleared, because the loop below refills
            // originalPart.Functions through addFunction while walking the copy.
            List<Function> functions = new List<Function>();
            // Example: functions [A, B, C] split at B with the new part below gives A to the
            // original part and B, C to the new part. With the new part above, A goes to the new
            // part and B, C stay in the original part.
            foreach (Function f in originalPart.Functions)
            {
                functions.Add(f);
            }
            originalPart.Functions.Clear();
            // The clone is taken after the clear so newPart starts with no functions and only
            // receives the ones given to it below.
            Part newPart = originalPart.clone();
            newPart.Track = newTrack;
            // Functions before the clicked one keep this flag true; from the clicked function
            // onward it is false. The order of originalPart.Functions therefore decides which side
            // each function lands on.
            bool functionsBelongToOtherPart = true;
            foreach (Function f in functions)
            {
                if (f == splitFunction)
                {
                    functionsBelongToOtherPart = false;
                }

                if (functionsBelongToOtherPart)
                {
                    // A new track below the original one means the new part is above it, so the
                    // functions before the split point go to the new, upper part.
                    if (newTrack < originalPart.Track)
                    {
                        newPart.addFunction(f);
                    }
                    else
                    {
                        originalPart.addFunction(f);
                    }
                }
                else
                {
                    if (newTrack < originalPart.Track)
                    {
                        originalPart.addFunction(f);
                    }
                    else
                    {
                        newPart.addFunction(f);
                    }
                }
            }

            // The new part is added to tb only after it has its functions.
            tb.addPart(newPart);

            updateGUI();
        }

        /// <summary>
        /// Merges two or more selected parts into one that the user chooses. The chosen index is
        /// the position in the list returned by getSelectedParts, because the option list is built
        /// in that same order.
        /// </summary>
        private void mergeSelectedPartsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<Part> mergeParts = tb.getSelectedParts();
            if (mergeParts.Count < 2)
            {
                MessageBox.Show("At least 2 parts must be selected");
                return;
            }

            List<string> options = new List<string>();
            foreach (Part p in mergeParts)
            {
                options.Add("Master is part \"" + p.Name + "\"");
            }

            int whichPart = MyMessageBox.show(this, "Which part shall be the container for the merged parts?", options);
            if (whichPart == -1)
            {
                return;
            }

            Part masterPart = null;
            int i = 0;
            // Walks the list to turn the chosen index into a part; masterPart stays null only if
            // no index matches.
            foreach (Part p in mergeParts)
            {
                if (i == whichPart)
                {
                    masterPart = p;
                }
                i++;
            }

            // Collects every selected part's functions, the master's own included, in selection
            // order. The master is then cleared and refilled, so its function list ends up as the
            // concatenation of all the parts' lists.
            Part collectedPart = new Part("", 0, 0);

            foreach (Part p in mergeParts)
            {
                foreach (Function f in p.Functions)
                {
                    collectedPart.addFunction(f);
                }
            }

            masterPart.Functions.Clear();

            foreach (Function f in collectedPart.Functions)
            {
                masterPart.addFunction(f);
            }

            // The master is deselected just for the delete call, so deleteSelected removes only
            // the other merged parts; it is then selected again.
            masterPart.Selected = false;
            tb.deleteSelected();
            masterPart.Selected = true;

            updateGUI();
        }

        /// <summary>
        /// Records which template was pressed and starts a copy drag. DoDragDrop returns only when
        /// the drag ends, so the cursor is reset after the drop or cancel has been handled.
        /// </summary>
        private void listBoxTemplates_MouseDown(object sender, MouseEventArgs e)
        {
            if (templateLibrary.count() == 0)
            {
                return;
            }

            draggedIndex = listBoxTemplates.IndexFromPoint(e.X, e.Y);
            listBoxTemplates.DoDragDrop(listBoxTemplates, DragDropEffects.Copy);
            Cursor = Cursors.Default;
        }

        private void listBoxTemplates_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Replaces the system drag cursors with an up arrow for as long as the drag lasts.
            e.UseDefaultCursors = false;
            Cursor = Cursors.UpArrow;
        }

        /// <summary>
        /// Handles the drop here instead of in a DragDrop event on the target. The mouse position
        /// is converted to form client coordinates and tested against pictureBox1's bounds. It is
        /// then shifted by the picture box's Left/Top so that tb.inPart gets picture-box
        /// coordinates.
        /// </summary>
        private void listBoxTemplates_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            int x = PointToClient(Control.MousePosition).X;
            int y = PointToClient(Control.MousePosition).Y;

            // When Escape is pressed the action is left unchanged and nothing is copied.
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
                        templateLibrary.copyToPart(p, draggedIndex);
                        updateGUI();
                    }
                }
            }
        }

        private void addToTemplateLibraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (clickedPart == null)
            {
                return;
            }

            // clickedPart is filled in elsewhere; nothing happens if no part was clicked.
            templateLibrary.add(clickedPart);
        }

        private void undoReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Parameter p = tb.getParameterAtPoint(allLastMouseX, allLastMouseY);
            if (p == null)
            {
                return;
            }

            // -1 together with a null link marks the parameter as referencing nothing.
            p.ReferencedParamID = -1;
            p.ReferencedParam = null;

            updateGUI();
        }

        /// <summary>
        /// Clicking the parameter that is already selected toggles its highlight and leaves
        /// selectedParam pointing at it. Clicking any other parameter clears every selection and
        /// makes it the only selected one.
        /// </summary>
        private void selectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Parameter p = tb.getParameterAtPoint(allLastMouseX, allLastMouseY);
            if (p == null)
            {
                return;
            }

            if (p == selectedParam)
            {
                p.Selected = !p.Selected;
            }
            else
            {
                tb.deselectAll();
                p.Selected = true;
                selectedParam = p;
            }
            updateGUI();
        }

        /// <summary>
        /// Moves each of the twelve sliders to its channel's stored value, which is scaled by the
        /// slider's Maximum and truncated. For example, 0.25 with a Maximum of 100 gives 25. A NaN
        /// value leaves that slider alone. After each move the slider's Scroll handler is called
        /// directly so the change reaches the bound parameter, since setting Value from code does
        /// not raise Scroll.
        /// </summary>
        private void setMidiSliderPositions()
        {
            float v = tb.getMidiSliderValue(0);
            if (!float.IsNaN(v))
            {
                tbMidi01.Value = (int)(v * tbMidi01.Maximum);
                tbMidi01_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(1);
            if (!float.IsNaN(v))
            {
                tbMidi02.Value = (int)(v * tbMidi02.Maximum);
                tbMidi02_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(2);
            if (!float.IsNaN(v))
            {
                tbMidi03.Value = (int)(v * tbMidi03.Maximum);
                tbMidi03_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(3);
            if (!float.IsNaN(v))
            {
                tbMidi04.Value = (int)(v * tbMidi04.Maximum);
                tbMidi04_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(4);
            if (!float.IsNaN(v))
            {
                tbMidi05.Value = (int)(v * tbMidi05.Maximum);
                tbMidi05_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(5);
            if (!float.IsNaN(v))
            {
                tbMidi06.Value = (int)(v * tbMidi06.Maximum);
                tbMidi06_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(6);
            if (!float.IsNaN(v))
            {
                tbMidi07.Value = (int)(v * tbMidi07.Maximum);
                tbMidi07_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(7);
            if (!float.IsNaN(v))
            {
                tbMidi08.Value = (int)(v * tbMidi08.Maximum);
                tbMidi08_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(8);
            if (!float.IsNaN(v))
            {
                tbMidi09.Value = (int)(v * tbMidi09.Maximum);
                tbMidi09_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(9);
            if (!float.IsNaN(v))
            {
                tbMidi10.Value = (int)(v * tbMidi10.Maximum);
                tbMidi10_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(10);
            if (!float.IsNaN(v))
            {
                tbMidi11.Value = (int)(v * tbMidi11.Maximum);
                tbMidi11_Scroll(null, null);
            }

            v = tb.getMidiSliderValue(11);
            if (!float.IsNaN(v))
            {
                tbMidi12.Value = (int)(v * tbMidi12.Maximum);
                tbMidi12_Scroll(null, null);
            }
        }

        private void resetLinearsplinePointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing when no parameter is selected, and it doesn't call updateGUI.
            if (selectedParam != null)
            {
                selectedParam.resetLinear();
            }
        }

        private void toggleHiddenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // tb works out which item lies under the last click position.
            tb.toggleHidden(allLastMouseX, allLastMouseY);
            updateGUI();
        }

        private void noneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each sample-hold menu item passes its own type number for the item under the last
            // click: 0 here, 1 and 2 in the next two handlers.
            tb.setSampleHoldType(allLastMouseX, allLastMouseY, 0);
            updateGUI();
        }

        private void sampleHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same call as the item above, with type 1.
            tb.setSampleHoldType(allLastMouseX, allLastMouseY, 1);
            updateGUI();
        }

        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same call, with type 2.
            tb.setSampleHoldType(allLastMouseX, allLastMouseY, 2);
            updateGUI();
        }

        #endregion
    }
}
