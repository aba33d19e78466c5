/*
 * Represents a scene-graph node with a pivot, scale, rotation and position, each driven by
 * keyframe animations unless overridden by hand. getTransformation evaluates the node's own
 * animations at a time and then multiplies in getParentTransformation from each ancestor in turn,
 * walking up the parent chain to the root. Setting Position, Scale, RotationAxis or RotationAngle
 * marks that channel as custom, which stops its animation from overwriting it until
 * resetCustomAnimation clears the marks. Evaluation writes the animated values back into the
 * node's fields, so later reads see the last evaluated state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor._3DS
{
    /// <summary>
    /// Base for lights and other scene objects; children and parent links are kept separately and
    /// are not synchronised by this class.
    /// </summary>
    public class Node
    {
        #region Members
        protected string name = "";
        protected Matrix transformation = Matrix.Identity;
        protected Vector3 position = Vector3.Zero;
        protected Vector3 scale = new Vector3(1.0f, 1.0f, 1.0f);
        protected Vector3 rotationAxis = new Vector3(0.0f, 1.0f, 0.0f);
        protected float rotationAngle = 0.0f;
        protected Node parent = null;
        protected Device device = null;
        protected Vector3 pivot = Vector3.Zero;
        protected Scene3D owner;
        /// <summary>
        /// Values in [0, 1] pin every evaluation of this node to that time; the default of -1
        /// disables pinning.
        /// </summary>
        protected float boundAnimTime = -1;
        protected List<Node> children = new List<Node>();
        protected PositionAnimation positionAnimation = new PositionAnimation();
        protected RotationAnimation rotationAnimation = new RotationAnimation();
        protected ScaleAnimation scaleAnimation = new ScaleAnimation();
        /// <summary>
        /// Inserted after the node's own translation and before the parent's matrix in both
        /// transformation methods.
        /// </summary>
        protected Matrix localKatamariInv = Matrix.Identity;
        /// <summary>
        /// Pre-multiplied onto whichever rotation is used, animated or custom.
        /// </summary>
        protected Matrix localRotationMatrix = Matrix.Identity;
        /// <summary>
        /// Set by the matching property setters; while true, the channel's animation is not
        /// evaluated and the stored value is used instead.
        /// </summary>
        protected bool hasCustomPosition = false;
        protected bool hasCustomScale = false;
        protected bool hasCustomRotation = false;
        /// <summary>
        /// Overwritten by each transformation call, including calls made for this node as someone's
        /// parent.
        /// </summary>
        protected Matrix lastUsedRotationMatrix;
        #endregion
        #region Properties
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

        public Matrix Transformation
        {
            get
            {
                return this.transformation;
            }
            set
            {
                this.transformation = value;
            }
        }

        public Vector3 Position
        {
            get
            {
                return position;
            }
            set
            {
                this.position = value;
                // Marking the position custom stops positionAnimation from overwriting it on the
                // next evaluation.
                hasCustomPosition = true;
            }
        }

        public Node Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }
        public Device Device
        {
            get
            {
                return this.device;
            }
            set
            {
                this.device = value;
            }
        }
        /// <summary>
        /// Unlike the other channels, pivot has no animation and no custom flag, and it is applied
        /// only in getTransformation.
        /// </summary>
        public Vector3 Pivot
        {
            get
            {
                return this.pivot;
            }
            set
            {
                this.pivot = value;
            }
        }
        public Vector3 Scale
        {
            get
            {
                return this.scale;
            }
            set
            {
                this.scale = value;
                hasCustomScale = true;
            }
        }
        public Vector3 RotationAxis
        {
            get
            {
                return this.rotationAxis;
            }
            set
            {
                this.rotationAxis = value;
                hasCustomRotation = true;
            }
        }
        public float RotationAngle
        {
            get
            {
                return this.rotationAngle;
            }
            set
            {
                this.rotationAngle = value;
                hasCustomRotation = true;
            }
        }
        /// <summary>
        /// Write-only; the value reaches the output only through lastUsedRotationMatrix.
        /// </summary>
        public Matrix RotationMatrix
        {
            set
            {
                this.localRotationMatrix = value;
            }
        }
        public float BoundAnimTime
        {
            get
            {
                return this.boundAnimTime;
            }
            set
            {
                this.boundAnimTime = value;
            }
        }

        public PositionAnimation PositionAnimation
        {
            get
            {
                return this.positionAnimation;
            }
        }
        public RotationAnimation RotationAnimation
        {
            get
            {
                return this.rotationAnimation;
            }
        }
        public ScaleAnimation ScaleAnimation
        {
            get
            {
                return this.scaleAnimation;
            }
        }
        public Matrix LocalKatamariInv
        {
            get
            {
                return this.localKatamariInv;
            }
            set
            {
                this.localKatamariInv = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns the full world matrix for this node at the given time. With row vectors, the
        /// order applies this.transformation first, then moves the pivot to the origin, scales,
        /// rotates, translates, applies localKatamariInv, then the parent chain. For example, pivot
        /// (1,0,0), scale 2 and position (0,5,0) map the point (1,0,0) to (0,5,0) before any
        /// rotation or parent.
        /// </summary>
        public Matrix getTransformation(float time)
        {
            // A pinned bound time replaces the caller's time for this node only; each ancestor
            // applies its own pinning in getParentTransformation.
            if (boundAnimTime >= 0 && boundAnimTime <= 1)
                time = boundAnimTime;

            if(!hasCustomPosition)
                this.positionAnimation.evaluate(time, ref position);

            // A custom rotation is built from axis and angle instead of the rotation animation;
            // either way localRotationMatrix comes first.
            if(!hasCustomRotation)
                lastUsedRotationMatrix = localRotationMatrix * this.rotationAnimation.evaluate(time);
            else
                lastUsedRotationMatrix = localRotationMatrix * Matrix.RotationAxis(rotationAxis, rotationAngle);

            if (!hasCustomScale)
                this.scaleAnimation.evaluate(time, ref scale);

            // The recursion ends at a node with no parent, so the parent chain must not loop back
            // on itself.
            if (parent != null)
                return this.transformation * Matrix.Translation(-this.pivot) * Matrix.Scaling(this.scale) * lastUsedRotationMatrix * Matrix.Translation(this.position) * localKatamariInv * parent.getParentTransformation(time);
            else
                return this.transformation * Matrix.Translation(-this.pivot) * Matrix.Scaling(this.scale) * lastUsedRotationMatrix * Matrix.Translation(this.position);
        }

        /// <summary>
        /// Same evaluation as getTransformation, but it leaves out this.transformation and the
        /// pivot shift. An ancestor therefore contributes only its scale, rotation, translation,
        /// localKatamariInv and its own parent chain.
        /// </summary>
        public Matrix getParentTransformation(float time)
        {
            if (boundAnimTime >= 0 && boundAnimTime <= 1)
                time = boundAnimTime;

            if (!hasCustomPosition)
                this.positionAnimation.evaluate(time, ref position);

            if (!hasCustomRotation)
                lastUsedRotationMatrix = localRotationMatrix * this.rotationAnimation.evaluate(time);
            else
                lastUsedRotationMatrix = localRotationMatrix * Matrix.RotationAxis(rotationAxis, rotationAngle);

            if (!hasCustomScale)
                this.scaleAnimation.evaluate(time, ref scale);

            if (parent != null)
                return Matrix.Scaling(this.scale) * lastUsedRotationMatrix * Matrix.Translation(this.position) * localKatamariInv * parent.getParentTransformation(time);
            else
                return Matrix.Scaling(this.scale) * lastUsedRotationMatrix * Matrix.Translation(this.position);
        }
        public void dump()
        {
            Helper.verboseLine("\"" + this.name + "\"");
            if (this.parent != null)
                Helper.verboseLine("   parent \"" + this.parent.Name + "\"");
            else
                Helper.verboseLine("   parent=null");
            Helper.verboseLine("   position " + position.X + " / " + position.Y + " / " + position.Z);
            Helper.verboseLine("   pivot " + pivot.X + " / " + pivot.Y + " / " + pivot.Z);
        }
        /// <summary>
        /// Does not set child.Parent, and adding the same node twice stores it twice.
        /// </summary>
        public void addChild(Node child)
        {
            children.Add(child);
        }
        /// <summary>
        /// List.Remove drops only the first occurrence, so a child added twice stays in the list
        /// once.
        /// </summary>
        public void removeChild(Node child)
        {
            if (children.Contains(child))
                children.Remove(child);
        }
        /// <summary>
        /// Re-enables all three animations on the next evaluation, overwriting any hand-set
        /// position, scale or rotation; pivot is unaffected.
        /// </summary>
        public void resetCustomAnimation()
        {
            this.hasCustomPosition = false;
            this.hasCustomRotation = false;
            this.hasCustomScale = false;
        }
        #endregion
    }
}
