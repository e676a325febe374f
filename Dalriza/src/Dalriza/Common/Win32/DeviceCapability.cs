using System.Security;

namespace Dalriza.Common.Win32
{
	/// <summary>
	/// For the GetDeviceCaps Win32 function
	/// </summary>
	public enum DeviceCapability
	{
		/// <summary>
		/// Physical Width in device units
		/// </summary>
		PHYSICALWIDTH   = 110,
		/// <summary>
		/// Physical Height in device units
		/// </summary>
		PHYSICALHEIGHT  = 111,
		/// <summary>
		/// Physical Printable Area x margin
		/// </summary>
		PHYSICALOFFSETX = 112,
		/// <summary>
		/// Physical Printable Area y margin
		/// </summary>
		PHYSICALOFFSETY = 113,
		/// <summary>
		/// Scaling factor x
		/// </summary>
		SCALINGFACTORX  = 114,
		/// <summary>
		/// Scaling factor y
		/// </summary>
		SCALINGFACTORY  = 115
	}
}
