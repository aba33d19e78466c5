/*
 * Wraps a Direct3D9 texture with its name, size and a reference count, plus, for render targets,
 * the objects needed to draw into it. Size, IsRTS and IsFloatingPoint must be set before init. For
 * render targets, init creates a RenderToSurface and a one-level texture of the same format and
 * takes that texture's level-0 surface as renderSurface. SceneHelper opens and closes drawing
 * passes through RTS and RenderSurface.
 */
using SlimDX.Direct3D9;
using SlimDX;

namespace DemoEditor._3DS
{
    public class MyTexture
    {
        string name = "";
        Texture texture;
        bool isRTS;
        int width, height;
        int refCount;
        bool isFloatingPoint;
        

        /// <summary>
        /// beginRTSScreen sets these to the screen size it used when drawing into this texture.
        /// </summary>
        int viewPortWidth, viewPortHeight;

        RenderToSurface rts;
        Surface renderSurface;

        public string Name { get { return name; } set { name = value; } }
        public Texture Texture { get { return texture; } set { texture = value; } }
        public bool IsRTS { get { return isRTS; } set { isRTS = value; } }
        public int Width { get { return width; } set { width = value; } }
        public int Height { get { return height; } set { height = value; } }
        public bool IsFloatingPoint { get { return isFloatingPoint; } set { isFloatingPoint = value; } }

        public RenderToSurface RTS { get { return rts; } }
        public Surface RenderSurface { get { return renderSurface; } }

        public int ViewPortWidth { get { return viewPortWidth; } set { viewPortWidth = value; } }
        public int ViewPortHeight { get { return viewPortHeight; } set { viewPortHeight = value; } }

        ~MyTexture()
        {
            // The finalizer releases the render-target objects that init created.
            if (rts != null)
            {
                rts.Dispose();
                renderSurface.Dispose();
                rts = null;
            }
        }

        public int incRefCount()
        {
            refCount++;
            return refCount;
        }
        public int decRefCount()
        {
            refCount--;
            // Never drops below 0, so extra decrements leave the count at 0.
            if (refCount < 0) refCount = 0;
            return refCount;
        }
        public bool isDisposable()
        {
            // True whenever the count is 0, including for a texture that was never incremented.
            return (refCount == 0) ? true : false;
        }
        public int getRefCount()
        {
            return refCount;
        }

        public void init()
        {
            if (isRTS)
            {
                // Floating-point targets use G32R32F, two 32-bit float channels, and others use
                // A8R8G8B8; both pair with a D16 depth buffer, which has no stencil.
                if (isFloatingPoint)
                {
                    rts = new RenderToSurface(Helper.textureManager.Device, width, height, SlimDX.Direct3D9.Format.G32R32F, SlimDX.Direct3D9.Format.D16);
                    this.texture = new Texture(Helper.textureManager.Device, width, height, 1, Usage.RenderTarget, SlimDX.Direct3D9.Format.G32R32F, Pool.Default);
                }
                else
                {
                    rts = new RenderToSurface(Helper.textureManager.Device, width, height, SlimDX.Direct3D9.Format.A8R8G8B8, SlimDX.Direct3D9.Format.D16);
                    this.texture = new Texture(Helper.textureManager.Device, width, height, 1, Usage.RenderTarget, SlimDX.Direct3D9.Format.A8R8G8B8, Pool.Default);
                }
                
                if (rts == null) { Helper.errorExit("Required render target format not supported"); }

                // Level 0 is the only level, since the texture is created with one.
                renderSurface = Texture.GetSurfaceLevel(0);
            }
        }
    }
}
