/*
 * Renders single frames of an editor timeline on a W x H panel and checks the state each scene
 * function leaves on the device. This covers clears, vertices, render and texture-stage states,
 * bound textures, effect variables and render targets. timeline creates the device and fills lib
 * from functions.fct, and fx clones a library function and binds the given parameters. part puts
 * functions into a 10-second part, bundle serves files as a packed release would, and frame syncs
 * and renders as the preview does. The bundle, the effect cache and AlphaEnable are static, so
 * Dispose resets them after every test. Device counters keep adding up across frames, so later
 * checks subtract an earlier count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DemoEditor;
using DemoEditor._3DS;
using SlimDX.Direct3D9;
using Xunit;

namespace DemoEditor.Tests
{
    /// <summary>
    /// What the scenes leave on the device when the timeline renders a frame the way the preview
    /// does (DXEngine.syncToTime + render), read back through the SlimDX stand-in. The device and
    /// Helper are static, so every test that creates a device belongs to this collection.
    /// </summary>
    [Collection("Device")]
    public class RenderTests : IDisposable
    {
        /// <summary>
        /// Every expected screen coordinate below is derived from this 320 x 240 panel.
        /// </summary>
        const int W = 320, H = 240;
        static readonly Type helper = typeof(TrackBar).Assembly.GetType("DemoEditor.Helper");
        static readonly Type fileSystem = typeof(TrackBar).Assembly.GetType("DemoEditor.FileSystem");
        /// <summary>
        /// Filled by timeline; fx searches it, so timeline has to run before fx.
        /// </summary>
        List<Function> lib;

        /// <summary>
        /// xUnit creates a new instance for each test and calls Dispose after it.
        /// </summary>
        public void Dispose()
        {
            // The bundle and the effect cache are static; the next test starts without them.
            fileSystem.GetField("files", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            helper.GetMethod("resetEffectCache").Invoke(null, null);
            // Restored because SetAlphaFlag_DecidesTheBlendStateLaterDrawsLeave switches it off.
            helper.GetProperty("AlphaEnable").SetValue(null, true);
        }

        /// <summary>An editor timeline whose device is created on a W x H panel.</summary>
        TrackBar timeline()
        {
            Panel panel = new Panel();
            panel.Size = new Size(W, H);
            // Reading Handle creates the native window before startUpDX builds the device on it.
            IntPtr handle = panel.Handle;
            TrackBar tb = new TrackBar(new string[] { "editmyass" });
            tb.startUpDX(panel);
            lib = new List<Function>();
            // functions.fct is read from the test output folder rather than the working directory.
            Form1.importFunctions(new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "functions.fct")), null, lib, tb);
            return tb;
        }

        Function fx(string key, params object[] values)
        {
            // The key is "Scene.Name", e.g. "Scene2D.blendColor"; an unknown key makes Find return
            // null and clone throw.
            Function f = lib.Find(l => l.SceneName + "." + l.Name == key).clone(null);
            List<Parameter> p = pars(f);
            // values come in pairs: parameter index, value (string, float or Color); set values are bound
            for (int i = 0; i < values.Length; i += 2)
            {
                Parameter par = p[(int)values[i]];
                if (values[i + 1] is string) par.ValString = (string)values[i + 1];
                else if (values[i + 1] is Color) par.Color = (Color)values[i + 1];
                else par.ValFloat = Convert.ToSingle(values[i + 1]);
                par.Unbound = false;
            }
            return f;
        }

        static List<Parameter> pars(Function f)
        {
            // Returns the function's own list, so changing an entry after the part is added takes
            // effect on the next frame.
            return (List<Parameter>)typeof(Function).GetField("parameters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static Part part(TrackBar tb, float start, params Function[] functions)
        {
            // Every part is 10 s long, so a frame at time 5 in a part starting at 0 runs at local
            // time 0.5, the value the shader tests read back as "time".
            Part p = new Part("p" + start, start, 10);
            foreach (Function f in functions) p.addFunction(f);
            tb.addPart(p);
            return p;
        }

        /// <summary>Renders the frame at time as the preview timer does.</summary>
        static Device frame(TrackBar tb, float time)
        {
            // Syncing first places the timeline at the time, then one render with a 0.02 s step
            // draws that frame.
            tb.DxEngine.syncToTime(time);
            tb.DxEngine.render(0.02f);
            return tb.DxEngine.Device;
        }

        /// <summary>Files served as a packed release serves them (FileSystem's bundle).</summary>
        static void bundle(params object[] nameAndData)
        {
            Type entry = typeof(TrackBar).Assembly.GetType("DemoEditor.FileEntry");
            // The list is built with FileEntry as its element type so it matches the type of
            // FileSystem's private field.
            IList files = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entry));
            for (int i = 0; i < nameAndData.Length; i += 2)
            {
                object e = Activator.CreateInstance(entry);
                // Names carry the "data\" prefix; the tests ask for textures without it and for
                // shaders with it.
                entry.GetField("filename").SetValue(e, nameAndData[i]);
                entry.GetField("data").SetValue(e, nameAndData[i + 1]);
                files.Add(e);
            }
            fileSystem.GetField("files", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, files);
        }

        static byte[] png(int width, int height)
        {
            MemoryStream ms = new MemoryStream();
            // Only the size matters: the texture's reported Width and Height are checked against
            // it.
            using (Bitmap b = new Bitmap(width, height)) b.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        static object textureManager { get { return helper.GetField("textureManager").GetValue(null); } }

        static MyTexture texture(string name)
        {
            // The string overload is picked explicitly by its parameter types.
            return (MyTexture)textureManager.GetType().GetMethod("getTextureByName", new[] { typeof(string) }).Invoke(textureManager, new object[] { name });
        }

        /// <summary>
        /// Needed wherever an expected x position is scaled by the view's aspect ratio.
        /// </summary>
        static float aspect { get { return (float)helper.GetProperty("AspectRatio").GetValue(null); } }

        static TransformedColoredTexturedVertex[] quad(Device d) { return (TransformedColoredTexturedVertex[])d.LastVertices; }

        [Fact]
        public void ClearBuffers_ClearsWithItsColourFlagsAndStencil_BetweenBeginAndEndScene()
        {
            TrackBar tb = timeline();
            // Parameter 1 = 7 requests Target, ZBuffer and Stencil, parameter 2 is the colour and
            // 3 the stencil value 5.
            part(tb, 0, fx("SceneHelper.beginScene"),
                fx("SceneHelper.clearBuffers", 1, 7, 2, Color.FromArgb(255, 10, 20, 30), 3, 5),
                fx("SceneHelper.endScene"));

            Device d = frame(tb, 5);

            // the editor's D16 depth buffer has no stencil part: the stencil bit is dropped, the test stays off
            Assert.Equal(1, d.ClearCount);
            Assert.Equal(ClearFlags.Target | ClearFlags.ZBuffer, d.LastClearFlags);
            Assert.Equal(0, d.GetRenderState(RenderState.StencilEnable));
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), d.LastClearColor.ToArgb());
            // Depth is cleared to 1, the far end of the range.
            Assert.Equal(1f, d.LastClearZ);
            Assert.Equal(5, d.LastClearStencil);
            // One BeginScene, one EndScene and one Present for the single frame.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { d.BeginSceneCount, d.EndSceneCount, d.PresentCount });

            // the player's D24S8 has one
            PresentParameters p = d.GetSwapChain(0).PresentParameters;
            // After Reset with a stencil format the same part clears the stencil and turns the
            // stencil test on.
            p.AutoDepthStencilFormat = Format.D24S8;
            d.Reset(p);
            frame(tb, 5);
            Assert.Equal(ClearFlags.Target | ClearFlags.ZBuffer | ClearFlags.Stencil, d.LastClearFlags);
            Assert.Equal(1, d.GetRenderState(RenderState.StencilEnable));
        }

        [Fact]
        public void BlendColor_CoversTheViewWithItsColourAtItsOpacity_AndDrawsNothingAtZero()
        {
            TrackBar tb = timeline();
            // Opacity 0.5 gives alpha 0.5 * 255 = 127.5, stored as 127 in the check below.
            Function blend = fx("Scene2D.blendColor", 1, Color.FromArgb(255, 255, 128, 0), 2, 0.5f);
            part(tb, 0, blend);

            Device d = frame(tb, 5);

            TransformedColoredVertex[] v = (TransformedColoredVertex[])d.LastVertices;
            Assert.Equal(PrimitiveType.TriangleFan, d.LastPrimitiveType);
            Assert.Equal(2, d.LastPrimitiveCount);
            // Vertex 0 is the top-left and vertex 2 the bottom-right of a two-triangle fan over
            // the whole view.
            Assert.Equal(new[] { 0f, 0f, W, H }, new[] { v[0].Position.X, v[0].Position.Y, v[2].Position.X, v[2].Position.Y });
            Assert.All(v, x => Assert.Equal(Color.FromArgb(127, 255, 128, 0).ToArgb(), x.Color));
            Assert.Equal(1, d.GetRenderState(RenderState.ZEnable));

            // At opacity 0 the next frame draws nothing, so the cumulative count stays at the
            // first frame's single draw.
            pars(blend)[2].ValFloat = 0;
            frame(tb, 5);
            Assert.Equal(1, d.DrawCount);
        }

        [Fact]
        public void SetAlphaFlag_DecidesTheBlendStateLaterDrawsLeave()
        {
            TrackBar tb = timeline();
            // With the flag at 0 the blendColor after it leaves alpha blending off; 1 turns it on.
            Function flag = fx("SceneHelper.setAlphaFlag", 1, 0);
            part(tb, 0, flag, fx("Scene2D.blendColor"));

            Device d = frame(tb, 5);
            Assert.Equal(0, d.GetRenderState(RenderState.AlphaBlendEnable));

            pars(flag)[1].ValFloat = 1;
            frame(tb, 5);
            Assert.Equal(1, d.GetRenderState(RenderState.AlphaBlendEnable));
        }

        [Fact]
        public void DrawBitmap_DrawsTheImageFileInItsRectangle_WithOpAndAlpha()
        {
            TrackBar tb = timeline();
            bundle("data\\wide.png", png(64, 32));
            part(tb, 0, fx("Scene2D.drawBitmap", 1, "wide.png", 3, -0.5f, 4, 0.5f, 5, 1, 6, 1, 7, 0.5f, 8, 1));

            Device d = frame(tb, 5);

            MyTexture tex = texture("wide.png");
            Assert.Equal(new[] { 64, 32 }, new[] { tex.Width, tex.Height });
            Assert.Same(tex.Texture, d.GetTexture(0));
            TransformedColoredTexturedVertex[] v = quad(d);
            // The rectangle spans the middle half of the view: x 80 to 240 of 320, y 60 to 180 of
            // 240.
            Assert.Equal(new[] { 80f, 60f, 240f, 180f }, new[] { v[0].Position.X, v[0].Position.Y, v[2].Position.X, v[2].Position.Y });
            // UV (1,1) at the bottom-right corner maps the whole image onto the quad.
            Assert.Equal(new[] { 1f, 1f }, new[] { v[2].TextureUV.X, v[2].TextureUV.Y });
            // Parameter 7 at 0.5 puts 127 in the vertices' alpha byte.
            Assert.Equal(127, (v[0].Color >> 24) & 0xff);
            Assert.Equal((int)TextureOperation.SelectArg1, d.GetTextureStageState(0, TextureStage.ColorOperation));
        }

        [Fact]
        public void DrawBitmap_DrawsThroughItsShader_AndSetHLSLValueReachesThatShader()
        {
            TrackBar tb = timeline();
            bundle("data\\tex.png", png(8, 8),
                "data\\fade.fx", Encoding.ASCII.GetBytes("float time;\nfloat deltaTime;\ntexture texture0;\nfloat amount : single = 0.1;\ntechnique tester { pass p0 { } }\n"));
            // setHLSLValue names the effect "fade", while drawBitmap names the same shader by its
            // bundled path.
            part(tb, 0, fx("Scene2D.drawBitmap", 1, "tex.png", 2, "data\\fade.fx"),
                fx("SceneHelper.setHLSLValue", 1, "fade", 2, "amount", 3, 0.75f));

            Device d = frame(tb, 5);

            // Effects are cached under the path they were loaded with.
            Effect e = ((MyEffect)helper.GetMethod("getEffectByName").Invoke(null, new object[] { "data\\fade.fx" })).Effect;
            Assert.Equal(0.5f, e.GetValue("time"));
            Assert.Same(texture("tex.png").Texture, e.GetValue("texture0"));
            Assert.Equal("tester", e.Technique.Name);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { e.BeginCount, e.PassCount, d.DrawCount });
            // Read after the frame, so this is the value setHLSLValue left after the draw that ran
            // before it in the part.
            Assert.Equal(0.75f, e.GetValue("amount"));
        }

        [Fact]
        public void RenderTargets_TakeTheDrawsBetweenBeginAndEndRTS_AndScreenSizedOnesTrimTheTexture()
        {
            TrackBar tb = timeline();
            // as DXEngine.init adds them for the player
            textureManager.GetType().GetMethod("addRTSTexture").Invoke(textureManager, new object[] { 1024, 1024, "RTS_1024x1024.jpg", false });
            MyTexture rts = texture("RTS_1024x1024.jpg");
            // The first part (0 to 10 s) draws into the target; the second (20 to 30 s) captures
            // the screen into it and then draws it.
            part(tb, 0, fx("SceneHelper.beginRTS", 1, "RTS_1024x1024.jpg"), fx("Scene2D.blendColor"), fx("SceneHelper.endRTS"));
            part(tb, 20, fx("SceneHelper.beginRTSScreen", 1, "RTS_1024x1024.jpg"), fx("SceneHelper.endRTS"),
                fx("Scene2D.drawBitmap", 1, "RTS_1024x1024.jpg"));

            Device d = frame(tb, 5);
            Assert.Same(rts.RenderSurface, d.LastDrawTarget);
            TransformedColoredVertex[] v = (TransformedColoredVertex[])d.LastVertices;
            // The blend quad matches the target's 1024 x 1024 size, not the panel's.
            Assert.Equal(new[] { 1024f, 1024f }, new[] { v[2].Position.X, v[2].Position.Y });
            // endRTS puts back the back buffer and the panel's viewport.
            Assert.Same(d.GetBackBuffer(0, 0), d.RenderTarget);
            Assert.Equal(W, d.Viewport.Width);

            // Time 25 falls only in the second part.
            frame(tb, 25);
            // beginRTSScreen shrinks the target's viewport to the screen size; drawing it then
            // uses UVs up to 320/1024 = 0.3125 and 240/1024 = 0.234375, the part that holds the
            // capture.
            Assert.Equal(new[] { W, H }, new[] { rts.ViewPortWidth, rts.ViewPortHeight });
            Assert.Same(d.GetBackBuffer(0, 0), d.LastDrawTarget);
            Assert.Equal(new[] { W / 1024f, H / 1024f }, new[] { quad(d)[2].TextureUV.X, quad(d)[2].TextureUV.Y });
        }

        [Fact]
        public void DrawBitmapZoomRotate_TurnsTheQuadAboutItsCentre()
        {
            TrackBar tb = timeline();
            bundle("data\\tex.png", png(8, 8));
            // rotation 45 turns the axis-aligned square into a diamond: corner 1 straight above the centre
            part(tb, 0, fx("Scene2D.drawBitmapZoomRotate", 1, "tex.png", 5, 0.5f, 6, 45));

            Device d = frame(tb, 5);

            TransformedColoredTexturedVertex[] v = quad(d);
            Assert.Equal(W / 2f, v[1].Position.X, 3);
            // Corner 1 sits a quarter of the height above the centre: 120 - 60 = 60 = H * 0.25.
            Assert.Equal(H * 0.25f, v[1].Position.Y, 3);
            // Horizontal offsets are divided by the aspect ratio, so corner 0 lies 0.5 / aspect *
            // 0.5 of the width left of centre.
            Assert.Equal((-0.5f / aspect * 0.5f + 0.5f) * W, v[0].Position.X, 3);
            Assert.Equal(H / 2f, v[0].Position.Y, 3);
        }

        [Fact]
        public void DrawBitmapZoomRepeat_DrawsRepeatCopies_EachScaledFurther()
        {
            TrackBar tb = timeline();
            bundle("data\\tex.png", png(8, 8));
            // Parameter 5 is the scale 0.5 and parameter 10 the copy count 3, giving scales 0.5,
            // 0.25 and 0.125.
            part(tb, 0, fx("Scene2D.drawBitmapZoomRepeat", 1, "tex.png", 5, 0.5f, 10, 3));

            Device d = frame(tb, 5);

            Assert.Equal(3, d.DrawCount);
            // the third copy has scale 0.125; its corners lie 0.125*2 from the centre along the diagonals
            float half = (float)Math.Cos(Math.PI / 4) * 0.125f * 2 / aspect * W / 2;
            Assert.Equal(2 * half, quad(d)[2].Position.X - quad(d)[0].Position.X, 3);
        }

        [Fact]
        public void DrawBitmapZoomRotateSwitcher_ShowsTheTextureOfTheCurrentSlot()
        {
            TrackBar tb = timeline();
            bundle("data\\a.png", png(8, 8), "data\\b.png", png(8, 8), "data\\c.png", png(8, 8), "data\\d.png", png(8, 8));
            // one switch per second: local time 0.5 gives slot (int)(0.5*1*4) % 4 = 2
            part(tb, 0, fx("Scene2D.drawBitmapZoomRotateSwitcher", 1, "a.png", 2, "b.png", 3, "c.png", 4, "d.png", 13, 1));

            Device d = frame(tb, 5);

            // Slot 2 counts from a.png at 0, so c.png is shown.
            Assert.Same(texture("c.png").Texture, d.GetTexture(0));
            Assert.Equal(1, d.DrawCount);
        }

        [Fact]
        public void DrawBitmapSpammer_DrawsNumberSprites_CyclingTheFourTextures()
        {
            TrackBar tb = timeline();
            bundle("data\\a.png", png(8, 8), "data\\b.png", png(8, 8), "data\\c.png", png(8, 8), "data\\d.png", png(8, 8),
                "data\\fade.fx", Encoding.ASCII.GetBytes("float time;\nfloat deltaTime;\ntexture texture0;\ntechnique tester { pass p0 { } }\n"));
            // Parameter 13 asks for 6 sprites over the four textures a, b, c and d.
            Function spammer = fx("Scene2D.drawBitmapSpammer", 1, "a.png", 2, "b.png", 3, "c.png", 4, "d.png", 13, 6);
            part(tb, 0, spammer);

            Device d = frame(tb, 5);

            Assert.Equal(6, d.DrawCount);
            // Sprites cycle a, b, c, d, a, b, so the sixth and last one leaves b.png bound.
            Assert.Same(texture("b.png").Texture, d.GetTexture(0));
            // rotation 0 leaves every sprite an axis-aligned square, the last one too
            TransformedColoredTexturedVertex[] v = quad(d);
            Assert.Equal(v[0].Position.Y, v[1].Position.Y, 3);
            Assert.Equal(v[0].Position.X, v[3].Position.X, 3);

            // the declarations of the vertices built anew for each sprite are released
            VertexDeclaration last = TransformedColoredTexturedVertex.VertexDeclaration;
            frame(tb, 5);
            Assert.True(last.Disposed);
            Assert.False(TransformedColoredTexturedVertex.VertexDeclaration.Disposed);

            // a texture that names no file, or none at all, leaves its sprites out: 2 and 3 of 6
            pars(spammer)[3].ValString = "missing.png";
            pars(spammer)[4].ValString = "";
            int drawn = d.DrawCount;
            frame(tb, 5);
            // Only sprites 1, 2, 5 and 6 are drawn; the last is still b.png.
            Assert.Equal(4, d.DrawCount - drawn);
            Assert.Same(texture("b.png").Texture, d.GetTexture(0));

            // a shader draws each sprite once per pass, with the sprite's texture
            pars(spammer)[5].ValString = "data\\fade.fx";
            // Unbound must be cleared by hand here, because fx clears it only for values passed to
            // it.
            pars(spammer)[5].Unbound = false;
            drawn = d.DrawCount;
            frame(tb, 5);
            Effect e = ((MyEffect)helper.GetMethod("getEffectByName").Invoke(null, new object[] { "data\\fade.fx" })).Effect;
            // The effect is loaded fresh on this frame, so its counts start at zero: four
            // remaining sprites, each with one Begin, one pass and one draw.
            Assert.Equal(new[] { 4, 4, 4 }, new[] { e.BeginCount, e.PassCount, d.DrawCount - drawn });
            // texture0 holds the last sprite's texture, b.png.
            Assert.Same(texture("b.png").Texture, e.GetValue("texture0"));
            Assert.Equal(0.5f, e.GetValue("time"));
            Assert.Equal("tester", e.Technique.Name);
        }
    }
}
