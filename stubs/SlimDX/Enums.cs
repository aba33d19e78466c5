// Stands in for SlimDX (namespace SlimDX.Direct3D9): the enums the program names, with Direct3D 9's values.
using System;

namespace SlimDX.Direct3D9
{
    /// <summary>
    /// Lists only some of SlimDX's members; other Direct3D values still cast to these enums but
    /// print as plain numbers.
    /// </summary>
    public enum Format
    {
        Unknown = 0, R8G8B8 = 20, A8R8G8B8 = 21, X8R8G8B8 = 22, A2B10G10R10 = 31, A8B8G8R8 = 32, X8B8G8R8 = 33,
        G16R16 = 34, A2R10G10B10 = 35, A16B16G16R16 = 36, D32 = 71, D15S1 = 73, D24S8 = 75, D24X8 = 77, D16 = 80,
        D24SingleS8 = 83, G16R16F = 112, A16B16G16R16F = 113, G32R32F = 115, A32B32G32R32F = 116
    }
    [Flags] public enum Usage { None = 0, RenderTarget = 1, DepthStencil = 2, WriteOnly = 8 }
    public enum Pool { Default = 0, Managed = 1, SystemMemory = 2 }
    public enum MultisampleType { None = 0, TwoSamples = 2, FourSamples = 4, EightSamples = 8, SixteenSamples = 16 }
    public enum DeviceType { Hardware = 1, Reference = 2 }
    [Flags] public enum CreateFlags { None = 0, SoftwareVertexProcessing = 0x20, HardwareVertexProcessing = 0x40 }
    public enum SwapEffect { Discard = 1, Flip = 2, Copy = 3 }
    public enum PresentInterval { Default = 0, One = 1, Immediate = unchecked((int)0x80000000) }
    [Flags] public enum PresentFlags { None = 0, DiscardDepthStencil = 2 }
    public enum ResourceType { Surface = 1, Texture = 3 }
    public enum RenderState
    {
        ZEnable = 7, FillMode = 8, ShadeMode = 9, ZWriteEnable = 14, AlphaTestEnable = 15, SourceBlend = 19, DestinationBlend = 20,
        CullMode = 22, AlphaFunc = 25, AlphaBlendEnable = 27, StencilEnable = 52, TextureFactor = 60, Lighting = 137,
        DiffuseMaterialSource = 145, ColorWriteEnable = 168, BlendOperation = 171, AdaptiveTessX = 180, AdaptiveTessY = 181,
        AdaptiveTessZ = 182, AdaptiveTessW = 183, BlendFactor = 193, SourceBlendAlpha = 207, DestinationBlendAlpha = 208,
        BlendOperationAlpha = 209
    }
    public enum Blend { Zero = 1, One = 2, SourceColor = 3, InverseSourceColor = 4, SourceAlpha = 5, InverseSourceAlpha = 6 }
    public enum BlendOperation { Add = 1, Subtract = 2, ReverseSubtract = 3, Minimum = 4, Maximum = 5 }
    [Flags] public enum ColorWriteEnable { Red = 1, Green = 2, Blue = 4, Alpha = 8, All = 15 }
    public enum ColorSource { Material = 0, Color1 = 1, Color2 = 2 }
    public enum Cull { None = 1, Clockwise = 2, Counterclockwise = 3 }
    public enum FillMode { Point = 1, Wireframe = 2, Solid = 3 }
    public enum ShadeMode { Flat = 1, Gouraud = 2 }
    public enum SamplerState
    {
        AddressU = 1, AddressV = 2, MagFilter = 5, MinFilter = 6, MipFilter = 7, MipMapLodBias = 8, MaxAnisotropy = 10, SrgbTexture = 11
    }
    public enum TextureFilter { None = 0, Point = 1, Linear = 2, Anisotropic = 3 }
    public enum TextureAddress { Wrap = 1, Mirror = 2, Clamp = 3 }
    public enum TextureStage
    {
        ColorOperation = 1, ColorArg1 = 2, ColorArg2 = 3, AlphaOperation = 4, AlphaArg1 = 5, AlphaArg2 = 6,
        TexCoordIndex = 11, ColorArg0 = 26, AlphaArg0 = 27
    }
    public enum TextureOperation { Disable = 1, SelectArg1 = 2, SelectArg2 = 3, Modulate = 4, Add = 7 }
    public enum TextureArgument { Diffuse = 0, Current = 1, Texture = 2 }
    public enum TransformState { View = 2, Projection = 3, Texture0 = 16, Texture1 = 17, World = 256 }
    [Flags] public enum ShaderFlags { None = 0, NoPreshader = 1 << 8, OptimizationLevel3 = 1 << 15 }
    public enum Filter { Default = -1, None = 1, Point = 2, Linear = 3 }
    [Flags] public enum ClearFlags { None = 0, Target = 1, ZBuffer = 2, Stencil = 4 }
    public enum PrimitiveType { PointList = 1, LineList = 2, LineStrip = 3, TriangleList = 4, TriangleStrip = 5, TriangleFan = 6 }
    [Flags] public enum LockFlags { None = 0, ReadOnly = 0x10, Discard = 0x2000 }
    [Flags] public enum StreamSource { None = 0, IndexedData = 1 << 30, InstanceData = 2 << 30 }
    public enum LightType { Point = 1, Spot = 2, Directional = 3 }
    [Flags] public enum VertexFormat { None = 0, Position = 2, PositionRhw = 4, Normal = 0x10, Diffuse = 0x40, Texture1 = 0x100 }
    public enum DeclarationType { Float1 = 0, Float2 = 1, Float3 = 2, Float4 = 3, Color = 4, Unused = 17 }
    public enum DeclarationMethod { Default = 0 }
    public enum DeclarationUsage { Position = 0, Normal = 3, TextureCoordinate = 5, PositionTransformed = 9, Color = 10 }
    public enum ParameterType { Void = 0, Bool = 1, Int = 2, Float = 3, String = 4, Texture = 5 }
    [Flags] public enum FX { None = 0, DoNotSaveState = 1 }
}
