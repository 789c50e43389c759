using System;

namespace DrawTools
{
	//
	// Verifica la versione del sistema operativo
	//
	internal class CheckSO
	{
		public CheckSO()
		{
		}

		//
		// Restituisce true se il sistema è Windows XP o successivo
		//
		public bool IsWinXPOrHigher()
		{
			OperatingSystem os = Environment.OSVersion;
			// Version 5.1 is XP, so 5.0 fails because Minor must be at least 1 when Major is 5.
			return os.Platform == PlatformID.Win32NT && (os.Version.Major > 5 || os.Version.Major == 5 && os.Version.Minor >= 1);
		}

		//
		// Restituisce true se il sistema è Windows Vista o successivo
		//
		public bool IsWinVistaOrHigher()
		{
			OperatingSystem os = Environment.OSVersion;
			// Any NT version with Major 6 or higher passes.
			return os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
		}
	}
}
