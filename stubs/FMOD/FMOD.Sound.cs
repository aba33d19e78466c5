// Stands in for the FMOD Ex engine (fmodex.dll, version 4.02): a Sound holds the decoded music
// (MP3 through NLayer, Ogg Vorbis through NVorbis, mixed to mono), a Channel keeps the play
// position of one playing sound, running on a clock or paused.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace FMOD
{
	public class Sound
	{
		/// <summary>
		/// Mono samples (the mean of all channels) and their sample rate.
		/// </summary>
		internal float[] samples;
		internal int rate;
		internal bool released = false;

		/// <summary>
		/// Decodes Ogg Vorbis when the data starts with "OggS", MP3 otherwise.
		/// </summary>
		internal Sound(byte[] data, int length)
		{
			MemoryStream stream = new MemoryStream(data, 0, length);
			if (length > 4 && data[0] == 'O' && data[1] == 'g' && data[2] == 'g' && data[3] == 'S')
			{
				using (NVorbis.VorbisReader reader = new NVorbis.VorbisReader(stream, true))
				{
					rate = reader.SampleRate;
					samples = mixDown(reader.Channels, (buffer) => reader.ReadSamples(buffer, 0, buffer.Length));
				}
			}
			else
			{
				using (NLayer.MpegFile reader = new NLayer.MpegFile(stream))
				{
					rate = reader.SampleRate;
					samples = mixDown(reader.Channels, (buffer) => reader.ReadSamples(buffer, 0, buffer.Length));
				}
			}
		}

		/// <summary>
		/// Reads interleaved samples until read returns 0 and averages each frame's channels.
		/// </summary>
		private static float[] mixDown(int channels, Func<float[], int> read)
		{
			List<float> mono = new List<float>();
			float[] buffer = new float[4096 * channels];
			int count;
			while ((count = read(buffer)) > 0)
			{
				for (int i = 0; i + channels <= count; i += channels)
				{
					float sum = 0;
					for (int c = 0; c < channels; c++)
					{
						sum += buffer[i + c];
					}
					mono.Add(sum / channels);
				}
			}
			return mono.ToArray();
		}

		public RESULT getLength(ref uint length, TIMEUNIT lengthtype)
		{
			length = (uint)((long)samples.Length * 1000 / rate);
			return RESULT.OK;
		}

		/// <summary>
		/// frequency is the sample rate; volume, pan and priority are FMOD's defaults.
		/// </summary>
		public RESULT getDefaults(ref float frequency, ref float volume, ref float pan, ref int priority)
		{
			frequency = rate;
			volume = 1;
			pan = 0;
			priority = 128;
			return RESULT.OK;
		}

		/// <summary>
		/// Frees the samples; channels playing this sound become invalid.
		/// </summary>
		public RESULT release()
		{
			released = true;
			samples = new float[0];
			return RESULT.OK;
		}
	}

	public class Channel
	{
		internal Sound sound;
		/// <summary>
		/// Position in seconds when the clock was last set, paused or resumed; the watch runs
		/// only while the channel is not paused.
		/// </summary>
		private double startSeconds = 0;
		private Stopwatch watch = new Stopwatch();
		private bool paused;

		internal Channel(Sound sound, bool paused)
		{
			this.sound = sound;
			this.paused = paused;
			if (!paused)
			{
				watch.Start();
			}
		}

		internal double getSeconds()
		{
			return startSeconds + watch.Elapsed.TotalSeconds;
		}

		/// <summary>
		/// A channel is valid until it is stopped, its sound is released or it plays past the end.
		/// </summary>
		internal bool isValid()
		{
			return sound != null && !sound.released && getSeconds() * sound.rate < sound.samples.Length;
		}

		internal bool isRunning()
		{
			return isValid() && !paused;
		}

		public RESULT isPlaying(ref bool isplaying)
		{
			isplaying = isValid();
			return isplaying ? RESULT.OK : RESULT.ERR_INVALID_HANDLE;
		}

		public RESULT setPaused(bool paused)
		{
			if (!isValid())
			{
				return RESULT.ERR_INVALID_HANDLE;
			}
			startSeconds = getSeconds();
			watch.Reset();
			if (!paused)
			{
				watch.Start();
			}
			this.paused = paused;
			return RESULT.OK;
		}

		public RESULT getPosition(ref uint position, TIMEUNIT postype)
		{
			if (!isValid())
			{
				return RESULT.ERR_INVALID_HANDLE;
			}
			position = (uint)(getSeconds() * 1000);
			return RESULT.OK;
		}

		public RESULT setPosition(uint position, TIMEUNIT postype)
		{
			if (!isValid())
			{
				return RESULT.ERR_INVALID_HANDLE;
			}
			if ((long)position * sound.rate / 1000 >= sound.samples.Length)
			{
				return RESULT.ERR_INVALID_PARAM;
			}
			startSeconds = position / 1000.0;
			if (watch.IsRunning)
			{
				watch.Restart();
			}
			return RESULT.OK;
		}

		public RESULT stop()
		{
			sound = null;
			return RESULT.OK;
		}
	}
}
