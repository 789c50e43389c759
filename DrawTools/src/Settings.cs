/*
 * Keeps three display and printing flags in static fields and loads or stores them as text under
 * one subkey of the current user's registry hive. Each Get method reads one value into its field
 * and each Set method writes the field back; GetAllValues and SetAllValues run all three. The
 * properties return only the cached fields, so they reflect the registry only after a Get call,
 * and changes persist only after a Set call.
 */
using System;
using Microsoft.Win32;

namespace DrawTools
{
	public class Settings
	{

		public static string Login;
		public static string Password;

		private static bool greyGhost;
		private static bool printOutsideBorders=false;
		private static bool realTimeChanges;

		public static string GetAppName() 
		{
			return "SelreTra";
		}

		public static string GetCmdKey()
		{
			// Example: "Software\SelreTra\Settings".
			return "Software\\" + GetAppName() + "\\"  + "Settings";
		}

		public static void GetRealTimeChanges()
		{
			// CreateSubKey opens the key, creating it when absent, so a first run finds no value;
			// Convert.ToBoolean turns that null into false and parses stored "True" or "False"
			// text.
			using (RegistryKey rootKey= Registry.CurrentUser.CreateSubKey(GetCmdKey()))
			{
				realTimeChanges = Convert.ToBoolean(rootKey.GetValue("RealTimeChanges"));
			}
		}

		public static void SetRealTimeChanges()
		{
			using ( RegistryKey rootKey= Registry.CurrentUser.CreateSubKey(GetCmdKey()) )
			{
				// Written as text from bool.ToString, which the Get methods parse back.
				rootKey.SetValue("RealTimeChanges", realTimeChanges.ToString());
			}
		}

		public static bool RealTimeChanges
		{
			get{ return realTimeChanges;}
			set{ realTimeChanges=value;}
		}

		public static void GetGreyGhost()
		{
			using ( RegistryKey rootKey= Registry.CurrentUser.CreateSubKey(GetCmdKey()))
			{
				greyGhost = Convert.ToBoolean(rootKey.GetValue("GreyGhost"));
			}
		}

		public static void SetGreyGhost()
		{
			using ( RegistryKey rootKey= Registry.CurrentUser.CreateSubKey(GetCmdKey()) )
			{
				rootKey.SetValue("GreyGhost", greyGhost.ToString());
			}
		}
	
		public static bool GreyGhost
		{
			get{ return greyGhost;}
			set{ greyGhost=value;}
		}

		public static void GetPrintOutsideBorders()
		{
			using ( RegistryKey rootKey= Registry.CurrentUser.CreateSubKey(GetCmdKey()) )
			{
				// The explicit default false gives the same result as a missing value in the other
				// two getters.
				printOutsideBorders = Convert.ToBoolean(rootKey.GetValue("PrintOutsideBorders", false));
			}
		}

		public static void SetPrintOutsideBorders()
		{
			using ( RegistryKey rootKey= Registry.CurrentUser.CreateSubKey(GetCmdKey()) )
			{
				rootKey.SetValue("PrintOutsideBorders", printOutsideBorders.ToString());
			}
		}

		public static bool PrintOutsideBorders
		{
			get{ return printOutsideBorders;}
			set{ printOutsideBorders=value;}
		}

		public static void GetAllValues()
		{
			GetGreyGhost();
			GetPrintOutsideBorders();
			GetRealTimeChanges();
		}
		
		public static void SetAllValues()
		{
			SetGreyGhost();
			SetPrintOutsideBorders();
			SetRealTimeChanges();
		}
	}
}
