namespace FMOD
{
	/*
	[ENUM]
	[
	    [DESCRIPTION]   
	    Reserved parameters for channel::setPriority, channelgroup::setPriority, 
	    channel::setIndex, sound::set3DMinMaxDistance
	    

	    [REMARKS]

	    [SEE_ALSO]
	]
	*/
	public enum CHANNELINDEX
	{
		/// <summary>
		/// Negative values act as sentinels in places that otherwise take a channel index, so they
		/// never collide with a real index.
		/// </summary>
		FREE =-1,	// For channel::setPriority or channelgroup::setPriority.  This means the FMOD's priority manager will be ignored, <br>
		// forcing the system to play the sound (because it looks like the user knows what he is doing) <br>
		// or, for channel::setIndex, it is used to mean that you wish to play the sound on the first free unused channel. 
		REUSE =-2,	// For channel::setIndex.  This means use the same channel as whatever is currently playing the sound you specify. 
	};

	/*
	[DEFINE] 
	[
		[NAME] 
		CAPS

		[DESCRIPTION]	 
		Bit fields to use with FMOD::System_GetDriverCaps to determine the capabilities of a card / output device.

		[REMARKS]
   
		[SEE_ALSO]
		System::getDriverCaps
	]
	*/
	public enum CAPS : int
	{
		/// <summary>
		/// Bit flags: combine with | and test with &amp;. Each value must stay a distinct power of
		/// two so that a caps word reported by the driver can be decoded.
		/// </summary>
		NONE							= 0x00000000,	// Device has no special capabilities.

		HARDWARE						= 0x00000001,	// Device supports hardware mixing.
		HARDWARE_EMULATED				= 0x00000002,	// Device has hardware mixing but it is only running in software mode.  On Vista, polyphony is managed by the OS and untrustworthy.  Try lowering DSound back to 3d.
		OUTPUT_MULTICHANNEL				= 0x00000004,	// Device can do multichannel output, i.e. greater than 2 channels.
		OUTPUT_FORMAT_PCM8				= 0x00000008,	// Device can output to 8bit integer PCM.
		OUTPUT_FORMAT_PCM16				= 0x00000010,	// Device can output to 16bit integer PCM.
		OUTPUT_FORMAT_PCM24				= 0x00000020,	// Device can output to 24bit integer PCM.
		OUTPUT_FORMAT_PCM32				= 0x00000040,	// Device can output to 32bit integer PCM.
		OUTPUT_FORMAT_PCMFLOAT			= 0x00000080,	// Device can output to 32bit floating point PCM.
		REVERB_EAX2						= 0x00000100,	// Device supports FMOD's EAX 2 reverb emulation plugin.
		REVERB_EAX3						= 0x00000200,	// Device supports FMOD's EAX 3 reverb emulation plugin.
		REVERB_EAX4						= 0x00000400,	// Device supports FMOD's EAX 4 reverb emulation plugin.
		REVERB_I3DL2					= 0x00000800,	// Device supports FMOD's I3DL2 reverb emulation plugin.
		REVERB_LIMITED					= 0x00001000,	// Device supports some form of limited hardware reverb, maybe parameterless and only selectable by environment.  Using FMOD_REVERB_PRESETS_* with FMOD::Channel::SetReverbProperties may work.
	};

	/*
	[DEFINE] 
	[
		[NAME] 
		CHANNEL_CALLBACKTYPE

		[DESCRIPTION]	
		These definitions describe callback types that occur on a channel.

		[REMARKS]
   
		[SEE_ALSO]
		Channel::setCallback
		CHANNEL_CALLBACK
	]
	*/
	public enum CHANNEL_CALLBACKTYPE
	{
		/// <summary>
		/// Values are implicit, 0 to 3 in declaration order, and must match the native library's
		/// numbering, so members cannot be reordered. MAX is a count, not a callback type.
		/// </summary>
		END,            /* Called when a sound ends. */
		VIRTUALVOICE,   /* Called when a voice is swapped out or swapped in. */
		SYNCPOINT,      /* Called when a syncpoint is encountered.  Can be from wav file markers. */
		MAX,            /* Maximum number of callback types supported. */
	}
}
