/* This is the main DX class
-----------------------------
Description: This class handles initialization of
             Directx, loads and renders scenes and
             contains all global scene render states.
*/

using System;
using SlimDX;
using SlimDX.Direct3D9;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DemoEditor {
	/// <summary>
	/// Owns the Direct3D 9 device for the editor: it creates the device, applies the shared render
	/// and sampler states, checks for device loss and times each frame for the statistics overlay.
	/// The device, the Direct3D object, the loss flag and the timing fields are static, so every
	/// instance reads and writes the same values.
	/// </summary>
	public class DXEngine {
		/// <summary>
		/// Created by init(bool) and passed on to Helper.setDevice. It stays null until init runs
		/// and again after dispose, which is why render checks it.
		/// </summary>
		static Device device = null;				//DX direct3d device
		static Direct3D direct3D = null;			//DX direct3d
		static Stopwatch frameWatch = new Stopwatch();				//stopwatch class to hold render time
		/// <summary>
		/// Single-bit flags at bit 30 and bit 31. Because 1 &lt;&lt; 31 sets the sign bit of an
		/// int, InstanceData is negative (int.MinValue), so code that tests it must mask it and not
		/// compare it with zero.
		/// </summary>
		public const int IndexData = 1 << 30;
		public const int InstanceData = 1 << 31;
		/// <summary>
		/// Together with fpsSumCounter, this gathers ten frame times in seconds so that endFrame
		/// can average them.
		/// </summary>
		static double timeDeltaSum = 0;				//sum of last n frame times
		SlimDX.Direct3D9.Font font;						//DX statistics font
		static double timeDelta = 0.0;				//current frame time
		static double timeCurrent = 0.0;				//current demo time
		static double fpsCurrent = 0.0;				//current fps
		static int fpsSumCounter = 0;						//for fps summation
		/// <summary>
		/// Only canRender clears this flag, and it queries the device only while the flag is true.
		/// Other code must set DeviceLost to true before canRender will try to recover.
		/// </summary>
		static bool deviceLost = false;
		TrackBar tb;
        System.Windows.Forms.Panel panel;

		

		public static Direct3D MyDirect3D
		{
			get { return direct3D; }
		}
		public Device Device
		{
			get { return device; }
		}
		public bool DeviceLost
		{
			get { return deviceLost; }
			set { deviceLost = value; }
		}

		/// <summary>
		/// Creates only the Direct3D object and logs the hardware caps of adapter 0. No device
		/// exists yet, so init or startUp must run before render, showStatistics or dumpDXParams.
		/// </summary>
		public DXEngine(System.Windows.Forms.Panel demoPanel, TrackBar tbIn) {
			Helper.verboseLine("Engine.startup()");
			tb = tbIn;
            panel = demoPanel;
			direct3D = new Direct3D();
			Capabilities caps = direct3D.GetDeviceCaps(0, DeviceType.Hardware);
			Helper.verboseLine("max lights " + caps.MaxActiveLights);
			Helper.verboseLine("point size " + caps.MaxPointSize);
			Helper.verboseLine("max primitives per call " + caps.MaxPrimitiveCount);
			Helper.verboseLine("max textures " + caps.MaxSimultaneousTextures);
			Helper.verboseLine("max texture aspect " + caps.MaxTextureAspectRatio);
			Helper.verboseLine("max texture size " + caps.MaxTextureWidth + "x" + caps.MaxTextureHeight);
			Helper.verboseLine("max render targets " + caps.SimultaneousRTCount);
			Helper.verboseLine("max vert index " + caps.MaxVertexIndex);
			Helper.verboseLine("vertex shader v" + caps.VertexShaderVersion.Major + "." + caps.VertexShaderVersion.Minor);
			Helper.verboseLine("pixel shader v" + caps.PixelShaderVersion.Major + "." + caps.PixelShaderVersion.Minor);
			Helper.verboseLine("max vertex shader constants " + caps.MaxVertexShaderConstants);
			Helper.verboseLine("max pixel shader arithmetic value " + caps.PixelShader1xMaxValue);
			Helper.verboseLine("max ps temps " + caps.PS20Caps.TempCount);
			Helper.verboseLine("max ps instruction slots " + caps.PS20Caps.InstructionSlotCount);
			Helper.verboseLine("max ps nesting " + caps.PS20Caps.DynamicFlowControlDepth);

			// Runs the same pairing test that getColorBufferFormat uses, plus a render-target test
			// against an X8R8G8B8 adapter format. This only lists formats and changes no state.
			if (Helper.VerboseFlag) {
				for (int i = 0; i < poss_color_formats.Length; i++) {
					if (direct3D.CheckDeviceType(0, DeviceType.Hardware, poss_color_formats[i], poss_color_formats[i], false)) {
						Helper.verboseLine("Colorbuffer format " + poss_color_formats[i].ToString() + " available");
					}
				}

				for (int i = 0; i < poss_color_formats.Length; i++) {
					if (direct3D.CheckDeviceFormat(0, DeviceType.Hardware, Format.X8R8G8B8, Usage.RenderTarget, ResourceType.Texture, poss_color_formats[i])) {
						Helper.verboseLine("Rendertarget format " + poss_color_formats[i].ToString() + " available");
					}
				}
			}
		}

		/// <summary>
		/// The order is significant: getColorBufferFormat returns the first entry that passes the
		/// hardware check, so entries earlier in the list win.
		/// </summary>
		static Format[] poss_color_formats = new Format[]{ 
			Format.A8R8G8B8, 
			Format.X8R8G8B8, 
			Format.X8B8G8R8, 
			Format.R8G8B8, 
			Format.A8B8G8R8, 
			Format.A16B16G16R16, 
			Format.A2R10G10B10, 
			Format.A32B32G32R32F, 
			Format.A16B16G16R16F, 
			Format.A2B10G10R10, 
			Format.G16R16, 
			Format.G16R16F, 
			Format.G32R32F
		};

		/// <summary>
		/// getDepthBufferFormat returns the first of these that the hardware accepts as
		/// depth/stencil for the chosen colour format. Only the fullscreen path uses this list;
		/// windowed mode is fixed to D16.
		/// </summary>
		static Format[] poss_depth_formats = new Format[]{Format.D24S8, Format.D24SingleS8, Format.D15S1, Format.D24X8, Format.D32 };

		/// <summary>
		/// Creates the device for the mode reported by the track bar, then creates the statistics
		/// font on that device. The font needs the device, so this order must stay. canRender also
		/// calls this after a successful Reset.
		/// </summary>
		public void init() {
			init(tb.Fullscreen);

			try {
				font = new SlimDX.Direct3D9.Font(device, new System.Drawing.Font("BitStream Vera Sans Mono", 9, System.Drawing.FontStyle.Regular));
			} catch (Exception e) {
				Helper.errorExit(e.ToString());
			}
		}

		/// <summary>
		/// Builds the present parameters for either mode and creates the device. It then applies
		/// blending, depth and sampler state for every texture stage. Any exception in this part
		/// goes to Helper.errorExit.
		/// </summary>
		public	void init(bool fullScreen) { //only do things that depend on window size
			try {
				PresentParameters parameters = new PresentParameters();

				if (fullScreen) {
					Helper.verboseLine("Running in fullscreen");
					parameters.Windowed = false;
					parameters.SwapEffect = SwapEffect.Discard;
					parameters.EnableAutoDepthStencil = true;
					// Width, height and refresh rate come from the track bar's owner, so in
					// fullscreen that owner must be a StartupDialog. Otherwise the cast yields
					// null and the access throws, which the catch below sends to errorExit.
					parameters.BackBufferWidth = (tb.Owner as StartupDialog).ResWidth;
					parameters.BackBufferHeight = (tb.Owner as StartupDialog).ResHeight;
					parameters.BackBufferCount = 1;
					parameters.BackBufferFormat = getColorBufferFormat();
					// This must come after the line above, because the depth format is checked
					// against the back-buffer format that was just chosen.
					parameters.AutoDepthStencilFormat = getDepthBufferFormat(parameters.BackBufferFormat);
					parameters.FullScreenRefreshRateInHertz = (tb.Owner as StartupDialog).ResFreq;

					// PresentInterval.One waits for one vertical retrace per Present. Default is
					// the other option used here.
					if (Helper.Synced) {
						parameters.PresentationInterval = PresentInterval.One;
					} else {
						parameters.PresentationInterval = PresentInterval.Default;
					}
					// With this flag the depth/stencil contents are not kept after each Present,
					// so nothing may read depth from a previous frame.
					parameters.PresentFlags = PresentFlags.DiscardDepthStencil;
					parameters.Multisample = Helper.AAType;

					Helper.verbose(parameters.ToString());
					// Fullscreen output goes to a new form whose cursor is the embedded empty
					// cursor resource. It does not go to the editor panel. The form is shown
					// before the device is created on its handle.
					Form renderForm = new Form();
					renderForm.Cursor = new Cursor(GetType(), "EmptyCursor.cur");
					renderForm.Show();
					parameters.DeviceWindowHandle = renderForm.Handle; // thats the "IntPtr hwnd"
					device = new Device(direct3D, 0, DeviceType.Hardware, renderForm.Handle,
														 CreateFlags.HardwareVertexProcessing, parameters);
				} else {
					Helper.verboseLine("Running in edit mode");
					parameters.Windowed = true;
					parameters.SwapEffect = SwapEffect.Discard;
					parameters.BackBufferCount = 1;
					parameters.EnableAutoDepthStencil = true;
					parameters.AutoDepthStencilFormat = Format.D16;
					parameters.Multisample = Helper.AAType;

					// In edit mode the device renders into the editor panel's window.
					device = new Device(direct3D, 0, DeviceType.Hardware, this.panel.Handle,
														 CreateFlags.HardwareVertexProcessing, parameters);
				}

				// Helper receives the device before any texture is created below through
				// Helper.textureManager.
				Helper.setDevice(device);	//give helper access to device and textures..
                
				device.SetRenderState(RenderState.ZWriteEnable, true);
                device.SetRenderState(RenderState.ZEnable, true);
				// Standard alpha blending: result = src × srcAlpha + dst × (1 − srcAlpha). For
				// example, a source alpha of 0.25 gives 0.25 × source plus 0.75 × destination.
				device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
				device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
				device.SetRenderState(RenderState.DiffuseMaterialSource, ColorSource.Material);
				device.SetRenderState(RenderState.AlphaBlendEnable, true);

				// Applies the same filtering and wrap addressing to every sampler up to the
				// hardware limit. With a limit of 8, for example, stages 0 to 7 are set.
				for (int i = 0; i < MyDirect3D.GetDeviceCaps(0, DeviceType.Hardware).MaxSimultaneousTextures; i++) {
					device.SetSamplerState(i, SamplerState.MagFilter, TextureFilter.Linear);
                    device.SetSamplerState(i, SamplerState.MinFilter, TextureFilter.Linear);
                    device.SetSamplerState(i, SamplerState.MipFilter, TextureFilter.Linear);
					device.SetSamplerState(i, SamplerState.AddressU, TextureAddress.Wrap);
					device.SetSamplerState(i, SamplerState.AddressV, TextureAddress.Wrap);
					device.SetSamplerState(i, SamplerState.MaxAnisotropy, 16);
					device.SetSamplerState(i, SamplerState.MipMapLodBias, 0);
					device.SetSamplerState(i, SamplerState.SrgbTexture, 0);   
				}
			}
			catch (Exception e){
				Helper.errorExit(e.ToString());
			}

			// Render-target textures are registered only when the track bar reports fullscreen.
			// There are three sizes, each added once with false and once with true; the true
			// entries carry RG32F in their names.
			if (tb.Fullscreen) {
				Helper.textureManager.addRTSTexture(1024, 1024, "RTS_1024x1024.jpg", false);
				Helper.textureManager.addRTSTexture(1024, 1024, "RTS_1024x1024_2.jpg", false);
				Helper.textureManager.addRTSTexture(2048, 2048, "RTS_2048x2048.jpg", false);

				Helper.textureManager.addRTSTexture(1024, 1024, "RTS_1024x1024_RG32F.jpg", true);
				Helper.textureManager.addRTSTexture(1024, 1024, "RTS_1024x1024_2_RG32F.jpg", true);
				Helper.textureManager.addRTSTexture(2048, 2048, "RTS_2048x2048_RG32F.jpg", true);
			}

			// Reading the back buffer here needs a device; if creation failed, errorExit above is
			// expected to have ended the run already. Both surfaces are released at once, since a
			// reference still held makes a later Reset fail.
			Helper.verbose("Backbuffer format:");
			using (Surface backBuffer = device.GetBackBuffer(0,0))
				Helper.verboseLine(backBuffer.Description.Format.ToString());
			Helper.verbose("Depth/stencil buffer format:");
			using (Surface depthStencil = device.DepthStencilSurface)
				Helper.verboseLine(depthStencil.Description.Format.ToString());
		}

		/// <summary>
		/// Creates the device and font, then registers three scenes in order. Each scene receives
		/// the device that init has just created.
		/// </summary>
		public void startUp(){
			init();

			tb.addScene(new SceneHelper(device, tb));
			tb.addScene(new Scene3D(device, tb));
			tb.addScene(new Scene2D(device, tb));
		}

		/// <summary>
		/// Resets with the parameters of swap chain 0, so the mode stays the same. It does nothing
		/// when no device exists.
		/// </summary>
		public void resetDevice() {
			if (device != null) {
				device.Reset(new PresentParameters[] { device.GetSwapChain(0).PresentParameters }); //sometimes causes problems with SetRenderState, but sync isn't played on framedrops..
			}
		}

		/// <summary>
		/// Returns at once while the device is not marked lost. Otherwise it asks the device for
		/// its cooperative level. If the device is still lost it returns false. If the device can
		/// be reset, it resets and runs init again to restore states and the font, then returns
		/// true. Any other result throws.
		/// </summary>
		public Boolean canRender() {
			if (!deviceLost)
				return true;

			Result res = device.TestCooperativeLevel();

			if (res.Code.Equals(ResultCode.Success.Code)) {
				Helper.verboseLine("Device successfully reclaimed");
				deviceLost = false;
				return true;
			} else if (res.Code.Equals(ResultCode.DeviceLost.Code)) {
				deviceLost = true;
				Helper.verboseLine("Device lost");
				return false;
			} else if (res.Code.Equals(ResultCode.DeviceNotReset.Code)) {
				try {
					device.Reset(new PresentParameters[]{device.GetSwapChain(0).PresentParameters});
					init();
					Helper.verboseLine("Device reset");
					deviceLost = false;
					return true;
				} catch (Direct3D9Exception ex) {
					Helper.verboseLine("Device not reset => error");
					// A failed Reset is logged and rethrown to the caller.
					throw ex;
				}
			} else {
				Helper.verboseLine("Unknown cooperative level");
				throw new Exception();
			}
		}

		/// <summary>
		/// Static, so it can run before a device exists. It returns the first list entry that works
		/// as both display and back-buffer format in fullscreen (windowed = false). It returns
		/// Format.Unknown if Direct3D has not been created yet or no entry passes.
		/// </summary>
		public static Format getColorBufferFormat() { //needed for depthbuffer
			if (MyDirect3D == null) {
				Helper.verboseLine("Direct3D==null in getColorBufferFormat");
				return Format.Unknown;
			}

			for (int i = 0; i < poss_color_formats.Length; i++) {
				if (MyDirect3D.CheckDeviceType(0, DeviceType.Hardware, poss_color_formats[i], poss_color_formats[i], false)) {
					return poss_color_formats[i];
				}
			}

			return Format.Unknown;
		}

		/// <summary>
		/// Tests each depth format as a DepthStencil surface against colBufForm as the adapter
		/// format. It returns Format.Unknown when Direct3D has not been created or nothing matches.
		/// </summary>
		public Format getDepthBufferFormat(Format colBufForm) {
			if (MyDirect3D == null) {
				Helper.verboseLine("Direct3D==null in getDepthBufferFormat");
				return Format.Unknown;
			}

			for (int i = 0; i < poss_depth_formats.Length; i++) {
				if (direct3D.CheckDeviceFormat(0, DeviceType.Hardware, colBufForm, Usage.DepthStencil, ResourceType.Surface, poss_depth_formats[i])) {
					return poss_depth_formats[i];
				}
			}

			return Format.Unknown;
		}

		/// <summary>
		/// The stopwatch covers only the track bar's render call. deltaTime is passed through
		/// unchanged, while the time comes from the last syncToTime.
		/// </summary>
		public void render(float deltaTime) {
			if (device == null) {
				Helper.errorExit("device==null in render()");
			}

			startFrame();
			tb.render(timeCurrent, deltaTime);

			endFrame();
		}

		public double getFPS(){
			return fpsCurrent;
		}

		/// <summary>
		/// Draws at the top-left corner using the values averaged in endFrame. For example,
		/// timeDelta 0.02 shows "20.0ms (50fps)". It needs the font, so init must have run.
		/// </summary>
		public void showStatistics(){
			font.DrawString(null, (timeDelta * 1000).ToString("F1") + "ms (" + fpsCurrent.ToString("F0") + "fps)", 0, 0, Color.White);
		}

		private void startFrame() {
			frameWatch.Reset();
			frameWatch.Start();
		}

		private void endFrame() {
			frameWatch.Stop();
            // Elapsed milliseconds are converted to seconds before they are added to the sum.
            timeDeltaSum += frameWatch.Elapsed.TotalMilliseconds / 1000.0;
            fpsSumCounter++;
			// Updates the figures once every ten frames. For example, if ten frames took 0.2 s in
			// total, fps = 10 / 0.2 = 50 and timeDelta = 0.02 s. Both sums then start again.
			if (fpsSumCounter == 10) {
				fpsCurrent = 10.0 / timeDeltaSum;
				timeDelta = timeDeltaSum / 10.0;
				fpsSumCounter = 0;
				timeDeltaSum = 0.0;
			}
		}

		/// <summary>
		/// Stores the time that the next render passes to the scenes.
		/// </summary>
		public void syncToTime(float inTime) {
			timeCurrent = inTime;
		}

		/// <summary>
		/// The font is created on the device, so it is released first. After this, device is null
		/// and render would call errorExit.
		/// </summary>
		public void dispose() {
			font.Dispose();
			device.Dispose();
			device = null;
		}

		/// <summary>
		/// Writes a snapshot of device state to the verbose log. It only reads state and needs a
		/// live device. Texture-stage values are logged for stages 0 and 1 only.
		/// </summary>
		public void dumpDXParams() {
			Helper.verboseLine("=== Status of device ===");
			Helper.verboseLine("Clip status: " + device.ClipStatus.ClipIntersection + " " + device.ClipStatus.ClipUnion);
			Helper.verboseLine("Adapter ordinal: " + device.CreationParameters.AdapterOrdinal);
			Helper.verboseLine("Behaviour flags: " + device.CreationParameters.BehaviorFlags);
			Helper.verboseLine("Device type: " + device.CreationParameters.DeviceType);
			Helper.verboseLine("Current texture palette: " + device.CurrentTexturePalette);
			// The surface from DepthStencilSurface is disposed right after its description is
			// read, so no extra reference to it is kept.
			using (Surface depthStencil = device.DepthStencilSurface)
				Helper.verboseLine("Surface description: " + depthStencil.Description.Width + "x" + depthStencil.Description.Height + "x" + depthStencil.Description.Format + " " + depthStencil.Description.MultisampleType + " (qual "
					+ depthStencil.Description.MultisampleQuality + ") AA usage=" + depthStencil.Description.Usage + " pool="
					+ depthStencil.Description.Pool);
			// The adapter display mode of adapter 0 is fetched separately for each of its four
			// fields.
			Helper.verboseLine("Adapter mode: " + device.Direct3D.GetAdapterDisplayMode(0).Width + "x" + device.Direct3D.GetAdapterDisplayMode(0).Height + "x" + device.Direct3D.GetAdapterDisplayMode(0).Format + "@" + device.Direct3D.GetAdapterDisplayMode(0).RefreshRate);
			Helper.verboseLine("Driver level: " + device.DriverLevel);
			Helper.verboseLine("Raster: " + device.GetRasterStatus(0).Scanline + " vsync=" + device.GetRasterStatus(0).InVBlank);
			Helper.verboseLine("Adaptive Tesselation: " + device.GetRenderState(RenderState.AdaptiveTessX) + "/" + device.GetRenderState(RenderState.AdaptiveTessY) + "/" + device.GetRenderState(RenderState.AdaptiveTessZ) + "/" + device.GetRenderState(RenderState.AdaptiveTessW));
			Helper.verboseLine("Alpha blend: " + device.GetRenderState(RenderState.AlphaBlendEnable) + " func=" + (RenderState)device.GetRenderState(RenderState.AlphaFunc));
			Helper.verboseLine("Blender operation: " + (BlendOperation)device.GetRenderState(RenderState.BlendOperation) + " alpha op=" + (BlendOperation)device.GetRenderState(RenderState.BlendOperationAlpha) + " factor=" + (device.GetRenderState(RenderState.BlendFactor)));
			Helper.verboseLine("Color write enable: " + (ColorWriteEnable)device.GetRenderState(RenderState.ColorWriteEnable));
			Helper.verboseLine("Destination blend: " + (Blend)device.GetRenderState(RenderState.DestinationBlend) + " alpha=" + (Blend)device.GetRenderState(RenderState.DestinationBlendAlpha));
			Helper.verboseLine("Fill mode: " + (FillMode)device.GetRenderState(RenderState.FillMode));
			Helper.verboseLine("Shade mode: " + (ShadeMode)device.GetRenderState(RenderState.ShadeMode));
			Helper.verboseLine("Source blend: " + (Blend)device.GetRenderState(RenderState.SourceBlend) + " alpha=" + (Blend)device.GetRenderState(RenderState.SourceBlendAlpha));
			Helper.verboseLine("Texture factor: " + device.GetRenderState(RenderState.TextureFactor));
			Helper.verboseLine("Alpha arg tex0: op=" + (TextureOperation)device.GetTextureStageState(0, TextureStage.AlphaOperation) + " arg0=" + (TextureArgument)device.GetTextureStageState(0, TextureStage.AlphaArg0) + " arg1=" + (TextureArgument)device.GetTextureStageState(0, TextureStage.AlphaArg1) + " arg2=" + (TextureArgument)device.GetTextureStageState(0, TextureStage.AlphaArg2));
			Helper.verboseLine("Color arg tex0: op=" + (TextureOperation)device.GetTextureStageState(0, TextureStage.ColorOperation) + " arg0=" + (TextureArgument)device.GetTextureStageState(0, TextureStage.ColorArg0) + " arg1=" + (TextureArgument)device.GetTextureStageState(0, TextureStage.ColorArg1) + " arg2=" + (TextureArgument)device.GetTextureStageState(0, TextureStage.ColorArg2));
			Helper.verboseLine("Alpha arg tex1: op=" + (TextureOperation)device.GetTextureStageState(1, TextureStage.AlphaOperation) + " arg0=" + (TextureArgument)device.GetTextureStageState(1, TextureStage.AlphaArg0) + " arg1=" + (TextureArgument)device.GetTextureStageState(1, TextureStage.AlphaArg1) + " arg2=" + (TextureArgument)device.GetTextureStageState(1, TextureStage.AlphaArg2));
			Helper.verboseLine("Color arg tex1: op=" + (TextureOperation)device.GetTextureStageState(1, TextureStage.ColorOperation) + " arg0=" + (TextureArgument)device.GetTextureStageState(1, TextureStage.ColorArg0) + " arg1=" + (TextureArgument)device.GetTextureStageState(1, TextureStage.ColorArg1) + " arg2=" + (TextureArgument)device.GetTextureStageState(1, TextureStage.ColorArg2));

			Helper.verboseLine("Projection: " + device.GetTransform(TransformState.Projection));
			Helper.verboseLine("View: " + device.GetTransform(TransformState.View));
			Helper.verboseLine("World: " + device.GetTransform(TransformState.World));
			Helper.verboseLine("Texture0: " + device.GetTransform(TransformState.Texture0));
			Helper.verboseLine("Texture1: " + device.GetTransform(TransformState.Texture1));

			Helper.verboseLine("Mat diffuse: " + device.Material.Diffuse);
			Helper.verboseLine("Mat ambient: " + device.Material.Ambient);
			Helper.verboseLine("Mat specular: " + device.Material.Specular);
			Helper.verboseLine("Mat emissive: " + device.Material.Emissive);
			Helper.verboseLine("Mat power: " + device.Material.Power);

			Helper.verboseLine("PS profile: " + device.PixelShaderProfile);
			Helper.verboseLine("VS profile: " + device.VertexShaderProfile);

			Helper.verboseLine("Vertex format: " + device.VertexFormat);
			Helper.verboseLine("Number of verts: " + device.VertexDeclaration.Elements.Length);

			// Indices is null when no index buffer is bound, so this case is logged as "null".
			if (device.Indices!=null)
				Helper.verboseLine("Indices: " + device.Indices);
			else
				Helper.verboseLine("Indices: null");

			Helper.verboseLine("=== End of Status of device ===");
		}
	}
}
