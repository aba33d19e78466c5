using SlimDX.Direct3D9;
using SlimDX;
using System.Runtime.InteropServices;

namespace DemoEditor
{
    /// <summary>
    /// Pretransformed vertex without texture coordinates: x, y, z and w are in screen space, and
    /// the colour comes from the packed diffuse value.
    /// </summary>
    public struct TransformedColoredVertex
    {
        public Vector4 Position { get; set; }
        public int Color { get; set; }

        public static SlimDX.Direct3D9.VertexFormat Format = VertexFormat.PositionRhw | VertexFormat.Diffuse;

        /// <summary>
        /// Float4 takes bytes 0 to 15 and the packed colour 16 to 19, giving 20 bytes per vertex.
        /// </summary>
        private static VertexElement[] vertexElements =
        {
            new VertexElement(0, 0, DeclarationType.Float4, DeclarationMethod.Default, DeclarationUsage.PositionTransformed, 0),
            new VertexElement(0, 16, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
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
        /// Size of the managed struct as marshalled; it has to equal the 20-byte layout above for
        /// strides to match.
        /// </summary>
        private static int sizeBytes = Marshal.SizeOf(typeof(TransformedColoredVertex));
        public static int SizeBytes
        {
            get
            {
                return sizeBytes;
            }
        }

        public TransformedColoredVertex(Device device)
        {
            this = new TransformedColoredVertex();
            if (vertexDeclaration != null) vertexDeclaration.Dispose();
            vertexDeclaration = new VertexDeclaration(device, vertexElements);
        }

        public TransformedColoredVertex(Device device, Vector4 position, int color)
            :
            this(device)
        {
            this.Position = position;
            this.Color = color;
        }

        public TransformedColoredVertex(Device device, float x, float y, float z, float w, int argb)
            :
            this(device)
        {
            Position = new Vector4(x, y, z, w);
            Color = argb;
        }
    }
}
