using System;
using System.Collections.Generic;

using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor._3DS
{
    /// <summary>
    /// A rotation animation that can be created by naively applying 3DS rotation keys
    /// </summary>
    public class RotationAnimation
    {
        /// <summary>
        /// Slerp function
        /// </summary>
        /// <param name="a">Starting quaternion</param>
        /// <param name="b">Final quaternion</param>
        /// <param name="t">Interpolation factor</param>
        /// <returns>Interpolated quaternion</returns>
        private Quaternion slerp(Quaternion a, Quaternion b, float t)
        {
            Quaternion c = new Quaternion();

            // For unit quaternions, this dot product is the cosine of half the angle between them.
            double cosHalfTheta = a.W * b.W + a.X * b.X + a.Y * b.Y + a.Z * b.Z;
            // q and -q are the same rotation. Negating a when the dot is negative makes the
            // interpolation take the shorter arc.
            if (cosHalfTheta < 0)
            {
                cosHalfTheta = -cosHalfTheta;
                a.W = -a.W;
                a.X = -a.X;
                a.Y = -a.Y;
                a.Z = -a.Z;
            }
            // Identical inputs return a unchanged. This also keeps Acos from receiving a value
            // just above 1 through rounding.
            if (System.Math.Abs(cosHalfTheta) >= 1.0)
            {
                c.W = a.W;
                c.X = a.X;
                c.Y = a.Y;
                c.Z = a.Z;
                return c;
            }
            double halfTheta = System.Math.Acos(cosHalfTheta);
            double sinHalfTheta = System.Math.Sqrt(1.0 - cosHalfTheta * cosHalfTheta);
            // cosHalfTheta is non-negative here, so a tiny sine means a and b are nearly equal.
            // Their midpoint is used regardless of t to avoid dividing by almost zero.
            if (System.Math.Abs(sinHalfTheta) < 0.001)
            { 
                c.W = (float)(a.W * 0.5 + b.W * 0.5);
                c.X = (float)(a.X * 0.5 + b.X * 0.5);
                c.Y = (float)(a.Y * 0.5 + b.Y * 0.5);
                c.Z = (float)(a.Z * 0.5 + b.Z * 0.5);
                return c;
            }
            // t = 0 gives ratioA 1 and ratioB 0, returning a. t = 1 gives b.
            double ratioA = System.Math.Sin((1.0 - t) * halfTheta) / sinHalfTheta;
            double ratioB = System.Math.Sin(t * halfTheta) / sinHalfTheta; 
            //calculate Quaternion.
            c.W = (float)(a.W * ratioA + b.W * ratioB);
            c.X = (float)(a.X * ratioA + b.X * ratioB);
            c.Y = (float)(a.Y * ratioA + b.Y * ratioB);
            c.Z = (float)(a.Z * ratioA + b.Z * ratioB);
            return c;
        }

        // arrays of 3DS keys
        List<float> frames = new List<float>();
        /// <summary>
        /// x, y, z and a run parallel to frames, one entry per key at the same index.
        /// </summary>
        List<float> x = new List<float>();
        List<float> y = new List<float>();
        List<float> z = new List<float>();
        List<float> a = new List<float>();

        // arrays of quaternions
        List<Quaternion> quats = new List<Quaternion>();

        // used to accumulate quats
        Quaternion lastQuat;

        /// <summary>
        /// Adds an rotation key to the animation and preconvert everything to a quaternion
        /// </summary>
        /// <param name="frame">frame number</param>
        /// <param name="axis">rotation axis</param>
        /// <param name="angle">angle</param>
        public void addKey(float frame, Vector3 axis, float angle)
        {
            // evaluate searches the keys in list order, so keys must be added in strictly
            // increasing frame order.
            this.frames.Add(frame);
            this.x.Add(axis.X);
            this.y.Add(axis.Y);
            this.z.Add(axis.Z);
            this.a.Add(angle);

            // convert axis/angle pair to quaternion

            if (frame == 0.0f)
                this.lastQuat = axisAngleToQuat(axis, angle);
            else
                this.lastQuat = Quaternion.Multiply(lastQuat, axisAngleToQuat(axis, angle));

            // Keys after frame 0 are relative and are multiplied onto the running rotation. A key
            // at frame 0 restarts it. Each key stores the accumulated rotation up to that key.
            this.quats.Add(new Quaternion(this.lastQuat.X, this.lastQuat.Y, this.lastQuat.Z, this.lastQuat.W));

        }

        /// <summary>
        /// Converts an axis/angle pair to a quaternion
        /// </summary>
        /// <param name="axis">the rotation axis</param>
        /// <param name="angle">the angle in radians</param>
        /// <returns>a quaternion</returns>
        private static Quaternion axisAngleToQuat(Vector3 axis, float angle)
        {
            Quaternion quat = new Quaternion();

            // Uses the half angle in radians, and the axis should be unit length. Example: angle π
            // gives W = 0 and X, Y, Z equal to the axis.
            double sin = System.Math.Sin(angle / 2.0);
            quat.X = (float)(axis.X * sin);
            quat.Y = (float)(axis.Y * sin);
            quat.Z = (float)(axis.Z * sin);
            quat.W = (float)System.Math.Cos(angle / 2.0);

            return quat;
        }

        /// <summary>
        /// Converts a quaternion to an axis/angle pair (unused)
        /// </summary>
        /// <param name="quat"></param>
        /// <param name="axis"></param>
        /// <param name="angle"></param>
        private static void quatToAxisAngle(Quaternion quat, ref Vector3 axis, ref float angle)
        {
            if (quat.W > 1.0f) quat.Normalize();
            angle = (float)(2 * System.Math.Acos(quat.W));
            double s = System.Math.Sqrt(1.0 - quat.W * quat.W);
            // A tiny s means the angle is near 0 and the axis is arbitrary, so the raw components
            // are used instead of dividing by s.
            if (s < 0.001) {
                axis.X = quat.X; axis.Y = quat.Y; axis.Z = quat.Z;
            }
            else
            {
                axis.X = (float)(quat.X / s);
                axis.Y = (float)(quat.Y / s);
                axis.Z = (float)(quat.Z / s);
            }
        }

        /// <summary>
        /// Converts a quaternion to a 4x4 rotation matrix
        /// </summary>
        /// <param name="quat">the quaternion</param>
        /// <returns>a matrix</returns>
        private static Matrix toMatrix(Quaternion quat)
        {
            Matrix m = new Matrix();

            float xx = quat.X * quat.X;
            float xy = quat.X * quat.Y;
            float xz = quat.X * quat.Z;
            float xw = quat.X * quat.W;
            float yy = quat.Y * quat.Y;
            float yz = quat.Y * quat.Z;
            float yw = quat.Y * quat.W;
            float zz = quat.Z * quat.Z;
            float zw = quat.Z * quat.W;

            // The layout is transposed against the column-vector form (M12 holds 2(xy + zw)),
            // matching Direct3D's row-vector convention. The quaternion should be unit length.
            m.M11  = 1 - 2 * ( yy + zz );
            m.M21  =     2 * ( xy - zw );
            m.M31  =     2 * ( xz + yw );
            m.M41  = 0;

            m.M12  =     2 * ( xy + zw );		
            m.M22  = 1 - 2 * ( xx + zz );
            m.M32  =     2 * ( yz - xw );
            m.M42  = 0;

            m.M13  =     2 * ( xz - yw );
            m.M23  =     2 * ( yz + xw );
            m.M33  = 1 - 2 * ( xx + yy );
            m.M43  = 0;

            // The last row and column carry no translation, only M44 = 1.
            m.M14  = 0;
            m.M24  = 0;
            m.M34  = 0;
            m.M44  = 1;

            return m;
        }

        /// <summary>
        /// Evaluates the animation to a matrix
        /// </summary>
        /// <param name="frame">the frame number</param>
        /// <returns>a matrix</returns>
        public Matrix evaluate(float frame)
        {
            // Without keys the animation has no effect.
            if(frames.Count == 0)
                return Matrix.Identity;

            // Frames before the first key, or an animation with a single key, clamp to the first
            // rotation.
            if(frames.Count == 1 || frame < frames[0])
                return toMatrix(this.quats[0]);

            if (frame > frames[frames.Count - 1])
                return toMatrix(this.quats[frames.Count - 1]);

            // The scan stops one short of the last key, so index + 1 is always valid. Example:
            // with frames 0, 10, 20 and frame 15, index is 1 and t is 0.5.
            int index = 0;
            for (int i = 0; i < frames.Count - 1; i++)
            {
                if (frames[i] <= frame)
                    index = i;
            }

            // Two keys with the same frame number make this denominator zero, which produces a
            // non-finite t.
            return toMatrix(slerp(this.quats[index], this.quats[index + 1], (frame - frames[index])/(frames[index + 1] - frames[index])));

        }

        /// <summary>
        /// Dumps the quaternions for debugging
        /// </summary>
        public void dump()
        {
            Helper.verboseLine("   " + frames.Count + " rotation frames");
            for(int i = 0; i < frames.Count; i++)
            {
                Helper.verboseLine("      " + frames[i] + ": " + quats[i].X + " " + quats[i].Y + " " + quats[i].Z + " " + quats[i].W);
            }
        }
    }
}
