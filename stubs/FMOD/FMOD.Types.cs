// Stands in for the FMOD Ex engine (fmodex.dll, version 4.02): the result codes, flags and the
// exinfo structure of its C# binding that DemoEditor.Sound uses. The native engine is not
// available here.
using System;

namespace FMOD
{
	/// <summary>
	/// Error codes returned by every engine call. OK is 0.
	/// </summary>
	public enum RESULT
	{
		OK,
		ERR_FORMAT,           /* The data is not an MP3 or Ogg Vorbis stream that can be decoded. */
		ERR_INVALID_HANDLE,   /* The channel was stopped, its sound released, or the song ended. */
		ERR_INVALID_PARAM,    /* A position beyond the end, or a spectrum size that is not a power of two. */
	}

	/// <summary>
	/// Sound creation flags. OPENMEMORY means the byte[] passed to createStream is the file's
	/// content, not its name.
	/// </summary>
	[Flags]
	public enum MODE : uint
	{
		SOFTWARE = 0x00000040,
		OPENMEMORY = 0x00000800,
	}

	/// <summary>
	/// Unit of positions and lengths.
	/// </summary>
	public enum TIMEUNIT : uint
	{
		MS = 0x00000001,
	}

	/// <summary>
	/// Flags for System.init.
	/// </summary>
	public enum INITFLAG : uint
	{
		NORMAL = 0x00000000,
	}

	/// <summary>
	/// Window applied to the samples before the spectrum's FFT.
	/// </summary>
	public enum DSP_FFT_WINDOW
	{
		HANNING = 3,
	}

	/// <summary>
	/// Extra information for createStream. With OPENMEMORY, length is the number of bytes of the
	/// data that hold the file.
	/// </summary>
	public struct CREATESOUNDEXINFO
	{
		public int cbsize;
		public uint length;
	}
}
