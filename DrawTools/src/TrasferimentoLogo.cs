/*
 * Only writes a logo-transfer start message to the console.
 */
using System;

namespace DrawTools
{
    class TrasferimentoLogo
    {
        public void trasferimento()
        {
            Console.WriteLine("Avvio il traferimento del logo.....");
        }

    }
}
