/*
 * Looks up the font code saved in WriteLines.txt for one label field and makes Form1's comboBox1
 * show the matching entry. leggi reads the whole file and picks the line tied to the field name.
 * Those are the same 0-based line indexes that ControlloFont.check writes and that PuliziaFile
 * resets as 1-based numbers. It takes the three characters at positions 10-12 and hands them, with
 * the field name, to ControlloFont.controlloFont1, whose string becomes comboBox1's SelectedItem.
 * The branches are independent if tests, not else if, so Testo matches two of them. Names with no
 * branch leave comboBox1 unchanged.
 */
using System;
using System.IO;

namespace DrawTools
{
    /// <summary>
    /// Keeps no state of its own, so each leggi call sees whatever ControlloFont.check or
    /// PuliziaFile last wrote to the file.
    /// </summary>
    class LetturaFontFile
	{
		/// <summary>
		/// componente is compared with case-sensitive Equals against each name in turn; a null
		/// componente throws NullReferenceException at the first test.
		/// </summary>
		public void leggi(String componente)
        {
			// The same fixed path that ControlloFont.check and PuliziaFile rewrite.
			String nomeFile = "C:\\WaageEtichetta - Dati\\WriteLines.txt";
			// The file is read in full on every call. A missing file throws here, and a file with
			// fewer lines than a branch needs throws IndexOutOfRangeException in that branch.
			String[] lines = File.ReadAllLines(nomeFile);
			// Used only for the controlloFont1 lookups that turn a saved code into a comboBox1
			// entry.
			ControlloFont a = new ControlloFont();

			// Each matching branch replaces this text before it is assigned to comboBox1.
			String de = "ARIAL 12       1x1   1,8 mm.";



			if (componente.Equals("Nome Articolo 2"))
            {
				// A line shorter than 13 characters makes Substring throw
				// ArgumentOutOfRangeException.
				String uno = lines[49].Substring(10, 3);
				// Text that is not an integer makes Convert.ToInt32 throw FormatException, so
				// controlloFont1 is never reached; "001" converts to 1.
				int due = Convert.ToInt32(uno);
				// controlloFont1 gets the raw three-character text with its leading zeros, not the
				// parsed number.
				de = a.controlloFont1(uno, "Nome Articolo 2");
				// comboBox1 is reached statically through Form1, so the form's selection changes
				// without a form reference being passed in.
				Form1.comboBox1.SelectedItem = de;
			}


			if (componente.Equals("Cod Articolo"))
			{
				String uno = lines[51].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Cod Articolo");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Lotto"))
            {
				String uno = lines[25].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Lotto");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Data Lotto"))
			{
				String uno = lines[50].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Data Lotto");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Testo"))
			{
				String uno = lines[7].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Testo");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Tabella Nutrizionale 1"))
			{
				String uno = lines[39].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 1");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Tabella Nutrizionale 2"))
			{
				String uno = lines[40].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 2");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Tabella Nutrizionale 3"))
			{
				String uno = lines[41].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 3");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Tabella Nutrizionale 4"))
			{
				String uno = lines[42].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 4");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Tabella Nutrizionale 5"))
			{
				String uno = lines[43].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 5");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Tabella Nutrizionale 6"))
			{
				String uno = lines[44].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 6");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tabella Nutrizionale 7"))
			{
				String uno = lines[45].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 7");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tabella Nutrizionale 8"))
			{
				String uno = lines[46].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 8");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tabella Nutrizionale 9"))
			{
				String uno = lines[47].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 9");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tabella Nutrizionale 10"))
			{
				String uno = lines[48].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tabella Nutrizionale 10");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("PESO"))
            {
				String uno = lines[0].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "PESO");
				Form1.comboBox1.SelectedItem = de;
			}

			if(componente.Equals("TARA"))
            {
				String uno = lines[1].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "TARA");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("PREZZO"))
            {
				String uno = lines[2].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "PREZZO");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("IMPORTO"))
            {
				String uno = lines[3].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "IMPORTO");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Nome Operatore"))
            {
				String uno = lines[4].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Nome Operatore");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Data Confezione"))
            {
				String uno = lines[5].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Data Confezione");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Data Scadenza"))
            {
				String uno = lines[6].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Datat  Scadenza");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Testo"))
			{
				String uno = lines[7].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Testo");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Ingredienti Linea 2"))
            {
				String uno = lines[8].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Ingredienti Linea 2");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Ingredienti Linea 3"))
			{
				String uno = lines[9].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Ingredienti Linea 3");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Ingredienti Linea 4"))
			{
				String uno = lines[10].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Ingredienti Linea 4");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Ingredienti Linea 5"))
			{
				String uno = lines[11].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Ingredienti Linea 5");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Ingredienti Linea 6"))
			{
				String uno = lines[12].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Ingredienti Linea 6");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Nome Articolo"))
			{
				String uno = lines[13].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Nome Articolo");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Tracciabilita 1"))
			{
				String uno = lines[14].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 1");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tracciabilita 2"))
			{
				String uno = lines[15].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 2");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tracciabilita 3"))
			{
				String uno = lines[16].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 3");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tracciabilita 4"))
			{
				String uno = lines[17].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 4");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tracciabilita 5"))
			{
				String uno = lines[18].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 5");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tracciabilita 6"))
			{
				String uno = lines[19].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 6");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tracciabilita 7"))
			{
				String uno = lines[20].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 7");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tracciabilita 8"))
			{
				String uno = lines[21].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 8");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Tracciabilita 9"))
			{
				String uno = lines[22].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 9");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Tracciabilita 10"))
			{
				String uno = lines[23].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Tracciabilita 10");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Data"))
			{
				String uno = lines[26].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Data");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("Ora"))
			{
				String uno = lines[27].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Ora");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Intestazione Linea 1"))
			{
				String uno = lines[28].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Intestazione Linea 1");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Intestazione Linea 2"))
			{
				String uno = lines[29].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Intestazione Linea 2");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Intestazione Linea 3"))
			{
				String uno = lines[30].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Intestazione Linea 3");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Intestazione Linea 4"))
			{
				String uno = lines[31].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Intestazione Linea 4");
				Form1.comboBox1.SelectedItem = de;
			}

			if (componente.Equals("Intestazione Linea 5"))
			{
				String uno = lines[32].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "Intestazione Linea 5");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("DataStrConfezione"))
			{
				String uno = lines[33].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "DataStrConfezione");
				Form1.comboBox1.SelectedItem = de;
			}
			if (componente.Equals("DataStrScadenza"))
			{
				String uno = lines[34].Substring(10, 3);
				int due = Convert.ToInt32(uno);
				de = a.controlloFont1(uno, "DataStrScadenza");
				Form1.comboBox1.SelectedItem = de;
			}
		}
    }
}
