/*
 * Sequential layout for CD table-of-contents data: a track count followed by three fixed 100-int
 * arrays, min, sec and frame, marshalled inline.
 */
using System.Runtime.InteropServices;
using FMOD;

namespace FMOD
{
	/*
        [STRUCTURE] TOC
        [DESCRIPTION]   Information returned from CD_GetTOC.

        [REMARKS]
          

        [SEE_ALSO]
      */
	[StructLayout(LayoutKind.Sequential)]
	public struct CDTOC
	{
		public int		numtracks;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
		public int[]	min;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
		public int[]	sec;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
		public int[]	frame;
	};
}
