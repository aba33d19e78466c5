/*
 * Describes a Direct3D 9 vertex, through SlimDX, made of a position, a normal and one texture
 * coordinate, both as fixed-function format flags and as vertex declarations. A plain declaration
 * and an instanced one are built on a device when a constructor taking one runs. Static properties
 * expose both declarations and the byte size of one vertex.
 */
using System.Runtime.InteropServices;
using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor
{
	/// <summary>
	/// Pack = 1 keeps the fields tight at offsets 0, 12 and 24, matching the elements below, so one
	/// vertex is 12 + 12 + 8 = 32 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct PositionNormalTexturedVertex
	{
		public Vector3 Position { get; set; }
		public Vector3 Normal { get; set; }
		public Vector2 TextureUV { get; set; }

		public static VertexFormat Format = VertexFormat.Position
					| VertexFormat.Normal
					| VertexFormat.Texture1;

		private static VertexElement[] vertexElements = new VertexElement[] 
			{ 
					new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0), 
					new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0), 
					new VertexElement(0, 24, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
					VertexElement.VertexDeclarationEnd
			};
		/// <summary>
		/// Adds a second stream whose four floats from offset 0 arrive as texture coordinate 1, so
		/// per-instance data can sit beside the per-vertex stream 0.
		/// </summary>
		private static VertexElement[] vertexElementsInstanced = new VertexElement[] 
			{ 
					new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0), 
					new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0), 
					new VertexElement(0, 24, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
					new VertexElement(1, 0, DeclarationType.Float4, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
					VertexElement.VertexDeclarationEnd
			};

		/// <summary>
		/// Null until a constructor taking a Device runs. Being static, they are shared by all
		/// vertices, and each such constructor disposes and replaces them.
		/// </summary>
		private static VertexDeclaration vertexDeclaration = null;
		private static VertexDeclaration vertexDeclarationInstanced = null;
		private static int sizeBytes = Marshal.SizeOf(typeof(PositionNormalTexturedVertex));

		public static VertexDeclaration VertexDeclaration { get { return vertexDeclaration; } }
		public static VertexDeclaration VertexDeclarationInstanced { get { return vertexDeclarationInstanced; } }

		public static int SizeBytes { get { return sizeBytes; } }

		/// <summary>
		/// Chaining to this() zeroes every field first, which a struct constructor needs before it
		/// can assign its auto-properties.
		/// </summary>
		public PositionNormalTexturedVertex(Device device) : this()
		{
			if (vertexDeclaration != null) vertexDeclaration.Dispose();
			if (vertexDeclarationInstanced != null) vertexDeclarationInstanced.Dispose();
			vertexDeclaration = new VertexDeclaration(device, vertexElements);
			vertexDeclarationInstanced = new VertexDeclaration(device, vertexElementsInstanced);
		}

		public PositionNormalTexturedVertex(Device device, Vector3 pos, Vector3 normal, Vector2 uv) : this(device)
		{
			Position = pos;
			Normal = normal;
			TextureUV = uv;
		}
	}
}
