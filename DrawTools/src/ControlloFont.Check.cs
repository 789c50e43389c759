using System;
using System.IO;

namespace DrawTools
{
    partial class ControlloFont
    {
        /// <summary>
        /// Righe di WriteLines.txt (da 0) dei campi, come in CoordinateTxt e PuliziaFile. "Testo"
        /// usa la riga 7 come "Ingredienti Linea 1"; le righe 36-38 non hanno campo.
        /// </summary>
        private static readonly string[] righe = {
            "PESO", "TARA", "PREZZO", "IMPORTO", "Nome Operatore", "Data Confezione", "Data Scadenza",
            "Ingredienti Linea 1", "Ingredienti Linea 2", "Ingredienti Linea 3", "Ingredienti Linea 4",
            "Ingredienti Linea 5", "Ingredienti Linea 6", "Nome Articolo",
            "Tracciabilita 1", "Tracciabilita 2", "Tracciabilita 3", "Tracciabilita 4", "Tracciabilita 5",
            "Tracciabilita 6", "Tracciabilita 7", "Tracciabilita 8", "Tracciabilita 9", "Tracciabilita 10",
            "BarCode", "Lotto", "Data", "Ora", "Intestazione Linea 1", "Intestazione Linea 2",
            "Intestazione Linea 3", "Intestazione Linea 4", "Intestazione Linea 5", "DataStrConfezione",
            "DataStrScadenza", "Ingredienti", null, null, null,
            "Tabella Nutrizionale 1", "Tabella Nutrizionale 2", "Tabella Nutrizionale 3", "Tabella Nutrizionale 4",
            "Tabella Nutrizionale 5", "Tabella Nutrizionale 6", "Tabella Nutrizionale 7", "Tabella Nutrizionale 8",
            "Tabella Nutrizionale 9", "Tabella Nutrizionale 10", "Nome Articolo 2", "Data Lotto", "Cod Articolo" };

        // Per indice di comboBox1 (l'ordine di controllo): scala X e Y ("1x2" = X 1, Y 2), punti
        // dell'Arial e altezza in pixel dai mm della descrizione (1,8 -> 15, 2,2 -> 19, 2,7 -> 25,
        // 3,6 -> 32, 4,4 -> 38, 5,4 -> 50, 8,1 -> 75), le altezze che i Draw dei campi legano ai
        // punti. Dall'indice 9 in poi i font sono BOLD.
        private static readonly int[] scalaX = { 1, 1, 1, 1, 2, 1, 2, 1, 2, 1, 1, 1, 2, 1, 2, 1, 1 };
        private static readonly int[] scalaY = { 1, 1, 1, 2, 2, 2, 2, 2, 2, 1, 1, 2, 2, 2, 2, 1, 2 };
        private static readonly int[] punti = { 12, 16, 20, 12, 12, 16, 16, 20, 20, 12, 16, 12, 12, 16, 16, 20, 20 };
        private static readonly int[] altezze = { 15, 19, 25, 32, 32, 38, 38, 50, 50, 15, 19, 32, 32, 38, 38, 50, 75 };

        /// <summary>
        /// Scrive il codice del font scelto nella riga del campo e ritorna i valori per il suo
        /// costruttore: scala X, scala Y, punti, larghezza, altezza, grassetto (1/0), tipologia
        /// (1 normale, 2 grassetto). Vale la scelta di comboBox1 (selezione); senza scelta (-1) vale
        /// la descrizione font. larg, alt e num completano la riga come in CoordinateTxt.scrivi.
        /// </summary>
        public string[] check(string campo, string font, int selezione, string larg, string alt, string num)
        {
            // Il BarCode non ha un font: controlloFont gli dà sempre "200".
            string codice = controlloFont(font, campo);
            if (selezione >= 0 && !campo.Equals("BarCode"))
                codice = controllo(selezione);

            // Un codice fuori dall'elenco di comboBox1 ha i valori di "001".
            int i = 0;
            for (int n = 0; n < punti.Length; n++)
                if (controllo(n).Equals(codice)) i = n;
            bool grassetto = i >= 9;

            // La larghezza di Coordinate è per l'Arial 12 1x1: cresce con i punti e con la scala X.
            int larghezza = new Coordinate().coordinate(campo)[0] * punti[i] * scalaX[i] / 12;

            // LetturaFontFile legge il codice ai caratteri 10-12 della riga; nella riga del BarCode
            // lì c'è il tipo di codice a barre (checkBarCode), che resta.
            int riga = campo.Equals("Testo") ? 7 : Array.IndexOf(righe, campo);
            if (riga >= 0 && !campo.Equals("BarCode"))
            {
                string[] lines = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                lines[riga] = lines[riga].Substring(0, 10) + codice + larg + alt + num;
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", lines);
            }

            return new string[] { scalaX[i].ToString(), scalaY[i].ToString(), punti[i].ToString(),
                larghezza.ToString(), altezze[i].ToString(), grassetto ? "1" : "0", grassetto ? "2" : "1" };
        }
    }
}
