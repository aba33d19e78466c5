using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DemoEditor._3DS;
using DemoEditor.Dialogs;

namespace DemoEditor
{
    /// <summary>
    /// One input of a timeline function. ParType says how its value is made: 0 float, 1 integer,
    /// 2 string, 3 file name, 4 colour, 5 texture, 6 linear curve, 7 spline curve, 8 sine,
    /// 9 scene name, 10 object name (mesh, light or camera of the scene), 11 sound level,
    /// 12 sound trigger, 13 sound filter. The data of every kind is kept, so switching tabs
    /// back and forth loses nothing. Time is the part-relative time 0..1.
    /// </summary>
    public class Parameter
    {
        public enum PARAMSUPERTYPE { TYPE_FLOAT, TYPE_COLOR, TYPE_TEXTURE, TYPE_STRING }

        static readonly string[] kindNames = { "float", "int", "string", "file", "color", "texture", "linear", "spline", "sine", "scene", "object", "sound level", "sound trigger", "sound filter" };
        static Font font;

        string name;
        string displayName;
        float valFloat;
        string valString = "";
        Color color = Color.Black;
        bool hidden;
        List<MyPointF> points = new List<MyPointF>();

        // per parameter sound state (trigger starts fully fallen, like Form1.triggeredLevel)
        float triggerState = 1.0f;
        float filterState;
        // sample & hold: the tick (relative time) whose value is held, and that value
        float heldTick = -1;
        float heldValue;
        // set while a reference is followed, so a reference cycle ends at its start
        bool resolving;

        // geometry of the last render, for the hit tests
        float left, top, width, height;
        // drag in the timeline row (float scrub) and in the curve editor (point index)
        float dragStartX, dragStartValue;
        bool scrubbing;
        int dragPoint = -1;
        int shadedPoint = -1;

        public Parameter(string name, float value)
        {
            Name = name;
            valFloat = value;
            resetLinear();
        }

        public Parameter(string name, byte r, byte g, byte b, byte a) : this(name, 0)
        {
            color = Color.FromArgb(a, r, g, b);
            ParType = 4;
        }

        #region properties

        public string Name { get { return name; } set { name = value; } }
        public string DisplayName { get { return displayName ?? name; } set { displayName = value; } }
        public int ID { get; set; } = -1;
        public int ParType { get; set; }
        public bool Unbound { get; set; }
        public bool Dynamic { get; set; }
        public bool Selected { get; set; }
        public byte SampleHoldType { get; set; }
        public float Min { get; set; } = 0;
        public float Max { get; set; } = 1;
        public int MidiChannelBound { get; set; } = -1;

        public float ValSinAmplitude { get; set; } = 1;
        public float ValSinAngle { get; set; }
        public float ValSinOffset { get; set; }
        public float ValSinPeriod { get; set; } = 1;

        public int ValSoundLeftIndex { get; set; }
        public int ValSoundRightIndex { get; set; } = 255;
        public float ValSoundTopLevel { get; set; } = 1;
        public float ValSoundBottomLevel { get; set; }
        public float ValSoundFalldownTime { get; set; } = 1;
        public bool ValSoundInverse { get; set; }
        public float ValSoundFactor { get; set; } = 1;
        public float ValSoundOffset { get; set; }

        /// <summary>
        /// Values at the top and bottom edge of the curve editor (the view, not a limit).
        /// </summary>
        public float LinearTop { get; set; } = 1;
        public float LinearBottom { get; set; }

        /// <summary>
        /// Curve points of types 6 and 7, sorted by X (relative time 0..1), Y is the value.
        /// </summary>
        public List<MyPointF> Points { get { return points; } }

        public Function OwnerFunction { get; set; }
        public TrackBar Owner { get; set; }
        public Scene Scene { get; set; }
        Parameter referencedParam;

        /// <summary>
        /// Setting a reference binds the parameter, so the scene takes the referenced value.
        /// </summary>
        public Parameter ReferencedParam
        {
            get { return referencedParam; }
            set { referencedParam = value; if (value != null) Unbound = false; }
        }
        public int ReferencedParamID { get; set; } = -1;

        /// <summary>
        /// The value getters follow ReferencedParam; the setters always write this parameter.
        /// </summary>
        public float ValFloat
        {
            get { return follow() ? withReference(delegate { return ReferencedParam.ValFloat; }) : valFloat; }
            set { valFloat = value; }
        }

        public string ValString
        {
            get { return follow() ? withReference(delegate { return ReferencedParam.ValString; }) : valString; }
            set { valString = value ?? ""; }
        }

        public Color Color
        {
            get { return follow() ? withReference(delegate { return ReferencedParam.Color; }) : color; }
            set { color = value; }
        }

        bool follow()
        {
            return ReferencedParam != null && !resolving;
        }

        T withReference<T>(Func<T> get)
        {
            resolving = true;
            try { return get(); } finally { resolving = false; }
        }

        #endregion

        #region evaluation

        public int getSuperType()
        {
            switch (ParType)
            {
                case 4: return (int)PARAMSUPERTYPE.TYPE_COLOR;
                case 5: return (int)PARAMSUPERTYPE.TYPE_TEXTURE;
                case 2: case 3: case 9: case 10: return (int)PARAMSUPERTYPE.TYPE_STRING;
                default: return (int)PARAMSUPERTYPE.TYPE_FLOAT;
            }
        }

        /// <summary>
        /// The value at part-relative time (0..1); deltaTime (seconds since the last frame, 0
        /// from the UI) advances the sound trigger. A reference gives the referenced parameter's
        /// value at this time; a MIDI binding gives the slider's value (ValFloat). Sample & hold
        /// 1 holds the value of the last music tick, 2 restarts the time at each tick.
        /// </summary>
        public float getFloatValue(float time, float deltaTime)
        {
            if (follow())
            {
                return withReference(delegate { return ReferencedParam.getFloatValue(time, deltaTime); });
            }
            if (MidiChannelBound >= 0)
            {
                return valFloat;
            }
            float tick;
            if (SampleHoldType != 0 && getLastTick(time, out tick))
            {
                if (SampleHoldType == 2)
                {
                    time -= tick;
                }
                else if (ParType >= 11)
                {
                    // the music cannot be read back at an earlier time, so its value is
                    // sampled when the tick is passed
                    if (tick != heldTick)
                    {
                        heldTick = tick;
                        heldValue = evaluate(time, deltaTime);
                    }
                    return heldValue;
                }
                else
                {
                    time = tick;
                }
            }
            return evaluate(time, deltaTime);
        }

        float evaluate(float t, float deltaTime)
        {
            switch (ParType)
            {
                case 6:
                    return linearValue(t);
                case 7:
                    return points.Count == 0 ? valFloat : splineValue(pointXs(), pointYs(), t);
                case 8:
                    return ValSinAmplitude * (float)Math.Sin(2 * Math.PI * ValSinPeriod * t + ValSinAngle * Math.PI / 180) + ValSinOffset;
                case 11:
                case 12:
                case 13:
                    Sound sound = getSound();
                    float v = 0;
                    if (sound != null)
                    {
                        if (ParType == 11)
                            v = sound.getAverage(ValSoundLeftIndex, ValSoundRightIndex, ValSoundBottomLevel, ValSoundTopLevel);
                        else if (ParType == 12)
                            v = sound.getTriggeredLevel(ValSoundTopLevel, ValSoundLeftIndex, ValSoundRightIndex, ValSoundFalldownTime, deltaTime, ref triggerState);
                        else
                            v = sound.getFilteredLevel(ValSoundLeftIndex, ValSoundRightIndex, ValSoundBottomLevel, ValSoundTopLevel, ref filterState);
                    }
                    if (ValSoundInverse)
                        v = 1 - v;
                    return v * ValSoundFactor + ValSoundOffset;
                default:
                    return valFloat;
            }
        }

        /// <summary>
        /// Editor (Form1) or player (StartupDialog) music, null when there is none.
        /// </summary>
        Sound getSound()
        {
            Form f = Owner != null ? Owner.Owner : null;
            if (f is Form1)
                return ((Form1)f).MySound;
            if (f is StartupDialog)
                return ((StartupDialog)f).MySound;
            return null;
        }

        /// <summary>
        /// The last music tick inside the part at or before relative time t, as relative time.
        /// </summary>
        bool getLastTick(float t, out float tick)
        {
            tick = -1;
            Part part = OwnerFunction != null ? OwnerFunction.OwnerPart : null;
            Sound sound = getSound();
            if (part == null || sound == null || sound.ticks == null || part.Length <= 0)
                return false;
            float now = part.getAbsoluteTime(t);
            foreach (float tk in sound.ticks)
            {
                if (tk >= part.StartPos && tk <= now)
                    tick = Math.Max(tick, (tk - part.StartPos) / part.Length);
            }
            return tick >= 0;
        }

        float linearValue(float t)
        {
            if (points.Count == 0)
                return valFloat;
            if (t <= points[0].X)
                return points[0].Y;
            for (int i = 1; i < points.Count; i++)
            {
                if (t <= points[i].X)
                {
                    float h = points[i].X - points[i - 1].X;
                    if (h <= 0)
                        return points[i].Y;
                    return points[i - 1].Y + (points[i].Y - points[i - 1].Y) * (t - points[i - 1].X) / h;
                }
            }
            return points[points.Count - 1].Y;
        }

        float[] pointXs()
        {
            return points.ConvertAll(delegate (MyPointF p) { return p.X; }).ToArray();
        }

        float[] pointYs()
        {
            return points.ConvertAll(delegate (MyPointF p) { return p.Y; }).ToArray();
        }

        /// <summary>
        /// Cubic Hermite interpolation through the keys (x ascending) with Catmull-Rom tangents
        /// for uneven spacing; two keys give a straight line. Clamped to the first and last key
        /// outside their range; one key gives its value.
        /// </summary>
        public static float splineValue(float[] x, float[] y, float t)
        {
            int n = x.Length;
            if (n == 1 || t <= x[0])
                return y[0];
            if (t >= x[n - 1])
                return y[n - 1];
            int i = 0;
            while (i < n - 2 && t > x[i + 1])
                i++;
            float h = x[i + 1] - x[i];
            if (h <= 0)
                return y[i + 1];
            float m0 = slope(x, y, i) * h;
            float m1 = slope(x, y, i + 1) * h;
            float s = (t - x[i]) / h, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * y[i] + (s3 - 2 * s2 + s) * m0 + (3 * s2 - 2 * s3) * y[i + 1] + (s3 - s2) * m1;
        }

        static float slope(float[] x, float[] y, int i)
        {
            int a = i > 0 ? i - 1 : i;
            int b = i < x.Length - 1 ? i + 1 : i;
            float d = x[b] - x[a];
            return d > 0 ? (y[b] - y[a]) / d : 0;
        }

        #endregion

        #region MIDI, references, ids

        /// <summary>
        /// Slider value 0..1 of the bound channel mapped to Min..Max (the inverse of
        /// Function.getMidiSliderValue).
        /// </summary>
        public void promoteMIDIValue(int channel, float value)
        {
            if (MidiChannelBound == channel)
            {
                valFloat = Min + value * (Max - Min);
                Unbound = false;
            }
        }

        public void removeMidiConnection(int channel)
        {
            if (MidiChannelBound == channel)
                MidiChannelBound = -1;
        }

        /// <summary>
        /// "part/function/parameter", the label of a MIDI slot or reference.
        /// </summary>
        public string getFullPath()
        {
            string path = DisplayName;
            if (OwnerFunction != null)
            {
                path = OwnerFunction.Name + "/" + path;
                if (OwnerFunction.OwnerPart != null)
                    path = OwnerFunction.OwnerPart.Name + "/" + path;
            }
            return path;
        }

        /// <summary>
        /// True when this parameter may take its value from other: same super type, not itself,
        /// and other does not (through its own references) lead back here.
        /// </summary>
        public bool isParameterCompatible(Parameter other)
        {
            if (other == null || other.getSuperType() != getSuperType())
                return false;
            for (Parameter p = other; p != null; p = p.ReferencedParam)
            {
                if (p == this)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// IDs are kept once given, so references and the saved counter stay stable.
        /// </summary>
        public void generateIDs()
        {
            if (ID < 0)
                ID = Helper.ID;
        }

        /// <summary>
        /// Copy with its own curve points. The copy gets no ID and no MIDI channel (one parameter
        /// per channel), and keeps the reference until translateReferences remaps it.
        /// </summary>
        public Parameter clone(Dictionary<Parameter, Parameter> translation)
        {
            Parameter p = (Parameter)MemberwiseClone();
            p.points = points.ConvertAll(delegate (MyPointF q) { return new MyPointF(q.X, q.Y); });
            p.ID = -1;
            p.MidiChannelBound = -1;
            p.Selected = false;
            p.OwnerFunction = null;
            p.dragPoint = p.shadedPoint = -1;
            p.scrubbing = false;
            if (translation != null)
                translation[this] = p;
            MyTexture tex = findTexture();
            if (tex != null)
                tex.incRefCount();
            return p;
        }

        public void translateReferences(Dictionary<Parameter, Parameter> translation)
        {
            if (referencedParam != null && translation.ContainsKey(referencedParam))
                referencedParam = translation[referencedParam];
        }

        MyTexture findTexture()
        {
            if (ParType != 5 || Helper.textureManager == null)
                return null;
            return Helper.textureManager.findTextureByName(valString);
        }

        /// <summary>
        /// Gives back the texture reference this parameter holds.
        /// </summary>
        public void clearAll()
        {
            MyTexture tex = findTexture();
            if (tex != null)
                tex.decRefCount();
        }

        /// <summary>
        /// Only names the release must pack: textures and files (effects, .3ds).
        /// </summary>
        public void addUsedFiles(List<string> usedFiles)
        {
            if (ParType == 3 || ParType == 5)
                usedFiles.Add(ValString);
        }

        #endregion

        #region persistence

        /// <summary>
        /// One record of values (the definition comes from the function library). Parameters
        /// added at run time from an effect (Dynamic) write nothing: Function.saveToFile leaves
        /// them out of its count, and they are rebuilt from the mesh.
        /// </summary>
        public void saveToFile(BinaryWriter bw)
        {
            if (Dynamic)
                return;
            bw.Write(ParType);
            bw.Write(Unbound);
            bw.Write(hidden);
            bw.Write(DisplayName);
            bw.Write(valFloat);
            bw.Write(valString);
            bw.Write(color.ToArgb());
            bw.Write(Min);
            bw.Write(Max);
            bw.Write(MidiChannelBound);
            bw.Write(ValSinAmplitude);
            bw.Write(ValSinAngle);
            bw.Write(ValSinOffset);
            bw.Write(ValSinPeriod);
            bw.Write(ValSoundLeftIndex);
            bw.Write(ValSoundRightIndex);
            bw.Write(ValSoundTopLevel);
            bw.Write(ValSoundBottomLevel);
            bw.Write(ValSoundFalldownTime);
            bw.Write(ValSoundInverse);
            bw.Write(ValSoundFactor);
            bw.Write(ValSoundOffset);
            bw.Write(SampleHoldType);
            bw.Write(LinearTop);
            bw.Write(LinearBottom);
            bw.Write(points.Count);
            foreach (MyPointF p in points)
            {
                bw.Write(p.X);
                bw.Write(p.Y);
            }
            bw.Write(ID);
            // a reference made before its target had an ID (IDs are given at save) catches up
            if (ReferencedParam != null)
                ReferencedParamID = ReferencedParam.ID;
            bw.Write(ReferencedParamID);
        }

        /// <summary>
        /// Reads the record of saveToFile; ReferencedParam is resolved afterwards from
        /// ReferencedParamID (TrackBar.setParamReferences).
        /// </summary>
        public void loadFromFile(BinaryReader br)
        {
            ParType = br.ReadInt32();
            Unbound = br.ReadBoolean();
            hidden = br.ReadBoolean();
            DisplayName = br.ReadString();
            valFloat = br.ReadSingle();
            valString = br.ReadString();
            color = Color.FromArgb(br.ReadInt32());
            Min = br.ReadSingle();
            Max = br.ReadSingle();
            MidiChannelBound = br.ReadInt32();
            ValSinAmplitude = br.ReadSingle();
            ValSinAngle = br.ReadSingle();
            ValSinOffset = br.ReadSingle();
            ValSinPeriod = br.ReadSingle();
            ValSoundLeftIndex = br.ReadInt32();
            ValSoundRightIndex = br.ReadInt32();
            ValSoundTopLevel = br.ReadSingle();
            ValSoundBottomLevel = br.ReadSingle();
            ValSoundFalldownTime = br.ReadSingle();
            ValSoundInverse = br.ReadBoolean();
            ValSoundFactor = br.ReadSingle();
            ValSoundOffset = br.ReadSingle();
            SampleHoldType = br.ReadByte();
            LinearTop = br.ReadSingle();
            LinearBottom = br.ReadSingle();
            points.Clear();
            for (int n = br.ReadInt32(); n > 0; n--)
            {
                float x = br.ReadSingle();
                points.Add(new MyPointF(x, br.ReadSingle()));
            }
            ID = br.ReadInt32();
            ReferencedParamID = br.ReadInt32();
            ReferencedParam = null;
        }

        /// <summary>
        /// A parameter of the function library: "kind name [default] [unbound]", kind one of
        /// kindNames (float, int, string, file, color, texture, scene, object); a colour default
        /// is "r,g,b,a" (0..255), "" is an empty string.
        /// </summary>
        public static Parameter fromDefinition(string[] tok)
        {
            int kind = Array.IndexOf(kindNames, tok[0]);
            if (kind < 0 || tok.Length < 2)
                throw new FormatException("Unknown parameter definition \"" + string.Join(" ", tok) + "\"");
            Parameter p = new Parameter(tok[1], 0);
            p.ParType = kind;
            string def = tok.Length > 2 && tok[2] != "unbound" ? tok[2] : "";
            p.Unbound = tok[tok.Length - 1] == "unbound";
            if (kind == 0 || kind == 1)
            {
                if (def != "")
                    p.valFloat = float.Parse(def, CultureInfo.InvariantCulture);
            }
            else if (kind == 4)
            {
                string[] c = (def == "" ? "0,0,0,255" : def).Split(',');
                p.color = Color.FromArgb(int.Parse(c[3]), int.Parse(c[0]), int.Parse(c[1]), int.Parse(c[2]));
            }
            else
            {
                p.valString = def == "\"\"" ? "" : def;
            }
            return p;
        }

        #endregion

        #region timeline row

        /// <summary>
        /// The bound view (isShowingUnbound false) leaves out unbound and hidden parameters; the
        /// full view shows them greyed, so they can still be toggled back.
        /// </summary>
        public float getHeight(bool isShowingUnbound)
        {
            if (!isShowingUnbound && (Unbound || hidden))
                return 0;
            return Configuration.parameterHeight;
        }

        public float render(Graphics graphics, float left, float top, float width, bool isShowingUnbound)
        {
            this.left = left;
            this.top = top;
            this.width = width;
            height = getHeight(isShowingUnbound);
            if (height == 0 || width <= 0)
                return height;

            if (font == null)
                font = new Font(new FontFamily(Configuration.fontName), Configuration.fontHeightParameter, FontStyle.Regular, GraphicsUnit.Pixel);
            Region oldClip = new Region(graphics.VisibleClipBounds);
            int calcTop = Math.Max((int)top, (int)Configuration.heightPositionBar);
            graphics.Clip = new Region(new Rectangle((int)left, calcTop, (int)width, (int)height));

            graphics.FillRectangle(Configuration.getBrushForColor(hidden ? Color.Gainsboro : Color.AliceBlue), left, top, width, height);
            float textLeft = left + 6;
            if (ParType == 4)
            {
                graphics.FillRectangle(Configuration.getBrushForColor(Color), textLeft, top + 2, height - 4, height - 4);
                textLeft += height;
            }
            graphics.DrawString(getLabel(), font, (Unbound || hidden) ? Brushes.Gray : Brushes.Black, textLeft, top);
            if (Selected)
                graphics.DrawRectangle(Pens.Red, left, top, width - 1, height - 1);

            graphics.Clip = oldClip;
            oldClip.Dispose();
            return height;
        }

        string getValueText()
        {
            switch (ParType)
            {
                case 0: return ValFloat.ToString("0.###");
                case 1: return ((int)ValFloat).ToString();
                case 4: return Color.R + "," + Color.G + "," + Color.B + "," + Color.A;
                case 6: case 7: return kindNames[ParType] + " (" + points.Count + " points)";
                case 8: return "sine " + ValSinAmplitude.ToString("0.##") + " x " + ValSinPeriod.ToString("0.##") + " + " + ValSinOffset.ToString("0.##");
                case 11: case 12: case 13: return kindNames[ParType];
                default: return "\"" + ValString + "\"";
            }
        }

        string getLabel()
        {
            string s = DisplayName + ": " + getValueText();
            if (MidiChannelBound >= 0)
                s += " [MIDI " + (MidiChannelBound + 1) + "]";
            if (SampleHoldType == 1)
                s += " [S&H]";
            if (SampleHoldType == 2)
                s += " [restart]";
            if (ReferencedParam != null)
                s += " -> " + ReferencedParam.getFullPath();
            return s;
        }

        /// <summary>
        /// The bottom edge belongs to the next row.
        /// </summary>
        public bool inside(float x, float y)
        {
            return height > 0 && left <= x && x <= left + width && top <= y && y < top + height;
        }

        /// <summary>
        /// Left click edits the value: a scene or object is chosen from a list, strings and
        /// numbers are typed, colours picked. Animated kinds are edited in the tabs below. The
        /// click that ends a drag-edit of the row is swallowed.
        /// </summary>
        public void click(float x, float y, Point screenCord, MouseButtons buttons, Keys modifiers)
        {
            if (buttons != MouseButtons.Left || scrubbing)
            {
                scrubbing = false;
                return;
            }
            switch (ParType)
            {
                case 0:
                case 1:
                    FloatDialog fd = new FloatDialog(valFloat);
                    fd.SetBounds(screenCord.X, screenCord.Y, 0, 0);
                    if (fd.ShowDialog() == DialogResult.OK && !float.IsNaN(fd.getValue()))
                    {
                        valFloat = fd.getValue();
                        Unbound = false;
                    }
                    fd.Dispose();
                    break;
                case 4:
                    ColorDialog cd = new ColorDialog();
                    cd.FullOpen = true;
                    cd.Color = color;
                    if (cd.ShowDialog() == DialogResult.OK)
                    {
                        color = Color.FromArgb(color.A, cd.Color);
                        Unbound = false;
                    }
                    cd.Dispose();
                    break;
                case 9:
                    if (Owner != null)
                        choose("Scene", new List<string>(Owner.getSceneEnum().Values), screenCord);
                    break;
                case 10:
                    choose("Object", getObjectNames(), screenCord);
                    break;
                case 2:
                case 3:
                    editString(screenCord);
                    break;
            }
        }

        void choose(string what, List<string> names, Point screenCord)
        {
            if (names.Count == 0)
            {
                editString(screenCord);
                return;
            }
            int i = MyMessageBox.show(Owner != null ? Owner.Owner : null, what + " for " + getFullPath(), names);
            if (i >= 0 && i < names.Count)
            {
                valString = names[i];
                Unbound = false;
            }
        }

        void editString(Point screenCord)
        {
            StringDialog sd = new StringDialog(valString);
            sd.SetBounds(screenCord.X, screenCord.Y, 0, 0);
            if (sd.ShowDialog() == DialogResult.OK)
            {
                valString = sd.getText();
                Unbound = false;
            }
            sd.Dispose();
        }

        /// <summary>
        /// Names in the 3DS scene of parameter 0: lights for changeLight, meshes for the mesh
        /// functions, cameras otherwise.
        /// </summary>
        List<string> getObjectNames()
        {
            List<string> names = new List<string>();
            Scene3D s = Scene as Scene3D;
            if (s == null || OwnerFunction == null)
                return names;
            List<Node> nodes;
            if (OwnerFunction.Name.Contains("Light"))
                nodes = s.Lights.ConvertAll(delegate (MyLight n) { return (Node)n; });
            else if (OwnerFunction.Name.Contains("Mesh"))
                nodes = s.Meshes.ConvertAll(delegate (MyMesh n) { return (Node)n; });
            else
                nodes = s.Cameras.ConvertAll(delegate (Camera n) { return (Node)n; });
            foreach (Node n in nodes)
                names.Add(n.Name);
            return names;
        }

        /// <summary>
        /// Dragging sideways over a number row changes it by (Max-Min)/100 per pixel, after a
        /// few pixels so that a click does not change it.
        /// </summary>
        public void moveInsidePart(float x, float y)
        {
            dragStartX = x;
            dragStartValue = valFloat;
            scrubbing = false;
        }

        public void moveInsidePartMovement(float x, float y)
        {
            if (ParType > 1 || (!scrubbing && Math.Abs(x - dragStartX) <= Configuration.clickEpsilon))
                return;
            scrubbing = true;
            float step = Max != Min ? (Max - Min) / 100 : 0.01f;
            valFloat = dragStartValue + (x - dragStartX) * step;
            if (ParType == 1)
                valFloat = (float)Math.Round(valFloat);
            Unbound = false;
            Form1.setStatus(DisplayName + " = " + getValueText());
        }

        public bool setCursor(float x, float y)
        {
            Form1.setCursor(ParType <= 1 ? Cursors.SizeWE : Cursors.Hand);
            return true;
        }

        public void showHint(float x, float y)
        {
            Form1.showTooltip(getFullPath() + " (" + kindNames[ParType] + (Unbound ? ", unbound" : "") + "): " + getValueText(), (int)x, (int)y);
        }

        public void toggleBound(float x, float y)
        {
            Unbound = !Unbound;
        }

        public void toggleHidden(float x, float y)
        {
            hidden = !hidden;
        }

        public void dump()
        {
            Helper.verboseLine("      " + getLabel() + " (" + kindNames[ParType] + (Unbound ? ", unbound" : "") + ")");
        }

        #endregion

        #region curve editor (Linear tab): x = relative time across r, y = LinearTop..LinearBottom

        PointF toPixel(MyPointF p, Rectangle r)
        {
            float range = LinearTop != LinearBottom ? LinearTop - LinearBottom : 1;
            return new PointF(r.Left + p.X * r.Width, r.Top + (LinearTop - p.Y) / range * r.Height);
        }

        MyPointF fromPixel(int x, int y, Rectangle r)
        {
            float range = LinearTop != LinearBottom ? LinearTop - LinearBottom : 1;
            x = Math.Max(r.Left, Math.Min(r.Right, x));
            y = Math.Max(r.Top, Math.Min(r.Bottom, y));
            return new MyPointF((x - r.Left) / (float)r.Width, LinearTop - (y - r.Top) / (float)r.Height * range);
        }

        int pointAt(int x, int y, Rectangle r)
        {
            for (int i = 0; i < points.Count; i++)
            {
                PointF q = toPixel(points[i], r);
                if (Math.Abs(q.X - x) <= Configuration.clickEpsilon + 1 && Math.Abs(q.Y - y) <= Configuration.clickEpsilon + 1)
                    return i;
            }
            return -1;
        }

        public void renderLinear(Graphics g, Rectangle r)
        {
            Pen pen = new Pen(Color.Black, 1);
            PointF last = PointF.Empty;
            for (int px = 0; px <= r.Width; px += 2)
            {
                float t = px / (float)r.Width;
                float v = ParType == 7 && points.Count > 0 ? splineValue(pointXs(), pointYs(), t) : linearValue(t);
                PointF q = toPixel(new MyPointF(t, v), r);
                if (px > 0)
                    g.DrawLine(pen, last, q);
                last = q;
            }
            pen.Dispose();
            for (int i = 0; i < points.Count; i++)
            {
                PointF q = toPixel(points[i], r);
                g.FillRectangle((i == shadedPoint || i == dragPoint) ? Brushes.Red : Brushes.Black, q.X - 3, q.Y - 3, 7, 7);
            }
        }

        /// <summary>
        /// Grabs the point under the mouse, or adds a point there and grabs it.
        /// </summary>
        public void moveInsidePart(int x, int y, Rectangle r)
        {
            dragPoint = pointAt(x, y, r);
            if (dragPoint < 0)
            {
                MyPointF p = fromPixel(x, y, r);
                dragPoint = 0;
                while (dragPoint < points.Count && points[dragPoint].X < p.X)
                    dragPoint++;
                points.Insert(dragPoint, p);
            }
            Unbound = false;
        }

        /// <summary>
        /// Moves the grabbed point, kept between its neighbours in time; nothing without a grab.
        /// </summary>
        public void moveInsidePartMovement(int x, int y, Rectangle r)
        {
            if (dragPoint < 0 || dragPoint >= points.Count)
                return;
            MyPointF p = fromPixel(x, y, r);
            if (dragPoint > 0)
                p.X = Math.Max(p.X, points[dragPoint - 1].X);
            if (dragPoint < points.Count - 1)
                p.X = Math.Min(p.X, points[dragPoint + 1].X);
            points[dragPoint] = p;
            Unbound = false;
        }

        public void stopMovement()
        {
            dragPoint = -1;
        }

        public void shadeSelectablePoint(int x, int y, Rectangle r)
        {
            shadedPoint = pointAt(x, y, r);
        }

        /// <summary>
        /// Fits the view to the points' values.
        /// </summary>
        public void alignLinearRange()
        {
            if (points.Count == 0)
                return;
            float min = float.MaxValue, max = float.MinValue;
            foreach (MyPointF p in points)
            {
                min = Math.Min(min, p.Y);
                max = Math.Max(max, p.Y);
            }
            if (max - min < 1e-6f)
            {
                max += 0.5f;
                min -= 0.5f;
            }
            LinearTop = max;
            LinearBottom = min;
        }

        /// <summary>
        /// Two points, a ramp from the bottom to the top of the view over the part.
        /// </summary>
        public void resetLinear()
        {
            points.Clear();
            points.Add(new MyPointF(0, LinearBottom));
            points.Add(new MyPointF(1, LinearTop));
            dragPoint = shadedPoint = -1;
        }

        #endregion
    }
}
