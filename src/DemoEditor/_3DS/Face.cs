using SlimDX;

namespace DemoEditor._3DS
{
    /// <summary>
    /// One triangle of a mesh. The indices are ushort because MyMesh writes them into a 16-bit
    /// index buffer as they are.
    /// </summary>
    public class Face
    {
        public ushort v0, v1, v2;
        public long smoothGroup;
        public Vector3 normal;
    }
}
