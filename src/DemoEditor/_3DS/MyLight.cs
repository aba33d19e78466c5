/*
 * Models a scene light that is either a point light or a spotlight aimed at a target. The light is
 * driven by the position animation inherited from Node and, for spotlights, by its own target
 * animation. setToDX evaluates both animations at the requested time, or at the pinned bound time.
 * It then turns colour, cone angles, falloff and multiplier into a Direct3D 9 light in a device
 * slot. setParameters copies the same values into a parameter list, and getViewProjection builds a
 * matrix that looks along the spotlight cone.
 */
using System;
using System.Collections.Generic;

using SlimDX;
using SlimDX.Direct3D9;

using System.Drawing;

namespace DemoEditor._3DS
{
    /// <summary>
    /// Light node that adds colour, cone, attenuation and target data to the position, parent and
    /// animation state held by Node.
    /// </summary>
    public class MyLight:Node
    {
        #region Members
        private Color color = Color.White;
        private Vector3 target = Vector3.Zero;
        /// <summary>
        /// Inner and outer cone angles are kept in degrees and converted to radians wherever
        /// Direct3D or a projection matrix needs them.
        /// </summary>
        private float inner = 80;
        private float outer = 100;
        private float multiplier = 1;
        /// <summary>
        /// Any value above zero selects distance-based attenuation in setToDX; the default of -1,
        /// or zero, keeps a constant intensity.
        /// </summary>
        private float falloff = -1;
        private float range = 1000;
        private bool isSpotlight = false;
        /// <summary>
        /// Evaluated only for spotlights, since a point light has no aim.
        /// </summary>
        protected PositionAnimation targetAnimation = new PositionAnimation();
        #endregion

        #region Properties
        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        public Vector3 Target
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;
            }
        }
        public float Inner
        {
            get
            {
                return this.inner;
            }
            set
            {
                this.inner = value;
            }
        }
        public float Outer
        {
            get
            {
                return this.outer;
            }
            set
            {
                this.outer = value;
            }
        }
        public float Multiplier
        {
            get
            {
                return this.multiplier;
            }
            set
            {
                this.multiplier = value;
            }
        }
        public float Range
        {
            get
            {
                return this.range;
            }
            set
            {
                this.range = value;
            }
        }
        public float Falloff
        {
            get
            {
                return this.falloff;
            }
            set
            {
                this.falloff = value;
            }
        }
        public bool IsSpotlight
        {
            get
            {
                return this.isSpotlight;
            }
            set
            {
                this.isSpotlight = value;
            }
        }
        public PositionAnimation TargetAnimation
        {
            get
            {
                return this.targetAnimation;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Sets the inherited name, position and owner fields; the light starts as a point light
        /// until IsSpotlight is set.
        /// </summary>
        public MyLight(string name, Vector3 pos, Color color, Scene3D owner)
        {
            this.name = name;
            this.position = pos;
            this.color = color;
            this.owner = owner;
        }
        #endregion

        #region Methods
        public void dump()
        {
            base.dump();
            Helper.verboseLine("   target " + target.X + " / " + target.Y + " / " + target.Z);
            Helper.verboseLine("   " + color.ToString());
            Helper.verboseLine("   inner " + inner + " outer " + outer);
            Helper.verboseLine("   multiplier "  + multiplier);
            Helper.verboseLine("   falloff " + falloff + " range " + range);
        }
        /// <summary>
        /// Builds a fresh Light each call, so every setting the device needs must be written here,
        /// and the result replaces whatever the slot at index held.
        /// </summary>
        public void setToDX(Device device, int index, float time) 
        {
            // A bound time inside [0, 1] overrides the caller's time, e.g. 0.25 freezes the light
            // at that point; the default of -1 leaves the caller's time in use.
            if (boundAnimTime >= 0 && boundAnimTime <= 1)
                time = boundAnimTime;

            Light light = new Light();

            // Passing position by ref lets the evaluation write the animated value back into the
            // field, which getViewProjection later reads.
            this.positionAnimation.evaluate(time, ref position);
            if (isSpotlight)
            {
                this.targetAnimation.evaluate(time, ref target);
                light.Type = LightType.Spot;
                // Points from the light toward the freshly evaluated target.
                light.Direction = target - position;
                // Theta is the inner cone, where light is full, and Phi the outer cone; a falloff
                // of 1 gives a linear fade between them.
                light.Falloff = 1.0f;
                light.Theta = Helper.degToRad(inner);
                light.Phi = Helper.degToRad(outer);
            }
            else
                light.Type = LightType.Point;

            light.Diffuse = Color;
            light.Specular = Color;
            light.Position = position;
            // Direct3D divides by Att0 + Att1·d + Att2·d², so with falloff 50 and multiplier 2,
            // Att1 is 0.01 and the light is at full strength at distance 100, halving at 200.
            if (falloff > 0)
            {
                light.Range = range;
                light.Attenuation0 = 0;
                light.Attenuation1 = 1 / (falloff * multiplier);
            }
            else
            {
                // sqrt(float.MaxValue) is the largest range Direct3D 9 accepts, so the light is
                // never cut off by distance. A constant Att0 of 1/multiplier scales brightness by
                // the multiplier at every distance.
                light.Range = (float)Math.Sqrt(float.MaxValue);
                light.Attenuation0 = 1 / multiplier;
                light.Attenuation1 = 0;
            }
            light.Attenuation2 = 0;

            device.SetLight(index, light);
        }

        /// <summary>
        /// Fills slots 2 to 14 with this light's current values, touching only slots still marked
        /// Unbound; the list must hold at least 15 entries. The mapping is 2 colour, 3 multiplier,
        /// 4 falloff, 5 range, 6 spot flag (1 or 0), 7 inner, 8 outer, 9–11 position and 12–14
        /// target.
        /// </summary>
        public void setParameters(List<Parameter> parameters)
        {
            if (parameters[2].Unbound)
                parameters[2].Color = color;
            if (parameters[3].Unbound)
                parameters[3].ValFloat = multiplier;
            if (parameters[4].Unbound)
                parameters[4].ValFloat = falloff;
            if (parameters[5].Unbound)
                parameters[5].ValFloat = range;
            if (parameters[6].Unbound)
            {
                if (isSpotlight)
                    parameters[6].ValFloat = 1;
                else
                    parameters[6].ValFloat = 0;
            }
            if (parameters[7].Unbound)
                parameters[7].ValFloat = inner;
            if (parameters[8].Unbound)
                parameters[8].ValFloat = outer;
            // A vector is written only when all three of its slots are unbound, so a partly bound
            // position or target is left alone.
            if (parameters[9].Unbound && parameters[10].Unbound && parameters[11].Unbound)
            {
                parameters[9].ValFloat = position.X;
                parameters[10].ValFloat = position.Y;
                parameters[11].ValFloat = position.Z;
            }
            if (parameters[12].Unbound && parameters[13].Unbound && parameters[14].Unbound)
            {
                parameters[12].ValFloat = target.X;
                parameters[13].ValFloat = target.Y;
                parameters[14].ValFloat = target.Z;
            }
        }
        /// <summary>
        /// For a spotlight, returns a left-handed view from the stored position to the stored
        /// target with Y up, times a square perspective whose field of view is the outer cone and
        /// which spans depth 1 to range. time is not used on this path, so the matrix reflects the
        /// last evaluation that wrote those fields. A point light returns its world transformation
        /// instead.
        /// </summary>
        public Matrix getViewProjection(float time) 
        {
            if (isSpotlight)
                return Matrix.LookAtLH(position, target, new Vector3(0, 1, 0)) * Matrix.PerspectiveFovLH(Helper.degToRad(outer), 1, 1, range);
            else
                return getTransformation(time);
        }
        #endregion
    }
}
