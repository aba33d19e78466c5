/*
 * Exposes device-level rendering steps to the scene system through fx, which dispatches by name.
 * The steps are buffer clears, BeginScene and EndScene, render-to-texture passes, setting one
 * float on named effects, and the global alpha flag. Each handler reads its inputs from parameters
 * starting at index 1, and unknown names are only logged. rtsTexture carries state between calls,
 * so beginRTS or beginRTSScreen must come before the matching endRTS.
 */
using System;
using System.Collections.Generic;
using DemoEditor._3DS;
using SlimDX.Direct3D9;
using SlimDX;

namespace DemoEditor
{
    public class SceneHelper: Scene
    {
        Device device;
        TrackBar owner;
        /// <summary>
        /// Target of the open render-to-texture pass; null when none is open or the last begin
        /// found no render target.
        /// </summary>
        MyTexture rtsTexture;
        
        public SceneHelper(Device deviceIn, TrackBar owner)
        {
            name = "SceneHelper";
            device = deviceIn; this.owner = owner;
        }

        /// <summary>
        /// Only setHLSLValue uses time and deltaTime.
        /// </summary>
        public override void fx(string fxName, List<Parameter> parameters, double time, float deltaTime)
        {
            switch (fxName)
            {
                case "clearBuffers":
                    clearBuffers(parameters, time, deltaTime);
                    break;
                case "beginScene":
                    beginScene(parameters, time, deltaTime);
                    break;
                case "endScene":
                    endScene(parameters, time, deltaTime);
                    break;
                case "beginRTS":
                    beginRTS(parameters, time, deltaTime);
                    break;
                case "beginRTSScreen":
                    beginRTSScreen(parameters, time, deltaTime);
                    break;
                case "endRTS":
                    endRTS(parameters, time, deltaTime);
                    break;
                case "setHLSLValue":
                    setHLSLValue(parameters, time, deltaTime);
                    break;
                case "setAlphaFlag":
                    setAlphaFlag(parameters, time, deltaTime);
                    break;
                default:
                    Helper.verboseLine("Function " + fxName + " doesn't exist in " + GetType().Name);
                    break;

            }
        }

        private void clearBuffers(List<Parameter> parameters, double time, float deltaTime)
        {
            // parameters[1] holds the ClearFlags bits as a float, parameters[2] the colour and
            // parameters[3] the stencil value; depth always clears to 1.0.
            int clearFlags = (int)parameters[1].ValFloat;
            // Setting the stencil state succeeds even where the depth buffer has no stencil part,
            // as the editor's D16, so its format decides: D24S8, D24SingleS8 and D15S1 carry one.
            // Without it, or if setting the state fails, the stencil test stays off and the stencil
            // bit is removed so that Clear is not asked for a buffer that does not exist.
            Format depthFormat;
            using (Surface depthStencil = device.DepthStencilSurface) depthFormat = depthStencil.Description.Format;
            bool stencil = depthFormat == Format.D24S8 || depthFormat == Format.D24SingleS8 || depthFormat == Format.D15S1;
            // The stencil render state set here stays on the device for later draws, not just for
            // this clear.
            if (device.SetRenderState(RenderState.StencilEnable, stencil).IsFailure || !stencil)
            {
                if ((clearFlags & (int)ClearFlags.Stencil) == (int)ClearFlags.Stencil)
                {
                    Helper.verboseLine("Stencil is not enabled but requested");
                }
                // Masking with 3 keeps Target (1) and ZBuffer (2) and drops Stencil (4), e.g. 7
                // becomes 3.
                clearFlags &= 3;
            }
            try
            {
                device.Clear((ClearFlags)clearFlags, (Color4)parameters[2].Color, 1.0f, (int)parameters[3].ValFloat);
            }
            catch (Exception e)
            {
                // Clear errors are logged and the frame goes on.
                Helper.verboseLine("dx error: " + e.ToString());
            }
        }

        private void beginScene(List<Parameter> parameters, double time, float deltaTime)
        {
            device.BeginScene();
        }

        private void endScene(List<Parameter> parameters, double time, float deltaTime)
        {
            device.EndScene();
        }

        private void beginRTS(List<Parameter> parameters, double time, float deltaTime)
        {
            string texName = parameters[1].ValString;

            rtsTexture = Helper.textureManager.getTextureByName(texName);
            // A texture that is not a render target leaves rtsTexture null, so the next endRTS
            // only logs.
            if (rtsTexture.IsRTS == false) { Helper.verboseLine("beginRTS: Requested target texture is no RTS texture"); rtsTexture = null; return; }

            // The viewport covers the whole texture from (0,0), with depth 0 to 1.
            Viewport vp; vp = new Viewport();
            vp.Width = rtsTexture.Width;
            vp.Height = rtsTexture.Height;
            vp.MaxZ = 1.0f;
            rtsTexture.RTS.BeginScene(rtsTexture.RenderSurface, vp);
        }

        private void beginRTSScreen(List<Parameter> parameters, double time, float deltaTime)
        {
            string texName = parameters[1].ValString;
            rtsTexture = Helper.textureManager.getTextureByName(texName);
            if (rtsTexture.IsRTS == false) { Helper.verboseLine("beginRTS: Requested target texture is no RTS texture"); rtsTexture = null; return; }

            Viewport vp; vp = new Viewport();

            // Here the viewport takes the screen's size instead of the texture's and is recorded
            // on the texture, e.g. a 1280x720 screen drawn into a 2048x2048 target fills only its
            // top-left 1280x720.
            vp.Width = Helper.textureManager.Device.Viewport.Width;
            vp.Height = Helper.textureManager.Device.Viewport.Height;

            rtsTexture.ViewPortHeight = vp.Height; rtsTexture.ViewPortWidth = vp.Width;
            vp.MaxZ = 1.0f;
            rtsTexture.RTS.BeginScene(rtsTexture.RenderSurface, vp);
        }

        private void endRTS(List<Parameter> parameters, double time, float deltaTime)
        {
            if (rtsTexture == null) { Helper.verboseLine("call to endRTS w/o beginRTS"); return; }
            rtsTexture.RTS.EndScene(Filter.None);
            // Clearing rtsTexture after EndScene makes a second endRTS log instead of ending the
            // pass twice.
            rtsTexture = null;
        }

        private void setHLSLValue(List<Parameter> parameters, double time, float deltaTime)
        {
            string effectName = parameters[1].ValString;
            string varName = parameters[2].ValString;
            // The value is evaluated at the current time before any lookup, and an empty variable
            // name ends the call with nothing set.
            float myVal = parameters[3].getFloatValue((float)time, deltaTime);

            if (varName == "") return;

            List<MyEffect> myEffects = Helper.getEffectsByName(effectName);
            if (myEffects.Count == 0) { Helper.verboseLine("No effects with name " + effectName + " found"); return; }

            // Every effect with that name gets the value and effects whose Effect is null are
            // skipped; a missing variable is logged only when exactly one effect matched.
            foreach (var myEffect in myEffects)
            {
                if (myEffect.Effect != null)
                {
                    try
                    {
                        myEffect.Effect.SetValue(varName, myVal);
                    }
                    catch (Exception e)
                    {
                        if (myEffects.Count == 1)
                        {
                            Helper.verboseLine("Effect " + myEffect.Name + " has no value " + varName);
                        }
                    }
                }
            }
        }

        private void setAlphaFlag(List<Parameter> parameters, double time, float deltaTime)
        {
            // Only exactly 1.0 enables alpha; any other value, such as 0.5, disables it.
            if (parameters[1].ValFloat == 1.0f) Helper.AlphaEnable = true;
            else Helper.AlphaEnable = false;
        }
    }
}
