/*
 * Packs a project into a release executable through the editor's own menu handlers, then opens
 * that executable the way a started release reads itself. sox makes a one-second sine track, and
 * the editor is filled with the functions from functions.fct and one part using two of them. The
 * test sets its private file names by reflection and saves the project, then runs Generate release
 * while a WinForms timer fills in and confirms the modal save dialog. The process's first argument
 * is then pointed at the release so StartupDialog and openProject load parts, library and music
 * from the bundle. The finally block restores the command line and clears FileSystem's static file
 * list, since both outlive this test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DemoEditor;
using Xunit;

namespace DemoEditor.Tests
{
    /// <summary>
    /// Runs alone: it changes the process's command line, which Application.ExecutablePath and
    /// StartupPath read for every test.
    /// </summary>
    [CollectionDefinition("Release", DisableParallelization = true)]
    public class ReleaseCollection { }

    /// <summary>
    /// File > Generate release, read back the way a started release reads itself. FileSystem.init
    /// reads Application.ExecutablePath, which Mono takes from the command line's first entry, so
    /// the test sets that entry to the release (mono_runtime_set_main_args) instead of starting it.
    /// </summary>
    [Collection("Release")]
    public class ReleaseTests
    {
        /// <summary>
        /// Lets reflection reach the private and static members of the editor types this test
        /// drives.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// "__Internal" makes Mono resolve the symbol in the running runtime itself rather than in
        /// a separate library.
        /// </summary>
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Reads a field by name from the object's runtime type; an unknown name makes GetField
        /// return null and the call throw NullReferenceException.
        /// </summary>
        static object field(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        [Fact]
        public void ReleaseOfAProjectOpensWithItsPartsFunctionsAndMusic()
        {
            // Kept so the finally block can put the real arguments back for every later test.
            string[] commandLine = Environment.GetCommandLineArgs();
            // A GUID in the name keeps runs from overwriting each other's release in the shared
            // temp folder.
            string release = Path.Combine(Path.GetTempPath(), "releasetest_" + Guid.NewGuid().ToString("N") + ".exe");
            // The release packs names relative to the working directory, as the editor does.
            string[] made = { "releasetest.mp3", "releasetest.sqp" };
            // FileSystem is reached only by name, through the editor assembly that TrackBar lives
            // in.
            Type fileSystem = typeof(TrackBar).Assembly.GetType("DemoEditor.FileSystem");
            // Writes a 1 s, 440 Hz, stereo, 44100 Hz sine to releasetest.mp3; WaitForExit makes
            // sure the file exists before the release packs it, and its length is checked at the
            // end.
            Process.Start(new ProcessStartInfo("sox", "-n -r 44100 -c 2 " + made[0] + " synth 1 sine 440") { UseShellExecute = false }).WaitForExit();
            try
            {
                Form1 editor = new Form1(new[] { "editmyass" });
                TrackBar tb = (TrackBar)field(editor, "tb");
                List<Function> lib = (List<Function>)field(editor, "fctLibrary");
                Form1.importFunctions(new StreamReader("functions.fct"), null, lib, tb);
                Part part = new Part("intro", 0, 1);
                // clone(null) gives the part its own copies, so the library entries stay
                // unchanged.
                part.addFunction(lib.Find(f => f.Name == "clearBuffers").clone(null));
                part.addFunction(lib.Find(f => f.Name == "blendColor").clone(null));
                tb.addPart(part);
                // These three fields are what Save and Generate release read; the names stay
                // relative, matching the packed names.
                typeof(Form1).GetField("fctFilename", Any).SetValue(editor, "functions.fct");
                typeof(Form1).GetField("musicFilename", Any).SetValue(editor, made[0]);
                typeof(Form1).GetField("thisFilename", Any).SetValue(editor, made[1]);
                // Save writes the .sqp under made[1] first, so the release has a project file to
                // pack.
                typeof(Form1).GetMethod("toolStripMenuItemSave_Click", Any).Invoke(editor, new object[] { null, EventArgs.Empty });

                // The save dialog is answered from a timer that runs in its modal loop.
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
                answer.Interval = 100;
                answer.Tick += (s, e) =>
                {
                    // The dialog is found as the open form whose private owner field holds a
                    // FileDialog.
                    foreach (Form form in Application.OpenForms)
                    {
                        FileDialog dialog = form.GetType().GetField("owner", Any)?.GetValue(form) as FileDialog;
                        if (dialog != null)
                        {
                            // Stopped before clicking so no later tick tries to answer a dialog
                            // that is already closing.
                            answer.Stop();
                            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = release;
                            ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
                            return;
                        }
                    }
                };
                answer.Start();
                // Invoke blocks in the dialog's modal loop until the timer's click confirms it,
                // after which the release is written.
                typeof(Form1).GetMethod("toolStripGenerateRelease_Click", Any).Invoke(editor, new object[] { null, EventArgs.Empty });
                answer.Dispose();
                // Captured before Dispose so the player's library can be compared against it.
                int functions = lib.Count;
                editor.Dispose();
                // With the sources gone from disk, the player can only find them inside the
                // bundle.
                foreach (string file in made) File.Delete(file);

                // Started as the release: the start-up dialog reads the bundle, Start opens it.
                mono_runtime_set_main_args(1, new[] { release });
                StartupDialog player = new StartupDialog(new string[0]);
                // Three entries: the mp3, the project and functions.fct.
                Assert.Equal(3, ((IList)fileSystem.GetProperty("Files").GetValue(null)).Count);
                TrackBar playerTb = (TrackBar)field(player, "tb");
                List<Function> playerLib = new List<Function>();
                string song = "";
                // song receives the music file name stored in the project, checked below.
                Form1.openProject("*.sqp", playerTb, playerLib, ref song, player);
                List<Part> parts = (List<Part>)field(playerTb, "parts");
                Assert.Single(parts);
                // Both the part's functions and their order survive the round trip.
                Assert.Equal(new[] { "clearBuffers", "blendColor" }, parts[0].Functions.ConvertAll(f => f.Name));
                Assert.Equal(functions, playerLib.Count);
                Assert.Equal(made[0], song);
                player.MySound.load(song);
                // The range allows for encoder padding around the one second sox produced.
                Assert.InRange(player.MySound.getLength(), 0.95f, 1.1f);
                player.Dispose();
            }
            finally
            {
                mono_runtime_set_main_args(commandLine.Length, commandLine);
                // Clearing the static list stops later tests from seeing this bundle.
                fileSystem.GetField("files", Any).SetValue(null, null);
                foreach (string file in made) File.Delete(file);
                File.Delete(release);
            }
        }
    }
}
