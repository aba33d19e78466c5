// Stands in for the FMOD Ex engine (fmodex.dll, version 4.02): System_Create and the System
// object that opens streams, plays them on channels and analyses what is playing. There is no
// sound card: nothing is heard, but positions and spectra come from the decoded music.
using System;
using System.Collections.Generic;

namespace FMOD
{
	public class Factory
	{
		public static RESULT System_Create(ref System system)
		{
			system = new System();
			return RESULT.OK;
		}
	}

	public class System
	{
		/// <summary>
		/// Channels started by playSound; ended or stopped ones are dropped by getSpectrum.
		/// </summary>
		private List<Channel> channels = new List<Channel>();

		/// <summary>
		/// Nothing to set up without an output device.
		/// </summary>
		public RESULT init(int maxchannels, INITFLAG flags, IntPtr extradriverdata)
		{
			return RESULT.OK;
		}

		/// <summary>
		/// Decodes the first exinfo.length bytes of data (MP3 or Ogg Vorbis) into a new sound.
		/// </summary>
		public RESULT createStream(byte[] data, MODE mode, ref CREATESOUNDEXINFO exinfo, ref Sound sound)
		{
			sound = null;
			try
			{
				sound = new Sound(data, (int)exinfo.length);
			}
			catch (Exception)
			{
			}
			return sound != null && sound.samples.Length > 0 ? RESULT.OK : RESULT.ERR_FORMAT;
		}

		/// <summary>
		/// Starts sound on a new channel at its beginning, running or paused.
		/// </summary>
		public RESULT playSound(CHANNELINDEX channelid, Sound sound, bool paused, ref Channel channel)
		{
			channel = new Channel(sound, paused);
			channels.Add(channel);
			return RESULT.OK;
		}

		/// <summary>
		/// The magnitude spectrum of the mix of all running channels: the last 2*numvalues samples
		/// before each channel's position, Hann windowed and transformed. Bin k is at
		/// k*rate/(2*numvalues) Hz; a full-scale sine gives about 1. Paused channels add nothing,
		/// so the spectrum is all zeros while nothing runs.
		/// </summary>
		public RESULT getSpectrum(float[] spectrumarray, int numvalues, int channeloffset, DSP_FFT_WINDOW windowtype)
		{
			if (numvalues < 1 || (numvalues & (numvalues - 1)) != 0 || spectrumarray.Length < numvalues)
			{
				return RESULT.ERR_INVALID_PARAM;
			}
			int n = 2 * numvalues;
			double[] re = new double[n];
			double[] im = new double[n];
			channels.RemoveAll(c => !c.isValid());
			foreach (Channel c in channels)
			{
				if (c.isRunning())
				{
					int end = (int)(c.getSeconds() * c.sound.rate);
					for (int i = 0; i < n; i++)
					{
						int s = end - n + i;
						if (s >= 0 && s < c.sound.samples.Length)
						{
							re[i] += c.sound.samples[s];
						}
					}
				}
			}
			double windowSum = 0;
			for (int i = 0; i < n; i++)
			{
				double w = 0.5 - 0.5 * Math.Cos(2 * Math.PI * i / n);
				re[i] *= w;
				windowSum += w;
			}
			fft(re, im);
			for (int k = 0; k < numvalues; k++)
			{
				spectrumarray[k] = (float)(Math.Sqrt(re[k] * re[k] + im[k] * im[k]) * 2 / windowSum);
			}
			return RESULT.OK;
		}

		/// <summary>
		/// Stops every channel.
		/// </summary>
		public RESULT release()
		{
			foreach (Channel c in channels)
			{
				c.stop();
			}
			channels.Clear();
			return RESULT.OK;
		}

		/// <summary>
		/// In-place iterative radix-2 FFT; the length must be a power of two.
		/// </summary>
		private static void fft(double[] re, double[] im)
		{
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1)
				{
					j ^= bit;
				}
				j |= bit;
				if (i < j)
				{
					double t = re[i]; re[i] = re[j]; re[j] = t;
					t = im[i]; im[i] = im[j]; im[j] = t;
				}
			}
			for (int len = 2; len <= n; len <<= 1)
			{
				double angle = -2 * Math.PI / len;
				for (int i = 0; i < n; i += len)
				{
					for (int k = 0; k < len / 2; k++)
					{
						double wr = Math.Cos(angle * k), wi = Math.Sin(angle * k);
						int a = i + k, b = i + k + len / 2;
						double xr = re[b] * wr - im[b] * wi;
						double xi = re[b] * wi + im[b] * wr;
						re[b] = re[a] - xr; im[b] = im[a] - xi;
						re[a] += xr; im[a] += xi;
					}
				}
			}
		}
	}
}
