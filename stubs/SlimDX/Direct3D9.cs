// Stands in for SlimDX (namespace SlimDX.Direct3D9): a plain renderer stand-in, not a rasteriser.
// It keeps what the program gives it (states, transforms, lights, textures, effect values, buffer
// contents, the latest clear and draw call) and gives it back, so results can be read back.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SlimDX.Direct3D9
{
    public class ResultCode
    {
        public static Result Success { get { return new Result(0); } }
        public static Result DeviceLost { get { return new Result(unchecked((int)0x88760868)); } }
        public static Result DeviceNotReset { get { return new Result(unchecked((int)0x88760869)); } }
    }

    public class Direct3D9Exception : Exception
    {
        public Direct3D9Exception(string message) : base(message) { }
    }

    public class PS20Caps { public int TempCount = 32, InstructionSlotCount = 512, DynamicFlowControlDepth = 24; }

    public class Capabilities
    {
        public int MaxActiveLights = 8, MaxPrimitiveCount = 0xFFFFFF, MaxSimultaneousTextures = 8, MaxTextureAspectRatio = 8192,
            MaxTextureWidth = 8192, MaxTextureHeight = 8192, SimultaneousRTCount = 4, MaxVertexIndex = 0xFFFFFF, MaxVertexShaderConstants = 256;
        public float MaxPointSize = 8192, PixelShader1xMaxValue = 65504;
        public Version VertexShaderVersion = new Version(3, 0), PixelShaderVersion = new Version(3, 0);
        public PS20Caps PS20Caps = new PS20Caps();
    }

    public struct DisplayMode { public int Width, Height, RefreshRate; public Format Format; }

    public class Direct3D : IDisposable
    {
        /// <summary>
        /// Returns the same fixed caps for any adapter and device type. SlimDX asks the driver for
        /// these, so the real values depend on the hardware.
        /// </summary>
        public Capabilities GetDeviceCaps(int adapter, DeviceType type) { return new Capabilities(); }
        /// <summary>
        /// This check and the two below always pass here, whatever the formats or sample type. In
        /// Direct3D they fail for combinations the adapter does not support.
        /// </summary>
        public bool CheckDeviceType(int adapter, DeviceType type, Format display, Format backBuffer, bool windowed) { return true; }
        public bool CheckDeviceFormat(int adapter, DeviceType type, Format adapterFormat, Usage usage, ResourceType resource, Format checkFormat) { return true; }
        public bool CheckDeviceMultisampleType(int adapter, DeviceType type, Format format, bool windowed, MultisampleType multisample) { return true; }
        public DisplayMode GetAdapterDisplayMode(int adapter)
        {
            // Reads the primary screen for any adapter and fixes the refresh rate at 60 and the
            // format at X8R8G8B8. Direct3D reports the adapter's actual mode instead.
            System.Drawing.Rectangle b = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            DisplayMode m; m.Width = b.Width; m.Height = b.Height; m.RefreshRate = 60; m.Format = Format.X8R8G8B8;
            return m;
        }
        public void Dispose() { }
    }

    public class PresentParameters
    {
        public bool Windowed, EnableAutoDepthStencil;
        public SwapEffect SwapEffect;
        public int BackBufferWidth, BackBufferHeight, BackBufferCount, FullScreenRefreshRateInHertz;
        public Format BackBufferFormat, AutoDepthStencilFormat;
        public PresentInterval PresentationInterval;
        public PresentFlags PresentFlags;
        public MultisampleType Multisample;
        public IntPtr DeviceWindowHandle;

        public override string ToString()
        {
            return "Windowed=" + Windowed + " BackBuffer=" + BackBufferWidth + "x" + BackBufferHeight + "x" + BackBufferFormat + " count=" + BackBufferCount
                + " Depth=" + AutoDepthStencilFormat + " Refresh=" + FullScreenRefreshRateInHertz + " Interval=" + PresentationInterval
                + " Flags=" + PresentFlags + " Multisample=" + Multisample + " SwapEffect=" + SwapEffect;
        }
    }

    public class SwapChain { public PresentParameters PresentParameters { get; internal set; } }

    public struct Viewport { public int X, Y, Width, Height; public float MinZ, MaxZ; }

    public struct Material { public Color4 Diffuse, Ambient, Specular, Emissive; public float Power; }

    public struct Light
    {
        public LightType Type;
        public Color4 Diffuse, Specular, Ambient;
        public Vector3 Position, Direction;
        public float Range, Falloff, Attenuation0, Attenuation1, Attenuation2, Theta, Phi;
    }

    public struct ClipStatus { public int ClipUnion, ClipIntersection; }
    public struct CreationParameters { public int AdapterOrdinal; public DeviceType DeviceType; public CreateFlags BehaviorFlags; }
    public struct RasterStatus { public bool InVBlank; public int Scanline; }

    public class Device : IDisposable
    {
        readonly Direct3D direct3D;
        readonly IntPtr window;
        readonly SwapChain swapChain = new SwapChain();
        readonly CreationParameters creation;
        readonly Surface backBuffer = new Surface(), depthStencil = new Surface();
        readonly Dictionary<RenderState, object> renderStates = new Dictionary<RenderState, object>();
        readonly Dictionary<long, int> samplerStates = new Dictionary<long, int>();
        readonly Dictionary<long, int> stageStates = new Dictionary<long, int>();
        readonly Dictionary<TransformState, Matrix> transforms = new Dictionary<TransformState, Matrix>();
        readonly Dictionary<int, Light> lights = new Dictionary<int, Light>();
        readonly Dictionary<int, bool> lightsEnabled = new Dictionary<int, bool>();
        readonly Dictionary<int, BaseTexture> textures = new Dictionary<int, BaseTexture>();
        readonly Dictionary<int, VertexBuffer> streams = new Dictionary<int, VertexBuffer>();
        readonly Dictionary<int, int> streamFrequencies = new Dictionary<int, int>();

        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentParameters)
        {
            this.direct3D = direct3D;
            window = controlHandle;
            creation.AdapterOrdinal = adapter; creation.DeviceType = deviceType; creation.BehaviorFlags = createFlags;
            Reset(presentParameters);
        }

        /// <summary>Takes the new parameters and sizes the back buffer and viewport: the parameters' size, or the window's client size where they give 0.</summary>
        public void Reset(params PresentParameters[] presentParameters)
        {
            PresentParameters p = presentParameters != null && presentParameters.Length > 0 && presentParameters[0] != null ? presentParameters[0] : new PresentParameters();
            swapChain.PresentParameters = p;
            int w = p.BackBufferWidth, h = p.BackBufferHeight;
            System.Windows.Forms.Control c = window == IntPtr.Zero ? null : System.Windows.Forms.Control.FromHandle(window);
            if (c != null)
            {
                if (w <= 0) w = c.ClientSize.Width;
                if (h <= 0) h = c.ClientSize.Height;
            }
            if (w <= 0) w = 1;
            if (h <= 0) h = 1;
            Format f = p.BackBufferFormat == Format.Unknown ? Format.X8R8G8B8 : p.BackBufferFormat;
            backBuffer.description = new SurfaceDescription(w, h, f, Usage.RenderTarget);
            depthStencil.description = new SurfaceDescription(w, h, p.AutoDepthStencilFormat, Usage.DepthStencil);
            Viewport vp = new Viewport(); vp.Width = w; vp.Height = h; vp.MaxZ = 1;
            Viewport = vp;
            RenderTarget = backBuffer;
        }

        public Direct3D Direct3D { get { return direct3D; } }
        public CreationParameters CreationParameters { get { return creation; } }
        public SwapChain GetSwapChain(int index) { return swapChain; }
        public Surface GetBackBuffer(int swapChain, int index) { return backBuffer; }
        public Surface DepthStencilSurface { get { return depthStencil; } }
        /// <summary>
        /// Never reports a lost device here. In Direct3D this can return DeviceLost or
        /// DeviceNotReset, for example after a full-screen device loses focus.
        /// </summary>
        public Result TestCooperativeLevel() { return ResultCode.Success; }

        public Viewport Viewport { get; set; }
        public Material Material { get; set; }
        public VertexDeclaration VertexDeclaration { get; set; }
        public VertexFormat VertexFormat { get; set; }
        public IndexBuffer Indices { get; set; }
        public ClipStatus ClipStatus { get; set; }
        public int CurrentTexturePalette { get; set; }
        /// <summary>
        /// These values are fixed here. On real hardware the driver level and shader profiles
        /// follow the device's capabilities.
        /// </summary>
        public int DriverLevel { get { return 900; } }
        public string PixelShaderProfile { get { return "ps_3_0"; } }
        public string VertexShaderProfile { get { return "vs_3_0"; } }
        public RasterStatus GetRasterStatus(int swapChain) { return new RasterStatus(); }

        // ---- state kept and given back ----
        public Result SetRenderState<T>(RenderState state, T value) where T : struct { renderStates[state] = value; return ResultCode.Success; }
        public int GetRenderState(RenderState state)
        {
            object v;
            // A state that was never set reads as 0 here. Direct3D starts many states at nonzero
            // defaults, such as Lighting (true) and CullMode (counterclockwise).
            return renderStates.TryGetValue(state, out v) ? Convert.ToInt32(v) : 0;
        }
        public T GetRenderState<T>(RenderState state) where T : struct
        {
            object v;
            if (!renderStates.TryGetValue(state, out v)) return default(T);
            if (v is T) return (T)v;
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), Convert.ToInt32(v)) : (T)Convert.ChangeType(v, typeof(T));
        }

        public void SetSamplerState(int sampler, SamplerState state, TextureFilter value) { samplerStates[sampler * 1000L + (int)state] = (int)value; }
        public void SetSamplerState(int sampler, SamplerState state, TextureAddress value) { samplerStates[sampler * 1000L + (int)state] = (int)value; }
        public void SetSamplerState(int sampler, SamplerState state, int value) { samplerStates[sampler * 1000L + (int)state] = value; }

        public void SetTextureStageState(int stage, TextureStage state, TextureOperation value) { stageStates[stage * 1000L + (int)state] = (int)value; }
        public void SetTextureStageState(int stage, TextureStage state, int value) { stageStates[stage * 1000L + (int)state] = value; }
        public int GetTextureStageState(int stage, TextureStage state)
        {
            // A stage state that was never set reads as 0 here. Direct3D's defaults are nonzero;
            // for example, stage 0's ColorOperation starts as Modulate.
            int v; return stageStates.TryGetValue(stage * 1000L + (int)state, out v) ? v : 0;
        }

        public void SetTransform(TransformState state, Matrix value) { transforms[state] = value; }
        public Matrix GetTransform(TransformState state)
        {
            Matrix m; return transforms.TryGetValue(state, out m) ? m : Matrix.Identity;
        }

        public void SetLight(int index, Light light) { lights[index] = light; }
        public Light GetLight(int index) { Light l; lights.TryGetValue(index, out l); return l; }
        public void EnableLight(int index, bool enable) { lightsEnabled[index] = enable; }
        public bool IsLightEnabled(int index) { bool b; lightsEnabled.TryGetValue(index, out b); return b; }

        public void SetTexture(int stage, BaseTexture texture) { textures[stage] = texture; }
        public BaseTexture GetTexture(int stage) { BaseTexture t; textures.TryGetValue(stage, out t); return t; }

        /// <summary>
        /// The offset and stride are dropped here. Direct3D uses them to locate each vertex in the
        /// buffer.
        /// </summary>
        public void SetStreamSource(int stream, VertexBuffer buffer, int offsetBytes, int stride) { streams[stream] = buffer; }
        public VertexBuffer GetStreamSource(int stream) { VertexBuffer b; streams.TryGetValue(stream, out b); return b; }
        public void SetStreamSourceFrequency(int stream, int frequency, StreamSource source) { streamFrequencies[stream] = frequency | (int)source; }

        // ---- frames, clears and draws: counted, the latest kept ----
        /// <summary>The surface drawn into: the back buffer, or a RenderToSurface target between its BeginScene and EndScene.</summary>
        public Surface RenderTarget { get; internal set; }
        public int BeginSceneCount { get; private set; }
        public int EndSceneCount { get; private set; }
        public int PresentCount { get; private set; }
        public int ClearCount { get; private set; }
        public ClearFlags LastClearFlags { get; private set; }
        public Color4 LastClearColor { get; private set; }
        public float LastClearZ { get; private set; }
        public int LastClearStencil { get; private set; }
        public int DrawCount { get; private set; }
        public PrimitiveType LastPrimitiveType { get; private set; }
        public int LastPrimitiveCount { get; private set; }
        /// <summary>A copy of the vertices of the latest DrawUserPrimitives; for indexed draws, null.</summary>
        public Array LastVertices { get; private set; }
        /// <summary>The vertex count of the latest DrawIndexedPrimitives.</summary>
        public int LastNumberOfVertices { get; private set; }
        public Surface LastDrawTarget { get; private set; }

        /// <summary>
        /// These calls are only counted. Unlike Direct3D, a nested BeginScene or an unmatched
        /// EndScene does not fail, and Present shows nothing.
        /// </summary>
        public void BeginScene() { BeginSceneCount++; }
        public void EndScene() { EndSceneCount++; }
        public void Present() { PresentCount++; }

        /// <summary>
        /// Clears no surface and only records the call.
        /// </summary>
        public void Clear(ClearFlags flags, Color4 color, float z, int stencil)
        {
            ClearCount++;
            LastClearFlags = flags; LastClearColor = color; LastClearZ = z; LastClearStencil = stencil;
        }

        public void DrawUserPrimitives<T>(PrimitiveType type, int primitiveCount, T[] vertices) where T : struct
        {
            // Nothing is rasterised; the call is only recorded.
            draw(type, primitiveCount);
            LastVertices = vertices == null ? null : (T[])vertices.Clone();
        }

        public void DrawIndexedPrimitives(PrimitiveType type, int baseVertexIndex, int minimumVertexIndex, int numberOfVertices, int startIndex, int primitiveCount)
        {
            draw(type, primitiveCount);
            LastVertices = null;
            LastNumberOfVertices = numberOfVertices;
        }

        void draw(PrimitiveType type, int count)
        {
            DrawCount++;
            LastPrimitiveType = type; LastPrimitiveCount = count; LastDrawTarget = RenderTarget;
        }

        public void Dispose() { }
    }

    public class Sprite { }

    public class Font : IDisposable
    {
        public Font(Device device, System.Drawing.Font font) { }
        /// <summary>
        /// Draws nothing and returns 0, where the real DrawString returns the height of the text it
        /// drew.
        /// </summary>
        public int DrawString(Sprite sprite, string text, int x, int y, Color4 color) { return 0; }
        public void Dispose() { }
    }

    public struct SurfaceDescription
    {
        public int Width, Height, MultisampleQuality;
        public Format Format;
        public MultisampleType MultisampleType;
        public Usage Usage;
        public Pool Pool;
        public SurfaceDescription(int width, int height, Format format, Usage usage)
        {
            Width = width; Height = height; Format = format; Usage = usage;
            MultisampleQuality = 0; MultisampleType = MultisampleType.None; Pool = Pool.Default;
        }
    }

    public class Surface : IDisposable
    {
        internal SurfaceDescription description;
        public SurfaceDescription Description { get { return description; } }
        public void Dispose() { }
    }

    public class BaseTexture : IDisposable
    {
        public void Dispose() { }
    }

    public class Texture : BaseTexture
    {
        readonly Surface level0 = new Surface();

        public Texture(Device device, int width, int height, int levels, Usage usage, Format format, Pool pool)
        {
            level0.description = new SurfaceDescription(width, height, format, usage);
        }

        /// <summary>Reads the image with System.Drawing, so the texture has the image's real size.</summary>
        public static Texture FromStream(Device device, System.IO.Stream stream)
        {
            if (stream == null) throw new Direct3D9Exception("D3DXERR_INVALIDDATA: no stream");
            // D3DX also loads DDS and other formats that System.Drawing cannot read. By default it
            // rounds the size up to powers of two and keeps the file's pixel format, rather than
            // always using A8R8G8B8.
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
                return new Texture(device, image.Width, image.Height, 0, Usage.None, Format.A8R8G8B8, Pool.Managed);
        }

        /// <summary>
        /// Returns level 0's surface for any level. In Direct3D each mip level has its own smaller
        /// surface, and the levels argument above is ignored here.
        /// </summary>
        public Surface GetSurfaceLevel(int level) { return level0; }
    }

    public class RenderToSurface : IDisposable
    {
        readonly Device device;
        Surface previousTarget;
        Viewport previousViewport;

        /// <summary>
        /// The width, height and formats are ignored; BeginScene uses the surface it is given as it
        /// is.
        /// </summary>
        public RenderToSurface(Device device, int width, int height, Format format, Format depthStencilFormat) { this.device = device; }

        /// <summary>Sends the device's drawing to the target with the given viewport until EndScene.</summary>
        public void BeginScene(Surface renderSurface, Viewport viewport)
        {
            previousTarget = device.RenderTarget;
            previousViewport = device.Viewport;
            device.RenderTarget = renderSurface;
            device.Viewport = viewport;
        }

        public void EndScene(Filter filter)
        {
            if (previousTarget == null) return;
            device.RenderTarget = previousTarget;
            device.Viewport = previousViewport;
            previousTarget = null;
        }

        public void Dispose() { }
    }

    public class VertexBuffer : IDisposable
    {
        public byte[] Data { get; private set; }
        public VertexBuffer(Device device, int sizeInBytes, Usage usage, VertexFormat format, Pool pool) { Data = new byte[Math.Max(0, sizeInBytes)]; }
        /// <summary>Size 0 locks the whole buffer.</summary>
        public DataStream Lock(int offset, int size, LockFlags flags) { return new DataStream(Data, offset, size == 0 ? Data.Length - offset : size); }
        public void Unlock() { }
        public void Dispose() { }
    }

    public class IndexBuffer : IDisposable
    {
        public byte[] Data { get; private set; }
        public IndexBuffer(Device device, int sizeInBytes, Usage usage, Pool pool, bool sixteenBit) { Data = new byte[Math.Max(0, sizeInBytes)]; }
        public DataStream Lock(int offset, int size, LockFlags flags) { return new DataStream(Data, offset, size == 0 ? Data.Length - offset : size); }
        public void Unlock() { }
        public void Dispose() { }
    }

    public struct VertexElement
    {
        public short Stream, Offset;
        public DeclarationType Type;
        public DeclarationMethod Method;
        public DeclarationUsage Usage;
        public byte UsageIndex;
        public VertexElement(short stream, short offset, DeclarationType type, DeclarationMethod method, DeclarationUsage usage, byte usageIndex)
        {
            Stream = stream; Offset = offset; Type = type; Method = method; Usage = usage; UsageIndex = usageIndex;
        }
        public static readonly VertexElement VertexDeclarationEnd = new VertexElement(255, 0, DeclarationType.Unused, DeclarationMethod.Default, DeclarationUsage.Position, 0);
    }

    public class VertexDeclaration : IDisposable
    {
        public VertexDeclaration(Device device, VertexElement[] elements) { Elements = elements; }
        public VertexElement[] Elements { get; private set; }
        public bool Disposed { get; private set; }
        public void Dispose() { Disposed = true; }
    }

    /// <summary>Names an effect parameter or technique.</summary>
    public class EffectHandle
    {
        public string Name { get; private set; }
        public EffectHandle(string name) { Name = name; }
        public static implicit operator EffectHandle(string name) { return name == null ? null : new EffectHandle(name); }
        public override string ToString() { return Name; }
    }

    public struct EffectDescription { public int Parameters, Techniques; }

    public struct ParameterDescription
    {
        public string Name, Semantic;
        public ParameterType Type;
        public int Rows, Columns;
    }

    /// <summary>
    /// Keeps values set by name. Top-level parameter declarations of the .fx text
    /// (e.g. <c>float4 tint : color = {1, 0, 0, 1};</c>) give the reflected parameters and their defaults.
    /// </summary>
    public class Effect : IDisposable
    {
        readonly List<ParameterDescription> parameters = new List<ParameterDescription>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Reads declarations with a regular expression instead of compiling HLSL. Syntax errors
        /// therefore never fail here, textures, samplers, structs and arrays never appear as
        /// parameters, and half is reported as Float.
        /// </summary>
        static readonly Regex declaration = new Regex(
            @"^\s*(?:uniform\s+|shared\s+|const\s+)*(float|int|bool|half)([1-4])?(?:x([1-4]))?\s+(\w+)\s*(?::\s*(\w+))?\s*(?:<[^>]*>\s*)?(?:=\s*([^;]*))?;",
            RegexOptions.Multiline);

        public static Effect FromStream(Device device, System.IO.Stream stream, ShaderFlags flags)
        {
            if (stream == null) throw new Direct3D9Exception("D3DXERR_INVALIDDATA: no stream");
            Effect e = new Effect();
            string text = new System.IO.StreamReader(stream).ReadToEnd();
            text = Regex.Replace(text, @"//[^\n]*|/\*.*?\*/", "", RegexOptions.Singleline);
            // top-level statements only: bodies of functions, structs and techniques are skipped
            System.Text.StringBuilder statement = new System.Text.StringBuilder();
            int depth = 0, angle = 0;
            foreach (char c in text)
            {
                statement.Append(c);
                if (c == '<' && depth == 0) angle++;
                else if (c == '>' && depth == 0 && angle > 0) angle--;
                else if (c == '{') depth++;
                else if (c == '}' && depth > 0 && --depth == 0 && statement.ToString().IndexOf('=') < 0) statement.Length = 0;
                else if (c == ';' && depth == 0 && angle == 0) { e.parse(statement.ToString()); statement.Length = 0; }
            }
            return e;
        }

        void parse(string line)
        {
            Match m = declaration.Match(line);
            if (!m.Success || values.ContainsKey(m.Groups[4].Value)) return;
            ParameterDescription d = new ParameterDescription();
            d.Name = m.Groups[4].Value;
            d.Semantic = m.Groups[5].Success ? m.Groups[5].Value : null;
            d.Type = m.Groups[1].Value == "int" ? ParameterType.Int : m.Groups[1].Value == "bool" ? ParameterType.Bool : ParameterType.Float;
            d.Rows = m.Groups[3].Success ? int.Parse(m.Groups[2].Value) : 1;
            d.Columns = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 1;
            float[] init = new float[d.Rows * d.Columns];
            if (m.Groups[6].Success)
            {
                MatchCollection nums = Regex.Matches(m.Groups[6].Value, @"[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
                for (int i = 0; i < nums.Count && i < init.Length; i++)
                    init[i] = float.Parse(nums[i].Value.TrimEnd('.'), System.Globalization.CultureInfo.InvariantCulture);
            }
            parameters.Add(d);
            values[d.Name] = init;
        }

        /// <summary>
        /// The technique count is fixed at 1, whatever the .fx text declares.
        /// </summary>
        public EffectDescription Description { get { EffectDescription d; d.Parameters = parameters.Count; d.Techniques = 1; return d; } }
        /// <summary>
        /// Returns a handle for any name, declared or not, whereas D3DX returns null for a name the
        /// effect lacks.
        /// </summary>
        public EffectHandle GetParameter(EffectHandle parent, string name) { return new EffectHandle(name); }
        public EffectHandle GetParameter(EffectHandle parent, int index) { return index >= 0 && index < parameters.Count ? new EffectHandle(parameters[index].Name) : null; }
        public ParameterDescription GetParameterDescription(EffectHandle parameter)
        {
            foreach (ParameterDescription d in parameters)
                if (parameter != null && d.Name == parameter.Name) return d;
            return new ParameterDescription();
        }

        public void SetValue<T>(EffectHandle parameter, T value) where T : struct { if (parameter != null) values[parameter.Name] = value; }
        public void SetTexture(EffectHandle parameter, BaseTexture texture) { if (parameter != null) values[parameter.Name] = texture; }

        /// <summary>The value kept under the name: what was set last, else the .fx default (a float[]); null if neither.</summary>
        public object GetValue(string name) { object v; values.TryGetValue(name, out v); return v; }

        /// <summary>The kept value as floats, padded to count.</summary>
        public T[] GetValue<T>(EffectHandle parameter, int count) where T : struct
        {
            object v = parameter == null ? null : GetValue(parameter.Name);
            List<float> f = new List<float>();
            if (v is float[]) f.AddRange((float[])v);
            else if (v is float) f.Add((float)v);
            else if (v is Vector4) { Vector4 x = (Vector4)v; f.AddRange(new float[] { x.X, x.Y, x.Z, x.W }); }
            else if (v is Matrix) { Matrix x = (Matrix)v; for (int i = 0; i < 16; i++) f.Add(x[i / 4, i % 4]); }
            T[] r = new T[Math.Max(count, f.Count)];
            for (int i = 0; i < f.Count; i++) r[i] = (T)Convert.ChangeType(f[i], typeof(T));
            return r;
        }

        public EffectHandle Technique { get; set; }
        public int BeginCount { get; private set; }
        public int PassCount { get; private set; }
        /// <summary>
        /// Always reports one pass and applies no state. The real Begin returns the technique's
        /// pass count, and BeginPass sets that pass's states.
        /// </summary>
        public int Begin(FX flags) { BeginCount++; return 1; }
        public void BeginPass(int pass) { PassCount++; }
        public void EndPass() { }
        public void End() { }
        public void Dispose() { }
    }
}
