/*
 * Describes one vertex for drawing geometry that is already in screen space: a four-float position
 * carrying reciprocal W, a packed ARGB diffuse colour and one UV pair. The layout is offered both
 * as a fixed-function vertex format and as a static vertex declaration shared by all instances.
 * Any constructor that takes a device rebuilds that shared declaration, so at least one vertex
 * must be built with a device before VertexDeclaration returns anything other than null.
 */
using SlimDX.Direct3D9;
using SlimDX;
using System.Runtime.InteropServices;

namespace DemoEditor
{
    public struct TransformedColoredTexturedVertex
    {
        public Vector4 Position { get; set; }
        public int Color { get; set; }
        public Vector2 TextureUV { get; set; }

        public static SlimDX.Direct3D9.VertexFormat Format = VertexFormat.PositionRhw | VertexFormat.Diffuse | VertexFormat.Texture1;

        /// <summary>
        /// Offsets follow the field sizes: the 16-byte Float4 puts the colour at 16, and the 4-byte
        /// colour puts the UV at 20.
        /// </summary>
        private static VertexElement[] vertexElements =
        {
            new VertexElement(0, 0, DeclarationType.Float4, DeclarationMethod.Default, DeclarationUsage.PositionTransformed, 0),
            new VertexElement(0, 16, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
            new VertexElement(0, 20, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
            VertexElement.VertexDeclarationEnd
        };

        /// <summary>
        /// Stays null until a constructor taking a device runs. Each such constructor disposes it
        /// and replaces it with a new declaration.
        /// </summary>
        private static VertexDeclaration vertexDeclaration = null;
        public static VertexDeclaration VertexDeclaration
        {
            get
            {
                return vertexDeclaration;
            }
        }

        /// <summary>
        /// Marshal.SizeOf measures the sequential struct layout, 16 + 4 + 8 = 28 bytes, which
        /// matches the declaration's stride.
        /// </summary>
        private static int sizeBytes = Marshal.SizeOf(typeof(TransformedColoredTexturedVertex));
        public static int SizeBytes
        {
            get
            {
                return sizeBytes;
            }
        }

        public TransformedColoredTexturedVertex(Device device)
        {
            // Assigning a default value first satisfies struct definite assignment, so the
            // auto-property setters may be called by the chained constructors.
            this = new TransformedColoredTexturedVertex();
            // The previous declaration is disposed, so a reference read earlier from
            // VertexDeclaration is unusable once another vertex is built with a device.
            if (vertexDeclaration != null) vertexDeclaration.Dispose();
            vertexDeclaration = new VertexDeclaration(device, vertexElements);
        }

        public TransformedColoredTexturedVertex(Device device, Vector4 position, int color, Vector2 uv)
            :
            this(device)
        {
            this.Position = position;
            this.Color = color;
            this.TextureUV = uv;
        }

        public TransformedColoredTexturedVertex(Device device, float x, float y, float z, float w, float r, float g, float b, float u, float v)
            :
            this(device)
        {
            Position = new Vector4(x, y, z, w);
            // The three float channels are packed into one int through Color4.ToArgb.
            Color = new Color4(r, g, b).ToArgb();
            TextureUV = new Vector2(u, v);
        }

        public TransformedColoredTexturedVertex(Device device, float x, float y, float z, float w, int argb, float u, float v)
            :
            this(device)
        {
            Position = new Vector4(x, y, z, w);
            Color = argb;
            TextureUV = new Vector2(u, v);
        }
    }
}
