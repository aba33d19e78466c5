/*
 * Holds the demo timeline: a list of parts placed on numbered tracks along a time axis, plus
 * start, loop and current time markers, a clipboard and the loaded scenes. The editor form
 * forwards mouse coordinates here. renderParts must run first in each paint, because it stores the
 * pixel scale, the horizontal scroll offset and the track tops that later hit-tests, marker drags
 * and addPart use to convert coordinates. Playback moves CurrentPosition forward through
 * advanceTimer, and render picks, for each track, the part current at a given time and draws the
 * tracks in ascending order through the DirectX engine. Save and load write and read the markers
 * and then each part in sequence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DemoEditor._3DS;

namespace DemoEditor {
    public class TrackBar {

		/// <summary>
		/// Drag targets for position setting: SPM_S moves the start marker, SPM_L moves the loop
		/// end marker and SPM_C moves the current playback position. startSetPosition picks one,
		/// and setPosition and setPositionAbsolute switch on it.
		/// </summary>
		public const byte SPM_S = 0;
        public const byte SPM_L = 1;
        public const byte SPM_C = 2;

		// params
        private float lengthPixel;
        /// <summary>
        /// hScroll is the time at the left edge of the view, in time units, and lengthPixel above
        /// it is pixels per time unit. renderParts sets both, and every pixel-to-time conversion
        /// here (x / lengthPixel + hScroll) depends on them coming from the latest paint.
        /// </summary>
        private float hScroll;
        /// <summary>
        /// Defaults to dragging the start marker until startSetPosition chooses otherwise.
        /// </summary>
        private byte setPositionMode = SPM_S;
        
		// public fields
        public DXEngine DxEngine { get { return dxEngine; } }
        /// <summary>
        /// Negative values are ignored silently, so the marker keeps its old value; this also
        /// applies when loadFromFile reads a negative start.
        /// </summary>
        public float StartPosition {
            get { return startPosition; }
            set { if (value >= 0) startPosition = value; }
        }

        /// <summary>
        /// Unlike the start and current setters, this accepts any value, including negative ones;
        /// ordering against StartPosition is handled by the position-setting methods.
        /// </summary>
        public float LoopPosition { get { return loopPosition; } set { loopPosition = value; } }
        /// <summary>
        /// Negative values are ignored, the same as for StartPosition.
        /// </summary>
        public float CurrentPosition { get { return currentPosition; } set { if (value >= 0) currentPosition = value; } }
        public bool EngineNeedsInit { get { return engineNeedsInit; } set { engineNeedsInit = value; } }
        public Form Owner { get { return owner; } set { owner = value; } }

        public bool Fullscreen { get { return fullscreen; } set { fullscreen = value; } }
        public MIDI Midi { get { return midi; } }
		/// <summary>
		/// Write-only: presets the drag target without going through startSetPosition.
		/// </summary>
		public byte PositionMode{ set { setPositionMode = value; } }
		public bool IsShowingUnbound { get { return isShowingUnbound; } set { isShowingUnbound = value; } }

		// private fields
        private float startPosition;
        /// <summary>
        /// Default loop end of 20 time units; clearAll restores the same value.
        /// </summary>
        private float loopPosition = 20;
        private float currentPosition;
        /// <summary>
        /// Pixel x of the previous drag event; setPosition turns the difference to the next event
        /// into a relative time change.
        /// </summary>
        private float lastMouseX; // used for position setting
        private bool fullscreen;
        private Form owner;
        /// <summary>
        /// Order matters here: lookups such as inPart return the first match in this order, render
        /// keeps the last current part per track, and getUsedFiles re-sorts the list by start time
        /// and track.
        /// </summary>
        private List<Part> parts = new List<Part>();
        /// <summary>
        /// Holds clones made by copySelected and cutSelected; paste clones them again, so the
        /// clipboard contents can be pasted repeatedly.
        /// </summary>
        private List<Part> clipboard = new List<Part>();
		private List<Scene> scenes = new List<Scene>();
		private DXEngine dxEngine;
		/// <summary>
		/// True until callInit has run each part's init; setting it back to true makes the next
		/// callInit repeat that pass.
		/// </summary>
		private bool engineNeedsInit = true;
        /// <summary>
        /// Highest track index among the parts, recomputed by renderParts and used by addPart to
        /// scan renderTop.
        /// </summary>
        private int maxTrack;
        /// <summary>
        /// Screen y at which each track begins, indexed by track and filled by renderParts. addPart
        /// reads it to map a click to a track, so it is null until the first paint.
        /// </summary>
        private float[] renderTop;
		private MIDI midi;
		private bool isShowingUnbound = true;

        #region contructor
		/// <summary>
		/// Starts MIDI input in editor mode. When a panel is given, it also creates and starts the
		/// DirectX engine immediately; with a null panel the engine stays unset until startUpDX.
		/// </summary>
		public TrackBar(Panel demoPanel, string[] args ) {
		    // A missing first argument, or any value other than the expected edit token, selects
		    // fullscreen playback mode.
		    if (args.Length == 0 || args[0].CompareTo("editmyass") != 0) {
			    fullscreen = true;
		    }
		    if (!fullscreen) {
			    this.midi = new MIDI((Form1)owner);
			    midi.startMIDI();
            }
            if (demoPanel != null) {
                dxEngine = new DXEngine(demoPanel, this);
                dxEngine.startUp();
            }
        }
        /// <summary>
        /// should be called without windows component for fullscreen ops (rec or fs).
        /// DX startUP must be called later on when window is ready.
        /// </summary>
        /// <param name="args"></param>
        public TrackBar(string[] args) {
            // In fullscreen the engine is created without a panel and startUpDX later only starts
            // it. In editor mode no engine exists yet, so startUpDX creates it with the panel it
            // receives.
            if (args.Length == 0 || args[0].CompareTo("editmyass") != 0) {
                fullscreen = true;
                dxEngine = new DXEngine(null, this);
                return;
            }
        }
        /// <summary>
        /// call after object instanciation to initialize the DirectX stuff.
        /// this might be done during a waiting phase like SlimDX.dll decompression
        /// </summary>
        public void startUpDX(Panel demoPanel) {
            // The panel argument is used only when no engine exists yet, which is the editor-mode
            // path of the args-only constructor.
            if (dxEngine == null) {
                dxEngine = new DXEngine(demoPanel, this);
            }
            dxEngine.startUp();
            // precaching of textures
            if (fullscreen) {
                Helper.verboseLine("Precaching textures");
                List<FileEntry> fl = FileSystem.Files;
                if (fl == null) {
                    Helper.errorExit("No attached files found");
                }
                
                foreach (FileEntry fe in fl) {
                    if (fe.filename.EndsWith(".jpg") || fe.filename.EndsWith(".png") || fe.filename.EndsWith(".bmp")) {
                        // The texture name is the file name without its first five characters.
                        Helper.textureManager.getTextureByName(fe.filename.Substring(5));
                    }
                }
                Helper.verboseLine("Precaching textures finished");
            }
        }
        #endregion

        #region general editing functionality

        /// <summary>
        /// Draws the timeline into the visible clip. shownLength is the visible span in time units
        /// and hScrollPerc is a fraction of the right edge of the last part. So with a clip 800 px
        /// wide, shownLength 40, hScrollPerc 0.5 and a right edge of 100, lengthPixel is 20 and the
        /// view starts at time 50. The scale, offset, maxTrack and renderTop stored here are what
        /// the hit-testing and editing methods rely on.
        /// </summary>
        public void renderParts(Graphics graphics, float shownLength, float hScrollPerc, float vScroll) {
            // Negative scroll fractions clamp to 0; values above 1 are not clamped.
            if (hScrollPerc < 0) {
                hScrollPerc = 0;
            }
            RectangleF clip = graphics.VisibleClipBounds;
            float rightEdge = getRightEdge();
            lengthPixel = clip.Width / shownLength;
            hScroll = hScrollPerc * rightEdge;
            graphics.Clear(Color.White);
            
            // ----- position and loop indicators -----

            float pos = (StartPosition - hScrollPerc * rightEdge) * lengthPixel;
            // pos on the line above is the start marker's x: for example, start 60 with a view
            // start of 50 at 20 px per unit gives x 200. loopLen is the loop span in pixels, and
            // the beige band is drawn only for a positive span.
            float loopLen = (LoopPosition - StartPosition) * lengthPixel;
            if (LoopPosition > StartPosition)
                graphics.FillRectangle(Brushes.Beige, pos, 0, loopLen, clip.Height);
            // Ten time labels at equal tenths of the clip width. Each label's time is the view
            // start plus its pixel offset divided by lengthPixel, so the label at 400 px reads 50
            // + 400 / 20 = 70 in the example above.
            for (float t = 0; t < 10; t++) {
                graphics.DrawString(
                                Helper.getTimeString(((hScroll * lengthPixel + clip.Left + clip.Width / 10 * t) / lengthPixel), 1),
                                new Font(new FontFamily(Configuration.fontName), Configuration.fontTimeMark, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black,
                                clip.Left + clip.Width / 10 * t, 0);
            }
            // Loop end marker showing its time and, in parentheses, the loop length, drawn on a
            // white box that covers the time labels beneath it.
            if (LoopPosition > StartPosition) {
                graphics.FillRectangle(Brushes.White, pos + loopLen, 0, 72, Configuration.heightPositionBar);
                graphics.DrawLine(new Pen(Brushes.Brown, 1), pos + loopLen, 0, pos + loopLen, clip.Height);
                graphics.DrawString(
                                Helper.getTimeString(LoopPosition, 1) + " (" + Helper.getTimeString(LoopPosition - StartPosition, 1) + ")",
                                new Font(new FontFamily(Configuration.fontName), Configuration.fontTimeMark, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Brown,
                                pos + loopLen, 0);
            }
            // The start marker is drawn after the loop marker, so its label stays on top where the
            // two overlap.
            graphics.FillRectangle(Brushes.White, pos, 0, 32, Configuration.heightPositionBar);
            graphics.DrawLine(new Pen(Brushes.Brown, 1), pos, 0, pos, clip.Height);
            graphics.DrawString(Helper.getTimeString(StartPosition, 1), 
                                new Font(new FontFamily(Configuration.fontName), Configuration.fontTimeMark, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Brown,
                                pos, 0);


            // Current position marker in red: a vertical line plus a small downward triangle of
            // heightPositionBar size, with a bold label to its right.
            pos = (CurrentPosition - hScrollPerc * rightEdge) * lengthPixel;
            graphics.FillRectangle(Brushes.White, pos + Configuration.heightPositionBar, 0, 33, Configuration.heightPositionBar);
            graphics.DrawLine(new Pen(Brushes.Red, 1), pos, 0, pos, clip.Height);
            graphics.DrawLine(new Pen(Brushes.Red, 1), pos - Configuration.heightPositionBar, 0, pos, Configuration.heightPositionBar);
            graphics.DrawLine(new Pen(Brushes.Red, 1), pos + Configuration.heightPositionBar, 0, pos, Configuration.heightPositionBar);
            graphics.DrawLine(new Pen(Brushes.Red, 1),
                                pos - Configuration.heightPositionBar, 0,
                                pos + Configuration.heightPositionBar, 0);
            graphics.DrawString(
                            Helper.getTimeString(CurrentPosition, 1),
                            new Font(new FontFamily(Configuration.fontName), Configuration.fontTimeMark, FontStyle.Bold, GraphicsUnit.Pixel), Brushes.Red,
                            pos + Configuration.heightPositionBar, 0);

            // ----- music ticks -----
            foreach (double tick in ((Form1)owner).MySound.ticks) {
                // Music ticks come from the owner's sound object and are drawn from below the
                // position bar down; this requires owner to be the main Form1.
                pos = ((float)tick - hScrollPerc * rightEdge) * lengthPixel;
                graphics.DrawLine(new Pen(Brushes.DarkGreen, 1), pos, Configuration.heightPositionBar, pos, clip.Height);
            }

            // ------ parts --------
            graphics.Clip = new Region(new Rectangle((int)clip.Left, (int)(clip.Top + Configuration.heightPositionBar), (int)clip.Width, (int)clip.Height));
            // Parts are clipped to the area below the position bar. Every track from 0 to the
            // highest used index gets at least trackHeight, raised to the tallest part on it, so
            // empty tracks in between still take space.
            maxTrack = 0;
            foreach (Part p in parts) {
                if (p.Track > maxTrack)
                    maxTrack = p.Track;
            }
            float[] renderHeight = new float[maxTrack + 1];
            for (int i = 0; i <= maxTrack; i++)
                renderHeight[i] = Configuration.trackHeight;
            foreach (Part p in this.parts) {
                float th = p.getHeight(isShowingUnbound);
                if (th > renderHeight[p.Track])
                    renderHeight[p.Track] = th;
            }
            // Tops accumulate from the bottom of the position bar with a 2 px gap, so heights 30
            // and 50 give tops of bar and bar + 32. renderTop keeps these unscrolled values, while
            // the background adds partTopSpace and subtracts vScroll.
            renderTop = new float[maxTrack + 1];
            float hpos = Configuration.heightPositionBar;
            for (int i = 0; i <= maxTrack; i++ ) {
                // track background
                renderTop[i] = hpos;
                graphics.FillRectangle(Brushes.Gainsboro, clip.Left, hpos + Configuration.partTopSpace - vScroll, clip.Width,
                                        renderHeight[i]);
                hpos += renderHeight[i] + 2;
            }
            // Each part receives its track's unscrolled top, the time at the view's left edge, and
            // vScroll as a separate argument.
            foreach (Part p in this.parts) {
                p.render(this, graphics, lengthPixel, renderTop[p.Track], hScrollPerc * rightEdge, vScroll, isShowingUnbound);
            }
            // Restores the full clip so later drawing on this Graphics is not limited to the parts
            // area.
            graphics.Clip = new Region(clip);
        }

        /// <summary>
        /// End time of the part that ends last, counting disabled parts too. It returns 0 when
        /// there are no parts, which makes the horizontal scroll offset 0.
        /// </summary>
        public float getRightEdge() {
            float max = 0;
            foreach (Part p in parts) {
                if (p.StartPos + p.Length > max)
                    max = p.StartPos + p.Length;
            }
            return max;
        }

        /// <summary>
        /// Rubber-band selection. Dragging left or up gives negative sizes, which are normalised
        /// first: left 100 with width -40 becomes left 60 with width 40. Every part's selection is
        /// replaced by whether it lies in the region, so parts outside it are deselected.
        /// </summary>
        public void selectParts(float left, float top, float width, float height) {
            if (width < 0) {
                left += width;
                width *= -1;
            }
            if (height < 0) {
                top += height;
                height *= -1;
            }
            int counter = 0;
            foreach (Part p in parts) {
                p.Selected = p.inRegion(left, top, width, height);
                if (p.Selected)
                    counter++;
            }
            Form1.setStatus(counter + " parts selected");
        }

        /// <summary>
        /// Adds every part containing the point to the selection without clearing others;
        /// selectByRightClick clears the selection before calling this.
        /// </summary>
        public void selectParts(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x,y)) {
                    p.Selected = true;
                }
            }
        }
        /// <summary>
        /// First part in list order that contains the point, or null.
        /// </summary>
        public Part inPart(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x,y))
                    return p;
            }
            return null;
        }
        /// <summary>
        /// Returns true as soon as any part reports that the point is on its bar area.
        /// </summary>
        public bool inPartBar(float x, float y) {
            foreach (Part p in parts) {
                if (p.insidePartBar(x,y))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The same search, but for each part's length-change zone on its bar.
        /// </summary>
        public bool inPartBarLengthChange(float x, float y) {
            foreach (Part p in parts) {
                if (p.insidePartBarLengthChange(x, y))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Called once when a drag begins, before moveParts forwards its deltas to the same
        /// selected parts.
        /// </summary>
        public void startMoveParts() {
            foreach (Part p in this.parts) {
                if (p.Selected)
                    p.startMove();
            }
        }
        public void startLengthParts() {
            foreach (Part p in this.parts) {
                if (p.Selected)
                    p.startLengthChange();
            }
        }
        public void moveParts(float diffX, float diffY) {
            foreach (Part p in this.parts) {
                if (p.Selected)
                    p.move(diffX, diffY);
            }
        }
        /// <summary>
        /// True only when the point hits a part that is already selected.
        /// </summary>
        public bool inPartSelected(float x, float y) {
            foreach (Part p in this.parts) {
                if (p.Selected && p.inside(x, y))
                    return true;
            }
            return false;
        }

        public void selectNone() {
            foreach (Part p in this.parts)
                p.Selected = false;
        }
        public void selectAll() {
            foreach (Part p in this.parts)
                p.Selected = true;
            Form1.setStatus(parts.Count + " parts selected");
        }
        /// <summary>
        /// Every part containing the point receives the click, not only the first one.
        /// </summary>
        public void click(float x, float y, Point screenCord, MouseButtons buttons, Keys modifiers) {
            foreach (Part p in parts) {
                if (p.inside(x, y))
                    p.click(x, y, screenCord, buttons, modifiers);
            }
        }
        /// <summary>
        /// Delegates to the first part containing the point; an empty string means no part was hit.
        /// </summary>
        public string getTypeAtPoint(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x,y))
                    return p.getTypeAtPoint(x,y);
            }
            return "";
        }
        public Parameter getParameterAtPoint(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x, y))
                    return p.getParameterAtPoint(x, y);
            }
            return null;
        }
        public Function getFunctionAtPoint(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x, y))
                    return p.getFunctionAtPoint(x, y);
            }
            return null;
        }

        /// <summary>
        /// Half-open interval test. Parts that only touch, such as one at 0 with length 5 and one
        /// at 5, do not overlap. Equal starts overlap whenever the second part has a positive
        /// length.
        /// </summary>
        public bool overlapParts(Part a, Part b) {
            if (a.StartPos < b.StartPos) {
                if (b.StartPos < a.StartPos + a.Length)
                    return true;
                return false;
            } else {
                if (a.StartPos < b.StartPos + b.Length)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Pushes each selected part right to the end of any part on the same track that it
        /// overlaps. The scan repeats after every change because the new position can hit the next
        /// part: a part at 2 with length 3, beside parts spanning 0 to 4 and 5 to 8, ends up at 8.
        /// Parts only move right, and the part being collided with is not moved in that step.
        /// </summary>
        public void removeOverlaps() {
            bool any;
            foreach (Part a in parts) {
                if (a.Selected) {
                    any = true;
                    while (any) {
                        any = false;
                        foreach (Part b in parts) {
                            if (b != a && b.Track == a.Track && overlapParts(b, a)) {
                                a.StartPos = b.StartPos + b.Length;
                                any = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flips Enabled on each selected part individually, so a mixed selection stays mixed.
        /// </summary>
        public void invertEnabled() {
            foreach (Part p in parts) {
                if (p.Selected)
                    p.Enabled = !p.Enabled;
            }
        }

        /// <summary>
        /// Forwarded to every part containing the point.
        /// </summary>
        public void moveInsidePart(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x, y))
                    p.moveInsidePart(x, y);
            }
        }
        /// <summary>
        /// Uses |= rather than || so endMoveInParts is called on every part even after one has
        /// returned true; the result is true if any of them did.
        /// </summary>
        public bool endMoveInPart() {
            bool ret = false;
            foreach (Part p in parts) {
                ret |= p.endMoveInParts();
            }
            return ret;
        }

        #endregion

        #region position

        /// <summary>
        /// Chooses what the drag will move by comparing the pixel x with each marker's screen x,
        /// (time - hScroll) * lengthPixel. The default is the current position; the start marker
        /// wins within snapPixel, and the loop marker wins if it is also within snapPixel, since it
        /// is tested last. For example, start 10, a view start of 5 and 20 px per unit put the
        /// start marker at 100 px.
        /// </summary>
        public void startSetPosition(float x) {
            setPositionMode = SPM_C;
            if (Math.Abs(x - (StartPosition - hScroll) * lengthPixel) < Configuration.snapPixel)
                setPositionMode = SPM_S;
            if (Math.Abs(x - (LoopPosition - hScroll) * lengthPixel) < Configuration.snapPixel)
                setPositionMode = SPM_L;
            lastMouseX = x;
        }
        /// <summary>
        /// Here x is a time, not a pixel, and is applied directly to the chosen marker. Start is
        /// kept no later than the loop end, the current position no earlier than start, and the
        /// engine is resynced whenever the current position changes.
        /// </summary>
        public void setPositionAbsolute(float x) {
            switch (setPositionMode) {
                case SPM_C:
                    CurrentPosition = x;
                    dxEngine.syncToTime(CurrentPosition);
                    break;
                case SPM_L:
                    LoopPosition = x;
                    if (LoopPosition < StartPosition)
                        StartPosition = LoopPosition;
                    break;
                case SPM_S:
                    StartPosition = x;
                    if (StartPosition > LoopPosition)
                        LoopPosition = StartPosition;
                    if (CurrentPosition < StartPosition) {
                        CurrentPosition = StartPosition;
                        dxEngine.syncToTime(CurrentPosition);
                    }
                    break;
            }
        }
        /// <summary>
        /// Here x is a pixel. The current position jumps to the time under the cursor, while the
        /// start and loop markers move by the pixel delta since the last event: 40 px at 20 px per
        /// unit moves them 2 units. The ordering rules match setPositionAbsolute.
        /// </summary>
        public void setPosition(float x) {
            float diff = x - lastMouseX;
            float timeDiff = diff / lengthPixel;
            switch (setPositionMode) {
                case SPM_C:
                    CurrentPosition = x / lengthPixel + hScroll;
                    dxEngine.syncToTime(CurrentPosition);
                    break;
                case SPM_L:
                    LoopPosition += timeDiff;
                    if (LoopPosition < StartPosition)
                        StartPosition = LoopPosition;
                    break;
                case SPM_S:
                    StartPosition += timeDiff;
                    if (StartPosition > LoopPosition)
                        LoopPosition = StartPosition;
                    if (CurrentPosition < StartPosition) {
                        CurrentPosition = StartPosition;
                        dxEngine.syncToTime(CurrentPosition);
                    }
                    break;
            }
            Form1.setStatus("Pos " + Helper.getTimeString(CurrentPosition, 3) + " (Loop "
                + Helper.getTimeString(StartPosition, 3) + " => " + Helper.getTimeString(LoopPosition, 3) + ")");
            // Stored after each event so the next delta is incremental rather than measured from
            // the start of the drag.
            lastMouseX = x;
        }

        #endregion

        #region add and remove parts
        /// <summary>
        /// Creates a selected part of length 1 at the time under x. The track is the last one whose
        /// top is at or above y, and y below that top adds one track per trackHeight, so clicks
        /// below the last track create new tracks. With tops 20 and 52, trackHeight 30 and y 120,
        /// the result is track 1 + (int)(68 / 30) = 3. This depends on renderTop and the scale from
        /// the last renderParts, and leaves other selections as they are.
        /// </summary>
        public void addPart(float x, float y) {
            int track = 0;
            float startPos = x / lengthPixel + hScroll;
            for (int i = 0; i <= maxTrack; i++ ) {
                if (y >= renderTop[i])
                    track = i;
            }
            if (y > renderTop[track])
                track = track + (int)((y-renderTop[track]) / Configuration.trackHeight);
            Part p = new Part("New part", startPos, 1, track);
            p.Selected = true;
            parts.Add(p);
        }

        /// <summary>
        /// A null part is ignored.
        /// </summary>
        public void addPart(Part p) {
            if (p != null) {
                parts.Add(p);
            }
        }

        /// <summary>
        /// Every part containing the point is asked to show its hint.
        /// </summary>
        public void showHint(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x, y)) {
                    p.showHint(x, y);
                }
            }
        }
        #endregion

        #region file operations
        /// <summary>
        /// Lets each part clear its own content, then empties the list and restores the marker
        /// defaults; IsShowingUnbound, the scenes and the clipboard are kept.
        /// </summary>
        public void clearAll() {
            foreach (Part p in this.parts)
                p.clearAll();
            parts.Clear();
            this.startPosition = 0;
            this.loopPosition = 20;
            this.currentPosition = 0;
        }
        /// <summary>
        /// Layout: current, start and loop positions as floats, then the unbound flag, the part
        /// count and each part's own data; loadFromFile reads in exactly this order. IDs are
        /// generated for all parts in a separate pass before the first part is written.
        /// </summary>
        public void saveToFile(BinaryWriter bw) {
            // general config
            bw.Write(CurrentPosition);
            bw.Write(StartPosition);
            bw.Write(LoopPosition);
            bw.Write(this.IsShowingUnbound);

            foreach (Part p in parts)
                p.generateIDs();
            // parts and funcs
            bw.Write(parts.Count);
            foreach (Part p in parts)
                p.saveToFile(bw);
        }

        /// <summary>
        /// Clears the current timeline, then reads the layout that saveToFile writes. Marker values
        /// pass through the property setters, so a negative start or current position is dropped
        /// and stays 0. Scenes are linked to parameters only after all parts exist, and in editor
        /// mode the form rebuilds its MIDI controls.
        /// </summary>
        public void loadFromFile(BinaryReader br, List<Function> fctLibrary) {
            clearAll();

            // general config
            CurrentPosition = br.ReadSingle();
            StartPosition = br.ReadSingle();
            LoopPosition = br.ReadSingle();
            this.IsShowingUnbound = br.ReadBoolean();
            // parts and funcs
            int len = br.ReadInt32();
            for (int i = 0; i < len; i++) {
                Part p = new Part("", 0, 0);
                p.loadFromFile(br, fctLibrary);
                parts.Add(p);
            }

            foreach (Part p in parts)
                p.setSceneForParameters();

            if (!fullscreen) {
                ((Form1)owner).initMidiControls();
            }
        }

        #endregion

        #region folding

        /// <summary>
        /// Applies unfold to the parts whose selection state equals foldSelected; for example,
        /// fold(false, false) folds every unselected part and leaves selected ones alone.
        /// </summary>
        public void fold(bool foldSelected, bool unfold) {
            foreach (Part p in parts) {
                if (p.Selected == foldSelected)
                    p.Unfolded = unfold;
            }
        }

        #endregion

        #region edit suite

        private bool matchSelected(Part p) {
            return p.Selected;
        }
        /// <summary>
        /// Removes every selected part in one RemoveAll pass, using matchSelected as the predicate.
        /// </summary>
        public void deleteSelected() {
            parts.RemoveAll(matchSelected);
        }

        /// <summary>
        /// Replaces the clipboard with clones of the selected parts, then deselects the originals
        /// along with their inner selections.
        /// </summary>
        public void copySelected() {
            clipboard.Clear();
            foreach (Part p in parts) {
                if (p.Selected) {
                    clipboard.Add(p.clone());
                    p.Selected = false;
                    p.deselectAll();
                }
            }
            Form1.setStatus(clipboard.Count + " parts copied");
        }
        /// <summary>
        /// Clones are taken before deleteSelected removes the originals, so the count shown equals
        /// the number of parts removed.
        /// </summary>
        public void cutSelected() {
            clipboard.Clear();
            foreach (Part p in parts) {
                if (p.Selected) {
                    clipboard.Add(p.clone());
                }
            }
            deleteSelected();
            Form1.setStatus(clipboard.Count + " parts cut");
        }
        /// <summary>
        /// Once one part reports a deletion, the remaining parts are not asked.
        /// </summary>
        public void deleteFunction(float x, float y) {
            bool found = false;
            foreach (Part p in parts) {
                if (!found)
                    found = p.deleteFunction(x, y);
            }
        }
        /// <summary>
        /// Each paste adds new clones and leaves the clipboard intact; startMove is called on every
        /// clone.
        /// </summary>
        public void paste() {
            Part clone;
            foreach (Part p in clipboard) {
                clone = p.clone();
                clone.startMove();
                parts.Add(clone);
            }
            Form1.setStatus(clipboard.Count + " parts pasted");
        }

        #endregion


        /// <summary>
        /// Logs each used file with its stream length, trying the plain name first and then the
        /// data folder; if both lookups throw, the file is logged as not found.
        /// </summary>
        public void dumpParts() {
            Helper.verboseLine("====== USED FILES ======");
            List<string> l = getUsedFiles();
            Stream s;
            foreach (string file in l) {
                s = null;
                try {
                    s = FileSystem.getStreamForFilename(file);
                    Helper.verboseLine(file + "\t" + s.Length);
                } catch (Exception) {
                    try {
                        s = FileSystem.getStreamForFilename("data\\" + file);
                        Helper.verboseLine("data\\" + file + "\t" + s.Length);
                    } catch (Exception) {
                        Helper.verboseLine("file " + file + " not found");
                    }
                }
            }
            Helper.verboseLine("====== END OF USED FILES ======");
        }

        /// <summary>
        /// Sort order for getUsedFiles: start time ascending, then track ascending.
        /// </summary>
        private static int compareParts(Part a, Part b) {
            if (a.StartPos < b.StartPos)
                return -1;
            if (a.StartPos > b.StartPos)
                return 1;
            if (a.Track < b.Track)
                return -1;
            return 1;
        }
        /// <summary>
        /// Sorts the parts list in place as a side effect, which changes the order that later
        /// list-order lookups see. Files come from the parts first, then from 3D scenes. Empty
        /// names and render-to-texture targets are dropped, and duplicates are removed while
        /// keeping first-occurrence order.
        /// </summary>
        public List<string> getUsedFiles() {
            parts.Sort(compareParts);
            List<string> ret = new List<string>();

            // scene level files
            foreach (Part p in parts) {
                p.addUsedFiles(ret);
            }
            // "internal" files
            foreach (Scene s in scenes) {
                // 3D scenes are recognised by their runtime type name.
                if (s.GetType().Name == "Scene3D") {
                    ((Scene3D)s).addUsedFiles(ret);
                }
            }

            List<string> ret2 = new List<string>();
            foreach (string filename in ret) {
                if (filename == "" || filename == null)
                    continue;
                MyTexture texture = Helper.textureManager.findTextureByName(filename);
                if (texture != null && texture.IsRTS) { // real time stuff (render to texture)
                    continue;
                }
                if (!ret2.Contains(filename))
                    ret2.Add(filename);
            }

            return ret2;
        }

        /// <summary>
        /// The strip above heightPositionBar always shows the split cursor. Elsewhere the first
        /// part under the point decides, and false means nothing set the cursor.
        /// </summary>
        public bool setCursor(float x, float y) {
            if (y < Configuration.heightPositionBar) {
                Form1.setCursor(Cursors.VSplit);
                return true;
            }
            foreach (Part p in parts) {
                if (p.inside(x, y)) {
                    return p.setCursor(x, y);
                }
            }
            return false;
        }

        /// <summary>
        /// Wraps only in editor mode and only with a positive loop span, carrying the overshoot
        /// over: with start 10 and loop 20, a current 19.9 plus 0.3 gives 20.2 and then wraps to
        /// 10.2. Fullscreen plays past the loop end.
        /// </summary>
        public void advanceTimer(float frac) {
            CurrentPosition += frac;
            // if loop end reached go to start
            if(!fullscreen && LoopPosition > StartPosition && CurrentPosition >= LoopPosition) {
                CurrentPosition = StartPosition + (CurrentPosition - LoopPosition);
            }
        }
        public void addScene(Scene sc) {
            scenes.Add(sc);
        }

        /// <summary>
        /// renders all current parts. precedence by track order.
        /// </summary>
        public void render(double time, float deltaTime) {

            // collect topmost parts per track
            Dictionary<int, Part> topLevel = new Dictionary<int, Part>();
            // For each track, the last current part in list order wins, since an earlier entry is
            // removed and replaced. maxUsedTrack stays -1 when nothing is current, so no part
            // renders but the frame is still presented.
            int maxUsedTrack, i;
            maxUsedTrack = -1;
            foreach (Part p in parts) {
                if (p.isCurrent(time)) {
                    if (topLevel.ContainsKey(p.Track))
                        topLevel.Remove(p.Track);
                    topLevel.Add(p.Track, p);
                    
                    if (p.Track > maxUsedTrack)
                        maxUsedTrack = p.Track; // keep track just for speed sake
                }
            }

            // if device is broken don't try to render because it would just crash
            if (!dxEngine.canRender()) {
                // Returns before scene animations are reset and before Present, so nothing is
                // shown for this frame.
                return;
            }
            
            // The custom animation of each Scene3D loaded from a .3ds file is reset every frame
            // before the parts render.
            foreach (Scene s in scenes) {
                if (s.GetType().ToString() == "DemoEditor.Scene3D" && s.Name.ToLower().EndsWith(".3ds")) {
                    ((Scene3D)s).resetCustomAnimation();
                }
            }

            // Tracks are rendered in ascending index, so higher tracks are drawn later. An
            // exception from any part stops the remaining tracks for this frame and is discarded,
            // so Present still runs.
            try {
                // render parts track by track
                for (i = 0; i <= maxUsedTrack; i++) {
                    if (topLevel.ContainsKey(i))
                        topLevel[i].render(time, this, deltaTime);
                }
            } catch (Exception) {
            }
            // The statistics overlay appears only in fullscreen with verbose output on.
            if (fullscreen && Helper.VerboseFlag)
                dxEngine.showStatistics();
            // If Present throws, the scene is ended explicitly and presented again; an exception
            // from that second attempt is not caught here.
            try {
                dxEngine.Device.Present();
            } catch (Exception e) {
                Helper.verboseLine("DX Exception: Present failed with " + e.ToString() + " at " + e.StackTrace);
                // try the hard way...
                dxEngine.Device.EndScene();
                dxEngine.Device.Present();
                Helper.verboseLine("Failsafe: Doing Endscene+Present succeeded");
            }
        }
        /// <summary>
        /// Exact, case-sensitive name match; getSceneByName below ignores case.
        /// </summary>
        public Scene getSceneForFunction(string name) {
            foreach (Scene sc in scenes) {
                if (sc.Name == name) {
                    return sc;
                }
            }
            return null;
        }
        /// <summary>
        /// Nearest start strictly after pIn's start on the same track, or -1 when there is none:
        /// pIn at 5 with parts at 8 and 12 gives 8. Parts starting at the same time as pIn are not
        /// counted.
        /// </summary>
        public float getStartOfNextPart(Part pIn) {
            float res = -1;
            if (pIn != null && parts != null) {
                foreach (Part p in parts) {
                    if (p.Track == pIn.Track && p.StartPos > pIn.StartPos) {
                        if (res == -1 || p.StartPos < res) {
                            res = p.StartPos;
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Latest end at or before pIn's start on the same track, or -1. A part ending exactly at
        /// pIn's start counts; one overlapping it does not.
        /// </summary>
        public float getEndOfPreviousPart(Part pIn) {
            float res = -1;
            if (pIn != null && parts != null) {
                foreach (Part p in parts) {
                    if (p.Track == pIn.Track && p.StartPos + p.Length <= pIn.StartPos) {
                        if (res == -1 || (p.StartPos + p.Length > res)) {
                            res = p.StartPos + p.Length;
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Uses the last part in list order that contains the point. An unselected part toggles
        /// alone, while hitting a selected part toggles every selected part.
        /// </summary>
        public void toggleLooping(float x, float y) {
            Part p = null;
            foreach (Part c in parts) {
                if (c.inside(x,y)) {
                    p = c;
                }
            }
            if (p != null) {
                if (!p.Selected) {
                    p.toggleLooping();
                } else {
                    foreach (Part c in parts) {
                        if (c.Selected) {
                            c.toggleLooping();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same rule as toggleLooping, applied to folding.
        /// </summary>
        public void toggleFolding(float x, float y) {
            Part p = null;
            foreach (Part c in parts) {
                if (c.inside(x, y)) {
                    p = c;
                }
            }
            if (p != null) {
                if (!p.Selected) {
                    p.toggleFolding();
                } else {
                    foreach (Part c in parts) {
                        if (c.Selected) {
                            c.toggleFolding();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Part init runs only while engineNeedsInit is set, and the flag is then cleared. Scene
        /// linking, reading parameters from their target objects and loop length setup run on every
        /// call, in that order.
        /// </summary>
        public void callInit() {
            if (engineNeedsInit)
                foreach (Part p in parts)
                    p.callInit(this);
            engineNeedsInit = false;
            foreach (Part p in parts) {
                p.setSceneForParameters();
                p.setParametersFromTargetObject();
                p.initLoopLength(this);
            }
        }
        public Scene getSceneByName(string name) {
            foreach (Scene s in scenes) {
                if (s.Name.ToLower() == name.ToLower()) {
                    return s;
                }
            }
            return null;
        }
        /// <summary>
        /// Keys run 0, 1, 2 and so on over the distinct scene names in scene order; a repeated name
        /// is skipped without using up a key.
        /// </summary>
        public Dictionary<int, string> getSceneEnum() {
            int cnt = 0;
            Dictionary<int, string> result = new Dictionary<int, string>();

            foreach (Scene s in scenes) {
                if (!result.ContainsValue(s.Name))
                    result.Add(cnt++, s.Name);
            }
            return result;
        }
        /// <summary>
        /// This method and the next two forward to every part containing the point.
        /// </summary>
        public void toggleBound(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x, y)) {
                    p.toggleBound(x, y);
                }
            }
        }
        public void setSampleHoldType(float x, float y, byte shType) {
            foreach (Part p in parts) {
                if (p.inside(x, y))
                    p.setSampleHoldType(x, y, shType);
            }
        }
        public void toggleHidden(float x, float y) {
            foreach (Part p in parts) {
                if (p.inside(x, y)) {
                    p.toggleHidden(x, y);
                }
            }
        }
        public void renameSelected(string name) {
            foreach (Part p in parts) {
                if (p.Selected) {
                    p.Name = name;
                }
            }
        }
        public void colorSelected(Color c) {
            foreach (Part p in parts) {
                if (p.Selected) {
                    p.Color = c;
                }
            }
        }
        /// <summary>
        /// selects the element at x/y which has not been selected yet OR deselects all and selects the elem at x/y
        /// </summary>
        public void selectByRightClick(float x, float y) {
            // Keeps a group selection when the click lands on a part that is already selected.
            if (inPartSelected(x, y)) {
                return;
            }
            selectNone();
            selectParts(x, y);
        }
        /// <summary>
        /// First selected part in list order, or null.
        /// </summary>
        public Part getFirstSelectedPart() {
            foreach (Part p in parts) {
                if (p.Selected) {
                    return p;
                }
            }
            return null;
        }
        /// <summary>
        /// Forwarded to every part, not just selected ones.
        /// </summary>
        public void removeMidiConnection(int channel) {
            foreach (Part p in parts) {
                p.removeMidiConnection(channel);
            }
        }
        /// <summary>
        /// Every part receives the value, whether or not it is selected.
        /// </summary>
        public void promoteMIDIValue(int channel, float value) {
            foreach (Part p in parts) {
                p.promoteMIDIValue(channel, value);
            }
        }
        /// <summary>
        /// reloads the 3ds scenes.
        /// </summary>
        public void reloadScenes() {
            // Only 3D scenes loaded from .3ds files are reloaded; the name test is
            // case-insensitive.
            foreach (Scene scene in scenes) {
                if (scene.GetType().ToString() == "DemoEditor.Scene3D"
                    && scene.Name.ToLower().EndsWith(".3ds")) 
                {
                    Helper.verboseLine("Reloading " + scene.Name);
                    ((Scene3D)scene).reload();
                }
            }
        }

        /// <summary>
        /// Same filter as reloadScenes.
        /// </summary>
        public void resetDevice() {
            foreach (Scene scene in scenes) {
                if (scene.GetType().ToString() == "DemoEditor.Scene3D"
                     && scene.Name.ToLower().EndsWith(".3ds")) {
                    ((Scene3D)scene).resetDevice();
                }
            }
        }
        /// <summary>
        /// Unlike getRightEdge, only enabled parts count, so trailing disabled parts don't lengthen
        /// the total.
        /// </summary>
        public float getTotalLength() {
            float max = 0;
            foreach (Part p in parts) {
                if (p.Enabled && (p.StartPos + p.Length) > max) {
                    max = (p.StartPos + p.Length);
                }
            }
            return max;
        }
        /// <summary>
        /// Returns the first parameter bound to the channel, searching parts in list order.
        /// </summary>
        public Parameter getParameterForMidiChannel(int channel) {
            Parameter temp;
            foreach (Part p in parts) {
                temp = p.getParameterForMidiChannel(channel);
                if (temp != null) return temp;
            }
            return null;
        }
        public Parameter getParameterForID(int id) {
            // Negative IDs return null before any part is searched.
            if (id < 0)
                return null;
            Parameter temp;
            foreach (Part p in parts) {
                temp = p.getParameterForID(id);
                if (temp != null) return temp;
            }
            return null;
        }
        public void setParamReferences() {
            foreach (Part p in parts)
                p.setParamReferences(this);
        }
        public List<Part> getSelectedParts() {
            List<Part> ret = new List<Part>();

            foreach (Part p in parts) {
                if (p.Selected) {
                    ret.Add(p);
                }
            }
            return ret;
        }
        /// <summary>
        /// Unlike selectNone, this also clears each part's inner selection.
        /// </summary>
        public void deselectAll() {
            foreach (Part p in parts) {
                p.Selected = false;
                p.deselectAll();
            }
        }
        /// <summary>
        /// NaN is the no-value result: the first part that returns a number wins, and NaN comes
        /// back when none does.
        /// </summary>
        public float getMidiSliderValue(int channel) {
            float tmp;
            foreach (Part p in parts) {
                tmp = p.getMidiSliderValue(channel);
                if (!Single.IsNaN(tmp))
                    return tmp;
            }
            return Single.NaN;
        }
    }

    /// <summary>
    /// Mutable float point as a reference type; unlike System.Drawing.PointF, which is a struct,
    /// assignments share one instance.
    /// </summary>
    public class MyPointF {
        private float x, y;
        public float X { get { return x; } set { x = value; } }
        public float Y { get { return y; } set { y = value; } }
        public MyPointF(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }
}
