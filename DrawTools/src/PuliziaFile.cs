/*
 * Resets one field's line in WriteLines.txt to a fixed default. pulisci maps the field name to a
 * 1-based line number, in the same order that ControlloFont.check and LetturaFontFile use 0-based.
 * It rewrites that line as the two-digit number plus a constant tail and then saves the whole
 * file. Unknown names leave the file untouched.
 */
using System;
using System.IO;

namespace DrawTools
{
    class PuliziaFile
    {
		/// <summary>
		/// s is matched exactly against the case labels; a null or unknown name falls to default
		/// and sets riga to -1.
		/// </summary>
		public void pulisci(String s)
		{
			String nomeFile = "C:\\WaageEtichetta - Dati\\WriteLines.txt";
			int riga = 0;

			// s does not change inside the loop, so every one of the 52 passes picks the same riga
			// and writes the same text; the file ends up as it would after one pass.
			for (int giro = 1; giro <= 52; giro++)
			{
				switch (s)
				{
					case "PESO": riga = 1; break;
					case "TARA": riga = 2; break;
					case "PREZZO": riga = 3; break;
					case "IMPORTO": riga = 4; break;
					case "Nome Operatore": riga = 5; break;
					case "Data Confezione": riga = 6; break;
					case "Data Scadenza": riga = 7; break;
					case "Ingredienti Linea 1": riga = 8; break;
					case "Ingredienti Linea 2": riga = 9; break;
					case "Ingredienti Linea 3": riga = 10; break;
					case "Ingredienti Linea 4": riga = 11; break;
					case "Ingredienti Linea 5": riga = 12; break;
					case "Ingredienti Linea 6": riga = 13; break;
					case "Nome Articolo": riga = 14; break;
					case "Tracciabilita 1": riga = 15; break;
					case "Tracciabilita 2": riga = 16; break;
					case "Tracciabilita 3": riga = 17; break;
					case "Tracciabilita 4": riga = 18; break;
					case "Tracciabilita 5": riga = 19; break;
					case "Tracciabilita 6": riga = 20; break;
					case "Tracciabilita 7": riga = 21; break;
					case "Tracciabilita 8": riga = 22; break;
					case "Tracciabilita 9": riga = 23; break;
					case "Tracciabilita 10": riga = 24; break;
					case "BarCode": riga = 25; break;
					case "Lotto": riga = 26; break;
					case "Data": riga = 27; break;
					case "Ora": riga = 28; break;
					case "Intestazione Linea 1": riga = 29; break;
					case "Intestazione Linea 2": riga = 30; break;
					case "Intestazione Linea 3": riga = 31; break;
					case "Intestazione Linea 4": riga = 32; break;
					case "Intestazione Linea 5": riga = 33; break;
					case "DataStrConfezione": riga = 34; break;
					case "DataStrScadenza": riga = 35; break;
					case "Ingredienti": riga = 36; break;
					case "Tabella Nutrizionale 1": riga = 40; break;
					case "Tabella Nutrizionale 2": riga = 41; break;
					case "Tabella Nutrizionale 3": riga = 42; break;
					case "Tabella Nutrizionale 4": riga = 43; break;
					case "Tabella Nutrizionale 5": riga = 44; break;
					case "Tabella Nutrizionale 6": riga = 45; break;
					case "Tabella Nutrizionale 7": riga = 46; break;
					case "Tabella Nutrizionale 8": riga = 47; break;
					case "Tabella Nutrizionale 9": riga = 48; break;
					case "Tabella Nutrizionale 10": riga = 49; break;
					case "Nome Articolo 2": riga = 50; break;
					case "Data Lotto": riga = 51; break;
					case "Cod Articolo": riga = 52; break;
					default: riga = -1; break;
				}

				if (riga >= 0)
				{
					String[] lines = File.ReadAllLines(nomeFile);
					// For example, "PESO" gives riga 1, so lines[0] becomes "01" plus the
					// 23-character tail, and its characters 10-12 read "001", the code
					// ControlloFont.check falls back to. A riga larger than the file's line count
					// throws IndexOutOfRangeException.
					lines[riga - 1] = string.Format("{0:00}", riga) + "00000000001000000000000";
					if (riga == 25)
					{
						// The BarCode line gets "116" at characters 10-12, the place where that
						// line keeps its bar code type.
						lines[riga - 1] = "2500000000116000000000000";
					}
					File.WriteAllLines(nomeFile, lines);
				}
			}
		}
    }
}
