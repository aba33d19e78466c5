/*
 * Starts the editor process. The static constructor hooks assembly resolution before Main runs, so
 * a missing SlimDX assembly is loaded from a resource embedded in this executable. Main then runs
 * either the startup dialog or the main editor form, depending on the first command-line argument,
 * and resolution steps are appended to a log file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.IO.Compression;

namespace DemoEditor
{
    static class Program
    {
        /// <summary>
        /// Only one of the two forms is created per run, so the other property stays null.
        /// </summary>
        static Form1 myForm;
        static StartupDialog myStartForm;
        public static Form1 MyForm { get { return myForm; } }
        public static StartupDialog MyStartForm { get { return myStartForm; } }

        static Program()
        {
            // Registering here puts the handler in place before Main and anything it references
            // can ask for SlimDX.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        static void appendLog(string msg)
        {
            // A relative path, so demo.log lands in the current working directory; each call opens
            // the file, appends one line and closes it.
            FileStream logfile = new FileStream("demo.log", FileMode.Append);
            StreamWriter msgWriter = new StreamWriter(logfile);
            msgWriter.Write(msg + "\r\n"); msgWriter.Flush(); msgWriter.Close(); logfile.Close();
        }
        /// <summary>
        /// Each pair of hex digits becomes one byte, e.g. "0AFF" gives {0x0A, 0xFF}; the length
        /// must be even.
        /// </summary>
        static byte[] HexsToArray(string sHexString)
        {  // Convert HEX-encoded string to byte-array

            byte[] Data = new byte[sHexString.Length / 2];

            for (int i = 0; i < sHexString.Length; i += 2)
                Data[i / 2] = byte.Parse(
                     sHexString.Substring(i, 2),
                     System.Globalization.NumberStyles.HexNumber);

            return Data;
        }

        static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            appendLog("CurrentDomain_AssemblyResolve(" + sender.ToString() + ", " + args.Name + ")");

            // Find the actual DLL to use in our embedded resources

            // So check if its our specific file
            if (args.Name.Contains("SlimDX"))
            {
                Assembly bindingAssembly = null;
                // Load it
                try
                {

                    // Every resource ending in SlimDX.dll is loaded and the last one found is
                    // returned; an exception ends the search but keeps any assembly loaded before
                    // it.
                    foreach (var res in Assembly.GetExecutingAssembly().GetManifestResourceNames())
                    {
                        appendLog("ressource " + res);
                        if (res.EndsWith("SlimDX.dll"))
                        {
                            appendLog("found");
                            System.IO.Stream inputStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(res);
                            appendLog("reading");
                            byte[] dataDLL = new byte[inputStream.Length];
                            inputStream.Read(dataDLL, 0, dataDLL.Length);
                            inputStream.Close();
                            appendLog("loading");
                            bindingAssembly = Assembly.Load(dataDLL);
                            appendLog("finished");
                        }
                    }
                }
                catch (Exception e)
                {
                    appendLog("binding failed: " + e.Message);
                }
                return bindingAssembly;
            }

            return null;
        }

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // No argument, or any first argument other than the fixed string, opens the startup
            // dialog; that string alone opens Form1 directly, and all arguments are passed on
            // either way.
            if ((args.Length == 0) || (args[0].CompareTo("editmyass") != 0))
            {
                myStartForm = new StartupDialog(args);
                Application.Run(myStartForm);
            }
            else
            {
                myForm = new Form1(args);
                Application.Run(myForm);
            }
        }
    }
}
