/*
 * Holds the surface description of one material: colours, glossiness, opacity, two-sidedness,
 * eight general texture slots plus bump and reflection maps. loadInDX copies the colour and power
 * values into a Direct3D 9 Material, puts it on the device, and picks the cull mode from the
 * two-sided flag. Textures are only stored and printed here; nothing in this class binds them to
 * the device. clone gives a shallow copy so a variant can change scalar values while still sharing
 * the same texture objects, and dump writes every field that matters to the verbose log.
 */
using SlimDX;
using SlimDX.Direct3D9;

using System.Drawing;

namespace DemoEditor._3DS
{
    /// <summary>
    /// Plain data holder whose only device interaction is loadInDX.
    /// </summary>
    public class MyMaterial
    {
        #region Members
        /// <summary>
        /// Rebuilt from the colour fields on every loadInDX call, so setting Ambient, Diffuse or
        /// Specular has no device effect until that call.
        /// </summary>
        private Material material;
        private float glossiness;
        private float shininess;
        /// <summary>
        /// Expected in [0, 1]; it becomes the diffuse alpha. It starts at 0, so an unset opacity
        /// yields a fully transparent diffuse alpha.
        /// </summary>
        private float opacity;
        private bool twoSided;
        private bool envMapped;
        /// <summary>
        /// Null slots are allowed and reported as null by dump.
        /// </summary>
        private MyTexture texture0;
        private MyTexture texture1;
        private MyTexture texture2;
        private MyTexture texture3;
        private MyTexture texture4;
        private MyTexture texture5;
        private MyTexture texture6;
        private MyTexture texture7;
        private MyTexture bumpMap;
        private MyTexture reflectionMap;
        private string name = "";
        /// <summary>
        /// Default colours: black ambient, white diffuse and white specular, so an unedited
        /// material reflects lit colour fully.
        /// </summary>
        private Color ambient = Color.Black;
        private Color diffuse = Color.White;
        private Color specular = Color.White;

        #endregion

        #region Properties

        public Material Material
        {
            get
            {
                return this.material;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public Color Ambient
        {
            get
            {
                return this.ambient;
            }
            set
            {
                this.ambient = value;
            }
        }

        public Color Diffuse
        {
            get
            {
                return this.diffuse;
            }
            set
            {
                this.diffuse = value;
            }
        }

        public Color Specular
        {
            get
            {
                return this.specular;
            }
            set
            {
                this.specular = value;
            }
        }

        public float Glossiness
        {
            get
            {
                return this.glossiness;
            }
            set
            {
                this.glossiness = value;
            }
        }

        public float Shininess
        {
            get
            {
                return this.shininess;
            }
            set
            {
                this.shininess = value;
            }
        }
        public float Opacity
        {
            get
            {
                return this.opacity;
            }
            set
            {
                this.opacity = value;
            }
        }

        public bool TwoSided
        {
            get
            {
                return this.twoSided;
            }
            set
            {
                this.twoSided = value;
            }
        }

        public bool EnvMapped
        {
            get
            {
                return this.envMapped;
            }
            set
            {
                this.envMapped = value;
            }
        }

        public MyTexture Texture0
        {
            get
            {
                return this.texture0;
            }
            set
            {
                this.texture0 = value;
            }
        }
        public MyTexture Texture1
        {
            get
            {
                return this.texture1;
            }
            set
            {
                this.texture1 = value;
            }
        }
        public MyTexture Texture2
        {
            get
            {
                return this.texture2;
            }
            set
            {
                this.texture2 = value;
            }
        }
        public MyTexture Texture3
        {
            get
            {
                return this.texture3;
            }
            set
            {
                this.texture3 = value;
            }
        }
        public MyTexture Texture4
        {
            get
            {
                return this.texture4;
            }
            set
            {
                this.texture4 = value;
            }
        }
        public MyTexture Texture5
        {
            get
            {
                return this.texture5;
            }
            set
            {
                this.texture5 = value;
            }
        }
        public MyTexture Texture6
        {
            get
            {
                return this.texture6;
            }
            set
            {
                this.texture6 = value;
            }
        }
        public MyTexture Texture7
        {
            get
            {
                return this.texture7;
            }
            set
            {
                this.texture7 = value;
            }
        }

        public MyTexture BumpMap
        {
            get
            {
                return this.bumpMap;
            }
            set
            {
                this.bumpMap = value;
            }
        }
        public MyTexture ReflectionMap
        {
            get
            {
                return this.reflectionMap;
            }
            set
            {
                this.reflectionMap = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only the name is set; floats start at 0, flags at false and every texture slot at null.
        /// </summary>
        public MyMaterial(string name)
        {
            this.name = name;
        }
        #endregion

        #region Methods
        /// <summary>
        /// MemberwiseClone copies value fields and the Material struct. Texture fields are copied
        /// as references, so the clone and the source share the same MyTexture instances.
        /// </summary>
        public MyMaterial clone()
        {
            return (MyMaterial)this.MemberwiseClone();
        }
        /// <summary>
        /// Prints name, colours, scalar values and each texture slot in a fixed order, one line per
        /// value.
        /// </summary>
        public void dump()
        {
            Helper.verboseLine("\"" + this.name + "\"");
            Helper.verboseLine("   ambient " + this.ambient.ToString());
            Helper.verboseLine("   diffuse " + this.diffuse.ToString());
            Helper.verboseLine("   specular " + this.specular.ToString());
            Helper.verboseLine("   glossiness " + this.glossiness);
            Helper.verboseLine("   shininess " + this.shininess);
            Helper.verboseLine("   opacity " + this.opacity);
            Helper.verboseLine("   twoSided " + this.twoSided);
            // Each slot prints either its texture name or "=null", so a missing texture is visible
            // in the log rather than causing a failure.
            if (texture0 != null)
                Helper.verboseLine("   texture0 " + texture0.Name);
            else
                Helper.verboseLine("   texture0=null");
            if (texture1 != null)
                Helper.verboseLine("   texture1 " + texture1.Name);
            else
                Helper.verboseLine("   texture1=null");
            if (texture2 != null)
                Helper.verboseLine("   texture2 " + texture2.Name);
            else
                Helper.verboseLine("   texture2=null");
            if (texture3 != null)
                Helper.verboseLine("   texture3 " + texture3.Name);
            else
                Helper.verboseLine("   texture3=null");
            if (texture4 != null)
                Helper.verboseLine("   texture4 " + texture4.Name);
            else
                Helper.verboseLine("   texture4=null");
            if (texture5 != null)
                Helper.verboseLine("   texture5 " + texture5.Name);
            else
                Helper.verboseLine("   texture5=null");
            if (texture6 != null)
                Helper.verboseLine("   texture6 " + texture6.Name);
            else
                Helper.verboseLine("   texture6=null");
            if (texture7 != null)
                Helper.verboseLine("   texture7 " + texture7.Name);
            else
                Helper.verboseLine("   texture7=null");

            if (bumpMap != null)
                Helper.verboseLine("   bumpMap " + bumpMap.Name);
            else
                Helper.verboseLine("   bumpMap=null");
            if (reflectionMap != null)
                Helper.verboseLine("   reflectionMap " + reflectionMap.Name);
            else
                Helper.verboseLine("   reflectionMap=null");
        }
        /// <summary>
        /// Call before drawing geometry with this material, because it sets both the device
        /// material and the cull render state that stay in force for later draws.
        /// </summary>
        public void loadInDX(Device device)
        {
            this.material.Ambient = this.ambient;
            // Opacity is scaled into the diffuse alpha while RGB comes from diffuse, e.g. opacity
            // 0.5 gives alpha 127. Color.FromArgb throws if the scaled value falls outside 0–255,
            // so opacity must stay within [0, 1].
            this.material.Diffuse = Color.FromArgb((int)(this.opacity * 255),this.diffuse.R,this.diffuse.G,this.diffuse.B);
            this.material.Specular = this.specular;
            // Glossiness feeds the specular power; shininess is stored and printed but not used
            // here.
            this.material.Power = this.glossiness;
            // Placed after all four fields are filled so the device receives the updated colours
            // and power.
            device.Material = this.material;

            // Two-sided materials disable culling so back faces draw. Otherwise faces wound
            // clockwise are culled.
            if (this.twoSided)
                device.SetRenderState(RenderState.CullMode, Cull.None);
            else
                device.SetRenderState(RenderState.CullMode, Cull.Clockwise);
        }
        #endregion
    }
}
