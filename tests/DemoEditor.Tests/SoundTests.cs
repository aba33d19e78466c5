using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DemoEditor;
using Xunit;

namespace DemoEditor.Tests
{
    public class SoundTests
    {
        /// <summary>
        /// Makes a 2 second 1 kHz tone with sox and loads it the way the program finds music:
        /// by bare name through FileSystem, next to the executable (the second copy is the same
        /// place without MONO_IOMAP). The copies are removed once loaded.
        /// </summary>
        private static void loadTone(Sound sound, string extension)
        {
            string name = "soundtest_tone." + extension;
            string file = Path.Combine(Path.GetTempPath(), name);
            string[] copies = { Path.Combine(Application.StartupPath, name), Application.StartupPath + "\\" + name };
            Process sox = Process.Start(new ProcessStartInfo("sox", "-n -r 44100 -c 2 " + file + " synth 2 sine 1000 vol 0.5") { UseShellExecute = false });
            sox.WaitForExit();
            try
            {
                foreach (string copy in copies) File.Copy(file, copy, true);
                sound.load(name);
            }
            finally
            {
                foreach (string copy in copies) File.Delete(copy);
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData("mp3")]
        [InlineData("ogg")]
        public void MusicHasLengthSpectrumPeakAtToneAndSilenceWhenPaused(string extension)
        {
            Sound sound = new Sound("");
            loadTone(sound, extension);
            Assert.InRange(sound.getLength(), 1.95f, 2.1f);

            // Play as the editor does: start, unpause, then follow the timeline.
            sound.start();
            sound.pause(false);
            sound.syncToTime(1.0f);
            float[] spectrum = sound.getSpectrum();
            Assert.Equal(256, spectrum.Length);
            int peak = 0;
            for (int i = 0; i < spectrum.Length; i++)
            {
                if (spectrum[i] > spectrum[peak]) peak = i;
            }
            Assert.InRange(peak * 44100f / 512, 1000 - 86, 1000 + 86);
            // The 1 kHz guide line's column shows the peak bin (renderSpectrum's square mapping).
            int column = (int)sound.getIndexForFrequency(1000);
            Assert.InRange((int)((column / 256f) * (column / 256f) * 256), peak - 1, peak + 1);
            float triggered = 0;
            Assert.Equal(1, sound.getTriggeredLevel(0.5f, column - 1, column + 1, 2, 0.02f, ref triggered));

            // Muted: the spectrum is silent and the trigger falls by deltaTime/fallDownTime.
            sound.pause(true);
            Assert.All(sound.getSpectrum(), v => Assert.Equal(0, v));
            Assert.Equal(0, sound.getAverage(column - 1, column + 1, 0, 1));
            Assert.Equal(0.75f, sound.getTriggeredLevel(0.5f, column - 1, column + 1, 2, 0.5f, ref triggered), 3);

            sound.release();
            sound.release();
            Assert.Equal(0, sound.getLength());
        }

        [Fact]
        public void ClosestTickIsTheNearestOrTheTimeItselfWithoutTicks()
        {
            Sound sound = new Sound("");
            Assert.Equal(3.3f, sound.getClosestTick(3.3f));
            sound.ticks.AddRange(new float[] { 0.5f, 1.0f, 1.5f, 2.0f });
            Assert.Equal(1.0f, sound.getClosestTick(1.2f));
            Assert.Equal(1.5f, sound.getClosestTick(1.3f));
            Assert.Equal(2.0f, sound.getClosestTick(9f));
        }

        [Fact]
        public void SoundBlockReadsBackExactlyWhatWasWritten()
        {
            Sound sound = new Sound("");
            sound.ticks.AddRange(new float[] { 0.25f, 0.75f });
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            sound.saveToFile(bw);
            bw.Write(1234);
            ms.Position = 0;
            BinaryReader br = new BinaryReader(ms);
            Sound read = new Sound("");
            read.loadFromFile(br);
            Assert.Equal(sound.ticks, read.ticks);
            Assert.Equal(1234, br.ReadInt32());
        }
    }
}
