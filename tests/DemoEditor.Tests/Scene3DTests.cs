/*
 * Builds 3DS files byte by byte, serves them through the editor's packed file list, and drives
 * them the way the timeline does. The constructor creates a TrackBar with a 400 by 300 device
 * panel, imports the function library and bundles a size 10 scene. Each test then adds an init
 * part, whose load3DS runs through callInit, and scene parts, whose functions run when render is
 * called at a time inside them. Fx clones library functions with bound values, and Dispose clears
 * the static file list and the effect cache so the next test starts empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DemoEditor;
using DemoEditor._3DS;
using SlimDX;
using SlimDX.Direct3D9;
using Xunit;
using TrackBar = DemoEditor.TrackBar;

namespace DemoEditor.Tests
{
    /// <summary>
    /// 3DS scenes as the timeline drives them: functions from the shipped library in parts, init
    /// parts through callInit, frames through TrackBar.render on the stand-in device.
    /// </summary>
    [Collection("Device")]
    public class Scene3DTests : IDisposable
    {
        /// <summary>
        /// The packed file list is a non-public static field on an internal type, so it is reached
        /// by reflection. Because it is static, every test in the Device collection shares it,
        /// which is why Dispose sets it back to null.
        /// </summary>
        static readonly FieldInfo files = typeof(TrackBar).Assembly.GetType("DemoEditor.FileSystem").GetField("files", BindingFlags.NonPublic | BindingFlags.Static);
        const string file = "t.3ds";
        readonly TrackBar tb;
        /// <summary>
        /// Filled once per test by importFunctions; Fx looks functions up here by name.
        /// </summary>
        readonly List<Function> library = new List<Function>();

        public Scene3DTests()
        {
            tb = new TrackBar(new[] { "editmyass" });
            tb.startUpDX(new Panel { Width = 400, Height = 300 });
            // functions.fct is read from the test output folder, and the imported functions land
            // in library.
            Form1.importFunctions(new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "functions.fct")), null, library, tb);
            // Each test starts with data\t.3ds holding the keyframed size 10 scene. Tests that
            // need other files call bundle again, which replaces the whole list.
            bundle(Make3DS(10));
        }

        public void Dispose()
        {
            // Clearing the static list keeps this test's files from reaching the next test.
            files.SetValue(null, null);
            // resetEffectCache is a public static method on an internal helper, so it is invoked
            // through reflection with no target and no arguments.
            typeof(TrackBar).Assembly.GetType("DemoEditor.Helper").GetMethod("resetEffectCache").Invoke(null, null);
        }

        /// <summary>
        /// Serves the file as data\t.3ds the way a packed release serves its files.
        /// </summary>
        static void bundle(byte[] data, params object[] moreNameAndData)
        {
            // FileEntry is internal, so the list type is built with MakeGenericType and filled
            // through IList.
            Type entry = typeof(TrackBar).Assembly.GetType("DemoEditor.FileEntry");
            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entry));
            // Names and data alternate, with t.3ds always the first pair, so extra files sit
            // beside it and never replace it. An odd number of extra arguments makes nameAndData[i
            // + 1] run past the end and throw.
            object[] nameAndData = new object[] { "data\\" + file, data }.Concat(moreNameAndData).ToArray();
            for (int i = 0; i < nameAndData.Length; i += 2)
            {
                object e = Activator.CreateInstance(entry);
                entry.GetField("filename").SetValue(e, nameAndData[i]);
                entry.GetField("data").SetValue(e, nameAndData[i + 1]);
                list.Add(e);
            }
            files.SetValue(null, list);
        }

        #region 3DS bytes
        /// <summary>
        /// Runs the writer callback against a fresh memory stream. BinaryWriter writes
        /// little-endian, and Flush comes before ToArray so that every written byte is in the
        /// result.
        /// </summary>
        static byte[] Bytes(Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            write(w);
            w.Flush();
            return ms.ToArray();
        }

        /// <summary>
        /// Writes the 2-byte id, then a 4-byte length that counts the 6-byte header itself, then
        /// the joined body. For example, Chunk(0xA000, Str("Mat")) is 6 + 4 = 10 bytes, and a chunk
        /// with no body is just its 6-byte header.
        /// </summary>
        static byte[] Chunk(ushort id, params byte[][] body)
        {
            byte[] data = body.SelectMany(b => b).ToArray();
            return Bytes(w => { w.Write(id); w.Write((uint)(6 + data.Length)); w.Write(data); });
        }

        /// <summary>
        /// ASCII with a NUL terminator, so "Box" takes 4 bytes.
        /// </summary>
        static byte[] Str(string s) { return Encoding.ASCII.GetBytes(s + "\0"); }

        /// <summary>
        /// Each float becomes 4 little-endian bytes.
        /// </summary>
        static byte[] Floats(params float[] f) { return Bytes(w => { foreach (float v in f) w.Write(v); }); }

        /// <summary>
        /// A keyframer track: keys are frame followed by the values (3DS order, z up).
        /// </summary>
        static byte[] Track(ushort id, params float[][] keys)
        {
            return Chunk(id, Bytes(w =>
            {
                // The header is a zero short, two zero uints, the key count and a zero short. Each
                // key is then its frame as a short, a zero uint and its floats, so { 100, 10, 0, 0
                // } writes frame 100 followed by 10, 0, 0.
                w.Write((short)0); w.Write(0u); w.Write(0u); w.Write((ushort)keys.Length); w.Write((short)0);
                foreach (float[] k in keys)
                {
                    // The frame is cast to short, so key frames must be whole numbers within short
                    // range.
                    w.Write((short)k[0]); w.Write(0u);
                    foreach (float v in k.Skip(1)) w.Write(v);
                }
            }));
        }

        static byte[] Node(ushort tag, string name, params byte[][] tracks)
        {
            // The tag chunk holds a chunk with one zero short and a chunk with the name plus the
            // shorts 0, 0 and -1, followed by the given tracks.
            return Chunk(tag, new[] { Chunk(0xB030, Bytes(w => w.Write((short)0))),
                Chunk(0xB010, Str(name), Bytes(w => { w.Write((short)0); w.Write((short)0); w.Write((short)-1); })) }.Concat(tracks).ToArray());
        }

        /// <summary>
        /// One square mesh "Box" (4 vertices, 2 faces, material "Mat") half as wide as size, one
        /// point light, one camera "Camera01" with a 48 mm lens. Frames 0..100: the box moves from
        /// x 0 to 10 and has a fixed scale 2; the camera rises from z 20 to 40 looking at the origin.
        /// Without keyframes the file ends after the objects; settings chunks come first in the
        /// editor section.
        /// </summary>
        static byte[] Make3DS(float size, bool keyframes = true, params byte[][] settings)
        {
            // Holds the name Mat, a colour of bytes 200, 100, 50, and a nested chunk with one zero
            // short.
            byte[] material = Chunk(0xAFFF, Chunk(0xA000, Str("Mat")),
                Chunk(0xA020, Chunk(0x0011, new byte[] { 200, 100, 50 })),
                Chunk(0xA050, Chunk(0x0030, Bytes(w => w.Write((short)0)))));
            // Four corners at (±size, ±size, 0) put the box flat in the 3DS xy plane. Faces (0, 1,
            // 2) and (0, 2, 3) each carry a trailing zero word, and both faces, 0 and 1, are
            // assigned to Mat.
            byte[] mesh = Chunk(0x4000, Str("Box"), Chunk(0x4100),
                Chunk(0x4110, Bytes(w => w.Write((ushort)4)), Floats(-size, -size, 0, size, -size, 0, size, size, 0, -size, size, 0)),
                Chunk(0x4120, Bytes(w => { w.Write((ushort)2); foreach (ushort i in new ushort[] { 0, 1, 2, 0, 0, 2, 3, 0 }) w.Write(i); }),
                    Chunk(0x4130, Str("Mat"), Bytes(w => { w.Write((ushort)2); w.Write((short)0); w.Write((short)1); }))));
            byte[] light = Chunk(0x4000, Str("Light01"), Chunk(0x4600, Floats(0, 0, 50), Chunk(0x0010, Floats(1, 1, 1))));
            // The eight floats are the position (0, -100, 20), the target at the origin, a 0, and
            // the lens 48.
            byte[] camera = Chunk(0x4000, Str("Camera01"), Chunk(0x4700, Floats(0, -100, 20, 0, 0, 0, 0, 48)));
            // Frames run 0 to 100. The box gets a two-key position track and a one-key scale track
            // of 2; the first Camera01 node rises from z 20 to 40, and the second holds one key at
            // the origin.
            byte[] keyframer = Chunk(0xB000, Chunk(0xB008, Bytes(w => { w.Write(0); w.Write(100); })),
                Node(0xB002, "Box", Track(0xB020, new float[] { 0, 0, 0, 0 }, new float[] { 100, 10, 0, 0 }), Track(0xB022, new float[] { 0, 2, 2, 2 })),
                Node(0xB003, "Camera01", Track(0xB020, new float[] { 0, 0, -100, 20 }, new float[] { 100, 0, -100, 40 })),
                Node(0xB004, "Camera01", Track(0xB020, new float[] { 0, 0, 0, 0 })));
            // The root holds a chunk with the uint 3, then the editor section, then the keyframer
            // only when keyframes is true; otherwise new byte[0] adds nothing.
            return Chunk(0x4D4D, Chunk(0x0002, Bytes(w => w.Write(3u))), Chunk(0x3D3D, settings.Concat(new[] { material, mesh, light, camera }).ToArray()),
                keyframes ? keyframer : new byte[0]);
        }
        #endregion

        /// <summary>
        /// Parameters are a private list on Function, read by reflection. Tests index into it by
        /// position and change values in place.
        /// </summary>
        static List<Parameter> Pars(Function f)
        {
            return (List<Parameter>)typeof(Function).GetField("parameters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        Function Fx(string name, params object[] values)
        {
            // Single throws if the library has no function with this name, or several.
            Function f = library.Single(l => l.Name == name).clone(null);
            for (int i = 0; i < values.Length; i++)
            {
                // Values go by position: a string sets ValString, any other non-null value is
                // converted to float, and a null leaves that slot as cloned and unbound.
                if (values[i] is string) Pars(f)[i].ValString = (string)values[i];
                else if (values[i] != null) Pars(f)[i].ValFloat = Convert.ToSingle(values[i]);
                if (values[i] != null) Pars(f)[i].Unbound = false;
            }
            return f;
        }

        Part AddPart(string name, float start, float length, params Function[] fx)
        {
            Part p = new Part(name, start, length, 0);
            foreach (Function f in fx) p.addFunction(f);
            tb.addPart(p);
            return p;
        }

        Scene3D LoadByInit()
        {
            // The init part spans time 0 to 1 and loads file into a scene of type Scene3D.
            AddPart("init", 0, 1, Fx("load3DS", "Scene3D", file));
            tb.EngineNeedsInit = true;
            tb.callInit();
            // The scene is looked up by file name; as yields null, rather than throwing, when no
            // Scene3D is registered under it.
            return tb.getSceneForFunction(file) as Scene3D;
        }

        [Fact]
        public void InitPartLoadsFileIntoSceneNamedAfterItOnce()
        {
            Scene3D scene = LoadByInit();

            Assert.NotNull(scene);
            // 4 vertices and 2 faces match the square written by Make3DS.
            Assert.Equal(new[] { 4, 2 }, new[] { scene.Meshes[0].getVertCount(), scene.Meshes[0].getFaceCount() });
            Assert.Equal("Mat", scene.Meshes[0].Material.Name);
            Assert.Equal(new[] { "Light01", "Camera01" }, new[] { scene.Lights.Single().Name, scene.Cameras.Single().Name });
            Assert.Contains(file, tb.getSceneEnum().Values);

            // A second init must neither register another scene nor replace the first, so both the
            // count and the instance stay the same.
            int count = tb.getSceneEnum().Count;
            tb.EngineNeedsInit = true;
            tb.callInit();
            Assert.Equal(count, tb.getSceneEnum().Count);
            Assert.Same(scene, tb.getSceneForFunction(file));

            // vertex normals are summed afresh on each commit: the box lies flat, so they point up
            MyMesh box = scene.Meshes[0];
            // A wrong normal is set first, so the check proves commitToDX recomputes it. The 3DS z
            // axis becomes Direct3D y, giving (0, 1, 0).
            box.setVertNormal(0, new Vector3(1, 0, 0));
            box.commitToDX();
            Assert.Equal(new Vector3(0, 1, 0).ToString(), box.Verts[0].normal.ToString());

            // a file as modellers write it: bitmap background and shadow map size set, no keyframes
            bundle(Make3DS(10), "data\\plain.3ds", Make3DS(10, false, Chunk(0x1100, Str("sky.jpg")), Chunk(0x1420, Bytes(w => w.Write((short)512)))));
            AddPart("init", 0, 1, Fx("load3DS", "Scene3D", "plain.3ds"));
            tb.EngineNeedsInit = true;
            tb.callInit();
            Scene3D plain = tb.getSceneForFunction("plain.3ds") as Scene3D;
            // Without keyframes the objects still load with the same counts and names.
            Assert.Equal(new[] { 4, 2 }, new[] { plain.Meshes.Single().getVertCount(), plain.Meshes[0].getFaceCount() });
            Assert.Equal("Mat", plain.Meshes[0].Material.Name);
            Assert.Equal(new[] { "Light01", "Camera01" }, new[] { plain.Lights.Single().Name, plain.Cameras.Single().Name });
        }

        [Fact]
        public void DrawFxRendersMeshesThroughCameraAtPartTime()
        {
            Scene3D scene = LoadByInit();
            Device device = scene.Device;
            // The part covers times 10 to 20, so rendering at 15 evaluates it at part time 0.5.
            AddPart("scene", 10, 10, Fx("draw3DS", file, "Camera01"));

            tb.render(15, 0);

            // part time 0.5: camera (3DS 0,-100,30) looks at the origin; box at x 5, scale 2
            Assert.Equal(2, device.LastPrimitiveCount);
            Assert.Equal(4, device.LastNumberOfVertices);
            // At 0.5 the camera's z goes from 20 to 40, giving 30, and the box's x from 0 to 10,
            // giving 5. Swapping 3DS z into y turns (0, -100, 30) into the eye (0, 30, -100).
            Vector3 eye = new Vector3(0, 30, -100);
            Assert.Equal(Matrix.LookAtLH(eye, Vector3.Zero, new Vector3(0, 1, 0)).ToString(), device.GetTransform(TransformState.View).ToString());
            Assert.Equal(eye.ToString(), scene.CurrentViewPos.ToString());
            Matrix world = device.GetTransform(TransformState.World);
            // In the row-major world matrix, M11 carries the scale 2 and M41 the x translation 5.
            Assert.Equal(2, world.M11, 4);
            Assert.Equal(5, world.M41, 4);
            // a 48 mm lens is a 50 degree horizontal field of view
            float aspect = (float)typeof(TrackBar).Assembly.GetType("DemoEditor.Helper").GetProperty("AspectRatio").GetValue(null);
            // The 50 degree horizontal angle becomes a vertical one: fovY = 2·atan(tan 25° /
            // aspect). A left-handed perspective matrix stores 1/tan(fovY/2) in M22.
            double fovY = 2 * Math.Atan(Math.Tan(50 * Math.PI / 360) / aspect);
            Assert.Equal(1 / Math.Tan(fovY / 2), device.GetTransform(TransformState.Projection).M22, 4);
            // The scene's single light occupies device slot 0.
            Assert.True(device.IsLightEnabled(0));
        }

        [Fact]
        public void ChangeMeshPinsBoundPositionForOneFrame()
        {
            Device device = LoadByInit().Device;
            Function change = Fx("changeMesh", file, "Box");
            // Slot 20 of changeMesh is bound to 50 by hand, because Fx fills only the first two
            // slots here. The world matrix's x translation then reads 50 instead of the animated
            // 5.
            Pars(change)[20].ValFloat = 50;
            Pars(change)[20].Unbound = false;
            AddPart("scene", 10, 10, change, Fx("draw3DS", file, "Camera01"));

            tb.render(15, 0);
            Assert.Equal(50, device.GetTransform(TransformState.World).M41);

            // Unbinding the same slot brings the keyframed value back, so the pinned position does
            // not stay on the mesh.
            Pars(change)[20].Unbound = true;
            tb.render(15, 0);
            Assert.Equal(5, device.GetTransform(TransformState.World).M41, 4);
        }

        [Fact]
        public void ChangeCameraAndLightWriteBoundSlots()
        {
            Scene3D scene = LoadByInit();
            Device device = scene.Device;
            Function cam = Fx("changeCamera", file, "Camera01");
            // Binding slot 8 of changeCamera to 90 shows up as the camera's FOV. Binding slot 3 of
            // changeLight to 2 shows up as a constant attenuation of 0.5 on the device light.
            Pars(cam)[8].ValFloat = 90;
            Pars(cam)[8].Unbound = false;
            Function light = Fx("changeLight", file, "Light01");
            Pars(light)[3].ValFloat = 2;
            Pars(light)[3].Unbound = false;
            AddPart("scene", 10, 10, cam, light, Fx("draw3DS", file, "Camera01"));

            tb.render(15, 0);

            Assert.Equal(90, scene.Cameras[0].FOV);
            Assert.Equal(0.5f, device.GetLight(0).Attenuation0);
            // unbound slots are filled from the objects for the editor
            tb.callInit();
            // After this callInit, the unbound slots 2 to 4 read 0, 30, -100: the camera position
            // from the frame rendered at 15, already in Direct3D axes.
            Assert.Equal(new[] { 0f, 30f, -100f }, Pars(cam).Skip(2).Take(3).Select(p => p.ValFloat));
        }

        [Fact]
        public void ChangeMeshParamsFeedsBoundEffectValuesToTheMeshEffect()
        {
            // m.fx is served beside t.3ds; its source declares a float amount with default 0.1 and
            // one empty technique.
            bundle(Make3DS(10), "data\\m.fx", Encoding.ASCII.GetBytes("float amount : single = 0.1;\ntechnique tester { pass p0 { } }\n"));
            Scene3D scene = LoadByInit();
            Function values = Fx("changeMeshParams", file, "Box");
            // The functions run in this order: changeMesh gives the mesh the effect named by its
            // third value, then changeMeshParams, then draw3DS.
            AddPart("scene", 10, 10, Fx("changeMesh", file, "Box", "data\\m.fx"), values, Fx("draw3DS", file, "Camera01"));
            tb.render(15, 0);

            // what a click on the function does once the mesh has its effect
            typeof(Function).GetMethod("showDynamicParameters", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(values, null);
            // After showDynamicParameters, amount is listed among the function's parameters.
            // Binding it to 0.7 lets the next render write it into the effect.
            Parameter amount = Pars(values).Single(p => p.Name == "amount");
            amount.ValFloat = 0.7f;
            amount.Unbound = false;
            tb.render(15, 0);

            MethodInfo effectByName = typeof(TrackBar).Assembly.GetType("DemoEditor.Helper").GetMethod("getEffectByName");
            // getEffectByName returns the effect registered under the file name, which must now
            // hold 0.7.
            MyEffect fx = (MyEffect)effectByName.Invoke(null, new object[] { "data\\m.fx" });
            Assert.Equal(0.7f, fx.Effect.GetValue("amount"));

            // an effect handed to the mesh is drawn with, though the mesh names none
            MyMesh box = scene.Meshes[0];
            // With EffectName emptied, the check shows that render draws with the MyEffect passed
            // in and sets its time variable to the 0.25 given.
            box.EffectName = "";
            box.render(0.25f, "", false, true, fx, 1);
            Assert.Equal(0.25f, fx.Effect.GetValue("time"));
        }

        [Fact]
        public void ReloadReadsFileAgainAndDeviceResetReloadsOnNextDraw()
        {
            Scene3D scene = LoadByInit();
            AddPart("scene", 10, 10, Fx("draw3DS", file, "Camera01"));
            // The list now serves a size 20 scene under the same name, and the Scene3D already
            // loaded is refilled in place.
            bundle(Make3DS(20));
            // The vertex declarations are captured before reloading so their disposal can be
            // checked afterwards.
            VertexDeclaration[] loaded = { PositionNormalTexturedVertex.VertexDeclaration, PositionNormalTexturedVertex.VertexDeclarationInstanced };

            tb.reloadScenes();
            // Vertex 1 is (size, -size, 0), so its x reads 20 once the file is read again.
            Assert.Equal(20, scene.Meshes.Single().Verts[1].pos.X);
            // the mesh's vertices are built anew; the declarations they replace are released
            Assert.All(loaded, l => Assert.True(l.Disposed));

            MyMesh before = scene.Meshes[0];
            // After a device reset, the next draw reloads the scene: the mesh is a new object, yet
            // it still draws 2 triangles.
            tb.resetDevice();
            tb.render(15, 0);
            Assert.NotSame(before, scene.Meshes.Single());
            Assert.Equal(2, scene.Device.LastPrimitiveCount);
        }

        [Fact]
        public void UsedFilesListTheSceneFileOnceAndMissingFileAddsNoScene()
        {
            LoadByInit();
            // Assert.Single with an expected value passes when file appears exactly once among the
            // used files, whatever else is listed.
            Assert.Single(tb.getUsedFiles(), file);

            // A second init part loads a name that is not in the bundle; callInit then registers
            // no scene for it.
            AddPart("init", 0, 1, Fx("load3DS", "Scene3D", "missing.3ds"));
            tb.EngineNeedsInit = true;
            tb.callInit();
            Assert.Null(tb.getSceneForFunction("missing.3ds"));
        }

        [Fact]
        public void ScaleAnimationWithoutKeysKeepsTheScale()
        {
            Vector3 scale = new Vector3(1, 1, 1);
            // With no keys, evaluate leaves the scale exactly as passed in, here (1, 1, 1).
            new ScaleAnimation().evaluate(0.5f, ref scale);
            Assert.Equal(new Vector3(1, 1, 1).ToString(), scale.ToString());
        }
    }
}
