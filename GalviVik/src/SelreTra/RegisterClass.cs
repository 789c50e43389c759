/*
 * Decides whether the machine is registered by comparing the first line of a text file in the
 * system directory with the MAC addresses that WMI reports for network adapters. The static
 * constructor runs the check once and caches the result in IsRegisterApp. GetMACAddress produces
 * the colon-free form that the file is expected to hold.
 */
using System;
using System.IO;
using System.Management;
using System.Windows.Forms;
namespace GalviVik.SelreTra
{
	public class RegisterClass
	{
		public const string RegisterString = "Please register your application";
		
		public static string RegisterFileName;
		private static bool isRegisterApp;
		
		public static bool IsRegisterApp
		{
			get{return isRegisterApp;}
			set{isRegisterApp = value;}
		}
		
		static RegisterClass()
		{
			RegisterFileName = System.Environment.SystemDirectory +@"\WrpCndPfReg.txt";
			isRegisterApp = false;
			isRegisterApp = GetIsApplicationRegistered();
		}
		
		//比较注册文件中的mp地址，看是否相等
		public static bool GetEquelMAC(string MACInFile)
		{
			if(MACInFile == null) return false;
			MACInFile = MACInFile.Trim();
			if(MACInFile.Length == 0 )	return false;
			else
			{
				try
				{
					ManagementClass mc=new ManagementClass("Win32_NetworkAdapterConfiguration");						
					ManagementObjectCollection moc = mc.GetInstances();
					string mp=string.Empty;
					foreach(ManagementObject mo in moc)
					{
						// Colons are removed from each adapter address, and the result is compared
						// case-sensitively with the trimmed line. For example, "00:1A:2B:3C:4D:5E"
						// matches only "001A2B3C4D5E". Any matching adapter is enough to register
						// the machine.
						if(mo["MacAddress"] != null && mo["MacAddress"].ToString().Replace(":","") == MACInFile ) return true; 
						mo.Dispose();
					}
					return false;
				}
				catch
				{
					// If querying WMI fails, only the same "***" value that GetMACAddress returns
					// on failure counts as a match.
					return (MACInFile == "***");
				}		

			}
		}
		
		
		//得到本机Mac地址
		public static string GetMACAddress()
		{
			
			try
			{
				ManagementClass mc=new ManagementClass("Win32_NetworkAdapterConfiguration");						
				ManagementObjectCollection moc = mc.GetInstances();
				string mp=string.Empty;
				foreach(ManagementObject mo in moc)
				{
					// Only the first adapter with a non-null MacAddress is kept, so later adapters
					// never affect the result.
					if(mp == string.Empty && mo["MacAddress"] != null) mp= mo["MacAddress"].ToString(); 
					mo.Dispose();
				}
				mp = mp.Replace(":","");
				return mp;
			}
			catch
			{
				return "***";
			}		
				
		}	
		
		//从注册文件中得到MAC地址
		private static string MACInRegFile()
		{
			if(File.Exists(RegisterFileName) == false) return string.Empty;
			using(StreamReader sr =new StreamReader(RegisterFileName))
			{
				// Only the first line is read. An empty file gives null, which GetEquelMAC treats
				// as unregistered.
				string MAC = sr.ReadLine();
				return MAC; 
			}
		}
		
		//判断本机是否已经注册本应用程序
		private static bool GetIsApplicationRegistered()
		{
			if(File.Exists(RegisterFileName) == false) return false;		
			return GetEquelMAC(MACInRegFile());
			
		}
	}
}
