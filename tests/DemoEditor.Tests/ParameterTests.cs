/*
 * Exercises the editor's parameter model without showing a window. A function library is read from
 * functions.fct next to the test assembly, and parts are built on a TrackBar whose owner is an
 * uninitialised StartupDialog holding a Sound. Rendering a part hands each function's parameter
 * values to a recording scene, where the tests check them. Private fields such as parameters,
 * spectrum, parts and tb are reached by reflection, so renaming any of them makes these tests fail
 * at run time rather than at compile time. Every test builds its own timeline and library, so the
 * tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DemoEditor;
using DemoEditor.Dialogs;
using Xunit;

namespace DemoEditor.Tests
{
    public class ParameterTests
    {
        /// <summary>
        /// Stands for a scene: records what each parameter gives at the time the part passes.
        /// </summary>
        class ProbeScene : Scene
        {
            /// <summary>
            /// Cleared on every fx call, so after a render it holds only the values of the last
            /// function the scene ran, indexed like that function's parameter list.
            /// </summary>
            public List<float> values = new List<float>();
            /// <summary>
            /// The tests pass "Scene2D", the scene part of the keys such as
            /// "Scene2D.drawBitmapSpammer", so the part's function reaches this probe.
            /// </summary>
            public ProbeScene(string sceneName) { name = sceneName; }
            public override void fx(string fxName, List<Parameter> parameters, double time, float deltaTime)
            {
                values.Clear();
                // Values are read in parameter order at the time and delta the part passes, so
                // values[i] matches pars(f)[i].
                foreach (Parameter p in parameters) values.Add(p.getFloatValue((float)time, deltaTime));
            }
        }

        static List<Function> importLibrary(TrackBar tb, ListBox listBox)
        {
            List<Function> lib = new List<Function>();
            // functions.fct must sit beside the test assembly. listBox may be null, as the
            // rendering tests pass it, and each imported function gets tb as its timeline, as the
            // import test asserts.
            Form1.importFunctions(new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "functions.fct")), listBox, lib, tb);
            return lib;
        }

        static Function fromLibrary(List<Function> lib, string key)
        {
            // Cloning keeps test edits off the library entry. An unknown key makes Find return
            // null, and the clone call then throws NullReferenceException.
            return lib.Find(f => f.SceneName + "." + f.Name == key).clone(null);
        }

        static List<Parameter> pars(Function f)
        {
            // Reflection gives the function's live list, so writes through it change the function
            // itself.
            return (List<Parameter>)typeof(Function).GetField("parameters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// An editor timeline whose owner is the player dialog holding a Sound (the music the
        /// sound kinds and ticks read); the spectrum is set to full level.
        /// </summary>
        static TrackBar timelineWithMusic(out Sound sound)
        {
            TrackBar tb = new TrackBar(new string[] { "editmyass" });
            tb.Fullscreen = true; // loading then skips Form1's MIDI controls
            // GetUninitializedObject makes the dialog without running its constructor, so no
            // window or controls are created.
            StartupDialog owner = (StartupDialog)FormatterServices.GetUninitializedObject(typeof(StartupDialog));
            // Keeps the finalizer from running on an object whose constructor never ran.
            GC.SuppressFinalize(owner);
            sound = new Sound("");
            // Full level means every band reads 1, so the sound-level kind gives 1 * factor +
            // offset.
            setSpectrum(sound, 1);
            owner.MySound = sound;
            // The owner is the path by which parameters reach the music and its ticks.
            tb.Owner = owner;
            return tb;
        }

        static void setSpectrum(Sound sound, float level)
        {
            // 256 bands, all set to level; the array replaces whatever the Sound held in its
            // private spectrum field.
            float[] s = new float[256];
            for (int i = 0; i < s.Length; i++) s[i] = level;
            typeof(Sound).GetField("spectrum", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sound, s);
        }

        /// <summary>
        /// A part at 10..14 with drawBitmapSpammer, whose parameters 6..13 get one kind each:
        /// constant, linear, spline, sine, sound level, trigger, filter, MIDI.
        /// </summary>
        static Part partWithEveryKind(TrackBar tb, List<Function> lib)
        {
            // Starts at 10 and lasts 4, so absolute time 11 is relative (11 - 10) / 4 = 0.25 and
            // time 12 is 0.5.
            Part part = new Part("kinds", 10, 4);
            Function f = fromLibrary(lib, "Scene2D.drawBitmapSpammer");
            part.addFunction(f);
            tb.addPart(part);
            List<Parameter> p = pars(f);
            p[6].ValFloat = 0.5f;
            p[7].ParType = 6;
            p[7].Points.Clear();
            // At relative 0.25 these points give 1 on the straight line between (0, 0) and (0.5,
            // 2); at 0.5 they give the peak 2.
            p[7].Points.AddRange(new[] { new MyPointF(0, 0), new MyPointF(0.5f, 2), new MyPointF(1, 0) });
            p[8].ParType = 7;
            p[8].Points.Clear();
            p[8].Points.AddRange(new[] { new MyPointF(0, 0), new MyPointF(0.5f, 2), new MyPointF(1, 0) });
            p[9].ParType = 8;
            // At relative 0.25 the angle is 90° + 90°, giving 2 * 0 + 1 = 1; at 0.5 it is 270°,
            // giving 2 * -1 + 1 = -1.
            p[9].ValSinAmplitude = 2; p[9].ValSinAngle = 90; p[9].ValSinOffset = 1; p[9].ValSinPeriod = 1;
            p[10].ParType = 11;
            p[10].ValSoundFactor = 2; p[10].ValSoundOffset = 0.5f;
            p[11].ParType = 12;
            p[11].ValSoundFalldownTime = 1;
            p[12].ParType = 13;
            p[12].ValSoundInverse = true;
            // Channel 3 carries 0.25 in the render test, which maps to 10 + 0.25 * (20 - 10) =
            // 12.5.
            p[13].Min = 10; p[13].Max = 20;
            p[13].MidiChannelBound = 3;
            // Clears Unbound on every parameter, including any that the library line marked
            // unbound.
            foreach (Parameter par in p) par.Unbound = false;
            return part;
        }

        [Fact]
        public void LibraryImportListsEveryFxWithItsParametersAndOwner()
        {
            TrackBar tb = new TrackBar(new string[] { "editmyass" });
            ListBox listBox = new ListBox();
            List<Function> lib = importLibrary(tb, listBox);
            var expected = new Dictionary<string, int> {
                { "SceneHelper.clearBuffers", 4 }, { "SceneHelper.beginScene", 1 }, { "SceneHelper.endScene", 1 },
                { "SceneHelper.beginRTS", 2 }, { "SceneHelper.beginRTSScreen", 2 }, { "SceneHelper.endRTS", 1 },
                { "SceneHelper.setHLSLValue", 4 }, { "SceneHelper.setAlphaFlag", 2 }, { "Scene2D.drawBitmap", 9 },
                { "Scene2D.drawBitmapZoomRotate", 10 }, { "Scene2D.drawBitmapZoomRepeat", 11 },
                { "Scene2D.drawBitmapZoomRotateSwitcher", 14 }, { "Scene2D.drawBitmapSpammer", 14 }, { "Scene2D.blendColor", 3 } };
            foreach (var e in expected)
            {
                Function f = fromLibrary(lib, e.Key);
                Assert.Equal(e.Value, pars(f).Count);
                // Parameter 0 of each library function is kind 9 and carries the function's scene
                // name as its string.
                Assert.Equal(9, pars(f)[0].ParType);
                Assert.Equal(f.SceneName, pars(f)[0].ValString);
                Assert.Same(tb, typeof(Function).GetField("tb", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
            }
            // The list box gets one entry per imported function, in library order, shown as
            // "Scene.Name".
            Assert.Equal(lib.Count, listBox.Items.Count);
            Assert.Equal("Scene2D.drawBitmap", listBox.Items[lib.FindIndex(f => f.Name == "drawBitmap")]);
            // the scene's own defaults: drawBitmap's rectangle, clearBuffers' colour
            Parameter width = pars(fromLibrary(lib, "Scene2D.drawBitmap"))[5];
            Assert.True(width.Unbound);
            Assert.Equal(2, width.ValFloat);
            Assert.Equal(Color.Black.ToArgb(), pars(fromLibrary(lib, "SceneHelper.clearBuffers"))[2].Color.ToArgb());
            // a second import replaces the first
            Assert.Equal(lib.Count, importLibrary(tb, listBox).Count);
            Assert.Equal(lib.Count, listBox.Items.Count);
        }

        [Fact]
        public void SceneReceivesTheValueOfEveryKindOverThePartsTime()
        {
            Sound sound;
            TrackBar tb = timelineWithMusic(out sound);
            List<Function> lib = importLibrary(tb, null);
            ProbeScene scene = new ProbeScene("Scene2D");
            tb.addScene(scene);
            Part part = partWithEveryKind(tb, lib);
            // Sets the MIDI value of channel 3, the channel bound to parameter 13.
            tb.promoteMIDIValue(3, 0.25f);

            part.render(11.0, tb, 0.1f); // relative time 0.25, music at full level
            Assert.Equal(0.5f, scene.values[6]);
            Assert.Equal(1f, scene.values[7], 4);
            Assert.Equal(1f, scene.values[9], 4);          // 2 sin(90° + 90°) + 1
            Assert.Equal(2.5f, scene.values[10], 4);       // level 1 * 2 + 0.5
            Assert.Equal(1f, scene.values[11], 4);         // triggered
            Assert.Equal(0.9f, scene.values[12], 4);       // filter moved 0.1 towards 1, inverted
            Assert.Equal(12.5f, scene.values[13], 4);      // MIDI 0.25 of 10..20
            Assert.Equal(0.25f, tb.getMidiSliderValue(3), 4);
            // Kept to compare with the linear value 1 at the same time, once the second render has
            // checked the shared peak.
            float splineQuarter = scene.values[8];

            // With silence the sound level gives only its offset, 0 * 2 + 0.5 = 0.5, as asserted
            // for index 10.
            setSpectrum(sound, 0);
            part.render(12.0, tb, 0.5f);                    // relative 0.5, silence
            Assert.Equal(2f, scene.values[7], 4);
            Assert.Equal(2f, scene.values[8], 4);
            Assert.True(splineQuarter > 1 && splineQuarter < 2); // the spline bulges above the line
            Assert.Equal(-1f, scene.values[9], 4);
            Assert.Equal(0.5f, scene.values[10], 4);
            Assert.Equal(0.5f, scene.values[11], 4);        // falls by 0.5 s / 1 s
            Assert.Equal(1 - 0.09f, scene.values[12], 4);   // its own state, now falling
        }

        [Fact]
        public void SampleAndHoldFollowsTheMusicTicks()
        {
            Sound sound;
            TrackBar tb = timelineWithMusic(out sound);
            sound.ticks.AddRange(new float[] { 10.5f, 11.5f });
            ProbeScene scene = new ProbeScene("Scene2D");
            tb.addScene(scene);
            Part part = partWithEveryKind(tb, importLibrary(tb, null));
            Parameter linear = pars(part.Functions[0])[7];
            linear.Points.Clear();
            linear.Points.AddRange(new[] { new MyPointF(0, 0), new MyPointF(1, 4) });
            // The linear curve runs from 0 to 4, so relative 0.3 gives 1.2 and the tick at
            // relative 0.125 gives 0.5; the third type's 0.7 equals 1.2 - 0.5.
            float[] expected = { 1.2f, 0.5f, 0.7f }; // at 11.2 (relative 0.3), last tick 10.5 (0.125)
            for (byte type = 0; type < 3; type++)
            {
                part.setSampleHoldType(0, 0, 0); // nothing drawn, so nothing is hit
                linear.SampleHoldType = type;
                part.render(11.2, tb, 0);
                Assert.Equal(expected[type], scene.values[7], 4);
            }
        }

        static void assertSameValues(Parameter a, Parameter b)
        {
            // Covers every public property of value type or string. Other reference-type
            // properties are skipped here, and the hidden flag, points and references are checked
            // below.
            foreach (PropertyInfo pi in typeof(Parameter).GetProperties())
            {
                // Colours are compared as ARGB because Color equality also compares names, so a
                // named colour differs from an equal unnamed one.
                if (pi.PropertyType == typeof(Color))
                    Assert.Equal(a.Color.ToArgb(), b.Color.ToArgb());
                else if (pi.PropertyType.IsValueType || pi.PropertyType == typeof(string))
                    Assert.True(Equals(pi.GetValue(a), pi.GetValue(b)), pi.Name + " of " + a.getFullPath());
            }
            Assert.Equal(a.Points.ConvertAll(p => p.X + ";" + p.Y), b.Points.ConvertAll(p => p.X + ";" + p.Y));
            FieldInfo hidden = typeof(Parameter).GetField("hidden", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(hidden.GetValue(a), hidden.GetValue(b));
            // Loaded parameters are new objects, so references are compared by full path; a null
            // reference on both sides gives null == null.
            Assert.Equal(a.ReferencedParam?.getFullPath(), b.ReferencedParam?.getFullPath());
        }

        [Fact]
        public void SaveAndLoadGiveEveryValueBack()
        {
            Sound sound;
            TrackBar tb = timelineWithMusic(out sound);
            List<Function> lib = importLibrary(tb, null);
            Part part = partWithEveryKind(tb, lib);
            Function blend = fromLibrary(lib, "Scene2D.blendColor");
            part.addFunction(blend);
            List<Parameter> p = pars(part.Functions[0]);
            p[1].ValString = "tex.png"; p[1].ParType = 5;
            p[5].ValString = "data\\fx.fx";
            p[6].SampleHoldType = 2; p[6].DisplayName = "renamed"; p[6].toggleHidden(0, 0);
            p[7].LinearTop = 3; p[7].LinearBottom = -1;
            pars(blend)[1].Color = Color.FromArgb(10, 20, 30, 40);
            // This reference crosses functions within the part, and after loading it must point at
            // the loaded copy.
            pars(blend)[2].ReferencedParam = p[9];

            MemoryStream ms = new MemoryStream();
            tb.saveToFile(new BinaryWriter(ms));
            ms.Position = 0;
            TrackBar loaded = timelineWithMusic(out sound);
            loaded.loadFromFile(new BinaryReader(ms), importLibrary(loaded, null));
            // Loading leaves references unresolved until this call. Without it the Assert.Same
            // below fails.
            loaded.setParamReferences();
            // The position equals the length only if the loader reads every byte the saver wrote,
            // with no surplus or short record.
            Assert.Equal(ms.Length, ms.Position);

            Part back = ((List<Part>)typeof(TrackBar).GetField("parts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loaded))[0];
            for (int f = 0; f < 2; f++)
            {
                for (int i = 0; i < pars(part.Functions[f]).Count; i++)
                    assertSameValues(pars(part.Functions[f])[i], pars(back.Functions[f])[i]);
            }
            Assert.Same(pars(back.Functions[0])[9], pars(back.Functions[1])[2].ReferencedParam);
            List<string> files = loaded.getUsedFiles();
            // Lists only the files in use, in parameter order: the texture set on parameter 1
            // (kind 5) and the effect path on parameter 5.
            Assert.Equal(new[] { "tex.png", "data\\fx.fx" }, files.ToArray());

            // A record the library no longer defines is read past, and a parameter added from a
            // mesh effect (which writes no record) is not counted: the file is read to its end.
            Parameter fromEffect = new Parameter("amount", 0.5f);
            fromEffect.Dynamic = true;
            blend.addParameter(fromEffect);
            ms = new MemoryStream();
            tb.saveToFile(new BinaryWriter(ms));
            ms.Position = 0;
            loaded = timelineWithMusic(out sound);
            List<Function> shorter = importLibrary(loaded, null);
            // The library copy of blendColor drops its parameter 2, so that parameter's saved
            // record has nothing to match.
            pars(shorter.Find(f => f.Name == "blendColor")).RemoveAt(2);
            loaded.loadFromFile(new BinaryReader(ms), shorter);
            Assert.Equal(ms.Length, ms.Position);
            back = ((List<Part>)typeof(TrackBar).GetField("parts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loaded))[0];
            for (int i = 0; i < pars(part.Functions[0]).Count; i++)
                assertSameValues(pars(part.Functions[0])[i], pars(back.Functions[0])[i]);
            // Two parameters remain: the three from the library minus the one removed, with the
            // dynamic parameter not restored.
            Assert.Equal(2, pars(back.Functions[1]).Count);
            assertSameValues(pars(blend)[1], pars(back.Functions[1])[1]);
        }

        [Fact]
        public void CloneKeepsReferencesInsideThePartOnItsOwnCopies()
        {
            Sound sound;
            TrackBar tb = timelineWithMusic(out sound);
            List<Function> lib = importLibrary(tb, null);
            Part outside = partWithEveryKind(tb, lib);
            Part part = partWithEveryKind(tb, lib);
            Function blend = fromLibrary(lib, "Scene2D.blendColor");
            part.addFunction(blend);
            pars(blend)[2].ReferencedParam = pars(part.Functions[0])[9];   // inside the part
            pars(blend)[1].ReferencedParam = pars(outside.Functions[0])[1]; // outside
            // IDs are generated before cloning; in the copy, a reference to a parameter of the
            // same part is remapped to the copy's own parameter.
            part.generateIDs();

            Part copy = part.clone();
            Parameter alpha = pars(copy.Functions[1])[2];
            Assert.Same(pars(copy.Functions[0])[9], alpha.ReferencedParam);
            Assert.Same(pars(outside.Functions[0])[1], pars(copy.Functions[1])[1].ReferencedParam);
            // The copy's parameters come back with ID -1 and MIDI binding -1, as these asserts
            // require.
            Assert.Equal(-1, alpha.ID);
            Assert.Equal(-1, pars(copy.Functions[0])[13].MidiChannelBound);
            pars(copy.Functions[0])[9].ValSinOffset = 5;                       // the copy's curve drives the copy
            // At relative 0.25 the copied sine gives 2 sin(180°) + 5 = 5, while the original still
            // gives 2 sin(180°) + 1 = 1.
            Assert.Equal(5f, alpha.getFloatValue(0.25f, 0), 4);
            Assert.Equal(1f, pars(blend)[2].getFloatValue(0.25f, 0), 4);
            pars(copy.Functions[0])[7].Points[0].Y = 9;
            // Points are copied per point, so editing the copy's curve leaves the original at Y 0.
            Assert.Equal(0f, pars(part.Functions[0])[7].Points[0].Y);
        }

        [Fact]
        public void TemplateDraggedIntoAPartAddsCopiesOfItsFunctions()
        {
            Sound sound;
            TrackBar tb = timelineWithMusic(out sound);
            List<Function> lib = importLibrary(tb, null);
            Part source = partWithEveryKind(tb, lib);
            Function blend = fromLibrary(lib, "Scene2D.blendColor");
            source.addFunction(blend);
            pars(blend)[2].ReferencedParam = pars(source.Functions[0])[9];
            TemplateLibrary templates = new TemplateLibrary();
            templates.add(source);
            // The template keeps the state it had when added, so the later value 7 does not reach
            // the copies, which still read 0.5.
            pars(source.Functions[0])[6].ValFloat = 7;   // later edits stay out of the template

            Part target = new Part("target", 0, 1);
            target.addFunction(fromLibrary(lib, "SceneHelper.clearBuffers"));
            templates.copyToPart(target, 0);
            templates.copyToPart(target, -1);            // IndexFromPoint's miss
            // One function already there plus two from the template at index 0; index -1 adds
            // nothing.
            Assert.Equal(3, target.Functions.Count);
            Assert.Same(target, target.Functions[2].OwnerPart);
            Assert.Equal(0.5f, pars(target.Functions[1])[6].ValFloat);
            // The reference inside the template is remapped to the copy just inserted into target.
            Assert.Same(pars(target.Functions[1])[9], pars(target.Functions[2])[2].ReferencedParam);
            templates.copyToPart(target, 0);
            // Each paste makes fresh parameter objects, so two pastes of the same template share
            // nothing.
            Assert.NotSame(pars(target.Functions[1])[9], pars(target.Functions[3])[9]);
        }

        [Fact]
        public void SplineInterpolatesThroughKeysAndClamps()
        {
            float[] x = { 0, 0.25f, 1 }, y = { 1, 3, 2 };
            // A single key gives its own Y for any X.
            Assert.Equal(5f, Parameter.splineValue(new float[] { 0.4f }, new float[] { 5 }, 0.9f));
            // Outside the key range the value is clamped to the end key's Y: 1 below the range and
            // 2 above it.
            Assert.Equal(1f, Parameter.splineValue(x, y, -1));
            Assert.Equal(2f, Parameter.splineValue(x, y, 2));
            Assert.Equal(3f, Parameter.splineValue(x, y, 0.25f), 5);
            Assert.Equal(1.5f, Parameter.splineValue(new float[] { 0, 1 }, new float[] { 1, 2 }, 0.5f), 5);
            // Two keys at the same X must not lead to a division that yields NaN.
            Assert.False(float.IsNaN(Parameter.splineValue(new float[] { 0, 0.5f, 0.5f, 1 }, new float[] { 0, 1, 2, 3 }, 0.5f)));
        }

        [Fact]
        public void CurveEditorAddsAndDragsPointsWithinTheirNeighbours()
        {
            Parameter p = new Parameter("p", 0);
            Rectangle r = new Rectangle(0, 0, 100, 100);
            // Y is measured from the rectangle's bottom, so y 25 in a height of 100 gives 1 - 0.25
            // = 0.75; the new point sits between the two default ends.
            p.moveInsidePart(50, 25, r);                  // no point there: a new one at (0.5, 0.75)
            Assert.Equal(3, p.Points.Count);
            Assert.Equal(0.75f, p.Points[1].Y, 4);
            // X stops at 1, the next point's X, and Y at the top, 1.
            p.moveInsidePartMovement(300, -50, r);        // kept before the next point and in view
            Assert.Equal(1f, p.Points[1].X);
            Assert.Equal(1f, p.Points[1].Y);
            p.stopMovement();
            p.moveInsidePartMovement(0, 100, r);          // no drag: nothing moves
            Assert.Equal(1f, p.Points[1].X);
            p.moveInsidePart(2, 98, r);                   // grabs the first point
            Assert.Equal(3, p.Points.Count);
            p.Points[2].Y = -3;
            // The top takes the highest point Y (1) and the bottom the lowest (-3).
            p.alignLinearRange();
            Assert.Equal(new[] { 1f, -3f }, new[] { p.LinearTop, p.LinearBottom });
        }

        [Fact]
        public void ReferencesNeedTheSameSuperTypeAndNoCycle()
        {
            // c is built with the five-argument constructor, which gives it a different super type
            // from a and b.
            Parameter a = new Parameter("a", 1), b = new Parameter("b", 2), c = new Parameter("c", 0, 0, 0, 255);
            Assert.True(a.isParameterCompatible(b));
            // A parameter is not compatible with itself.
            Assert.False(a.isParameterCompatible(a));
            Assert.False(a.isParameterCompatible(c));
            b.ReferencedParam = a;
            // b already reads from a, so letting a read from b would close a cycle.
            Assert.False(a.isParameterCompatible(b));
            a.ReferencedParam = b;                        // a cycle read from a file still ends
            Assert.Equal(1f, a.getFloatValue(0, 0));
            Assert.Equal(1f, a.ValFloat);
        }

        [Fact]
        public void RowHeightAgreesWithRenderAndHidesUnboundInTheBoundView()
        {
            Parameter p = new Parameter("p", 0);
            Bitmap bmp = new Bitmap(200, 100);
            Graphics g = Graphics.FromImage(bmp);
            foreach (bool unbound in new[] { false, true })
            {
                p.Unbound = unbound;
                foreach (bool all in new[] { true, false })
                    Assert.Equal(p.getHeight(all), p.render(g, 0, 20, 200, all));
            }
            Assert.Equal(0, p.getHeight(false));
            // inside answers only for a row that has been rendered, since render records where the
            // row is.
            Assert.False(p.inside(10, 25));
            p.render(g, 0, 20, 200, true);
            Assert.True(p.inside(10, 25));
            p.Unbound = false;
            p.toggleHidden(0, 0);
            // A hidden bound parameter takes no height in the bound view but still appears in the
            // full view.
            Assert.Equal(0, p.getHeight(false));
            Assert.True(p.getHeight(true) > 0);
        }

        [Fact]
        public void FloatInputTakesCommaOrPointAndGivesNaNForNoNumber()
        {
            FloatDialog d = new FloatDialog(1);
            // The text box is a private field of the StringDialog base class.
            TextBox box = (TextBox)typeof(StringDialog).GetField("textBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
            foreach (string s in new[] { "2,5", "2.5" })
            {
                box.Text = s;
                // The comma and point forms both parse to 2.5.
                Assert.Equal(2.5f, d.getValue());
            }
            box.Text = "two";
            Assert.True(float.IsNaN(d.getValue()));
            d.Dispose();
        }

        [Fact]
        public void LibraryLinesNeedAKnownKind()
        {
            // A kind the parser does not know throws FormatException rather than giving a default
            // parameter.
            Assert.Throws<FormatException>(() => Parameter.fromDefinition(new[] { "vector", "v" }));
            Parameter c = Parameter.fromDefinition(new[] { "color", "c", "1,2,3,4", "unbound" });
            // The numbers read as red, green, blue, then alpha, so "1,2,3,4" gives ARGB (4, 1, 2,
            // 3); the trailing "unbound" sets the flag.
            Assert.Equal(Color.FromArgb(4, 1, 2, 3), c.Color);
            Assert.True(c.Unbound);
            Parameter s = Parameter.fromDefinition(new[] { "string", "s", "unbound" });
            Assert.Equal("", s.ValString);
        }
    }
}
