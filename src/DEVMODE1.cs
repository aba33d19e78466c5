using System.Windows.Forms;
using System.Runtime.InteropServices;

/// <summary>
/// Must match the native ANSI DEVMODE field for field. Sequential layout, the default ANSI char set
/// and the two 32-character strings fix every offset. dmSize is expected to hold the marshaled
/// size.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct DEVMODE1
{
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	//This is the device name for example \\.\Display1
	public string dmDeviceName;

	public short dmSpecVersion;
	public short dmDriverVersion;
	public short dmSize;
	public short dmDriverExtra;

	//The important fields are those are set by the DM_XXX flags
	public int dmFields;
	/// <summary>
	/// In the native struct these eight printer fields share 16 bytes with the display position
	/// fields, so only their sizes matter here.
	/// </summary>
	public short dmOrientation;
	public short dmPaperSize;
	public short dmPaperLength;
	public short dmPaperWidth;
	public short dmScale;
	public short dmCopies;
	public short dmDefaultSource;
	public short dmPrintQuality;
	public short dmColor;
	public short dmDuplex;
	public short dmYResolution;
	public short dmTTOption;
	public short dmCollate;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public string dmFormName;
	public short dmLogPixels;
	public short dmBitsPerPel;
	public int dmPelsWidth;
	public int dmPelsHeight;

	//Specifies the nondisplay behavior for multiple display device configurations.
	public int dmDisplayFlags;

	//The frequency, in hertz (cycles per second), of the display device in a particular mode.
	//It can be 0 or 1,these means hardware's default refresh.
	public int dmDisplayFrequency;

	public int dmICMMethod;
	public int dmICMIntent;
	public int dmMediaType;
	public int dmDitherType;
	public int dmReserved1;
	public int dmReserved2;

	//Set both of them to 0 is ok.
	public int dmPanningWidth;
	public int dmPanningHeight;
};
