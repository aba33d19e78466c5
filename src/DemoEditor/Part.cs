/*
 * A timeline part: a named, coloured bar placed on a track at a start time with a length, holding
 * an ordered list of Functions. Drawing (render with Graphics) stores the pixel rectangle that all
 * later hit tests and mouse handlers read, so those reflect the last drawn frame. Mouse editing
 * follows startMove or startLengthChange, then move, then click. Reordering functions follows
 * moveInsidePart, then moveInsidePartMovement, then endMoveInParts. Playback uses isCurrent and
 * render(time) to map absolute time to a 0–1 local time. saveToFile and loadFromFile share one
 * field order, and most other methods forward to each function.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;

namespace DemoEditor
{
    /// <summary>
    /// Description of Part.
    /// </summary>
    public class Part
    {
        /// <summary>
        /// Pixel geometry plus the scroll and scale from the most recent render(Graphics) call.
        /// height is reused as scratch while functions are drawn and ends as the bar-plus-functions
        /// height.
        /// </summary>
        float left, width, top, height, hScroll, vScroll, lengthPixel;

        public void setColor(byte R, byte G, byte B) {
            color = Color.FromArgb(R, G, B);
        }

        List<Function> functions = new List<Function>();

        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }

        string name = "";

        public Color Color {
            get {
                return color;
            }
            set {
                color = value;
            }
        }

        Color color = Color.Gray;

        /// <summary>
        /// Track number at startMove; move adds whole-track steps to it instead of to the current
        /// track.
        /// </summary>
        int trackOld;
        bool isLengthChange = false;
        bool isMoving = false;

        public bool Selected {
            get {
                return selected;
            }
            set {
                selected = value;
            }
        }

        public float StartPos {
            get {
                return startPos;
            }
            set {
                // A negative start is clamped to 0.
                if (value >= 0) {
                    startPos = value;
                } else {
                    startPos = 0;
                }
            }
        }

        public int Track {
            get {
                return track;
            }
            set {
                // A negative track is ignored, keeping the previous track.
                if (value >= 0) {
                    track = value;
                }
            }
        }

        public float Length {
            get {
                return length;
            }
            set {
                // Values under 0.05 are dropped. A Part constructed with a shorter length
                // therefore keeps the field's initial 0.
                if (value >= 0.05f) {
                    length = value;
                }
            }
        }

        public bool Unfolded {
            get {
                return unfolded;
            }
            set {
                unfolded = value;
            }
        }

        public bool Enabled {
            get {
                return enabled;
            }
            set {
                enabled = value;
            }
        }

        public float StartTime {
            get {
                return startTime;
            }
            set {
                if (value >= 0) {
                    startTime = value;
                } else {
                    startTime = 0;
                }
            }
        }

        public float Speed {
            get {
                return speed;
            }
            set {
                speed = value;
            }
        }

        public bool Looping {
            get {
                return looping;
            }
            set {
                looping = value;
            }
        }

        public List<Function> Functions {
            get {
                return functions;
            }
        }

        /// <summary>
        /// Function picked by moveInsidePart; moveInsidePartMovement reads it without a null check,
        /// so moveInsidePart must run first.
        /// </summary>
        Function foundFunction;
        bool blockClick;

        float startPos;
        float length;
        int track;
        bool selected;
        bool unfolded;

        bool enabled = true;

        float startTime;
        float speed = 1.0f;

        bool looping;

        /// <summary>
        /// Arguments pass through the property setters, so the clamping and minimum-length rules
        /// apply here.
        /// </summary>
        public Part(string name, float startPos, float length) {
            Name = name;
            StartPos = startPos;
            Length = length;
            Track = 0;
            Color = Color.LightGray;
            Selected = false;
            Unfolded = false;
            Enabled = true;
        }

        public Part(string name, float startPos, float length, int track) : this(name, startPos, length) {
            Track = track;
            Selected = false;
        }

        public Part(string name, float startPos, float length, int track, Color color) : this(name, startPos, length, track) {
            Color = color;
            Selected = false;
        }

        public Part clone() {
            // Each Function.clone records original-to-copy parameter pairs in dic. Only after
            // every function is copied does translateReferences remap references through the
            // finished map. The copy starts selected whatever the source's state.
            Dictionary<Parameter, Parameter> dic = new Dictionary<Parameter, Parameter>();

            Part temp = new Part(name, startPos, length);
            temp.track = track;
            temp.color = color;
            temp.selected = true;
            temp.enabled = enabled;
            temp.startTime = startTime;
            temp.speed = speed;
            temp.looping = looping;

            foreach (Function f in functions) {
                temp.addFunction(f.clone(dic));
            }

            temp.unfolded = unfolded;
            temp.lengthPixel = lengthPixel;

            foreach (Function f in temp.functions) {
                f.translateReferences(dic);
            }

            return temp;
        }

        /// <summary>
        /// Adding a function also unfolds the part and makes this part the function's owner.
        /// </summary>
        public void addFunction(Function f) {
            if (f != null && functions != null) {
                functions.Add(f);
            }
            if (!Unfolded) {
                Unfolded = true;
            }
            f.OwnerPart = this;
        }

        float leftEdgeLoop;

        public float render(TrackBar tb, Graphics graphics, float lengthPixel, float topStart, float hScroll, float vScroll, bool isShowingUnbound) {
            this.hScroll = hScroll;
            this.vScroll = vScroll;
            this.lengthPixel = lengthPixel;



            FontFamily family = new FontFamily(Configuration.fontName);
            Font font = new Font(family, Configuration.fontHeightPart, FontStyle.Regular, GraphicsUnit.Pixel);
            // For example, startPos 2, hScroll 0.5 and lengthPixel 100 put the left edge at 150
            // px.
            left = (startPos - hScroll) * lengthPixel;
            top = topStart + Configuration.partTopSpace - vScroll;
            height = Configuration.partHeight;
            width = length * lengthPixel;

            if (looping) {
                // Gray repeats fill the gap from this part's end to the next part's start, or to
                // time 10000 when getStartOfNextPart is negative. With startPos 0, length 2, next
                // start 5 and lengthPixel 10, graylength is 30 and width 20, so one full copy and
                // one 10 px copy are drawn.
                leftEdgeLoop = tb.getStartOfNextPart(this);
                if (leftEdgeLoop < 0) {
                    leftEdgeLoop = 10000;
                }
                float graylength = (leftEdgeLoop - startPos - length) * lengthPixel;
                Pen n = Pens.Gray;
                float t = left + width;
                while (graylength > 0) {
                    graphics.FillRectangle(Brushes.WhiteSmoke, t, top, graylength > width ? width : graylength, height);
                    graphics.DrawRectangle(n, t, top, graylength > width ? width : graylength, height);
                    graphics.DrawString(Name, font, Brushes.Gray, t, top);
                    t += width;
                    graylength -= width;
                }
            }

            if (enabled) {
                // An enabled bar is filled only when both sides exceed 1 px; a disabled bar always
                // gets the hatch.
                if (width > 1 && height > 1) {
                    graphics.FillRectangle(Configuration.getBrushForColor(Color), left, top, width, height);
                }
            } else {
                graphics.FillRectangle(new HatchBrush(HatchStyle.SmallCheckerBoard, Color, Color.White), left, top, width, height);
            }

            Pen p;
            if (selected) {
                p = new Pen(Brushes.Red, 1);
            } else {
                if (enabled) {
                    p = Configuration.getTextPenForColor(Color);
                } else {
                    p = new Pen(Brushes.Gray, 1);
                }
            }

            graphics.DrawRectangle(p, left, top, width, height);

            // Saves the current clip, then clips the name to the bar so it cannot spill sideways.
            // The top is raised to heightPositionBar so the name is never drawn over the position
            // bar. The saved clip is then restored.
            Region reg = new Region(graphics.VisibleClipBounds);
            int toptext = (int)top;
            if (toptext < Configuration.heightPositionBar) {
                toptext = (int)Configuration.heightPositionBar;
            }
            Region nameClip = new Region(new Rectangle((int)left, toptext,
                                                        (int)width, (int)height));
            graphics.Clip = nameClip;
            nameClip.Dispose();

            graphics.DrawString(Name, font, Configuration.getBrushForColor(p.Color), left, top);
            graphics.Clip = reg;
            reg.Dispose();

            float returnvalue = Configuration.partHeight;

            float ftop = top;
            // Each function is drawn below the previous one and returns its own height. The total
            // is partHeight plus all function heights; a folded part instead shows its function
            // count right-aligned at the bar's right end.
            if (unfolded) {
                foreach (Function f in functions) {
                    ftop += height;
                    height = f.render(graphics, left, ftop, width, isShowingUnbound);
                    returnvalue += height;
                }
            } else {
                // draw # of subfunctions
                if (functions.Count > 0) {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Far;
                    Font numberFont = new Font(family, Configuration.fontHeightNumber, FontStyle.Regular, GraphicsUnit.Pixel);
                    graphics.DrawString(functions.Count + "",
                                         numberFont,
                                         Configuration.getBrushForColor(p.Color),
                                         left + width,
                                         top,
                                         format
                                       );
                    numberFont.Dispose();
                    format.Dispose();
                }
            }

            height = returnvalue;
            p.Dispose();
            font.Dispose();
            family.Dispose();

            // The return value adds partTopSpace above and below, so it is the vertical space this
            // part occupies on screen.
            returnvalue += (Configuration.partTopSpace * 2);
            return returnvalue;
        }

        /// <summary>
        /// Same sum as the drawn height but without the two partTopSpace margins. A folded part is
        /// only partHeight.
        /// </summary>
        public float getHeight(bool isShowingUnbound) {
            float returnvalue = Configuration.partHeight;
            if (unfolded) {
                foreach (Function f in functions) {
                    returnvalue += f.getHeight(isShowingUnbound);
                }
            }
            return returnvalue;
        }

        public bool inRegion(float left, float top, float width, float height) {
            // True only when the whole last-drawn rectangle lies within the given one.
            if (this.left >= left && this.left + this.width <= left + width &&
                this.top >= top && this.top + this.height <= top + height) {
                return true;
            }
            return false;
        }

        public bool inside(float x, float y) {
            if (left <= x && x <= left + width &&
                top <= y && y <= top + height) {
                return true;
            }
            return false;
        }

        public bool insidePartBar(float x, float y) {
            if (left <= x && x <= left + width &&
                top <= y && y <= top + Configuration.partHeight) {
                return true;
            }
            return false;
        }

        public bool insidePartBarLengthChange(float x, float y) {
            // The resize grip is the rightmost snapPixel pixels of the bar row.
            if ((x >= left + width - Configuration.snapPixel) && x <= left + width &&
                top <= y && y <= top + Configuration.partHeight) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns "part" for the bar row, the first containing function's type otherwise, and ""
        /// elsewhere.
        /// </summary>
        public string getTypeAtPoint(float x, float y) {
            if (insidePartBar(x, y)) {
                return "part";
            }
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    return f.getTypeAtPoint(x, y);
                }
            }
            return "";
        }

        public Parameter getParameterAtPoint(float x, float y) {
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    return f.getParameterAtPoint(x, y);
                }
            }
            return null;
        }

        public Function getFunctionAtPoint(float x, float y) {
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    return f;
                }
            }
            return null;
        }

        public void move(float diffX, float diffY) {
            if (!selected) {
                return;
            }
            // diffX converts to time through the last lengthPixel. Vertically, track = trackOld +
            // truncated diffY / trackHeight; with trackHeight 20 and diffY 45 the part moves two
            // tracks down.
            if (isLengthChange) {
                this.Length += diffX / lengthPixel;
                Form1.setStatus("Length " + Helper.getTimeString(Length, 3));
            } else {
                this.StartPos += diffX / lengthPixel;
                this.Track = trackOld + (int)(diffY / Configuration.trackHeight);

                Form1.setStatus("Start " + Helper.getTimeString(StartPos, 3) + " Track " + Track);
            }
            // Marks a drag so that the click ending it does nothing but clear this flag.
            isMoving = true;
        }

        public void startMove() {
            trackOld = track;
            isLengthChange = false;
        }

        public void startLengthChange() {
            isLengthChange = true;
        }

        public void unfold(float x, float y) {
            // Only y is tested for the bar row; callers reach here after their own horizontal
            // test.
            if (top <= y && y <= top + Configuration.partHeight) {
                Unfolded = !Unfolded;
                return;
            }
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    f.Unfolded = !f.Unfolded;
                }
            }
        }

        public void click(float x, float y, Point screenCord, MouseButtons buttons, Keys modifiers) {
            if (isMoving) {
                isMoving = false;
                return;
            }
            if (left <= x && x <= left + width) {
                if (top <= y && y <= top + Configuration.partHeight) {
                    unfold(x, y);
                    return;
                }
                foreach (Function f in functions) {
                    if (f.inside(x, y)) {
                        f.click(x, y, screenCord, buttons, modifiers);
                    }
                }
            }
        }

        public void moveInsidePart(float x, float y) {
            blockClick = false;
            // The loop does not stop at a match, so with overlapping hit areas the last containing
            // function is picked.
            foundFunction = null;
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    foundFunction = f;
                    f.moveInsidePart(x, y);
                }
            }
        }

        public void moveInsidePartMovement(float x, float y) {


            // When the picked function does not consume the movement itself, it is moved to the
            // index of the last other function under the cursor. Insert happens before RemoveAt,
            // so the removal index shifts when the insert lies before it. For [A,B,C], dragging A
            // onto C gives [A,B,C,A] and then [B,C,A]; dragging C onto A gives [C,A,B,C] and then
            // [C,A,B].
            if (!foundFunction.moveInsidePartMovement(x, y)) {
                int pos = functions.IndexOf(foundFunction);
                int newPos = -1;
                foreach (Function f in functions) {
                    if (f.inside(x, y) && f != foundFunction) {
                        newPos = functions.IndexOf(f);
                    }
                }

                if (newPos != -1) {
                    if (newPos != pos) {
                        blockClick = true;
                    }
                    foundFunction.ShowHighlighted = true;
                    if (newPos < pos) {
                        functions.Insert(newPos, foundFunction);
                        functions.RemoveAt(pos + 1);
                    } else {
                        functions.Insert(newPos + 1, foundFunction);
                        functions.RemoveAt(pos);
                    }
                }
            }
        }

        public bool deleteFunction(float x, float y) {
            int n;
            int j = -1;
            // Deletes at most one function, the last one containing the point.
            for (n = 0; n < functions.Count; n++) {
                if (functions[n].inside(x, y)) {
                    j = n;
                }
            }
            if (j != -1) {
                functions.RemoveAt(j);
                return true;
            }
            return false;
        }

        public bool endMoveInParts() {
            if (foundFunction != null) {
                foundFunction.ShowHighlighted = false;
            }
            // True if a reorder happened, so the caller can suppress the following click. Only
            // that one click: the flag is cleared here.
            bool block = blockClick;
            blockClick = false;
            return block;
        }

        public void showHint(float x, float y) {
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    f.showHint(x, y);
                }
            }
        }

        public void clearAll() {
            foreach (Function f in functions) {
                f.clearAll();
            }
            functions.Clear();
        }

        public void saveToFile(BinaryWriter bw) {
            bw.Write(Name);

            bw.Write(Color.ToArgb());

            bw.Write(StartPos);
            bw.Write(StartTime);
            bw.Write(Length);
            bw.Write(Track);
            bw.Write(Speed);

            bw.Write(Selected);
            bw.Write(Enabled);
            bw.Write(Looping);

            bw.Write(Unfolded);

            bw.Write(functions.Count);

            foreach (Function f in functions) {
                f.saveToFile(bw);
            }
        }

        public void loadFromFile(BinaryReader br, List<Function> fctLibrary) {
            // Fields are read in saveToFile's order; the property setters re-apply clamping to the
            // loaded values.
            Name = br.ReadString();

            Color = Color.FromArgb(br.ReadInt32());

            StartPos = br.ReadSingle();
            StartTime = br.ReadSingle();
            Length = br.ReadSingle();
            Track = br.ReadInt32();
            Speed = br.ReadSingle();

            Selected = br.ReadBoolean();
            Enabled = br.ReadBoolean();
            Looping = br.ReadBoolean();

            bool unf = br.ReadBoolean();

            int count = br.ReadInt32();

            for (int i = 0; i < count; i++) {
                // Each function record begins with a string compared with SceneName + "." + Name
                // of every library entry; the last match is cloned. An unknown name shows a
                // message and returns, so the remaining records are not read and the saved folding
                // state is not applied.
                string name = br.ReadString();
                Function f = null;
                foreach (Function ft in fctLibrary) {
                    if (ft != null && ft.SceneName + "." + ft.Name == name) {
                        f = ft.clone(null);
                    }
                }

                if (f == null) {
                    MessageBox.Show("Function " + name + " is not defined in function library", "Not loaded", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                f.loadFromFile(br);

                addFunction(f);
            }

            // Applied after the loop because addFunction unfolds the part.
            Unfolded = unf;
        }

        public bool setCursor(float x, float y) {
            // Returns true when a cursor was set: resize on the right edge of the bar row, move
            // elsewhere on it, otherwise whatever the containing function decides.
            if (top <= y && y <= top + Configuration.partHeight) {
                // set size change cursor if mouse at right border
                if ((x >= left + width - Configuration.snapPixel) && x <= left + width) {
                    Form1.setCursor(Cursors.SizeWE);
                    return true;
                } else {
                    Form1.setCursor(Cursors.SizeAll);
                    return true;
                }
            } else {
                foreach (Function f in functions) {
                    if (f.inside(x, y)) {
                        return f.setCursor(x, y);
                    }
                }
            }
            return false;
        }

        public bool isCurrent(double time) {
            // Matches "init" in any letter case.
            if (this.Name.ToLower() == "init") {
                // init part runs only one time for setup purposes
                return false;
            }
            if (!enabled) {
                return false;
            }

            if (looping) {
                // A looping part stays current until leftEdgeLoop, which only render(Graphics) and
                // initLoopLength set.
                return time >= StartPos && time <= leftEdgeLoop;
            } else {
                return time >= StartPos && time <= StartPos + Length;
            }
        }

        public void callInit(TrackBar tb) {
            if (this.Name.ToLower() == "init") {
                render(0, tb, 0);
            }
        }

        public void render(double time, TrackBar tb, float deltaTime) {
            if (!enabled) {
                return;
            }

            // IEEERemainder rounds to the nearest integer and can return a negative result, hence
            // the correction. With StartPos 10 and Length 4: time 13 gives 0.75, whose remainder
            // is −0.25, corrected to 0.75; time 15 gives 1.25, whose remainder is 0.25.
            double localtime = (time - StartPos) / Length;
            localtime = Math.IEEERemainder(localtime, 1);
            if (localtime < 0) {
                localtime += 1;
            }
            // Time 0, as used by callInit, always starts functions at local time 0.
            if (time == 0) {
                localtime = 0;
            }

            int n = 1;
            foreach (Function f in functions)
            {
                try {
                    // The prefix names the function by its 1-based index. On an exception the
                    // position is logged and the exception rethrown, so later functions of this
                    // part are not rendered.
                    Helper.VerbosePrefix = name + "(" + n + ":" + f.Name + ")";
                    f.render(localtime, tb, deltaTime);
                    n++;
                } catch (Exception e) {
                    Helper.verboseLine(" (" + n + "/" + functions.Count + ") in part \"" + name + "\"");
                    throw e;
                }
            }
        }

        public void toggleLooping() {
            looping = !looping;
        }

        public void toggleFolding() {
            unfolded = !unfolded;
        }

        public void setSceneForParameters() {
            foreach (Function f in functions) {
                f.setSceneForParameters();
            }
        }

        public void setParametersFromTargetObject() {
            foreach (Function f in functions) {
                f.setParametersFromTargetObject();
            }
        }

        public void toggleBound(float x, float y) {
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    f.toggleBound(x, y);
                }
            }
        }

        public void setSampleHoldType(float x, float y, byte shType) {
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    f.setSampleHoldType(x, y, shType);
                }
            }
        }

        public void toggleHidden(float x, float y) {
            foreach (Function f in functions) {
                if (f.inside(x, y)) {
                    f.toggleHidden(x, y);
                }
            }
        }

        /// <summary>
        /// Clamped to [0, 1]; for example, StartPos 10 and Length 4 map time 11 to 0.25.
        /// getAbsoluteTime is the unclamped inverse.
        /// </summary>
        public float getRelativePosition(float time) {
            if (time <= StartPos) {
                return 0;
            }
            if (time >= StartPos + Length) {
                return 1;
            }
            return (time - StartPos) / Length;
        }

        public float getAbsoluteTime(float relativeTime) {
            return relativeTime * Length + StartPos;
        }

        public void deselectAll() {
            this.selected = false;
            foreach (Function f in functions) {
                f.deselectAll();
            }
        }

        public void addUsedFiles(List<string> usedFiles) {
            foreach (Function f in functions) {
                f.addUsedFiles(usedFiles);
            }
        }

        public void removeMidiConnection(int channel) {
            foreach (Function f in functions) {
                f.removeMidiConnection(channel);
            }
        }

        public void promoteMIDIValue(int channel, float value) {
            foreach (Function f in functions) {
                f.promoteMIDIValue(channel, value);
            }
        }

        public void dump() {
            Helper.verboseLine(this.Name + " track " + this.Track + " pos " + this.StartPos + " len " + this.Length);
            foreach (Function f in functions) {
                f.dump();
            }
        }

        /// <summary>
        /// Sets the loop end the same way render(Graphics) does, so isCurrent works before the part
        /// is drawn.
        /// </summary>
        public void initLoopLength(TrackBar tb) {
            if (looping) {
                leftEdgeLoop = tb.getStartOfNextPart(this);
                if (leftEdgeLoop < 0) {
                    leftEdgeLoop = 10000;
                }
            }
        }

        /// <summary>
        /// The first function returning a non-null parameter wins, in list order.
        /// </summary>
        public Parameter getParameterForMidiChannel(int channel) {
            foreach (Function f in functions) {
                Parameter p = f.getParameterForMidiChannel(channel);
                if (p != null) {
                    return p;
                }
            }
            return null;
        }

        public Parameter getParameterForID(int id) {
            foreach (Function f in functions) {
                Parameter p = f.getParameterForID(id);
                if (p != null) {
                    return p;
                }
            }
            return null;
        }

        public void setParamReferences(TrackBar tb) {
            foreach (Function f in functions) {
                f.setParamReferences(tb);
            }
        }

        public void setParamReferences(TemplateLibrary tl) {
            foreach (Function f in functions) {
                f.setParamReferences(tl);
            }
        }

        /// <summary>
        /// Every function is asked; there is no early exit.
        /// </summary>
        public bool isParameterInPart(Parameter par) {
            bool isInPart = false;
            foreach (Function f in functions) {
                isInPart |= f.isParameterInPart(par);
            }
            return isInPart;
        }

        public void generateIDs() {
            foreach (Function f in functions) {
                f.generateIDs();
            }
        }

        /// <summary>
        /// NaN means no function has a slider on that channel; the first non-NaN value wins.
        /// </summary>
        public float getMidiSliderValue(int channel) {
            foreach (Function f in functions) {
                float value = f.getMidiSliderValue(channel);
                if (!float.IsNaN(value)) {
                    return value;
                }
            }
            return float.NaN;
        }
    }
}
