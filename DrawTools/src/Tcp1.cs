/*
 * Sends the bitmap in Mat to a machine over TCP, one row at a time, and shows progress on the
 * Trasferimento form. Callers set Mat, Col, Banco and Etichetta through the properties before
 * calling tcp, while avvio only prints part of that state. Each row goes out as a start byte, a
 * five-digit row number, Col data bytes and a newline. The method then waits for a reply from the
 * machine before it sends the next row.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;



//
//Connessione tcp per la comunicazione con la macchina
//
namespace DrawTools
{
    class Tcp1
    {
        /// <summary>
        /// Number of bytes sent from each row; every row of Mat needs at least this many columns,
        /// or the send loop throws IndexOutOfRangeException.
        /// </summary>
        private int col = 48;   //max 48
        public int Col
        {
            get { return col; }
            set { col = value; }
        }

        private int banco=1;
        public int Banco
        {
            get { return banco; }
            set { banco = value; }
        }

        private int dd;

        private string etichetta = "";
        public string Etichetta
        {
            get { return etichetta; }
            set { etichetta = value; }
        }
        private string server="";

        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// Row-major bitmap to send: the first dimension sets how many rows go out, and the second
        /// is read up to Col.
        /// </summary>
        private int[,] mat;
        public int[,] Mat
        {
            get { return mat; }
            set { mat = value; }
        }
             
        
        //metodo per la stampa dei dati della connessione
        public void avvio()
        {
            Console.WriteLine("SERVER: " + server);
            Console.WriteLine("BANCO: " + banco);
            Console.WriteLine("DD: " + dd);
        }
            



        //
        //Metodo che implementa la comunicazione tcp, spedisce la matrice bitmap riga per riga tramite socket
        //
        public void tcp(string server ,string message)
        {
            // Connects to the host given as the argument on the fixed port 1234; the Server
            // property is not read here.
            int port = 1234;
            TcpClient client = new TcpClient(server, port);
            // The message bytes are never sent; the array is only the buffer for each reply, so
            // its length limits how many bytes one Read takes.
            byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
            NetworkStream stream = client.GetStream();
            int ETB = 4;
            
            char ETX = (char)ETB;
            string myStr = char.ConvertFromUtf32(ETB);
            byte[] ETX1 = Encoding.ASCII.GetBytes(myStr);


            // Etichetta must parse as an int, or this throws FormatException; the value is only
            // logged, and y is then replaced by the row count.
            int y = Convert.ToInt32(etichetta);

            Console.WriteLine("Avvio spedizione della matrice bitmap.......");
            Console.WriteLine("***************Grandezza etichetta passata alla funzione: " + y);


            StringBuilder numeroLineaBuilder = new StringBuilder();    //Generazione del numero della linea
            int i = 0;               //indice spedizione matrice
            
            string uno = "#";


            ETB = 4;
             ETX = (char)ETB;

            int[,] mat1 = mat;
            // Loop bound: a 200x48 matrix sends rows 0 to 199.
            y = mat1.GetLength(0);


            Trasferimento.progressBar1.Minimum = 0;
            Trasferimento.progressBar1.Maximum = y;
            Trasferimento.progressBar1.Value = 0;
            
            // The body runs before the bound is checked, so Mat must have at least one row.
            do
            {
                // uno never changes, so every pass sends a row.
                if (uno.Equals("#"))
                {
                    // Each row starts with the single byte 4, which is the same in UTF-8 and
                    // ASCII.
                    byte[] dati = Encoding.UTF8.GetBytes(ETX.ToString());
                    stream.Write(dati, 0, dati.Length);

                    // Pads the row number with zeros to five digits: i = 7 gives "00007" and i =
                    // 123 gives "00123".
                    for (int i1 = i.ToString().Length; i1 < 5; i1++)
                    {
                        numeroLineaBuilder.Append("0");

                    }


                    // 
                    //Numerazione delle righe da passare nell'ultima parte della stringa
                    //
                    numeroLineaBuilder.Append(i.ToString());

                   

                    string banco1 = banco.ToString();
                    Byte[] data1 = System.Text.Encoding.UTF8.GetBytes(banco1);
                 

                    data1 = System.Text.Encoding.UTF8.GetBytes(numeroLineaBuilder.ToString());




                    stream.Write(data1, 0, data1.Length);
                    // Emptied so the next row number starts from an empty builder.
                    numeroLineaBuilder.Remove(0, numeroLineaBuilder.Length);

                    Console.WriteLine("*-*-*-*-*-*-*-*-*-*-*-*--*-*-*-*--**-Colonne dell'immagine: " + col);

                    //
                    //Trasmissione riga per riga
                    //

                    for (int j = 0; j < col; j++)
                    {
                        byte[] data10 = null;
                        // Only the first byte of the whole matrix has its lowest bit forced on;
                        // every other value is cut to its low eight bits, so 0x1FF is sent as
                        // 0xFF.
                        if ((i == 0)  & (j == 0))
                        {
                            data10 = new byte[1];
                            data10[0] = (byte)(mat[i, j] & 0xff);
                            data10 = new byte[1];
                            data10[0] = (byte)(mat[i, j] | 1);

                        }
                        else
                        {
                            data10 = new byte[1];
                            data10[0] = (byte)(mat[i, j] & 0xff);
                        }
                        stream.Write(data10, 0, data10.Length);

                        // Set before i is incremented, so during the transfer the bar reaches at
                        // most y - 1.
                        Trasferimento.progressBar1.Value = i;
                    }

                   
                    i++;
                     dati = Encoding.UTF8.GetBytes("\n");
                     stream.Write(dati, 0, dati.Length);
                }
                // Blocks until the machine replies; the reply is decoded and then dropped, so it
                // only paces the transfer to one row per reply.
                Int32 bytes = stream.Read(data, 0, data.Length);
                Encoding.ASCII.GetString(data, 0, bytes);
            }
            while (i < y);
            



            // After the loop i equals y, so every transfer that finishes shows the message and
            // resets the bar and label.
            if (i >= y)
            {
                MessageBox.Show("Caricamento eseguito correttamente","Avviso",MessageBoxButtons.OK);
                Trasferimento.progressBar1.Value = 0;
                Trasferimento.label5.Text = "Pronto alla trasmissione";
            }


            // Close everything.
            stream.Close();
            client.Close();
        }

      
    }
}
