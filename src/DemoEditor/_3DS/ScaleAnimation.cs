using System.Collections.Generic;
using SlimDX;

namespace DemoEditor._3DS
{
    /// <summary>
    /// Scale animation evaluated by spline interpolation of its keys, axis by axis, like
    /// PositionAnimation.
    /// </summary>
    public class ScaleAnimation
    {
        /// <summary>
        /// Parallel lists; entry i of each list belongs to the same key, in the order added.
        /// </summary>
        List<float> frames = new List<float>();
        List<float> x = new List<float>();
        List<float> y = new List<float>();
        List<float> z = new List<float>();

        public void addKey(float frame, Vector3 scale)
        {
            frames.Add(frame);
            x.Add(scale.X);
            y.Add(scale.Y);
            z.Add(scale.Z);
        }

        public void evaluate(float frame, ref Vector3 output)
        {
            // With no keys the output is left unchanged, so a node keeps its scale of 1,1,1.
            if (frames.Count == 0)
                return;

            output = new Vector3(Parameter.splineValue(frames.ToArray(), x.ToArray(), frame),
                                    Parameter.splineValue(frames.ToArray(), y.ToArray(), frame),
                                    Parameter.splineValue(frames.ToArray(), z.ToArray(), frame));
        }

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
