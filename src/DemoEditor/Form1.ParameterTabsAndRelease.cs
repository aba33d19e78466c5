/*
 * Handles the editor's parameter panels: the sound spectrum tab, the sine tab, the linear/spline
 * tab, the twelve MIDI sliders and the texture list, plus release generation. The usual flow
 * starts with takeParameter, which copies a parameter's stored settings into these controls and
 * picks the tab that matches its ParType. Later user input flows back into selectedParam through
 * the event handlers. Many handlers finish with updateGUI so the timeline view reflects each
 * change. toolStripGenerateRelease_Click is separate: it appends every used file to a copy of the
 * running executable, with appendFile doing the compression.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SlimDX;
using System.Drawing;
using System.Drawing.Drawing2D;
using DemoEditor._3DS;
using System.IO;
using System.IO.Compression;

namespace DemoEditor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Drags the spectrum box's frequency and level markers. dragging is a bit set, so one drag
        /// can move several edges at once.
        /// </summary>
        private void pictureBoxSpectrum_MouseMove(object sender, MouseEventArgs e)
        {
            // No edge was grabbed by the mouse-down, so moving the mouse only hovers.
            if (dragging == 0)
                return;
            // Points outside the box are ignored, so indexes stay within the box width and levels
            // within its height.
            if (e.X < 0 || e.X >= pictureBoxSpectrum.Width || e.Y < 0 || e.Y >= pictureBoxSpectrum.Height)
                return;
            // Left edge follows the mouse X. If it passes the right edge, the right edge is pushed
            // along so that left never exceeds right.
            if ((dragging & DRAG_LEFT) > 0)
            {
                LeftIndex = e.X;
                if (leftIndex > rightIndex)
                    RightIndex = leftIndex;
            }
            if ((dragging & DRAG_RIGHT) > 0)
            {
                RightIndex = e.X;
                if (rightIndex < leftIndex)
                    LeftIndex = rightIndex;
            }
            // The box is 256 pixels high, so Y maps to a level of 1 at the top and 0 at the
            // bottom. For example, Y = 64 gives 1 - 64/256 = 0.75.
            if ((dragging & DRAG_BOTTOM) > 0)
            {
                BottomLevel = 1.0f - e.Y / 256.0f;
                // Keeps top strictly above bottom by one pixel step (1/256 = 0.00390625). Dragging
                // bottom to 0.75 with top at 0.7 lifts top to 0.75390625.
                if (bottomLevel >= topLevel)
                    TopLevel = bottomLevel + 0.00390625f;
            }
            if ((dragging & DRAG_TOP) > 0)
            {
                TopLevel = 1.0f - e.Y / 256.0f;
                // Mirror of the bottom rule: dropping top onto or below bottom pushes bottom one
                // pixel step below it.
                if (topLevel <= bottomLevel)
                    BottomLevel = topLevel - 0.00390625f;
            }
        }

        private void pictureBoxSpectrum_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any edge drag, so later moves without a new mouse-down change nothing.
            dragging = 0;
        }

        /// <summary>
        /// Auto adjust works only while the button is held. This sets the flag, clears
        /// autoSettingsDone so the adjustment starts over, and colours the top/bottom labels orange
        /// to show they are being changed.
        /// </summary>
        private void buttonLevelAuto_MouseDown(object sender, MouseEventArgs e)
        {
            buttonLevelDown = true;
            autoSettingsDone = false;
            buttonLevelAuto.BackColor = Color.Orange;
            labelTop.ForeColor = Color.DarkOrange;
            labelBottom.ForeColor = Color.DarkOrange;
        }

        /// <summary>
        /// Releasing the button stops auto adjusting and restores the normal colours.
        /// </summary>
        private void buttonLevelAuto_MouseUp(object sender, MouseEventArgs e)
        {
            buttonLevelDown = false;
            buttonLevelAuto.BackColor = SystemColors.Control;
            labelTop.ForeColor = Color.Black;
            labelBottom.ForeColor = Color.Black;
        }

        /// <summary>
        /// Greys out or restores every control on the sound tab and records the state in
        /// isSoundDialogEnabled. It also swaps the drawing colours between full and washed-out
        /// versions, so the spectrum also looks disabled when drawn.
        /// </summary>
        public void setSoundEnabled(bool enabled)
        {
            labelLengthText.Enabled = enabled;
            labelLeftText.Enabled = enabled;
            labelRightText.Enabled = enabled;
            labelTopText.Enabled = enabled;
            labelBottomText.Enabled = enabled;
            label50.Enabled = enabled;
            label100.Enabled = enabled;
            label200.Enabled = enabled;
            label500.Enabled = enabled;
            label1000.Enabled = enabled;
            label2000.Enabled = enabled;
            label5000.Enabled = enabled;
            label10000.Enabled = enabled;
            label15000.Enabled = enabled;
            label20000.Enabled = enabled;
            labelBottom.Enabled = enabled;
            labelLeft.Enabled = enabled;
            labelLength.Enabled = enabled;
            labelRight.Enabled = enabled;
            labelTop.Enabled = enabled;
            pictureBoxSpectrum.Enabled = enabled;
            pictureBoxFilter.Enabled = enabled;
            pictureBoxLevel.Enabled = enabled;
            pictureBoxTrigger.Enabled = enabled;
            buttonLevelAuto.Enabled = enabled;
            isSoundDialogEnabled = enabled;
            if (enabled)
            {
                colFreqLine = Color.Red;
                colLevelLine = Color.Gold;
                colBackground = Color.Black;
                colSpectrum = Color.Green;
            }
            else
            {
                colFreqLine = Color.FromArgb(160, 96, 96);
                colLevelLine = Color.FromArgb(160, 130, 96);
                colBackground = Color.FromArgb(128, 128, 128);
                colSpectrum = Color.FromArgb(96, 160, 96);
            }
        }

        /// <summary>
        /// Turns the sine tab's labels, preview and text boxes on or off together.
        /// </summary>
        public void setSineEnabled(bool enabled)
        {
            labelAmplitude.Enabled = enabled;
            labelPhase.Enabled = enabled;
            labelPeriod.Enabled = enabled;
            labelOffset.Enabled = enabled;
            pictureBoxSine.Enabled = enabled;
            tbAmplitude.Enabled = enabled;
            tbOffset.Enabled = enabled;
            tbPeriod.Enabled = enabled;
            tbPhase.Enabled = enabled;
        }

        /// <summary>
        /// Shared KeyUp handler for the four sine text boxes. Each key press re-parses the box that
        /// fired it. Text that is not a number yields NaN and leaves the stored value as it was.
        /// </summary>
        private void tbSine_KeyUp(object sender, KeyEventArgs e)
        {
            float fvalue = parseTextBox((TextBox)sender);
            if (!float.IsNaN(fvalue))
            {
                // The sender is compared against each box in turn, so exactly one of the four
                // fields is updated per key press.
                if (sender.Equals(tbPeriod))
                {
                    period = fvalue;
                }
                if (sender.Equals(tbAmplitude))
                {
                    amplitude = fvalue;
                }
                if (sender.Equals(tbOffset))
                {
                    offset = fvalue;
                }
                if (sender.Equals(tbPhase))
                {
                    phase = fvalue;
                }
            }
            // All four sine fields are written to the selected parameter, not just the edited one,
            // and the parameter is marked as bound. This happens even when the text did not parse.
            if (selectedParam != null)
            {
                selectedParam.ValSinAmplitude = amplitude;
                selectedParam.ValSinAngle = phase;
                selectedParam.ValSinOffset = offset;
                selectedParam.ValSinPeriod = period;
                selectedParam.Unbound = false;
            }

            renderSine();
        }

        /// <summary>
        /// Redraws the sine preview. Gray lines mark the middle and the two extremes, which sit 5
        /// pixels in from the top and bottom edges. The curve is drawn one column at a time as tiny
        /// squares.
        /// </summary>
        private void renderSine()
        {
            myGSine.FillRectangle(Brushes.White, 0, 0, pictureBoxSine.Width, pictureBoxSine.Height);
            myGSine.DrawLine(new Pen(Brushes.Gray), 0, pictureBoxSine.Height / 2, pictureBoxSine.Width, pictureBoxSine.Height / 2);
            myGSine.DrawLine(new Pen(Brushes.Gray), 0, pictureBoxSine.Height - 5, pictureBoxSine.Width, pictureBoxSine.Height - 5);
            myGSine.DrawLine(new Pen(Brushes.Gray), 0, 5, pictureBoxSine.Width, 5);
            // The drawing band is the box height minus the two 5-pixel margins.
            float height = pictureBoxSine.Height - 10;
            float maxx = pictureBoxSine.Width;
            Pen pen = new Pen(Brushes.Black);
            for (float x = 0; x < pictureBoxSine.Width; x++)
            {
                // Only period and phase shape the preview, and the curve is always scaled to the
                // full band. Period counts whole cycles across the width, so 2 draws two cycles.
                // Phase is in degrees and is negated to suit screen Y: phase 90 starts the curve
                // at the top line (y = 5).
                myGSine.DrawRectangle(pen, x, (float)(-Math.Sin(x / maxx * period * 2 * Math.PI + phase / 180 * Math.PI) * 0.5 + 0.5) * height + 5, 0.5f, 0.5f);
            }
            // The graphics object draws into the box's image, so the box is invalidated to show
            // the new curve.
            pictureBoxSine.Invalidate();
        }

        /// <summary>
        /// Returns NaN rather than throwing when Helper.parseFloat rejects the text. Callers test
        /// for it with float.IsNaN.
        /// </summary>
        public float parseTextBox(TextBox sender)
        {
            float ret;
            if (Helper.parseFloat(sender.Text, out ret))
                return ret;
            return float.NaN;
        }

        /// <summary>
        /// Loads the four sine values through their properties, then redraws the preview to match.
        /// </summary>
        public void setSineDialog(float amplitude, float phase, float offset, float period)
        {
            Amplitude = amplitude;
            Phase = phase;
            Offset = offset;
            Period = period;
            renderSine();
        }

        /// <summary>
        /// MIDI slider 1 drives channel 0; each slider's channel is its number minus one. Its range
        /// is 0..16383, and the start value 8192 shows as 8192*100/16383 = 50% with integer
        /// division.
        /// </summary>
        private void tbMidi01_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi01.Value * 100 / tbMidi01.Maximum;
            labelMidiPercent01.Text = percent + "%";
            // The value label reads the bound parameter before promoteMIDIValue runs, so it shows
            // the value from the previous slider step.
            Parameter par = tb.getParameterForMidiChannel(0);
            if (par != null)
            {
                labelMidiValue01.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            // The channel receives a fraction from 0 to 1, so 8192/16383 gives about 0.50003.
            tb.promoteMIDIValue(0, (float)tbMidi01.Value / (float)tbMidi01.Maximum);
            updateGUI();
        }

        private void tbMidi02_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi02.Value * 100 / tbMidi02.Maximum;
            labelMidiPercent02.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(1);
            if (par != null)
            {
                labelMidiValue02.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(1, (float)tbMidi02.Value / (float)tbMidi02.Maximum);
            updateGUI();
        }

        private void tbMidi03_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi03.Value * 100 / tbMidi03.Maximum;
            labelMidiPercent03.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(2);
            if (par != null)
            {
                labelMidiValue03.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(2, (float)tbMidi03.Value / (float)tbMidi03.Maximum);
            updateGUI();
        }

        private void tbMidi04_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi04.Value * 100 / tbMidi04.Maximum;
            labelMidiPercent04.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(3);
            if (par != null)
            {
                labelMidiValue04.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(3, (float)tbMidi04.Value / (float)tbMidi04.Maximum);
            updateGUI();
        }

        private void tbMidi05_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi05.Value * 100 / tbMidi05.Maximum;
            labelMidiPercent05.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(4);
            if (par != null)
            {
                labelMidiValue05.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(4, (float)tbMidi05.Value / (float)tbMidi05.Maximum);
            updateGUI();
        }

        private void tbMidi06_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi06.Value * 100 / tbMidi06.Maximum;
            labelMidiPercent06.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(5);
            if (par != null)
            {
                labelMidiValue06.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(5, (float)tbMidi06.Value / (float)tbMidi06.Maximum);
            updateGUI();
        }

        private void tbMidi07_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi07.Value * 100 / tbMidi07.Maximum;
            labelMidiPercent07.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(6);
            if (par != null)
            {
                labelMidiValue07.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(6, (float)tbMidi07.Value / (float)tbMidi07.Maximum);
            updateGUI();
        }

        private void tbMidi08_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi08.Value * 100 / tbMidi08.Maximum;
            labelMidiPercent08.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(7);
            if (par != null)
            {
                labelMidiValue08.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(7, (float)tbMidi08.Value / (float)tbMidi08.Maximum);
            updateGUI();
        }

        private void tbMidi09_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi09.Value * 100 / tbMidi09.Maximum;
            labelMidiPercent09.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(8);
            if (par != null)
            {
                labelMidiValue09.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(8, (float)tbMidi09.Value / (float)tbMidi09.Maximum);
            updateGUI();
        }

        private void tbMidi10_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi10.Value * 100 / tbMidi10.Maximum;
            labelMidiPercent10.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(9);
            if (par != null)
            {
                labelMidiValue10.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(9, (float)tbMidi10.Value / (float)tbMidi10.Maximum);
            updateGUI();
        }

        private void tbMidi11_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi11.Value * 100 / tbMidi11.Maximum;
            labelMidiPercent11.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(10);
            if (par != null)
            {
                labelMidiValue11.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(10, (float)tbMidi11.Value / (float)tbMidi11.Maximum);
            updateGUI();
        }

        private void tbMidi12_Scroll(object sender, EventArgs e)
        {
            int percent = tbMidi12.Value * 100 / tbMidi12.Maximum;
            labelMidiPercent12.Text = percent + "%";
            Parameter par = tb.getParameterForMidiChannel(11);
            if (par != null)
            {
                labelMidiValue12.Text = string.Format("{0:#.##}", par.getFloatValue(0, 0));
            }
            tb.promoteMIDIValue(11, (float)tbMidi12.Value / (float)tbMidi12.Maximum);
            updateGUI();
        }

        /// <summary>
        /// Copies a parameter's sound, sine and linear settings into the tabs, then selects the tab
        /// that fits its ParType. Setting cbInverse.Checked and the two sound text boxes fires
        /// their handlers, which write back into selectedParam.
        /// </summary>
        public void takeParameter(Parameter param)
        {
            if (param == null)
                return;
            LeftIndex = param.ValSoundLeftIndex;
            RightIndex = param.ValSoundRightIndex;
            TopLevel = param.ValSoundTopLevel;
            BottomLevel = param.ValSoundBottomLevel;
            // Inverse of getFalldownTime: the track bar value is log10(seconds)*50+50. For
            // example, 1 s gives 50 and 0.1 s gives 0. The stored time must lie between 0.1 and 10
            // s for the value to fit the bar's 0..100 range.
            trackBarFalldown.Value = (int)(((Math.Log10(param.ValSoundFalldownTime)) * 50) + 50);
            cbInverse.Checked = param.ValSoundInverse;
            textBoxSoundFactor.Text = "" + param.ValSoundFactor;
            textBoxSoundOffset.Text = "" + param.ValSoundOffset;
            this.Amplitude = param.ValSinAmplitude;
            this.Period = param.ValSinPeriod;
            this.Phase = param.ValSinAngle;
            this.Offset = param.ValSinOffset;
            // Types 6 and 7 share the linear/spline tab and differ only in the button caption.
            // Types 11, 12 and 13 share the sound tab, and the active mode's label turns dark red.
            // Changing SelectedIndex raises tabControl1_Selected when the index really changes,
            // and that handler can rewrite selectedParam.ParType.
            switch (param.ParType)
            {
                case 6:
                    buttonChangeLinearType.Text = "Change to spline";
                    tabControl1.SelectedIndex = 1;
                    break;
                case 7:
                    buttonChangeLinearType.Text = "Change to linear";
                    tabControl1.SelectedIndex = 1;
                    break;
                case 8:
                    tabControl1.SelectedIndex = 2;
                    break;
                case 13:
                    labelNameLevel.ForeColor = Color.Black;
                    labelNameFilter.ForeColor = Color.DarkRed;
                    labelNameTrigger.ForeColor = Color.Black;
                    tabControl1.SelectedIndex = 0;
                    break;
                case 11:
                    labelNameLevel.ForeColor = Color.DarkRed;
                    labelNameFilter.ForeColor = Color.Black;
                    labelNameTrigger.ForeColor = Color.Black;
                    tabControl1.SelectedIndex = 0;
                    break;
                case 12:
                    labelNameLevel.ForeColor = Color.Black;
                    labelNameFilter.ForeColor = Color.Black;
                    labelNameTrigger.ForeColor = Color.DarkRed;
                    tabControl1.SelectedIndex = 0;
                    break;
                case 5:
                    tabControl1.SelectedIndex = 4;
                    break;
            }
            updateGraphicsLinear(param);
        }

        #region LinearControls

        /// <summary>
        /// Redraws the linear/spline editor for a parameter: a gradient background, a red line at
        /// the play position, green lines for music ticks, then the parameter's own points and the
        /// range labels.
        /// </summary>
        public void updateGraphicsLinear(Parameter par)
        {
            if (par == null)
                return;
            myGLinear.FillRectangle(new LinearGradientBrush(pictureBoxLinear.ClientRectangle, Color.PowderBlue, Color.White, LinearGradientMode.Vertical), pictureBoxLinear.ClientRectangle);
            // The play position is drawn only while it falls inside the owning part's span, from
            // its start to start + length. getRelativePosition turns that position into a fraction
            // of the box width.
            if (tb.CurrentPosition >= par.OwnerFunction.OwnerPart.StartPos && tb.CurrentPosition <= par.OwnerFunction.OwnerPart.StartPos + par.OwnerFunction.OwnerPart.Length)
            {
                float xpos = par.OwnerFunction.OwnerPart.getRelativePosition(tb.CurrentPosition) * pictureBoxLinear.Width;
                myGLinear.DrawLine(new Pen(Brushes.Red), xpos, 0, xpos, pictureBoxLinear.Height);
            }
            // Only ticks inside the owning part's span are drawn, each at its relative X position.
            foreach (float tick in MySound.ticks)
            {
                if (tick >= par.OwnerFunction.OwnerPart.StartPos && tick <= par.OwnerFunction.OwnerPart.StartPos + par.OwnerFunction.OwnerPart.Length)
                {
                    float xpos = par.OwnerFunction.OwnerPart.getRelativePosition(tick) * pictureBoxLinear.Width;
                    myGLinear.DrawLine(new Pen(Brushes.Green), xpos, 0, xpos, pictureBoxLinear.Height);
                }
            }
            // The parameter draws its own points and curve inside the box's client rectangle.
            // Refresh repaints the box at once instead of waiting for a queued paint.
            par.renderLinear(myGLinear, pictureBoxLinear.ClientRectangle);
            pictureBoxLinear.Refresh();
            labelLinearTop.Text = par.LinearTop.ToString("#.00");
            labelLinearBottom.Text = par.LinearBottom.ToString("#.00");
            updateGUI();
        }

        /// <summary>
        /// With no button held, any point movement is stopped and the point under the cursor is
        /// shaded to show it can be picked. moveInsidePartMovement is called on every move, and
        /// then the whole editor is redrawn.
        /// </summary>
        private void pictureBoxLinear_MouseMove(object sender, MouseEventArgs e)
        {
            if (selectedParam == null)
                return;
            if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                selectedParam.stopMovement();
                selectedParam.shadeSelectablePoint(e.X - pictureBoxLinear.ClientRectangle.Left, e.Y - pictureBoxLinear.ClientRectangle.Top, pictureBoxLinear.ClientRectangle);
            }
            selectedParam.moveInsidePartMovement(e.X - pictureBoxLinear.ClientRectangle.Left, e.Y - pictureBoxLinear.ClientRectangle.Top, pictureBoxLinear.ClientRectangle);
            updateGraphicsLinear(selectedParam);
        }

        /// <summary>
        /// Stops any earlier movement first, then starts a new one at the clicked point. Per the
        /// box's tooltip, a click creates a point and a drag moves one.
        /// </summary>
        private void pictureBoxLinear_MouseDown(object sender, MouseEventArgs e)
        {
            if (selectedParam == null)
                return;
            selectedParam.stopMovement();
            selectedParam.moveInsidePart(e.X - pictureBoxLinear.ClientRectangle.Left, e.Y - pictureBoxLinear.ClientRectangle.Top, pictureBoxLinear.ClientRectangle);
        }

        private void pictureBoxLinear_MouseUp(object sender, MouseEventArgs e)
        {
            if (selectedParam == null)
                return;
            selectedParam.stopMovement();
        }

        /// <summary>
        /// Sets the editor's visible range to the parameter's full min/max.
        /// </summary>
        private void buttonUseMinMax_Click(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            selectedParam.LinearTop = selectedParam.Max;
            selectedParam.LinearBottom = selectedParam.Min;
            updateGraphicsLinear(selectedParam);
        }

        /// <summary>
        /// Lets the parameter fit its visible range to its own points, then redraws.
        /// </summary>
        private void buttonUseAlign_Click(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            selectedParam.alignLinearRange();
            updateGraphicsLinear(selectedParam);
        }

        /// <summary>
        /// Flips between the two linear-tab types and updates the caption. Any other type is left
        /// unchanged.
        /// </summary>
        private void buttonChangeLinearType_Click(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            switch (selectedParam.ParType)
            {
                case 6:
                    selectedParam.ParType = 7;
                    buttonChangeLinearType.Text = "Change to linear";
                    updateGraphicsLinear(selectedParam);
                    break;
                case 7:
                    selectedParam.ParType = 6;
                    buttonChangeLinearType.Text = "Change to spline";
                    updateGraphicsLinear(selectedParam);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Switching tabs by hand converts the selected parameter to that tab's kind. Tab 0 always
        /// forces 11. Tab 1 keeps 6 or 7 and otherwise forces 6. Tab 2 forces 8 unless the type is
        /// 2, 3, 4, 5, 9 or 10. Tab 3, MIDI, changes nothing.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (selectedParam == null)
                return;
            switch (e.TabPageIndex)
            {
                case 0:
                    selectedParam.ParType = 11;
                    break;
                case 1:
                    if (selectedParam.ParType != 6 && selectedParam.ParType != 7)
                        selectedParam.ParType = 6;
                    break;
                case 2:
                    if (selectedParam.ParType != 3 && selectedParam.ParType != 5 && selectedParam.ParType != 2 && selectedParam.ParType != 9 && selectedParam.ParType != 4 && selectedParam.ParType != 10)
                        selectedParam.ParType = 8;
                    break;
                case 4:
                    // For types 2, 3, 5 and 10, the texture already named in ValString is
                    // highlighted when it is known (an index other than -1), and the type becomes
                    // 5.
                    if (selectedParam.ParType == 3 || selectedParam.ParType == 5 || selectedParam.ParType == 2 || selectedParam.ParType == 10)
                    {
                        int ind = Helper.textureManager.getIndexForName(selectedParam.ValString);
                        if (ind != -1)
                        {
                            listViewTextures.SelectedIndices.Clear();
                            listViewTextures.SelectedIndices.Add(ind);
                        }
                        selectedParam.ParType = 5;
                    }
                    break;
            }
            updateGUI();
        }

        public bool ThumbnailCallback()
        {
            return true;
        }

        /// <summary>
        /// Picking the level mode sets type 11 and marks only its label dark red, the same
        /// colouring takeParameter uses.
        /// </summary>
        private void pictureBoxLevel_Click(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            selectedParam.ParType = 11;
            labelNameLevel.ForeColor = Color.DarkRed;
            labelNameFilter.ForeColor = Color.Black;
            labelNameTrigger.ForeColor = Color.Black;
            updateGUI();
        }

        /// <summary>
        /// Filter mode is type 13.
        /// </summary>
        private void pictureBoxFilter_Click(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            selectedParam.ParType = 13;
            labelNameFilter.ForeColor = Color.DarkRed;
            labelNameLevel.ForeColor = Color.Black;
            labelNameTrigger.ForeColor = Color.Black;
            updateGUI();
        }

        /// <summary>
        /// Trigger mode is type 12.
        /// </summary>
        private void pictureBoxTrigger_Click(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            selectedParam.ParType = 12;
            labelNameTrigger.ForeColor = Color.DarkRed;
            labelNameLevel.ForeColor = Color.Black;
            labelNameFilter.ForeColor = Color.Black;
            updateGUI();
        }

        /// <summary>
        /// Maps the falldown bar logarithmically: 10^(value/50 - 1). Value 0 gives 0.1 s, 50 gives
        /// 1 s and 100 gives 10 s, which matches the 0.1/1/10 scale label under the bar.
        /// </summary>
        private float getFalldownTime()
        {
            return (float)Math.Pow(10, (trackBarFalldown.Value / 50.0) - 1.0);
        }

        /// <summary>
        /// Scroll fires only on user changes to the bar, so the value set in takeParameter does not
        /// write back here.
        /// </summary>
        private void trackBarFalldown_Scroll(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            selectedParam.ValSoundFalldownTime = getFalldownTime();
            updateGUI();
        }

        private void cbInverse_CheckedChanged(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            // The box's state is taken as it is, so setting the box to a parameter's own value
            // changes nothing.
            selectedParam.ValSoundInverse = cbInverse.Checked;
            updateGUI();
        }

        /// <summary>
        /// Swaps the selected parameter's texture while keeping reference counts balanced. The old
        /// texture, if it is known, loses one reference and the newly chosen one gains one. The
        /// list allows one selection only, and index 0 of the selection is read.
        /// </summary>
        private void listViewTextures_ItemActivate(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            // Decrement ref count by first name
            _3DS.MyTexture tex = Helper.textureManager.getTextureByName(selectedParam.ValString);
            if (tex != null)
                tex.decRefCount();
            // Now change name
            string name = Helper.textureManager.getNameForIndex(listViewTextures.SelectedIndices[0]);
            selectedParam.ValString = name;
            // Increment count
            Helper.textureManager.getTextureByName(selectedParam.ValString).incRefCount();
            // The manager and the list are refreshed so displayed reference counts update.
            Helper.textureManager.refresh();
            listViewTextures.Refresh();
            updateGUI();
        }

        /// <summary>
        /// Lets the user add a texture file from the data folder. Only the file name, not the path,
        /// is passed on, so a file from another folder would not match by name.
        /// </summary>
        private void buttonTextureAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.CheckFileExists = true;
            dialog.Filter = "Texture(*.bmp;*.jpg;*.png)|*.bmp;*.jpg;*.png|All files (*.*)|*.*";
            dialog.InitialDirectory = Application.StartupPath + "\\data\\";
            dialog.Title = "Select texture (DO NOT CHANGE DIRECTORY)";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Looks the texture up by its bare file name, selects its row, then reuses the
                // list activation handler. That handler does the reference-count swap onto the
                // selected parameter.
                MyTexture tex = Helper.textureManager.getTextureByName(Helper.getFileName(dialog.FileName));
                listViewTextures.SelectedIndices.Clear();
                listViewTextures.SelectedIndices.Add(Helper.textureManager.getIndexForName(tex.Name));
                listViewTextures_ItemActivate(sender, e);
                updateGUI();
            }
        }

        private void reloadHLSLEffectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears Helper's effect cache; the menu binds this to F10.
            Helper.resetEffectCache();
        }

        /// <summary>
        /// Only text that parses as a number is applied. Partial input, such as a lone minus sign,
        /// leaves the old factor in place.
        /// </summary>
        private void textBoxSoundFactor_TextChanged(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            float val;
            if (Helper.parseFloat(textBoxSoundFactor.Text, out val))
            {
                selectedParam.ValSoundFactor = val;
                updateGUI();
            }
        }

        /// <summary>
        /// Same rule as the factor box: unparsable text is ignored.
        /// </summary>
        private void textBoxSoundOffset_TextChanged(object sender, EventArgs e)
        {
            if (selectedParam == null)
                return;
            float val;
            if (Helper.parseFloat(textBoxSoundOffset.Text, out val))
            {
                selectedParam.ValSoundOffset = val;
                updateGUI();
            }
        }

        /// <summary>
        /// Reads leftToCopy bytes and deflates them in memory. It writes whichever form is smaller
        /// and returns its size, positive for raw and negative for compressed. Passing a null
        /// writer only measures, which the release builder uses to size its header.
        /// </summary>
        private int appendFile(BinaryWriter bw, BinaryReader br, long leftToCopy)
        {
            byte[] file = new byte[leftToCopy];
            file = br.ReadBytes((int)leftToCopy);

            MemoryStream compressed = new MemoryStream();
            DeflateStream deflate = new DeflateStream(compressed, CompressionMode.Compress);

            deflate.Write(file, 0, (int)leftToCopy);
            deflate.Close();

            byte[] compressedBytes = compressed.ToArray();
            int ret = 0;
            // If compressing does not shrink the data, it is stored raw. A tie also counts as no
            // gain: 500 bytes that deflate to 500 are kept raw and the method returns 500.
            if (compressedBytes.Length >= file.Length)
            {
                ret = file.Length;
                if (bw != null)
                {
                    bw.Write(file, 0, file.Length);
                }
                Helper.verboseLine("   Compression increased size, using original file with length " + file.Length);
            }
            else
            {
                // A negative return marks compressed data. For example, 1000 bytes deflated to 400
                // returns -400.
                ret = -compressedBytes.Length;
                // With compression we have negative fileOffsetSize
                if (bw != null)
                {
                    bw.Write(compressedBytes, 0, compressedBytes.Length);
                }
                Helper.verboseLine("   Compressed from " + leftToCopy + " to " + compressedBytes.Length + " = " + (int)(((float)compressedBytes.Length / (float)leftToCopy) * 100.0f) + "%");
            }
            compressed.Close();

            deflate.Dispose();
            compressed.Dispose();
            return ret;
        }

        /// <summary>
        /// Builds a standalone release. It copies the running executable, appends a header entry
        /// for every used file, then appends each file's data in the same order, and finally a
        /// trailer. The music, function and project files are added after the files the timeline
        /// reports.
        /// </summary>
        private void toolStripGenerateRelease_Click(object sender, EventArgs e)
        {
            List<string> filesUsed = tb.getUsedFiles();
            if (musicFilename != "")
                filesUsed.Add(musicFilename);
            if (fctFilename != "")
                filesUsed.Add(fctFilename);
            if (thisFilename != "")
                filesUsed.Add(thisFilename);
            foreach (string filename in filesUsed)
            {
                Helper.verboseLine("Used file: \"" + filename + "\"");
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.CheckFileExists = false;
            dialog.Filter = "Executable (*.exe)|*.exe";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // The copy overwrites any existing file at the chosen path, and then the stream
                // opens in append mode so everything follows the copied executable.
                System.IO.File.Copy(Application.ExecutablePath, dialog.FileName, true);
                FileStream fileOut = new FileStream(dialog.FileName, FileMode.Append);
                BinaryWriter fileOutWriter = new BinaryWriter(fileOut);
                // fileOffset stays at the length of the copied executable, to be written in the
                // trailer. fileOriginalOffset starts at that same value and advances by each
                // file's stored size, giving each header entry a running offset.
                uint fileOffset = (uint)fileOut.Length;
                uint fileOriginalOffset = fileOffset;
                // Header pass: for each file, writes an offset, a size and a name. The data is
                // compressed here only to learn its stored size, using a null writer.
                foreach (string filename in filesUsed)
                {
                    Helper.verboseLine("Writing " + filename);
                    FileStream fileIn;
                    BinaryReader fileInReader;
                    try
                    {
                        fileIn = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        fileInReader = new BinaryReader(fileIn);
                        // Write file offset
                        fileOutWriter.Write(fileOriginalOffset);
                        // Write file Size
                        int writtenBytes = appendFile(null, fileInReader, fileIn.Length);
                        // The size field holds the original length, negated when the data is
                        // stored compressed. The offset advances by the stored size: a 1000-byte
                        // file stored as 400 bytes writes -1000 and advances by 400.
                        if (writtenBytes < 0)
                            fileOutWriter.Write((int)-fileIn.Length);
                        else
                            fileOutWriter.Write((int)fileIn.Length);
                        // Write filename
                        fileOutWriter.Write(filename);
                        fileOriginalOffset += (uint)Math.Abs(writtenBytes);

                        fileInReader.Close();
                        fileIn.Close();
                    }
                    catch (Exception)
                    {
                        // A file that fails to open by its own name is retried under the data
                        // folder, and the recorded name then carries that prefix.
                        try
                        {
                            fileIn = new FileStream("data\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            fileInReader = new BinaryReader(fileIn);
                            // Write file offset
                            fileOutWriter.Write(fileOriginalOffset);
                            // Write file Size
                            int writtenBytes = appendFile(null, fileInReader, fileIn.Length);
                            if (writtenBytes < 0)
                                fileOutWriter.Write((int)-fileIn.Length);
                            else
                                fileOutWriter.Write((int)fileIn.Length);
                            // Write filename with path
                            fileOutWriter.Write("data\\" + filename);
                            fileOriginalOffset += (uint)Math.Abs(writtenBytes);

                            fileInReader.Close();
                            fileIn.Close();
                        }
                        catch (Exception)
                        {
                            // If a file is found neither as named nor in the data folder, the
                            // process ends through Helper.errorExit.
                            Helper.errorExit("File " + filename + " not found");
                        }
                    }
                }
                // Data pass: compresses each file again and writes the chosen form. It uses the
                // same order and the same fallback as the header pass, so each block lines up with
                // its header entry.
                foreach (string filename in filesUsed)
                {
                    FileStream fileIn;
                    BinaryReader fileInReader;
                    try
                    {
                        fileIn = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        fileInReader = new BinaryReader(fileIn);
                        appendFile(fileOutWriter, fileInReader, fileIn.Length);
                        fileInReader.Close();
                        fileIn.Close();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            fileIn = new FileStream("data\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            fileInReader = new BinaryReader(fileIn);
                            appendFile(fileOutWriter, fileInReader, fileIn.Length);
                            fileInReader.Close();
                            fileIn.Close();
                        }
                        catch (Exception)
                        {
                            Helper.errorExit("File " + filename + " not found");
                        }
                    }
                }
                // Write offset where to find magic to find beginning of data
                fileOutWriter.Write(fileOffset);
                // Write file count
                fileOutWriter.Write((uint)filesUsed.Count);
                // Write if this is datafile-exe or full-exe
                fileOutWriter.Write(FileSystem.fullExeFlag);
                fileOutWriter.Close();
                fileOut.Close();
            }
            catch (Exception e1)
            {
                // Any failure while writing is only logged, and the method returns without the
                // success status.
                Helper.verboseLine("Something went wrong: " + e1.ToString() + " at " + e1.StackTrace);
                return;
            }
            setStatus("Release " + dialog.FileName + " successfully generated");
        }

        /// <summary>
        /// Closing the main form shuts down Helper's resources and then ends the whole application.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Helper.Close();
            Application.Exit();
        }

        /// <summary>
        /// MIDI set button 1 first clears whatever is bound to channel 0 and then binds the
        /// selected parameter, if there is one. The row's label and min/max boxes show its path and
        /// range.
        /// </summary>
        private void buttonMidiSet01_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(0);
            // Add new connection
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 0;
                labelParam1.Text = selectedParam.getFullPath();
                textBoxMin1.Text = "" + selectedParam.Min;
                textBoxMax1.Text = "" + selectedParam.Max;
            }
        }

        /// <summary>
        /// Same as button 1, for channel 1.
        /// </summary>
        private void buttonMidiSet02_Click(object sender, EventArgs e)
        {
            tb.removeMidiConnection(1);
            if (selectedParam != null)
            {
                selectedParam.MidiChannelBound = 1;
                labelParam2.Text = selectedParam.getFullPath();
                textBoxMin2.Text = "" + selectedParam.Min;
                textBoxMax2.Text = "" + selectedParam.Max;
            }
        }
    }
}
