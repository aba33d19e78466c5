using System;
using System.Collections.Generic;

using SlimDX;
using SlimDX.Direct3D9;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Diagnostics;

namespace DemoEditor
{
    /// <summary>
    /// Static class that contains lots of useful methods
    /// </summary>
    class Helper
    {
        // our global device
        static SlimDX.Direct3D9.Device device = null;

        /// <summary>
        /// Effects are looked up by Name, ignoring case.
        /// </summary>
        static List<_3DS.MyEffect> effects = new List<_3DS.MyEffect>();
        public static TextureManager textureManager = new TextureManager();

        /// <summary>
        /// Counts verbose calls. Zero means the next write truncates demo.log.
        /// </summary>
        static int logCounter = 0;

        public static int LogCounter
        {
            get { return logCounter; }
        }

        static bool verboseFlag = true;

        public static bool VerboseFlag
        {
            set { verboseFlag = value; }
            get { return verboseFlag; }
        }

        static bool startOfNewLine = true;

        static float aspectRatio = 1.3333f;

        public static float AspectRatio
        {
            set { aspectRatio = value; }
            get { return aspectRatio; }
        }

        static SlimDX.Direct3D9.MultisampleType aaType = SlimDX.Direct3D9.MultisampleType.None;

        public static SlimDX.Direct3D9.MultisampleType AAType
        {
            set { aaType = value; }
            get { return aaType; }
        }

        static bool synced = true;

        public static bool Synced
        {
            set { synced = value; }
            get { return synced; }
        }

        /// <summary>
        /// LogWindow consumes this flag on its next close attempt and resets it.
        /// </summary>
        static bool blockClosingEvent = false;

        public static bool BlockClosingEvent
        {
            set { blockClosingEvent = value; }
            get { return blockClosingEvent; }
        }


        static bool isClosing = false;
        public static bool IsClosing
        {
            get { return isClosing; }
            set { isClosing = value; }
        }

        static bool alphaEnable = true;

        public static bool AlphaEnable
        {
            set { alphaEnable = value; }
            get { return alphaEnable; }
        }

        private static int id = 0;
        public static int ID
        {
            // Post-increment: reads return 0, 1, 2 and so on. Setting the value restarts the
            // sequence there.
            get { id++; return (id-1); }
            set { id = value; }
        }

        private static string verbosePrefix = "";
        public static string VerbosePrefix
        {
            set { verbosePrefix = value; }
        }
        /// <summary>
        /// Add to verbose prefix
        /// </summary>
        /// <param name="app"></param>
        public static void appendVerbosePrefix(string app)
        {
            verbosePrefix += app;
        }

        /// <summary>
        /// Specifies a directX device instance for the helper to operate on
        /// </summary>
        /// <param name="deviceIn">The device instance</param>
        static public void setDevice(SlimDX.Direct3D9.Device deviceIn)
        {
            device = deviceIn;

            textureManager.Device = deviceIn;

            // Log timestamps measure time since the device was set. Before this, they read 0.000.
            localStopwatch.Start();
        }

        public static void Close()
        {
            if (textureManager != null)
                textureManager = null;

            DXEngine.MyDirect3D.Dispose();
        }

        private static Stopwatch localStopwatch = new Stopwatch();



        /// <summary>
        /// Converts to radians
        /// </summary>
        /// <param name="deg">float that represents degrees</param>
        /// <returns>A float that represents radians</returns>
        public static float degToRad(float deg)
        {
            // Example: 90 degrees gives about 1.5708.
            return (deg / 180.0f) * (float)Math.PI;
        }

        /// <summary>
        /// Converts to degrees
        /// </summary>
        /// <param name="rad">A float that represents radians</param>
        /// <returns>float that represents degrees</returns>
        public static float radToDeg(float rad)
        {
            return (rad / (float)Math.PI) * 180.0f;
        }

        /// <summary>
        /// Lerps with a random element inside
        /// </summary>
        /// <param name="orig">start value. end value is orig + (random element)</param>
        /// <param name="randomSize">max amount of random additive element</param>
        /// <param name="factor">between 0 (only orig) to 1 (only random element)</param>
        /// <returns></returns>
        static public float lerpRandom(float orig, float randomSize, float factor)
        {
            // factor is clamped to 0..1. setRandomSeed must have run first, since localRandom is
            // created only there.
            factor = Math.Max(0, Math.Min(1, factor));
            // The random term lies in -randomSize..randomSize and is not offset by orig. Factor 0
            // returns orig, and factor 1 returns only the random term.
            return ((Helper.getRandomFloat(randomSize*2) - randomSize) * factor + ((1.0f - factor) * orig));
        }

        /// <summary>
        /// Displays an error message then exits immediatly.
        /// </summary>
        /// <param name="msg">Error message to display.</param>
        static public void errorExit(string msg)
        {
            verboseLine("errorExit: " + msg);
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Application.Exit returns to the caller, so code after errorExit keeps running until
            // the message loop ends.
            Application.Exit();
        }

        /// <summary>
        /// Converts a floating point time value (in seconds) to something like
        /// 0:07:30 (for 7:37 mins or so)
        /// </summary>
        /// <param name="time">time in seconds</param>
        /// <param name="digits">how many digits shall the output string have?</param>
        /// <returns>a formatted time string with milliseconds</returns>
        static public string getTimeString(float time, int digits)
        {
            // determine raster of decimal points (3 digits would be 1000.0)
            if (digits > 0)
            {
                // Example: time 75.25 with digits 2 gives factor 100, fraction 25, and the result
                // "1:15.25".
                double factor = Math.Pow(10.0, digits);

                // PadLeft keeps leading zeros, so a fraction of 5 with two digits prints as 05.
                string ms = Math.Truncate((time * factor) % factor).ToString();
                return	Math.Truncate((time / 60)).ToString() +
                        ":" +
                        Math.Truncate((time % 60.0f) / 10.0f) +
                        Math.Truncate((time % 60.0f) % 10.0f) +
                        "." +
                        ms.PadLeft(digits, '0');
            }
            else
            {
                // With digits 0 or less, the fractional part is left out.
                return  Math.Truncate((time / 60)).ToString() +
                        ":" +
                        Math.Truncate((time % 60.0f) / 10.0f) +
                        Math.Truncate((time % 60.0f) % 10.0f);
            }
        }

        /// <summary>
        /// Adds a string to the logging output
        /// </summary>
        /// <param name="msg">String</param>
        static public void verbose(string msg)
        {
            if (verboseFlag)
            {
                // subsititute to make sure its the same on every terminal
                char[] subst = new char[2] { (char)13, (char)10 };
                // CRLF is first collapsed to LF, then every LF is expanded to CRLF. Lone LF and
                // CRLF both end up as CRLF, never doubled.
                msg = msg.Replace(new string(subst), new string((char)10, 1));
                msg = msg.Replace(new string((char)10, 1), new string(subst));

                float timeSinceStart = localStopwatch.ElapsedMilliseconds / 1000.0f;

                // The timestamp and prefix go only at the start of a line. A message that does not
                // end in CRLF is continued by the next call without a new stamp.
                if (startOfNewLine)
                {
                    msg = timeSinceStart.ToString("F3") + " " + verbosePrefix + " " + msg;
                    startOfNewLine = false;
                }

                // log to file too
                FileStream fs;
                // The first write of a run truncates demo.log and later writes append. The file is
                // opened and closed on every call.
                if (logCounter == 0)
                    fs = new FileStream("demo.log", FileMode.Create);
                else
                    fs = new FileStream("demo.log", FileMode.Append);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(msg);
                sw.Flush();
                sw.Close();
                fs.Close();

                // The log window may not exist yet, but file logging still happens.
                if(Form1.LogWindow != null)
                    Form1.LogWindow.verbose(msg);
                if (msg.EndsWith("\r\n"))
                    startOfNewLine = true;

                // The status line gets the message with its line breaks removed.
                Form1.setStatus(msg.Replace("\r\n", ""));

                // The counter is incremented last, so the file mode above sees 0 on the first
                // call.
                logCounter++;
            }
        }

        /// <summary>
        /// Verbose output of a 3-component vector
        /// </summary>
        /// <param name="vec3">vector</param>
        static public void verbose(Vector3 vec3)
        {
            verboseLine(vec3.X + " / " + vec3.Y + " / " + vec3.Z);
        }

        /// <summary>
        /// Adds a line to the logging output. Just adds \r\n to the string, added for convenience
        /// </summary>
        /// <param name="msg">String</param>
        static public void verboseLine(string msg)
        {
            verbose(msg + "\r\n");
        }

        /// <summary>
        /// Checks the internal effect cache for an effect with the specified file name. If the
        /// effect is not found, then a new effect object will be loaded from the specified file
        /// and added to the cache
        /// </summary>
        /// <param name="fileName">= effect path + effect name</param>
        /// <returns>A MyEffect object with compiled shaders or null if it fails</returns>
        static public _3DS.MyEffect getEffectByName(string fileName)
        {
            // Null or empty names return null without touching the cache.
            if (fileName == null || fileName == "")
                return null;

            // lookup effect in cache
            for (int i = 0; i < Helper.effects.Count; i++)
            {
                if (Helper.effects[i].Name.ToLower() == fileName.ToLower())
                {
                    // already in cache, return it
                    return Helper.effects[i];
                }
            }

            // make a new one and put into cache
            Helper.verboseLine("Loading effect " + fileName + " as #" + Helper.effects.Count);

            _3DS.MyEffect effect = new _3DS.MyEffect();
            // Only effects that load are cached. A failed name is tried again on the next call.
            if (effect.load(Helper.device, fileName))
            {
                Helper.effects.Add(effect);
                Helper.verboseLine("   success");
                return effect;
            }
            else
            {
                // The program exits only when verbose output is off. Otherwise the caller receives
                // null.
                if(!Helper.verboseFlag)
                    Helper.errorExit("Couldn't compile shaders.\nMaybe your graphics card sucks");
                return null;
            }
        }

        /// <summary>
        /// Returns all effects in the internal effect cache whose name contains the specified string
        /// </summary>
        /// <param name="fileName">part of the effect path + effect name</param>
        /// <returns>A list of the matching cached MyEffect objects</returns>
        static public List<_3DS.MyEffect> getEffectsByName(string fileName)
        {
            List<_3DS.MyEffect> retList = new List<_3DS.MyEffect>();

            // lookup effect in cache
            for (int i = 0; i < Helper.effects.Count; i++)
            {
                // Case-insensitive substring match. An empty string matches every cached effect,
                // and null throws.
                if (Helper.effects[i].Name.ToLower().Contains(fileName.ToLower()))
                {
                    retList.Add(Helper.effects[i]);
                }
            }

            return retList;
        }

        static public void resetEffectCache()
        {
            // Later lookups load the effects from file again.
            Helper.effects.Clear();
        }
        

        static public float getScreenXFromUni(float uniX)
        {
            // Maps -1..1 to 0..Width. With Width 800: -1 gives 0, 0 gives 400, and 1 gives 800.
            // setDevice must have run.
            return ((uniX * 0.5f + 0.5f) * Helper.device.Viewport.Width);
        }
        static public float getScreenYFromUni(float uniY)
        {
            // There is no flip: uniY -1 maps to 0 and +1 maps to Height.
            return ((uniY * 0.5f + 0.5f) * Helper.device.Viewport.Height);
        }

        /// <summary>
        /// Cuts the path out of a file name
        /// </summary>
        /// <param name="fullPath">example: King/Bedroom/a.jpg</param>
        /// <returns>example: a.jpg</returns>
        static public string getFileName(string fullPath)
        {
            // Backslash and slash both count as separators.
            int i = fullPath.LastIndexOfAny(new char[] { '\\', '/' });
            if (i != -1)
                return fullPath.Substring(i + 1);
            else
                return fullPath;
        }

        /// <summary>
        /// Returns the local path relative to the executable's directory
        /// </summary>
        /// <param name="fullPath">full path</param>
        /// <returns></returns>
        static public string getProjectLocalPath(string fullPath)
        {
            string startupPath = Application.StartupPath;
            // The + 1 skips the separator after the startup path. The prefix match is
            // case-sensitive.
            if (fullPath.StartsWith(startupPath))
                return fullPath.Substring(startupPath.Length + 1);
            return fullPath;
        }

        static Random localRandom;
        /// <summary>
        /// Sets the seed of the next getRandom... calls
        /// </summary>
        /// <param name="seed">seed</param>
        static public void setRandomSeed(int seed)
        {
            // The same seed repeats the same sequence. All getRandom calls need this to have run
            // once.
            localRandom = new Random(seed);
        }

        /// <summary>
        /// generates a nice random number
        /// </summary>
        /// <returns>a number between 0 and int.maxvalue</returns>
        static public int getRandom()
        {
            return localRandom.Next();
        }

        /// <summary>
        /// generates a nice random number
        /// </summary>
        /// <returns>a number between 0 and int.maxvalue</returns>
        static public int getRandom(int maxNum)
        {
            // maxNum is exclusive, so the result lies in 0..maxNum - 1.
            return localRandom.Next(maxNum);
        }

        static public int getRandom(int minNum, int maxNum)
        {
            // minNum is inclusive and maxNum is exclusive.
            return localRandom.Next(minNum, maxNum);
        }

        /// <summary>
        /// generates a floating point random number
        /// </summary>
        /// <returns>random float between 0 ... 1</returns>
        static public float getRandomFloat()
        {
            // Next() stays below int.MaxValue, but float rounding of values near it can yield
            // exactly 1.
            return ((float)localRandom.Next()) / int.MaxValue;
        }

        /// <summary>
        /// generates a floating point random number with a factor and an offset before and after the calculation
        /// </summary>
        /// <param name="factor">random amount</param>
        /// <returns>float from 0 ... factor</returns>
        static public float getRandomFloat(float factor)
        {
            // Zero returns early without advancing the random sequence.
            if (factor == 0.0f)
                return 0.0f;
            return ((float)localRandom.Next()) / int.MaxValue * factor;
        }

        /// <summary>
        /// Parses a floating point string the correct way, independent from the current
        /// comma/period settings (for example, if you're in some kind of GER locale)
        /// </summary>
        /// <param name="s">the string</param>
        /// <param name="f">the float, 0 if can't be converted</param>
        /// <returns>true if successful, false if not</returns>
        static public bool parseFloat(string s, out float f)
        {
            // Both '.' and ',' become the current decimal separator, so "1.5" and "1,5" parse
            // alike. Thousands separators therefore cannot be used.
            s = s.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            s = s.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            return float.TryParse(s, NumberStyles.Float, NumberFormatInfo.CurrentInfo, out f);
        }

        /// <summary>
        /// Call stack display hook; currently does nothing
        /// </summary>
        /// <param name="p">the current part where we are, pass null to display the call stack</param>
        static public void verboseCallStack(Part p)
        {
        }

        /// <summary>
        /// Each byte takes two hex digits. An odd-length string makes the final Substring throw.
        /// </summary>
        static byte[] HexsToArray(string sHexString) {
            byte[] byArr = new byte[sHexString.Length / 2];
            for (int i = 0; i < sHexString.Length; i+=2) {
                byArr[i/2] = byte.Parse(sHexString.Substring(i, 2), NumberStyles.HexNumber);
            }
            return byArr;
        }

        public static void loadDLLs()
        {
            FileSystem.init();
        }
        
    }
}
