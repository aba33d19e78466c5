/*
 * Wraps one compiled Direct3D 9 effect. load compiles it from a file stream and puts off retries
 * after a failure, using a counter shared by every instance. The typed SetValue overloads look up
 * a top-level parameter before writing it, and log a line instead of throwing when it is missing.
 * log and getParameters read parameters back for diagnostics and for editor parameter lists.
 * Everything except load dereferences the effect field, so a load must have succeeded first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor._3DS
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class MyEffect
    {
        public string Name { get { return name; } set { name = value; } }
        public Effect Effect { get { return effect; } }

        string name = "";
        Effect effect;
        /// <summary>
        /// Static, so one failed load on any instance puts off loads on all instances: it is set to
        /// 100 after a failure, and each later load call lowers it by one and returns false until
        /// it reaches 0.
        /// </summary>
        static int reloadWaiter;

        public bool load(Device device, string fileName)
        {
            bool success = true;
            // A null or empty file name or a null device fails at once, without touching the
            // counter, the current effect or the name.
            if ((fileName == null) || (fileName == ""))
                return false;
            if (device == null)
                return false;
            // While deferred, the previously loaded effect stays in place and stays usable.
            if (reloadWaiter > 0)
            {
                reloadWaiter--;
                Helper.verboseLine("   deferred");
                return false;
            }
            System.IO.Stream stream = FileSystem.getStreamForFilename(fileName);
            string errors = null;

            try
            {
                // The new effect is compiled before the old one is disposed. If FromStream throws,
                // the assignment never happens and the previous effect is kept.
                Effect previous = effect;
                effect = Effect.FromStream(device, stream, ShaderFlags.NoPreshader | ShaderFlags.OptimizationLevel3);
                if (previous != null)
                    previous.Dispose();
            }
            catch (Exception e)
            {
                Helper.verboseLine("Errors when loading effect " + fileName + ":\r\n" + e.ToString());
                if ((errors != null) && (errors != ""))
                    Helper.verboseLine("DX error:\r\n" + errors.ToString());
                else
                    Helper.verboseLine("Most probably the FX file doesn't exist");
                success = false;
            }
            // The stream is closed after both success and failure, once the try/catch has
            // finished.
            if (stream != null)
                stream.Close();

            if ((errors != null) && (errors != ""))
            {
                Helper.verboseLine("DX error:\r\n" + errors.ToString());
                success = false;
            }
            // The name is recorded even when loading failed, so later "has no parameter" messages
            // show the last file tried.
            name = fileName;
            if (!success)
                reloadWaiter = 100;
            return success;
        }


        /// <summary>
        /// A null parent handle asks for a top-level parameter by name. Like every setter here, a
        /// missing name is logged rather than treated as an error.
        /// </summary>
        public void SetValue(string name, float value)
        {
            if (effect.GetParameter(null, name) != null)
                effect.SetValue<float>(name, value);
            else
                Helper.verboseLine("Effect " + this.name + " has no float parameter " + name);
        }

        public void SetValue(string name, BaseTexture value)
        {
            // A null texture returns early, so whatever texture was bound to that parameter before
            // stays bound.
            if (value == null)
                return;
            if (effect.GetParameter(null, name) != null)
                effect.SetTexture(name, value);
            else
                Helper.verboseLine("Effect " + this.name + " has no texture parameter " + name);
        }
        public void SetValue(string name, Color value)
        {
            EffectHandle handle = effect.GetParameter(null, name);
            // Each 0–255 channel is divided by 255 into a float4, e.g. Color (255,128,0,255)
            // becomes (1, 0.502, 0, 1).
            if (handle != null)
                effect.SetValue<Vector4>(handle, new Vector4(value.R / 255.0f, value.G / 255.0f, value.B / 255.0f, value.A / 255.0f));
            else
                Helper.verboseLine("Effect " + this.name + " has no color parameter " + name);
        }
        public void SetValue(string name, Matrix value)
        {
            EffectHandle handle = effect.GetParameter(null, name);
            if (handle != null)
                effect.SetValue<Matrix>(handle, value);
            else
                Helper.verboseLine("Effect " + this.name + " has no matrix parameter " + name);
        }
        public void SetValue(string name, Vector4 value)
        {
            EffectHandle handle = effect.GetParameter(null, name);
            if (handle != null)
                effect.SetValue<Vector4>(handle, value);
            else
                Helper.verboseLine("Effect " + this.name + " has no vector parameter " + name);
        }

        public void log()
        {
            // Goes through every top-level parameter, and for Float types also prints the
            // Rows×Columns values.
            for (int i = 0; i < effect.Description.Parameters; i++)
            {
                EffectHandle par = effect.GetParameter(null, i);
                ParameterDescription d = effect.GetParameterDescription(par);

                Helper.verboseLine("effect " + name + " par " + i +
                    " " + d.Name + " type " + d.Type +
                    " cols " + d.Columns + " semantics " + d.Semantic);
                if (d.Type.ToString() == "Float")
                {
                    // Values come back flat in row-major order, read as val[row*Columns+col]; for
                    // a 4×4 matrix, row 1 column 2 is val[6].
                    float[] val = effect.GetValue<float>(par, d.Columns * d.Rows);
                    for (int row = 0; row < d.Rows; row++)
                        for (int col = 0; col < d.Columns; col++)
                            Helper.verboseLine("   " + row + "/" + col + ": " + val[row * d.Columns + col]);
                }
            }
        }
        /// <summary>
        /// Builds editor parameters only from effect parameters whose semantic is exactly "color"
        /// or "single". Others are skipped. Each one made is flagged Unbound and Dynamic.
        /// </summary>
        public List<Parameter> getParameters()
        {
            List<Parameter> result = new List<Parameter>();

            for (int i = 0; i < effect.Description.Parameters; i++)
            {
                Parameter param = null;
                EffectHandle par = effect.GetParameter(null, i);
                ParameterDescription d = effect.GetParameterDescription(par);

                if (d.Semantic == "color")
                {
                    float[] val = effect.GetValue<float>(par, d.Columns);
                    // Reads four floats, so a "color" parameter needs at least four columns. Each
                    // float is scaled by 255 and truncated to a byte: 0.5 gives 127.
                    param = new Parameter(d.Name, (byte)(val[0] * 255), (byte)(val[1] * 255), (byte)(val[2] * 255), (byte)(val[3] * 255));
                }
                if (d.Semantic == "single")
                {
                    float[] val = effect.GetValue<float>(par, d.Columns);
                    param = new Parameter(d.Name, val[0]);
                }
                if (param != null)
                {
                    param.Unbound = true;
                    param.Dynamic = true;
                    result.Add(param);
                }
            }
            // Returns null, not an empty list, when no parameter matched, so callers must check
            // for null.
            if (result.Count == 0)
                return null;
            else
                return result;
        }
    }
}
