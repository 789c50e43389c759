/*
 * Copies the file WriteLines.txt under the fixed data folder to a chosen folder, first printing
 * its line count and each numbered line to the console. The file is read twice before the copy,
 * and any file already at the destination is overwritten.
 */
using System;

namespace DrawTools
{
    using System.IO;


    class CopiaFile
    {
        public void Copia(String nome, String path3)
        {
            Console.WriteLine("********************** SONO IN COPIA FILE ****************** ");
            String path1 = @"C:\WaageEtichetta - Dati\WriteLines.txt";
            int numeroLinee = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt").Length;
            Console.WriteLine("Numero di linee presenti: " + numeroLinee);
            Console.WriteLine("Lettura di WRITELINES ");
            String[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
            for (int i = 0; i < lines.Length; i++)
            {
                Console.WriteLine("Linea " + i + " : " + lines[i]);
            }
            // The destination is path3, a backslash, then nome plus .txt, so path3 C:\Out and nome
            // A give C:\Out\A.txt.
            String path3a = path3 + @"\" + nome + ".txt";
            Console.WriteLine("Nuovo Nome: "+ nome);
            Console.WriteLine("Nome File da copiare: " + path1);
            Console.WriteLine("Percorso  File da copiare: " + path3a+ @".txt");
            File.Copy(path1, path3a, true);
        }
    }
}
