/*
 * Rewrites a fixed text file with 53 lines, each a line number followed by a 23-digit pattern,
 * replacing any earlier content.
 */
using System;
using System.Text;
using System.IO;

namespace DrawTools
{
    class PulituraFile
    {
        public void pulitura() {

            string[] lines1 = new string[53];
            string line1 = "00000000001000000000000";

            for (int i = 0; i < lines1.Length; i++) {


                if(i<9)
                {
                    StringBuilder builder1 = new StringBuilder("0" + (i + 1));
                    lines1[i] = builder1.ToString() + line1;
                }
                   
                else if (i == 24)
                    lines1[i] = (i+1).ToString()+"00000000116000000000000";
                else
                    lines1[i] = (i + 1).ToString() + line1;
            }

           
            File.WriteAllLines("C:\\WaageEtichetta - Dati\\WriteLines.txt", lines1);

            Console.WriteLine("********************** SONO IN PULITURA FILE ****************** ");
        }
    }
}
