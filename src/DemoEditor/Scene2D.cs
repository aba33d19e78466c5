/*
 * Scene2D draws 2D layers onto a Direct3D 9 device: textured quads, rotated and scaled quads, a
 * repeated zoom stack, a four-texture slideshow, a burst of random sprites and a full-screen
 * colour fade. Each call to fx picks one effect by name and passes it the effect's parameter list,
 * the current time and the frame delta. Each texture effect reads its parameters, keeping local
 * defaults for unbound ones, and resolves textures through Helper.textureManager. It then builds
 * pre-transformed vertices from coordinates converted by Helper.getScreenXFromUni and
 * getScreenYFromUni, sets blend and texture-stage state, and draws either fixed-function or
 * through every pass of a named effect's "tester" technique. Device state carries over to whatever
 * draws next, so every texture effect resets source and destination blend before it returns, while
 * the other states it changed stay as they were left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DemoEditor._3DS;

using SlimDX;
using SlimDX.Direct3D9;


namespace DemoEditor
{
    /// <summary>
    /// Scene subclass whose fx entry point is called with an effect name and its parameters; all of
    /// its drawing goes through the device passed to the constructor.
    /// </summary>
    public class Scene2D : Scene
    {
        /// <summary>
        /// Target of every state change and draw call in this class; it is set once in the
        /// constructor.
        /// </summary>
        Device device;
        TrackBar owner;
        /// <summary>
        /// Sets the inherited scene name to "Scene2D" and keeps the device and track bar passed in.
        /// </summary>
        public Scene2D(Device deviceIn, TrackBar owner)
        {
            name = "Scene2D";
            device = deviceIn;
            this.owner = owner;
        }

        /// <summary>
        /// In my scene? Do stuff here:
        /// </summary>
        public override void fx(String fxName, List<Parameter> parameters, double time, float deltaTime)
        {
            // Names are matched exactly and case-sensitively. An unknown name draws nothing and
            // only writes a line through Helper.verboseLine, so a typo in an effect name fails
            // quietly apart from that log.
            switch (fxName)
            {
                case "drawBitmap":
                    drawBitmap(parameters, time, deltaTime);
                    break;
                case "drawBitmapZoomRotate":
                    drawBitmapZoomRotate(parameters, time, deltaTime);
                    break;
                case "drawBitmapZoomRepeat":
                    drawBitmapZoomRepeat(parameters, time, deltaTime);
                    break;
                case "drawBitmapZoomRotateSwitcher":
                    drawBitmapZoomRotateSwitcher(parameters, time, deltaTime);
                    break;
                case "drawBitmapSpammer":
                    drawBitmapSpammer(parameters, time, deltaTime);
                    break;
                case "blendColor":
                    blendColor(parameters, time, deltaTime);
                    break;
                default:
                    Helper.verboseLine("Function " + fxName + " doesn't exist in " + this.GetType().Name);
                    break;
            }
        }

        /// <summary>
        /// Draws one axis-aligned textured quad. Parameter layout: 1 texture name, 2 shader name, 3
        /// left X, 4 top Y, 5 width, 6 height, 7 alpha, 8 blend op; index 0 is not read here. The
        /// quad spans X from positionX to positionX + width and Y from positionY - height to
        /// positionY.
        /// </summary>
        private void drawBitmap(List<Parameter> parameters, double time, float deltaTime)
        {
            TransformedColoredTexturedVertex[] vertices = new TransformedColoredTexturedVertex[4];

            string texture, shader;
            // These defaults cover the whole uni area: X runs from -1 to -1 + 2 = 1, and Y from 1
            // - 2 = -1 to 1.
            float positionX = -1;
            float positionY = 1;
            float width = 2;
            float height = 2;
            float alpha = 1;
            int op = 0;

            texture = parameters[1].ValString;
            shader = parameters[2].ValString;
            // An unbound parameter keeps the default above; a bound one is evaluated with the
            // current time and deltaTime on every call.
            if (!parameters[3].Unbound) positionX = parameters[3].getFloatValue((float)time, deltaTime);
            if (!parameters[4].Unbound) positionY = parameters[4].getFloatValue((float)time, deltaTime);
            if (!parameters[5].Unbound) width = parameters[5].getFloatValue((float)time, deltaTime);
            if (!parameters[6].Unbound) height = parameters[6].getFloatValue((float)time, deltaTime);
            if (!parameters[7].Unbound) alpha = parameters[7].getFloatValue((float)time, deltaTime);
            // The op value arrives as a float and is truncated toward zero, so 1.7 selects op 1
            // and -0.5 selects op 0.
            if (!parameters[8].Unbound) op = (int)parameters[8].getFloatValue((float)time, deltaTime);

            MyTexture myTexture;

            myTexture = Helper.textureManager.getTextureByName(texture);
            // If the name does not resolve, the method returns before touching any device state,
            // so nothing of this effect is drawn for that frame.
            if (myTexture == null)
            {
                return;
            }

            // The viewport ratios limit the U and V range to the used part of the texture. For
            // example, ViewPortWidth 640 on a texture 1024 wide gives U up to 0.625; a viewport
            // size of 0 or less keeps the full range of 1.
            float viewPortWidth = 1.0f;
            float viewPortHeight = 1.0f;
            if (myTexture.ViewPortHeight > 0) viewPortHeight = (float)myTexture.ViewPortHeight / (float)myTexture.Height;
            if (myTexture.ViewPortWidth > 0) viewPortWidth = (float)myTexture.ViewPortWidth / (float)myTexture.Width;

            // Each vertex is pre-transformed (z 0, rhw 1) with a white colour whose alpha is alpha
            // * 255, so alpha must stay within 0 to 1: Color.FromArgb throws for a component
            // outside 0 to 255. Corner order is bottom-left, bottom-right, top-right, top-left in
            // uni terms, matching the triangle fan below.
            vertices[0] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX), Helper.getScreenYFromUni(positionY - height), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, 0);
            vertices[1] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX + width), Helper.getScreenYFromUni(positionY - height), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), viewPortWidth, 0);
            vertices[2] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX + width), Helper.getScreenYFromUni(positionY), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), viewPortWidth, viewPortHeight);
            vertices[3] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX), Helper.getScreenYFromUni(positionY), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, viewPortHeight);

            device.SetTexture(0, myTexture.Texture);

            // Standard alpha blending is the starting point; op 1 and op 2 below replace it.
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);

            // Disabling stage 1 keeps any texture left there by an earlier draw from affecting
            // this quad.
            device.SetTextureStageState(1, TextureStage.AlphaOperation, TextureOperation.Disable);
            device.SetTextureStageState(1, TextureStage.ColorOperation, TextureOperation.Disable);

            device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);

            // Blend mode. Op 0 and any value other than 1 or 2 modulate the texture by the vertex
            // colour and alpha-blend it normally. Op 1 blends additively (SourceAlpha, One). Op 2
            // uses Zero and InverseSourceColor, so the destination is multiplied by one minus the
            // source colour and only darkens.
            switch (op)
            {
                default:
                case 0:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    break;
                case 1:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Add);
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Diffuse);
                    device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Diffuse);
                    device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.One);
                    break;
                case 2:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    device.SetRenderState(RenderState.SourceBlend, Blend.Zero);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceColor);
                    break;
            }

            // These lines run after the switch for every op, so they override the arguments set in
            // op 1. Op 1 therefore ends up with colour = texture colour alone (SelectArg1 with
            // Arg1 = Texture) and alpha = texture alpha × vertex alpha, added onto the target.
            device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.ColorArg2, (int)TextureArgument.Diffuse);

            device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.AlphaArg2, (int)TextureArgument.Diffuse);

            // Pre-transformed vertices carry their final colour, so lighting is turned off to keep
            // the vertex colour as given.
            device.SetRenderState(RenderState.Lighting, false);

            device.SetRenderState(RenderState.AlphaBlendEnable, Helper.AlphaEnable); 
            // All four channels are written, so the destination alpha is updated as well as RGB.
            device.SetRenderState<ColorWriteEnable>(RenderState.ColorWriteEnable, ColorWriteEnable.Alpha | ColorWriteEnable.Red | ColorWriteEnable.Green | ColorWriteEnable.Blue);
            device.SetRenderState(RenderState.AlphaBlendEnable, true);
            device.SetTextureStageState(0, TextureStage.TexCoordIndex, 0);
            // With culling off, the quad is drawn whatever winding the screen conversion produces,
            // for example if the Y conversion flips it.
            device.SetRenderState(RenderState.CullMode, Cull.None);

            // The declaration must match the vertex type built above, or the device reads the
            // vertex array with the wrong layout.
            device.VertexDeclaration = TransformedColoredTexturedVertex.VertexDeclaration;

            // An empty shader name or a name that Helper.getEffectByName cannot find leaves effect
            // null, and the quad is drawn fixed-function.
            Effect effect = null;
            if (shader != "")
            {
                MyEffect myEffect = Helper.getEffectByName(shader);
                if (myEffect != null) effect = myEffect.Effect;
            }

            // The effect gets time, deltaTime and the texture as texture0 and runs its "tester"
            // technique. Begin returns the pass count and the quad is drawn once per pass, so a
            // two-pass technique draws it twice.
            if (effect != null)
            {
                effect.SetValue("time", (float)time);
                effect.SetValue("deltaTime", deltaTime);
                effect.SetTexture("texture0",myTexture.Texture);
                effect.Technique = "tester";
                int j = effect.Begin(FX.None);
                for (int i = 0; i < j; i++)
                {
                    effect.BeginPass(i);
                    // A four-vertex triangle fan with two primitives gives triangles 0-1-2 and
                    // 0-2-3, which together fill the quad.
                    device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
                    effect.EndPass();
                }
                effect.End();
            }
            else device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);

            // Restores standard alpha blending so that op 1 or op 2 does not carry over into the
            // next draw.
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
        }

        /// <summary>
        /// Draws repeat copies of one quad around a shared centre, each rotated further and scaled
        /// more than the last. Parameter layout: 1 texture, 2 shader, 3 centre X, 4 centre Y, 5
        /// scale per step, 6 rotation per step in degrees, 7 aspect ratio, 8 alpha, 9 op, 10 repeat
        /// count.
        /// </summary>
        private void drawBitmapZoomRepeat(List<Parameter> parameters, double time, float deltaTime)
        {
            TransformedColoredTexturedVertex[] vertices = new TransformedColoredTexturedVertex[4];

            string texture, shader;
            float positionX = 0;
            float positionY = 0;
            float scale = 1;
            float rotation = 0;
            float aspectRatio = 1;
            float alpha = 1;
            int op = 0;
            // A repeat of 0 or less skips the loop, so nothing is drawn, but the device state
            // below is still changed.
            int repeat = 20;

            texture = parameters[1].ValString;
            shader = parameters[2].ValString;
            if (!parameters[3].Unbound) positionX=parameters[3].getFloatValue((float)time,deltaTime);
            if (!parameters[4].Unbound) positionY=parameters[4].getFloatValue((float)time,deltaTime);
            if (!parameters[5].Unbound) scale=parameters[5].getFloatValue((float)time,deltaTime);
            if (!parameters[6].Unbound) rotation=parameters[6].getFloatValue((float)time,deltaTime);
            if (!parameters[7].Unbound) aspectRatio=parameters[7].getFloatValue((float)time,deltaTime);
            if (!parameters[8].Unbound) alpha=parameters[8].getFloatValue((float)time, deltaTime);
            if (!parameters[9].Unbound) op=(int)parameters[9].getFloatValue((float)time, deltaTime);
            if (!parameters[10].Unbound) repeat = (int)parameters[10].getFloatValue((float)time, deltaTime);

            MyTexture myTexture;

            myTexture = Helper.textureManager.getTextureByName(texture);
            if (myTexture == null)
            {
                return;
            }

            // One texture is bound for all copies; only the vertices change inside the loop.
            device.SetTexture(0, myTexture.Texture);

            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);

            device.SetTextureStageState(1, TextureStage.AlphaOperation, TextureOperation.Disable);
            device.SetTextureStageState(1, TextureStage.ColorOperation, TextureOperation.Disable);

            device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);

            // The op handling and the stage settings after it match drawBitmap: additive for op 1,
            // darkening for op 2, modulated alpha blending otherwise.
            switch (op)
            {
                default:
                case 0:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    break;
                case 1:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Add);
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Diffuse);
                    device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Diffuse);
                    device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.One);
                    break;
                case 2:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    device.SetRenderState(RenderState.SourceBlend, Blend.Zero);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceColor);
                    break;
            }

            device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.ColorArg2, (int)TextureArgument.Diffuse);

            device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.AlphaArg2, (int)TextureArgument.Diffuse);

            device.SetRenderState(RenderState.Lighting, false);

            device.SetRenderState(RenderState.AlphaBlendEnable, Helper.AlphaEnable); 
            device.SetRenderState<ColorWriteEnable>(RenderState.ColorWriteEnable, ColorWriteEnable.Alpha | ColorWriteEnable.Red | ColorWriteEnable.Green | ColorWriteEnable.Blue);
            device.SetRenderState(RenderState.AlphaBlendEnable, true);
            device.SetTextureStageState(0, TextureStage.TexCoordIndex, 0);
            device.SetRenderState(RenderState.CullMode, Cull.None);

            device.VertexDeclaration = TransformedColoredTexturedVertex.VertexDeclaration;

            Effect effect = null;
            if (shader != "")
            {
                MyEffect myEffect = Helper.getEffectByName(shader);
                if (myEffect != null) effect = myEffect.Effect;
            }

            // The effect is set up once here; Begin and End then wrap each copy inside the loop.
            if (effect != null)
            {
                effect.SetValue("time", (float)time);
                effect.SetValue("deltaTime", deltaTime);
                effect.SetTexture("texture0", myTexture.Texture);
                effect.Technique = "tester";
            }


            // The aspect parameter is combined with Helper.AspectRatio and divides only the
            // vertical extent, while the horizontal extent is divided by Helper.AspectRatio alone.
            // With the default aspect of 1, both axes are divided by the same value.
            aspectRatio *= Helper.AspectRatio;
            float currentRotation = 0;
            float currentScale = 1.0f;
            // Rotation and scale accumulate before the first draw. With scale 0.9 and rotation 10,
            // copy 0 is at 10° and size 0.9, copy 1 at 20° and 0.81, copy 2 at 30° and 0.729; a
            // scale above 1 grows the copies geometrically instead.
            for (int i = 0; i < repeat; i++)
            {
                currentRotation += rotation;
                currentScale *= scale;
                // Degrees are turned into radians after subtracting 45, which places the ±cos and
                // ±sin corner terms below on the corners of an axis-aligned square when the total
                // rotation is 0.
                float radRotation = (currentRotation - 45) / 180 * (float)Math.PI;

                // The factor 2 puts each corner 2 × currentScale from the centre before the aspect
                // division. Texture coordinates run only from 0 to 0.25, so each copy samples the
                // top-left quarter of the texture.
                vertices[0] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX - (float)Math.Cos(radRotation) * currentScale * 2 / Helper.AspectRatio), Helper.getScreenYFromUni(positionY + (float)Math.Sin(radRotation) * currentScale * 2 / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, 0);
                vertices[1] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX - (float)Math.Sin(radRotation) * currentScale * 2 / Helper.AspectRatio), Helper.getScreenYFromUni(positionY - (float)Math.Cos(radRotation) * currentScale * 2 / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), .25f, 0);
                vertices[2] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX + (float)Math.Cos(radRotation) * currentScale * 2 / Helper.AspectRatio), Helper.getScreenYFromUni(positionY - (float)Math.Sin(radRotation) * currentScale * 2 / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), .25f, .25f);
                vertices[3] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX + (float)Math.Sin(radRotation) * currentScale * 2 / Helper.AspectRatio), Helper.getScreenYFromUni(positionY + (float)Math.Cos(radRotation) * currentScale * 2 / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, .25f);

                if (effect != null)
                {
                    int j = effect.Begin(FX.None);
                    for (int k = 0; k < j; k++)
                    {
                        effect.BeginPass(k);
                        device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
                        effect.EndPass();
                    }
                    effect.End();
                }
                else device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
            }
            // Restores standard alpha blending after the last copy, as the other texture effects
            // do.
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
        }

        /// <summary>
        /// Draws one quad rotated about its centre. Parameter layout: 1 texture, 2 shader, 3 centre
        /// X, 4 centre Y, 5 scale, 6 rotation in degrees, 7 aspect ratio, 8 alpha, 9 op. Each
        /// corner lies scale uni units from the centre before the aspect division.
        /// </summary>
        private void drawBitmapZoomRotate(List<Parameter> parameters, double time, float deltaTime)
        {
            TransformedColoredTexturedVertex[] vertices = new TransformedColoredTexturedVertex[4];

            string texture, shader;
            float positionX = 0;
            float positionY = 0;
            float scale = 1;
            float rotation = 0;
            float aspectRatio = 1;
            float alpha = 1;
            int op = 0;

            texture = parameters[1].ValString;
            shader = parameters[2].ValString;
            if (!parameters[3].Unbound) positionX = parameters[3].getFloatValue((float)time, deltaTime);
            if (!parameters[4].Unbound) positionY = parameters[4].getFloatValue((float)time, deltaTime);
            if (!parameters[5].Unbound) scale = parameters[5].getFloatValue((float)time, deltaTime);
            if (!parameters[6].Unbound) rotation = parameters[6].getFloatValue((float)time, deltaTime);
            if (!parameters[7].Unbound) aspectRatio = parameters[7].getFloatValue((float)time, deltaTime);
            if (!parameters[8].Unbound) alpha = parameters[8].getFloatValue((float)time, deltaTime);
            if (!parameters[9].Unbound) op = (int)parameters[9].getFloatValue((float)time, deltaTime);

            MyTexture myTexture;

            myTexture = Helper.textureManager.getTextureByName(texture);
            if (myTexture == null)
            {
                return;
            }

            // Example: rotation 0 becomes -45°, with cos ≈ 0.707 and sin ≈ -0.707. That gives
            // corners (-0.707, -0.707), (0.707, -0.707), (0.707, 0.707) and (-0.707, 0.707), an
            // upright square. Rotation 45 becomes 0 and gives the diamond (-1, 0), (0, -1), (1,
            // 0), (0, 1).
            rotation = (rotation - 45) / 180 * (float)Math.PI;

            // X offsets are divided by Helper.AspectRatio and Y offsets by the aspect parameter
            // alone, which is not combined with Helper.AspectRatio as in drawBitmapZoomRepeat. The
            // full texture is mapped from 0 to 1.
            vertices[0] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX - (float)Math.Cos(rotation) * scale / Helper.AspectRatio), Helper.getScreenYFromUni(positionY + (float)Math.Sin(rotation) * scale / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, 0);
            vertices[1] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX - (float)Math.Sin(rotation) * scale / Helper.AspectRatio), Helper.getScreenYFromUni(positionY - (float)Math.Cos(rotation) * scale / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 1, 0);
            vertices[2] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX + (float)Math.Cos(rotation) * scale / Helper.AspectRatio), Helper.getScreenYFromUni(positionY - (float)Math.Sin(rotation) * scale / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 1, 1);
            vertices[3] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX + (float)Math.Sin(rotation) * scale / Helper.AspectRatio), Helper.getScreenYFromUni(positionY + (float)Math.Cos(rotation) * scale / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, 1);

            device.SetTexture(0, myTexture.Texture);

            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);

            device.SetTextureStageState(1, TextureStage.AlphaOperation, TextureOperation.Disable);
            device.SetTextureStageState(1, TextureStage.ColorOperation, TextureOperation.Disable);

            device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);

            // Same op mapping as drawBitmap, and the stage settings after the switch override it
            // in the same way.
            switch (op)
            {
                default:
                case 0:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    break;
                case 1:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Add);
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Diffuse);
                    device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Diffuse);
                    device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.One);
                    break;
                case 2:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    device.SetRenderState(RenderState.SourceBlend, Blend.Zero);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceColor);
                    break;
            }

            device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.ColorArg2, (int)TextureArgument.Diffuse);

            device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.AlphaArg2, (int)TextureArgument.Diffuse);

            device.SetRenderState(RenderState.Lighting, false);

            // Unlike drawBitmap, this method does not set AlphaBlendEnable or ColorWriteEnable, so
            // those keep whatever values the previous draw left.
            device.SetTextureStageState(0, TextureStage.TexCoordIndex, 0);
            device.SetRenderState(RenderState.CullMode, Cull.None);

            device.VertexDeclaration = TransformedColoredTexturedVertex.VertexDeclaration;

            Effect effect = null;
            if (shader != "")
            {
                MyEffect myEffect = Helper.getEffectByName(shader);
                if (myEffect != null)
                    effect = myEffect.Effect;
            }

            // With a shader, the quad is drawn once per pass of the "tester" technique, with the
            // texture also bound as texture0.
            if (effect != null)
            {
                int j;
                effect.SetValue("time", (float)time);
                effect.SetValue("deltaTime", deltaTime);
                effect.SetTexture("texture0", myTexture.Texture);
                effect.Technique = "tester";
                j = effect.Begin(FX.None);
                for (int i = 0; i < j; i++)
                {
                    effect.BeginPass(i);
                    device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
                    effect.EndPass();
                }
                effect.End();
            }
            else
                device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
            
            // Restores standard alpha blending so a non-default op does not leak into later draws.
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
        }

        /// <summary>
        /// Draws one rotated quad like drawBitmapZoomRotate, but picks one of four textures from
        /// the time. Parameter layout: 1 to 4 texture names, 5 shader, 6 centre X, 7 centre Y, 8
        /// scale, 9 rotation, 10 aspect ratio, 11 alpha, 12 op, 13 switch rate.
        /// </summary>
        private void drawBitmapZoomRotateSwitcher(List<Parameter> parameters, double time, float deltaTime)
        {
            TransformedColoredTexturedVertex[] vertices = new TransformedColoredTexturedVertex[4];

            string texture0, texture1, texture2, texture3, shader;
            float positionX = 0;
            float positionY = 0;
            float scale = 1;
            float rotation = 0;
            float aspectRatio = 1;
            float alpha = 1;
            int op = 0;
            float switchesPerSecond = 4;

            texture0 = parameters[1].ValString;
            texture1 = parameters[2].ValString;
            texture2 = parameters[3].ValString;
            texture3 = parameters[4].ValString;
            shader = parameters[5].ValString;
            if (!parameters[6].Unbound) positionX=parameters[6].getFloatValue((float)time,deltaTime);
            if (!parameters[7].Unbound) positionY=parameters[7].getFloatValue((float)time,deltaTime);
            if (!parameters[8].Unbound) scale=parameters[8].getFloatValue((float)time,deltaTime);
            if (!parameters[9].Unbound) rotation=parameters[9].getFloatValue((float)time,deltaTime);
            if (!parameters[10].Unbound) aspectRatio=parameters[10].getFloatValue((float)time,deltaTime);
            if (!parameters[11].Unbound) alpha=parameters[11].getFloatValue((float)time, deltaTime);
            if (!parameters[12].Unbound) op=(int)parameters[12].getFloatValue((float)time, deltaTime);
            if (!parameters[13].Unbound) switchesPerSecond = parameters[13].getFloatValue((float)time, deltaTime);

            // The index steps switchesPerSecond × 4 times per unit of time and wraps at 4. With a
            // rate of 4, time 0.1 gives 1.6, so index 1, and time 0.3 gives 4.8, so 4 % 4 = 0. A
            // negative product gives a negative remainder, which matches no case below.
            int textureNumber = (int)(((float)time * switchesPerSecond) * 4.0f) % 4;

            MyTexture myTexture=null;
            switch (textureNumber)
            {
                case 0:
                    myTexture = Helper.textureManager.getTextureByName(texture0);
                    break;
                case 1:
                    myTexture = Helper.textureManager.getTextureByName(texture1);
                    break;
                case 2:
                    myTexture = Helper.textureManager.getTextureByName(texture2);
                    break;
                case 3:
                    myTexture = Helper.textureManager.getTextureByName(texture3);
                    break;
            }
            // The chosen name may not resolve, or a negative index may match no case; either way
            // nothing is drawn on this call, while other times may still draw.
            if (myTexture == null)
            {
                return;
            }

            // Same degree-to-radian conversion with a -45° offset as drawBitmapZoomRotate, so
            // rotation 0 gives an upright square.
            rotation = (rotation - 45) / 180 * (float)Math.PI;

            vertices[0] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX - (float)Math.Cos(rotation) * scale / Helper.AspectRatio), Helper.getScreenYFromUni(positionY + (float)Math.Sin(rotation) * scale / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, 0);
            vertices[1] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX - (float)Math.Sin(rotation) * scale / Helper.AspectRatio), Helper.getScreenYFromUni(positionY - (float)Math.Cos(rotation) * scale / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 1, 0);
            vertices[2] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX + (float)Math.Cos(rotation) * scale / Helper.AspectRatio), Helper.getScreenYFromUni(positionY - (float)Math.Sin(rotation) * scale / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 1, 1);
            vertices[3] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(positionX + (float)Math.Sin(rotation) * scale / Helper.AspectRatio), Helper.getScreenYFromUni(positionY + (float)Math.Cos(rotation) * scale / aspectRatio), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, 1);

            device.SetTexture(0, myTexture.Texture);

            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);

            device.SetTextureStageState(1, TextureStage.AlphaOperation, TextureOperation.Disable);
            device.SetTextureStageState(1, TextureStage.ColorOperation, TextureOperation.Disable);

            device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);

            // Same op mapping as drawBitmap; the stage settings after the switch override op 1's
            // arguments.
            switch (op)
            {
                default:
                case 0:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    break;
                case 1:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Add);
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Diffuse);
                    device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Diffuse);
                    device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.One);
                    break;
                case 2:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    device.SetRenderState(RenderState.SourceBlend, Blend.Zero);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceColor);
                    break;
            }

            device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.ColorArg2, (int)TextureArgument.Diffuse);

            device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.AlphaArg2, (int)TextureArgument.Diffuse);

            device.SetRenderState(RenderState.Lighting, false);

            device.SetTextureStageState(0, TextureStage.TexCoordIndex, 0);
            device.SetRenderState(RenderState.CullMode, Cull.None);

            device.VertexDeclaration = TransformedColoredTexturedVertex.VertexDeclaration;

            Effect effect = null;
            if (shader != "")
            {
                MyEffect myEffect = Helper.getEffectByName(shader);
                if (myEffect != null)
                    effect = myEffect.Effect;
            }

            // The texture chosen for this frame is also bound as the shader's texture0.
            if (effect != null)
            {
                effect.SetValue("time", (float)time);
                effect.SetValue("deltaTime", deltaTime);
                effect.SetTexture("texture0", myTexture.Texture);
                effect.Technique = "tester";
                int j = effect.Begin(FX.None);
                for (int i = 0; i < j; i++)
                {
                    effect.BeginPass(i);
                    device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
                    effect.EndPass();
                }
                effect.End();
            }
            else
                device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);

            // Restores standard alpha blending for whatever draws next.
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
        }

        /// <summary>
        /// Draws up to number sprites that move out from a centre point and grow, cycling through
        /// four textures. Parameter layout: 1 to 4 texture names, 5 shader, 6 centre X, 7 centre Y,
        /// 8 playSpeed, 9 rotation in degrees, 10 scale, 11 alpha, 12 op, 13 sprite count (default
        /// 100).
        /// </summary>
        private void drawBitmapSpammer(List<Parameter> parameters, double time, float deltaTime)
        {
            TransformedColoredTexturedVertex[] vertices = new TransformedColoredTexturedVertex[4];

            string texture0, texture1, texture2, texture3, shader;
            float positionX = 0;
            float positionY = 0;
            float playSpeed = 0;
            float scale = 1;
            float rotation = 0;
            float alpha = 1;
            int op = 0;
            int number=100;

            texture0 = parameters[1].ValString;
            texture1 = parameters[2].ValString;
            texture2 = parameters[3].ValString;
            texture3 = parameters[4].ValString;
            shader = parameters[5].ValString;
            if (!parameters[6].Unbound) positionX=parameters[6].getFloatValue((float)time,deltaTime);
            if (!parameters[7].Unbound) positionY=parameters[7].getFloatValue((float)time,deltaTime);
            if (!parameters[8].Unbound) playSpeed = parameters[8].getFloatValue((float)time,deltaTime);
            if (!parameters[9].Unbound) rotation = parameters[9].getFloatValue((float)time,deltaTime);
            if (!parameters[10].Unbound) scale=parameters[10].getFloatValue((float)time,deltaTime);
            if (!parameters[11].Unbound) alpha=parameters[11].getFloatValue((float)time, deltaTime);
            if (!parameters[12].Unbound) op=(int)parameters[12].getFloatValue((float)time, deltaTime);
            if (!parameters[13].Unbound) number = (int)parameters[13].getFloatValue((float)time, deltaTime);

            // This effect does not check whether its textures resolve before the loop below; the
            // loop skips each sprite whose texture does not.
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            // The blend and stage state is set once for all sprites, with the same op mapping as
            // drawBitmap; only the bound texture changes per sprite.
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);

            device.SetTextureStageState(1, TextureStage.AlphaOperation, TextureOperation.Disable);
            device.SetTextureStageState(1, TextureStage.ColorOperation, TextureOperation.Disable);

            device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);

            switch (op)
            {
                default:
                case 0:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    break;
                case 1:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Add);
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Diffuse);
                    device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.SelectArg1);
                    device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Diffuse);
                    device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.One);
                    break;
                case 2:
                    device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);
                    device.SetRenderState(RenderState.SourceBlend, Blend.Zero);
                    device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceColor);
                    break;
            }

            device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.ColorArg2, (int)TextureArgument.Diffuse);

            device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.AlphaArg2, (int)TextureArgument.Diffuse);

            device.SetRenderState(RenderState.Lighting, false);

            device.SetTextureStageState(0, TextureStage.TexCoordIndex, 0);
            device.SetRenderState(RenderState.CullMode, Cull.None);

            device.VertexDeclaration = TransformedColoredTexturedVertex.VertexDeclaration;

            // The effect is configured once outside the loop, but Begin and End wrap every sprite.
            Effect effect = null;
            // time, deltaTime and the technique are set only once; texture0 is set again for each
            // sprite inside the loop.
            if (shader != "")
            {
                MyEffect myEffect = Helper.getEffectByName(shader);
                if (myEffect != null)
                {
                    effect = myEffect.Effect;
                    effect.SetValue("time", (float)time);
                    effect.SetValue("deltaTime", deltaTime);
                    effect.Technique = "tester";
                }
            }

            // Reseeds Helper's random source with 0 on every call. If that source gives the same
            // sequence for the same seed, each sprite gets the same random offset and direction
            // every frame and moves only through time.
            Helper.setRandomSeed(0);
            // The four lookups happen once per call; any of them can be null and is handled per
            // sprite in the loop.
            MyTexture myTexture0 = Helper.textureManager.getTextureByName(texture0);
            MyTexture myTexture1 = Helper.textureManager.getTextureByName(texture1);
            MyTexture myTexture2 = Helper.textureManager.getTextureByName(texture2);
            MyTexture myTexture3 = Helper.textureManager.getTextureByName(texture3);
            // One rotation, converted to radians with the -45° offset, is shared by every sprite.
            rotation = (rotation - 45) / 180 * (float)Math.PI;
            for (int i = 0; i < number; i++)
            {
                // Textures rotate by sprite index: 0, 1, 2, 3, then 0 again. A sprite whose name
                // does not resolve is skipped, as the other effects skip their draw.
                switch (i % 4)
                {
                    case 0:
                        if (myTexture0 == null) continue;
                        device.SetTexture(0, myTexture0.Texture);
                        break;
                    case 1:
                        if (myTexture1 == null) continue;
                        device.SetTexture(0, myTexture1.Texture);
                        break;
                    case 2:
                        if (myTexture2 == null) continue;
                        device.SetTexture(0, myTexture2.Texture);
                        break;
                    case 3:
                        if (myTexture3 == null) continue;
                        device.SetTexture(0, myTexture3.Texture);
                        break;
                }
                // Random values are drawn only for sprites that pass the texture check, so a
                // missing texture changes which random pair later sprites get. Example: time 1.23
                // plus a random 0.5 gives 1.73 × 10 = 17.3, and % 1 gives 0.3. The sprite then has
                // size 0.6 and sits 0.45 from the centre. The phase repeats 10 times per unit of
                // time, and a negative sum gives a negative phase because C# % keeps the
                // dividend's sign.
                float localTime = ((float)(time + Helper.getRandomFloat()) * 10) % 1;
                float localScale = localTime*2;
                // The random value times 360 goes straight into Sin and Cos below and sets each
                // sprite's direction of travel.
                float randomAngle = Helper.getRandomFloat()*360;
                float localPositionX = (positionX+(float)Math.Sin(randomAngle)*localTime*1.5f);
                float localPositionY = (positionY+(float)Math.Cos(randomAngle)*localTime*1.5f);

                // Corner offsets grow with localScale; X is divided by Helper.AspectRatio and Y by
                // the scale parameter, so a larger scale makes sprites flatter vertically. Colour
                // and texture coordinates match drawBitmapZoomRotate.
                vertices[0] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(localPositionX - (float)Math.Cos(rotation) * localScale / Helper.AspectRatio), Helper.getScreenYFromUni(localPositionY + (float)Math.Sin(rotation) * localScale / scale), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, 0);
                vertices[1] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(localPositionX - (float)Math.Sin(rotation) * localScale / Helper.AspectRatio), Helper.getScreenYFromUni(localPositionY - (float)Math.Cos(rotation) * localScale / scale), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 1, 0);
                vertices[2] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(localPositionX + (float)Math.Cos(rotation) * localScale / Helper.AspectRatio), Helper.getScreenYFromUni(localPositionY - (float)Math.Sin(rotation) * localScale / scale), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 1, 1);
                vertices[3] = new TransformedColoredTexturedVertex(device, Helper.getScreenXFromUni(localPositionX + (float)Math.Sin(rotation) * localScale / Helper.AspectRatio), Helper.getScreenYFromUni(localPositionY + (float)Math.Cos(rotation) * localScale / scale), 0.0f, 1, Color.FromArgb((int)(alpha * 255), 255, 255, 255).ToArgb(), 0, 1);

                // With a shader, the sprite is drawn once per pass and its own texture, the one set
                // on stage 0 above, is the shader's texture0.
                if (effect != null)
                {
                    effect.SetTexture("texture0", device.GetTexture(0));
                    int j = effect.Begin(FX.None);
                    for (int pass = 0; pass < j; pass++)
                    {
                        effect.BeginPass(pass);
                        device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
                        effect.EndPass();
                    }
                    effect.End();
                }
                else device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
            }
            // Restores standard alpha blending after all sprites are drawn.
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
        }

        /// <summary>
        /// Covers the whole uni area with one colour at a given opacity, as a fade overlay.
        /// Parameter layout: 1 colour (default black), 2 alpha (default 1). No texture or shader is
        /// used.
        /// </summary>
        private void blendColor(List<Parameter> parameters, double time, float deltaTime)
        {
            TransformedColoredVertex[] vertices = new TransformedColoredVertex[4];

            float alpha=1.0f;
            Color color=Color.Black;
            if (!parameters[1].Unbound)
                color = parameters[1].Color;
            if (!parameters[2].Unbound)
                alpha = parameters[2].getFloatValue((float)time, deltaTime);
            // Alpha 0 or below returns without changing any state; alpha above 1 is clamped. This
            // keeps alpha × 255 within Color.FromArgb's 0 to 255 range, so 1.4 draws fully opaque.
            if (alpha <= 0) return;
            if (alpha > 1) alpha = 1;

            // Only the RGB of the parameter colour is used; its alpha is replaced. For example,
            // alpha 0.5 gives (int)127.5 = 127.
            int colorValue = Color.FromArgb((int)(alpha * 255), color.R, color.G, color.B).ToArgb();

            // Corners at -1 and 1 on both axes cover the whole uni area; with no texture
            // coordinates, the untextured vertex type is used.
            vertices[0] = new TransformedColoredVertex(device, Helper.getScreenXFromUni(-1.0f), Helper.getScreenYFromUni(-1.0f), 0.0f, 1, colorValue);
            vertices[1] = new TransformedColoredVertex(device, Helper.getScreenXFromUni(1), Helper.getScreenYFromUni(-1.0f), 0.0f, 1, colorValue);
            vertices[2] = new TransformedColoredVertex(device, Helper.getScreenXFromUni(1), Helper.getScreenYFromUni(1), 0.0f, 1, colorValue);
            vertices[3] = new TransformedColoredVertex(device, Helper.getScreenXFromUni(-1.0f), Helper.getScreenYFromUni(1.0f), 0.0f, 1, colorValue);

            // Standard alpha blending, result = source × alpha + destination × (1 - alpha); at
            // alpha 0.5 black halves the brightness under it.
            device.SetRenderState(RenderState.AlphaBlendEnable, true);
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            device.SetRenderState(RenderState.BlendOperation, BlendOperation.Add);

            device.SetRenderState(RenderState.Lighting, false);
            // Stage 0 takes colour and alpha only from the vertex, so a texture left bound on
            // stage 0 by an earlier draw has no effect.
            device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.SelectArg1);
            device.SetTextureStageState(0, TextureStage.ColorArg1, (int)TextureArgument.Diffuse);

            device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.SelectArg1);
            device.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Diffuse);

            device.SetTextureStageState(1, TextureStage.AlphaOperation, TextureOperation.Disable);
            device.SetTextureStageState(1, TextureStage.ColorOperation, TextureOperation.Disable);

            device.SetRenderState(RenderState.CullMode, Cull.None);
            // Depth testing is off so the overlay is not rejected by depth already in the buffer.
            device.SetRenderState(RenderState.ZEnable, false);
            device.VertexDeclaration = TransformedColoredVertex.VertexDeclaration;
            device.DrawUserPrimitives(PrimitiveType.TriangleFan, 2, vertices);
            // Afterwards, alpha blending is set back to Helper.AlphaEnable, and depth testing and
            // lighting are switched on, whatever their values were before this call.
            device.SetRenderState(RenderState.AlphaBlendEnable, Helper.AlphaEnable);
            device.SetRenderState(RenderState.ZEnable, true);
            device.SetRenderState(RenderState.Lighting, true);
        }
    }
}
