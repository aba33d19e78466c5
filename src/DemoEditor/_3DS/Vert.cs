using System.Drawing;
using SlimDX;

namespace DemoEditor._3DS
{
    /// <summary>
    /// One mesh vertex as read from a 3DS file. A class with public fields, because MyMesh changes
    /// the normal in place (verts[i].normal += ..., verts[i].normal.Normalize()).
    /// </summary>
    public class Vert
    {
        public Vector3 pos;
        /// <summary>
        /// Starts at zero and is summed up from the face normals by MyMesh.calcNormals.
        /// </summary>
        public Vector3 normal;
        /// <summary>
        /// Stays 0,0 when the file has no texture coordinates.
        /// </summary>
        public Vector2 tex;
        public Color color;
    }
}
