using System;
using Dalriza.Common.Win32;

namespace Dalriza.Common.Win32
{

	/// <summary>
	/// Flags for the PlaySound function, which plays a sound specified by the given
	/// file name, resource, or system event.
	/// </summary>
	[Flags]
	public enum PlaySoundFlags:long
	{
		/// <summary>
		/// Play synchronously (default). 
		/// </summary>
		SND_SYNC          = 0x0,

		/// <summary>
		/// Play asynchronously. 
		/// </summary>
		SND_ASYNC         = 0x0001,

		/// <summary>
		/// Don't use default sound. 
		/// </summary>
		SND_NODEFAULT     = 0x0002,

		/// <summary>
		/// Use file loaded in memory. 
		/// </summary>
		SND_MEMORY        = 0x0004,

		/// <summary>
		/// Loop the sound until next sndPlaySound 
		/// </summary>
		SND_LOOP          = 0x0008,

		/// <summary>
		/// Don't stop any currently playing sound 
		/// </summary>
		SND_NOSTOP        = 0x0010,

		/// <summary>
		/// Return immediately if the sound driver is busy. 
		/// </summary>
		SND_NOWAIT        = 0x00002000,

		/// <summary>
		/// lpszSoundName points to a system event identifier associated with a sound in the registry or
		/// in the WIN.INI file. If the system event identifier cannot be found, the function returns
		/// FALSE. This flag cannot be used with SND_FILENAME, SND_RESOURCE, or SND_MEMORY.
		/// </summary>
		SND_ALIAS         = 0x00010000,

		/// <summary>
		/// If specified, the lpszSoundName parameter is interpreted as a predefined sound identifier. If the
		/// specified sound does not have a corresponding entry in the registry or in Win.ini, nothing plays
		/// and the function returns FALSE; unlike with SND_ALIAS, there is no default sound for
		/// SND_ALIAS_ID. See Predefined Sound Identifiers for a list of available identifiers. This flag cannot
		/// be used with SND_FILENAME, SND_RESOURCE, or SND_MEMORY. 
		/// </summary>
		SND_ALIAS_ID      = 0x00110000,

		/// <summary>
		/// lpszSoundName points to a filename. The function searches for this file in the directory specified
		/// by the SoundDir entry in the [Sounds] section of the Win.ini file if no path is provided as part of
		/// the file name. If the file cannot be found, the function returns FALSE; unlike SND_ALIAS, there
		/// is no default sound for SND_FILENAME. If
		/// lpszSoundName is NULL, any sound that is currently playing is stopped. 
		/// </summary>
		SND_FILENAME      = 0x00020000,

		/// <summary>
		/// lpszSoundName points to the filename of a resource that contains the executable code of the
		/// waveform. This flag must be used with SND_MEMORY.
		/// </summary>
		SND_RESOURCE      = 0x00040004,

		/// <summary>
		/// Stop playing all instances of the specified sound. 
		/// </summary>
		SND_PURGE         = 0x0040,

		/// <summary>
		/// Windows 98/Me, Windows 2000/XP: Sound plays in an application-specific voice session. This flag
		/// allows applications to separate their sounds from other sounds played on the operating system.
		/// </summary>
		SND_APPLICATION   = 0x0080,
	}
}
