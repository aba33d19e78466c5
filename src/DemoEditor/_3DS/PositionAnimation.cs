/*
 * Stores position keys as parallel lists of frame, x, y and z, and evaluates each axis separately
 * with Parameter.splineValue over copies of those lists taken as arrays. Keys are kept in the
 * order addKey receives them.
 */
using System.Collections.Generic;
using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor._3DS
{
    // position animation evaluated by spline interpolation of its keys
    public class PositionAnimation
    {
        /// <summary>
        /// Index i of each list belongs to the same key, because addKey appends to all four
        /// together.
        /// </summary>
        List<float> frames = new List<float>();
        List<float> x = new List<float>();
        List<float> y = new List<float>();
        List<float> z = new List<float>();

        public void addKey(float frame, Vector3 pos)
        {
            frames.Add(frame);
            x.Add(pos.X);
            y.Add(pos.Y);
            z.Add(pos.Z);
        }
                
        public void evaluate(float frame, ref Vector3 output)
        {
            // With no keys the caller's value in output is left as it was.
            if (frames.Count == 0)
                return;

            output = new Vector3(Parameter.splineValue(frames.ToArray(), x.ToArray(), frame),
                                    Parameter.splineValue(frames.ToArray(), y.ToArray(), frame),
                                    Parameter.splineValue(frames.ToArray(), z.ToArray(), frame));
        }

        /// <summary>
        /// Logs each key's frame and coordinates in stored order.
        /// </summary>
        public void dump()
        {
            for (int i = 0; i < frames.Count; i++)
            {
                Helper.verbose("Frame " + frames[i] + ":");
                Helper.verboseLine("  " + x[i] + " / " + y[i] + " / " + z[i]);
            }
        }
    }
}
