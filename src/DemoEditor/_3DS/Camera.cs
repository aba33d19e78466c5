using System;
using System.Collections.Generic;

using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor._3DS
{
    /// <summary>
    /// A target camera read from a 3DS file. Like MyLight it is driven by its own position and
    /// target animations only; the parent chain is not applied. The field of view and roll are in
    /// degrees, as the file stores them.
    /// </summary>
    public class Camera : Node
    {
        #region Members
        private Vector3 target = Vector3.Zero;
        /// <summary>
        /// Horizontal field of view in degrees.
        /// </summary>
        private float fov = 45;
        private float roll = 0;
        private float near = 1;
        private float far = 1000;
        /// <summary>
        /// Like the flags in Node, each one pins a value set in code until resetCustomAnimation.
        /// </summary>
        private bool hasCustomTarget = false;
        private bool hasCustomFOV = false;
        private bool hasCustomRoll = false;
        protected PositionAnimation targetAnimation = new PositionAnimation();
        protected FloatAnimation fovAnimation = new FloatAnimation();
        protected FloatAnimation rollAnimation = new FloatAnimation();
        #endregion

        #region Properties
        public Vector3 Target
        {
            get { return this.target; }
            set { this.target = value; hasCustomTarget = true; }
        }
        public float FOV
        {
            get { return this.fov; }
            set { this.fov = value; hasCustomFOV = true; }
        }
        public float Roll
        {
            get { return this.roll; }
            set { this.roll = value; hasCustomRoll = true; }
        }
        public float Near
        {
            get { return this.near; }
            set { this.near = value; }
        }
        public float Far
        {
            get { return this.far; }
            set { this.far = value; }
        }
        public PositionAnimation TargetAnimation
        {
            get { return this.targetAnimation; }
        }
        public FloatAnimation FOVAnimation
        {
            get { return this.fovAnimation; }
        }
        public FloatAnimation RollAnimation
        {
            get { return this.rollAnimation; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// bank is the roll in degrees and lens the focal length in mm, as in the camera chunk. The
        /// lens is turned into a field of view with the 3DS rule fov = 2400 / lens, so 48 mm gives
        /// 50 degrees.
        /// </summary>
        public Camera(string name, Vector3 pos, Vector3 target, float bank, float lens, Scene3D owner)
        {
            this.name = name;
            this.position = pos;
            this.target = target;
            this.roll = bank;
            if (lens > 0)
                this.fov = 2400.0f / lens;
            this.owner = owner;
        }
        #endregion

        #region Methods
        public void dump()
        {
            base.dump();
            Helper.verboseLine("   target " + target.X + " / " + target.Y + " / " + target.Z);
            Helper.verboseLine("   fov " + fov + " roll " + roll);
            Helper.verboseLine("   near " + near + " far " + far);
        }

        /// <summary>
        /// Evaluates the animations at time (or at BoundAnimTime) for every value not pinned in
        /// code.
        /// </summary>
        public void evaluate(float time)
        {
            if (boundAnimTime >= 0 && boundAnimTime <= 1)
                time = boundAnimTime;

            if (!hasCustomPosition)
                this.positionAnimation.evaluate(time, ref position);
            if (!hasCustomTarget)
                this.targetAnimation.evaluate(time, ref target);
            if (!hasCustomFOV)
                this.fovAnimation.evaluate(time, ref fov);
            if (!hasCustomRoll)
                this.rollAnimation.evaluate(time, ref roll);
        }

        /// <summary>
        /// Left-handed view from the position toward the target with Y up, rolled about the view
        /// axis.
        /// </summary>
        public Matrix getView()
        {
            return Matrix.LookAtLH(position, target, new Vector3(0, 1, 0)) * Matrix.RotationAxis(new Vector3(0, 0, 1), Helper.degToRad(roll));
        }

        /// <summary>
        /// The horizontal field of view is turned into the vertical one that PerspectiveFovLH takes,
        /// for the given aspect ratio (width / height).
        /// </summary>
        public Matrix getProjection(float aspectRatio)
        {
            float fovY = 2.0f * (float)Math.Atan(Math.Tan(Helper.degToRad(fov) / 2.0f) / aspectRatio);
            return Matrix.PerspectiveFovLH(fovY, aspectRatio, near, far);
        }

        /// <summary>
        /// Evaluates the camera at time and sets its view and projection on the device.
        /// </summary>
        public void setToDX(Device device, float time)
        {
            evaluate(time);
            device.SetTransform(TransformState.View, getView());
            device.SetTransform(TransformState.Projection, getProjection(Helper.AspectRatio));
        }

        /// <summary>
        /// Slots as in the changeCamera library entry: 2 to 4 position, 5 to 7 target, 8 field of
        /// view, 9 roll, 10 near, 11 far. Slots 0 and 1 are never touched, and only unbound slots
        /// are written; a vector only when all three of its slots are unbound.
        /// </summary>
        public void setParameters(List<Parameter> parameters)
        {
            if (parameters[2].Unbound && parameters[3].Unbound && parameters[4].Unbound)
            {
                parameters[2].ValFloat = position.X;
                parameters[3].ValFloat = position.Y;
                parameters[4].ValFloat = position.Z;
            }
            if (parameters[5].Unbound && parameters[6].Unbound && parameters[7].Unbound)
            {
                parameters[5].ValFloat = target.X;
                parameters[6].ValFloat = target.Y;
                parameters[7].ValFloat = target.Z;
            }
            if (parameters[8].Unbound)
                parameters[8].ValFloat = fov;
            if (parameters[9].Unbound)
                parameters[9].ValFloat = roll;
            if (parameters[10].Unbound)
                parameters[10].ValFloat = near;
            if (parameters[11].Unbound)
                parameters[11].ValFloat = far;
        }

        /// <summary>
        /// Returns position, target, field of view and roll to their animations.
        /// </summary>
        public void resetCustomAnimation()
        {
            base.resetCustomAnimation();
            hasCustomTarget = false;
            hasCustomFOV = false;
            hasCustomRoll = false;
        }
        #endregion
    }
}
