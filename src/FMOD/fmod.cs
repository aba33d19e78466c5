using System;

namespace FMOD
{
    /*
	FMOD version number.  Check this against FMOD::System::getVersion
	0xaaaabbcc -> aaaa = major version number.  bb = minor version number.  cc = development version number.
	*/
    public class VERSION
    {
        /// <summary>
        /// 0x00040201 splits as major 0x0004, minor 0x02, development 0x01. The library's
        /// getVersion result should match this value.
        /// </summary>
        public const int number = 0x00040201;
        /// <summary>
        /// This is the native library name that the interop declarations bind to. It must be found
        /// on the process's DLL search path.
        /// </summary>
        public const string dll = "fmodex.dll";
    }

    /* [ENUM]
	[
		[DESCRIPTION]
		Bit fields to use with FMOD_ADVANCEDSETTINGS and Channel::setReverbProperties to 
		control the path that is used for a Reverb instance.
	
		[REMARKS]
		Bit fields to use with FMOD_ADVANCEDSETTINGS and Channel::setReverbProperties to 
		control the path that is used for a Reverb instance.

		This is the bit field equivelant of FMOD_REVERB_CHANNELFLAGS.  All undefined bits in this bit field 
		should be be set to 0.

		[SEE_ALSO]
		FMOD_ADVANCEDSETTINGS
		FMOD_REVERB_PROPERTIES
		Channel::setReverbProperties
	]
	*/
    public class REVERB_FLAGS
    {
        public const UInt32 DECAYTIMESCALE = 0x00000001; /* 'environment' and 'environment diffusion' are scaled with 'decay time'. */
        public const UInt32 REFLECTIONSSCALE = 0x00000002; /* 'room' and 'reflections level' are scaled with 'environment size'. */
        public const UInt32 REFLECTIONSDELAYSCALE = 0x00000004; /* 'reflections delay' is scaled with 'environment size'. */
        public const UInt32 REVERBSCALE = 0x00000008; /* 'room hf' and 'reverb level' are scaled with 'environment size'. */
        public const UInt32 REVERBDELAYSCALE = 0x00000010; /* 'reverb delay' is scaled with 'environment size'. */
        public const UInt32 DECAYHFLIMIT = 0x00000020; /* 'decay hf limit' and 'decay hf ratio' are automatically calculated from 'air absorbtion' and 'room rolloff'.  FALSE = manually set them. */
        public const UInt32 ECHOTIMESCALE = 0x00000040; /* 'echo depth' is scaled with 'environment size'. */
        public const UInt32 MODULATIONTIMESCALE = 0x00000080; /* 'modulation depth' is scaled with 'environment size'. */

        /// <summary>
        /// DEFAULT turns on all six scaling and limit flags but leaves out the echo and modulation
        /// scaling bits, so its value is 0x3F.
        /// </summary>
        public const UInt32 DEFAULT = (DECAYTIMESCALE | REFLECTIONSSCALE | REFLECTIONSDELAYSCALE | REVERBSCALE | REVERBDELAYSCALE | DECAYHFLIMIT);
    }
}
