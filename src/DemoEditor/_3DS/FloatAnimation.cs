/*
 * Stores float keys at frames and evaluates them through Parameter.splineValue; keys keep the
 * order of the addKey calls and are never sorted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DemoEditor._3DS
{
    public class FloatAnimation
    {
        List<float> frames = new List<float>();
        List<float> values = new List<float>();
        public void addKey(float frame, float value)
        {
            frames.Add(frame); values.Add(value);
        }
        public void evaluate(float frame, ref float output)
        {
            // With no keys, output keeps the value it came in with.
            if (frames.Count <= 0) return;
            output = Parameter.splineValue(frames.ToArray(), values.ToArray(), frame);
        }
        public void dump()
        {
            for (int i = 0; i < frames.Count; i++)
            {
                Helper.verboseLine("Frame " + frames[i] + ": " + values[i]);
            }
        }
    }
}
