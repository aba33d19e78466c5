using System;
using System.Collections.Generic;
using System.IO;

namespace DemoEditor
{
    /// <summary>
    /// The project's music, played through FMOD Ex, with its spectrum, the sound levels the
    /// parameters and meters read from it, and the ticks (beats) of the timeline. The timeline is
    /// the clock: syncToTime moves the music to it.
    /// </summary>
    public class Sound
    {
        /// <summary>
        /// Number of spectrum values, one per column of the 256 pixel wide spectrum box.
        /// </summary>
        public const int SpectrumSize = 256;

        /// <summary>
        /// getNormLevel maps -80 dB to 0 and 0 dB (a full-scale sine) to 1.
        /// </summary>
        private const float dynamicRange = 80.0f;

        /// <summary>
        /// The music is moved only when it is off the timeline by more than this, in seconds.
        /// </summary>
        private const float syncTolerance = 0.08f;

        /// <summary>
        /// Share of the new level that getFilteredLevel takes in per call.
        /// </summary>
        private const float filterFactor = 0.1f;

        /// <summary>
        /// Times of the music's beats in seconds, drawn on the timeline and used for snapping.
        /// </summary>
        public List<float> ticks = new List<float>();

        private FMOD.System system = null;
        private FMOD.Sound sound = null;
        private FMOD.Channel channel = null;
        /// <summary>
        /// Last spectrum fetched by getSpectrum; the level functions read it.
        /// </summary>
        private float[] spectrum = new float[SpectrumSize];
        /// <summary>
        /// Sample rate of the music; the spectrum's bins run from 0 to half of it.
        /// </summary>
        private float frequency = 44100;
        private float length = 0;
        private bool paused = false;

        /// <summary>
        /// An empty filename gives a sound without music.
        /// </summary>
        public Sound(string filename)
        {
            FMOD.Factory.System_Create(ref system);
            system.init(32, FMOD.INITFLAG.NORMAL, IntPtr.Zero);
            if (filename != "")
            {
                load(filename);
            }
        }

        /// <summary>
        /// Replaces the music by the file name (bare name, found next to the executable, in data\
        /// or in a packed release). The ticks are kept.
        /// </summary>
        public void load(string name)
        {
            if (system == null)
            {
                return;
            }
            freeSound();
            Stream stream = FileSystem.getStreamForFilename(name);
            if (stream == null)
            {
                stream = FileSystem.getStreamForFilename("data\\" + name);
            }
            if (stream == null)
            {
                Helper.verboseLine("Music " + name + " not found");
                return;
            }
            MemoryStream data = new MemoryStream();
            stream.CopyTo(data);
            stream.Close();
            FMOD.CREATESOUNDEXINFO exinfo = new FMOD.CREATESOUNDEXINFO();
            exinfo.cbsize = System.Runtime.InteropServices.Marshal.SizeOf(exinfo);
            exinfo.length = (uint)data.Length;
            FMOD.RESULT result = system.createStream(data.ToArray(), FMOD.MODE.SOFTWARE | FMOD.MODE.OPENMEMORY, ref exinfo, ref sound);
            if (result != FMOD.RESULT.OK)
            {
                Helper.verboseLine("Music " + name + " cannot be played: " + result);
                sound = null;
                return;
            }
            uint ms = 0;
            sound.getLength(ref ms, FMOD.TIMEUNIT.MS);
            length = ms / 1000.0f;
            float volume = 0, pan = 0;
            int priority = 0;
            sound.getDefaults(ref frequency, ref volume, ref pan, ref priority);
        }

        /// <summary>
        /// Stops the channel and frees the music.
        /// </summary>
        private void freeSound()
        {
            if (channel != null)
            {
                channel.stop();
                channel = null;
            }
            if (sound != null)
            {
                sound.release();
                sound = null;
            }
            length = 0;
            Array.Clear(spectrum, 0, SpectrumSize);
        }

        /// <summary>
        /// Writes the ticks: their count, then each time.
        /// </summary>
        public void saveToFile(BinaryWriter bw)
        {
            bw.Write(ticks.Count);
            foreach (float tick in ticks)
            {
                bw.Write(tick);
            }
        }

        /// <summary>
        /// Reads exactly what saveToFile wrote.
        /// </summary>
        public void loadFromFile(BinaryReader br)
        {
            ticks.Clear();
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                ticks.Add(br.ReadSingle());
            }
        }

        /// <summary>
        /// Makes the music play, on a new channel unless one is still playing. Where it plays is
        /// left to syncToTime.
        /// </summary>
        public void start()
        {
            if (sound == null)
            {
                return;
            }
            bool isPlaying = false;
            if (channel != null)
            {
                channel.isPlaying(ref isPlaying);
            }
            if (!isPlaying)
            {
                system.playSound(FMOD.CHANNELINDEX.FREE, sound, true, ref channel);
            }
            pause(false);
        }

        public void pause(bool pause)
        {
            paused = pause;
            if (channel != null)
            {
                channel.setPaused(pause);
            }
        }

        /// <summary>
        /// Moves the music to the timeline's time when it is off by more than syncTolerance. Outside
        /// the song no channel plays; back inside it a new one starts, paused as pause last said.
        /// </summary>
        public void syncToTime(float time)
        {
            if (sound == null)
            {
                return;
            }
            bool isPlaying = false;
            if (channel != null)
            {
                channel.isPlaying(ref isPlaying);
            }
            if (time < 0 || time >= length)
            {
                if (isPlaying)
                {
                    channel.stop();
                }
                return;
            }
            if (!isPlaying)
            {
                system.playSound(FMOD.CHANNELINDEX.FREE, sound, paused, ref channel);
            }
            uint ms = 0;
            channel.getPosition(ref ms, FMOD.TIMEUNIT.MS);
            if (Math.Abs(ms / 1000.0f - time) > syncTolerance)
            {
                channel.setPosition((uint)(time * 1000), FMOD.TIMEUNIT.MS);
            }
        }

        /// <summary>
        /// Fetches the current spectrum (all zeros while paused or without music) and keeps it for
        /// the level functions.
        /// </summary>
        public float[] getSpectrum()
        {
            if (system != null)
            {
                system.getSpectrum(spectrum, SpectrumSize, 0, FMOD.DSP_FFT_WINDOW.HANNING);
            }
            return spectrum;
        }

        /// <summary>
        /// The spectrum column that shows the frequency. Column c shows bin (c/N)^2*N, so this is
        /// N*sqrt(hz/nyquist); for example 1 kHz at 44.1 kHz is column 54.
        /// </summary>
        public float getIndexForFrequency(float hz)
        {
            return SpectrumSize * (float)Math.Sqrt(hz / (frequency / 2));
        }

        /// <summary>
        /// A spectrum value on a dB scale from 0 (-80 dB or less) to 1 (0 dB).
        /// </summary>
        public float getNormLevel(float value)
        {
            if (value <= 0)
            {
                return 0;
            }
            float level = 1 + 20 * (float)Math.Log10(value) / dynamicRange;
            return Math.Max(0, Math.Min(1, level));
        }

        /// <summary>
        /// Mean normalised level of the columns left..right, scaled so that bottom gives 0 and top
        /// gives 1, clamped to 0..1. With bottom 0 and top 1 it is the plain mean.
        /// </summary>
        public float getAverage(int left, int right, float bottom, float top)
        {
            left = Math.Max(0, left);
            right = Math.Min(SpectrumSize - 1, right);
            if (right < left)
            {
                return 0;
            }
            float sum = 0;
            for (int c = left; c <= right; c++)
            {
                float fraction = (float)c / SpectrumSize;
                sum += getNormLevel(spectrum[(int)(fraction * fraction * SpectrumSize)]);
            }
            float average = sum / (right - left + 1);
            if (top <= bottom)
            {
                return average >= top ? 1 : 0;
            }
            return Math.Max(0, Math.Min(1, (average - bottom) / (top - bottom)));
        }

        /// <summary>
        /// 1 when the band's mean level reaches top, then falling to 0 within fallDownTime
        /// seconds. state carries the level from call to call.
        /// </summary>
        public float getTriggeredLevel(float top, int left, int right, float fallDownTime, float deltaTime, ref float state)
        {
            if (getAverage(left, right, 0, 1) >= top)
            {
                state = 1;
            }
            else
            {
                state = Math.Max(0, state - deltaTime / fallDownTime);
            }
            return state;
        }

        /// <summary>
        /// getAverage smoothed over the calls: state moves a tenth of the way to it each call.
        /// </summary>
        public float getFilteredLevel(int left, int right, float bottom, float top, ref float state)
        {
            state += (getAverage(left, right, bottom, top) - state) * filterFactor;
            return state;
        }

        /// <summary>
        /// The tick nearest to time, or time itself when there are no ticks.
        /// </summary>
        public float getClosestTick(float time)
        {
            float closest = time;
            float distance = float.MaxValue;
            foreach (float tick in ticks)
            {
                if (Math.Abs(tick - time) < distance)
                {
                    closest = tick;
                    distance = Math.Abs(tick - time);
                }
            }
            return closest;
        }

        /// <summary>
        /// Length of the music in seconds, 0 without music.
        /// </summary>
        public float getLength()
        {
            return length;
        }

        /// <summary>
        /// Frees the music and the engine. Calling it again, or any other method afterwards,
        /// does nothing.
        /// </summary>
        public void release()
        {
            freeSound();
            if (system != null)
            {
                system.release();
                system = null;
            }
        }
    }
}
