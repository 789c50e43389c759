/*
 * Sends one ping to the given host name or address with a small ASCII payload and the
 * don't-fragment flag set. On success it prints the reply details to the console. It returns true
 * only when the reply status is Success and the reply carries a non-empty address.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using System.Net.Sockets;

namespace DrawTools
{
    class Ping1
    {
        public Boolean Avvio(string s)
        {



            Boolean ris = false;

            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();
            options.DontFragment = true;
            string data = "Test Ping";
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            // The timeout is in milliseconds, so a reply slower than 5 ms does not count as
            // Success and Avvio returns false.
            int timeout = 5;
            // Send the request
            PingReply reply = pingSender.Send(s, timeout, buffer, options);
            if (reply.Status == IPStatus.Success)
            {
                Console.WriteLine("Address: {0}", reply.Address.ToString());
                Console.WriteLine("RoundTrip time: {0}", reply.RoundtripTime);
                Console.WriteLine("Time to live: {0}", reply.Options.Ttl);
                Console.WriteLine("Don't fragment: {0}", reply.Options.DontFragment);
                Console.WriteLine("Buffer size: {0}", reply.Buffer.Length);
                if (reply.Address.ToString() != string.Empty)
                {
                    ris = true;
                }
            }

            return ris;
        }
    }
}
