/*
 * Reports whether a non-empty string parses as an IP address.
 */
using System.Net;

namespace DrawTools
{
	class ControlloIP {

		public bool IsValidIp(string addr)
		{
		 IPAddress ip;
		 bool valid = (!string.IsNullOrEmpty(addr) && IPAddress.TryParse(addr, out ip));
		 return valid;
		}
	}
}
