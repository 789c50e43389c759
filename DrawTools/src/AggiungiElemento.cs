/*
 * Turns a label string into a new element on the shared drawing area. The string is matched
 * against a fixed set of literals, and the matching DrawObject subclass is built. For the matched
 * string, sizes from Coordinate go into a static tool class and DrawObject.lastTesto1 is set.
 * ControlloFont then turns the string and the combo box selection into a string array, whose
 * entries become the constructor's numeric arguments. AddNewObject puts the object into the area's
 * graphics list as the only selected item and repaints. The drawing area and combo box are reached
 * through Form1.drawArea and Form1.comboBox1, so both must exist before aggiungi is called.
 */
using System;

namespace DrawTools
{
    /// <summary>
    /// Holds no fields. Each call builds its own Coordinate and ControlloFont, so the only things
    /// that carry over between calls are the static values each branch writes:
    /// DrawObject.lastTesto1 and the tool classes' SetAltez/SetLarg values.
    /// </summary>
    class AggiungiElemento
    {
        /// <summary>
        /// The if blocks are independent rather than chained with else, but their literals all
        /// differ, so at most one runs per call. String.Equals is ordinal and case-sensitive:
        /// "PESO" matches while "peso" matches nothing. A string that matches no literal still runs
        /// coordinate, then returns without adding anything.
        /// </summary>
        public void aggiungi(String testo) {

            // coordinate runs for every input before any branch is chosen, so its work, and any
            // exception it throws, happens even for a string that matches no branch.
            Coordinate c=new Coordinate();
            // Each branch reads a[0] and a[1], so the array must hold at least two entries
            // whenever the string matches. A shorter array throws IndexOutOfRangeException inside
            // the branch, before anything is added.
            int[] a = c.coordinate(testo);
         // Every new element gets corners (1, 1) and (leftPos + 1, topPos + 1) = (2, 2).
         // Consecutive additions therefore land on the same spot, each starting one unit wide and
         // one unit high.
         Int32 leftPos = 1;
         Int32 topPos = 1;

            // Each branch runs the same steps in this order: pass a[0] to SetAltez and a[1] to
            // SetLarg of a static tool class, store the string in DrawObject.lastTesto1, compute
            // the font values, then construct and add the object. Because the static values are
            // written first, any code that reads them while the object is built sees this call's
            // values. A null testo throws NullReferenceException at this first Equals, provided
            // coordinate returned normally.
            if (testo.Equals("Cod Articolo"))
            {
                // a[0] goes to SetAltez and a[1] to SetLarg; swapping the indices would swap the
                // two values this tool keeps.
                ToolCodArticolo.SetAltez(a[0]);
                ToolCodArticolo.SetLarg(a[1]);
                // Static, so it holds the label of the most recent addition across all calls.
                // Every branch overwrites it with its own matched literal.
                DrawObject.lastTesto1 = testo;
                
                
                // A new ControlloFont per branch. Since at most one branch runs, a call creates at
                // most one, and no font state is kept in this class between calls.
                ControlloFont cf = new ControlloFont();
                // The fixed code "001" and the label go in, and the returned string is handed to
                // check as its font argument.
                String font=cf.controlloFont1("001",testo);
                // check receives the label, that font string, the combo box's SelectedIndex and
                // three fixed "0000" strings. SelectedIndex is -1 when no item is selected. The
                // returned array must have at least seven entries, because indices 0 to 6 are read
                // below.
                String[] risultati = cf.check(testo, font,Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new CodArticolo(leftPos, topPos,
                                            leftPos + 1, topPos + 1,testo,Convert.ToInt32(risultati[3]),Convert.ToInt32(risultati[4]),(float)Convert.ToDouble(risultati[0]),
                                            (float)Convert.ToDouble(risultati[1]),Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Needs the full "Nome Articolo 2"; a plain "Nome Articolo" fails this exact
            // comparison and is handled by its own branch further down. Sizes go to
            // ToolNomeArticolo2.
            if (testo.Equals("Nome Articolo 2"))
            {
                ToolNomeArticolo2.SetAltez(a[0]);
                ToolNomeArticolo2.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new NomeArticolo2(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Matches only the exact word "Testo"; the sizes go to ToolTesto, and a Testo object
            // is built with the same array mapping as the first branch.
            if (testo.Equals("Testo"))
            {
                ToolTesto.SetAltez(a[0]);
                ToolTesto.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Testo(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // "Lotto" is compared whole, so "Data Lotto" never reaches this block; sizes go to
            // ToolLotto.
            if (testo.Equals("Lotto"))
            {
                ToolLotto.SetAltez(a[0]);
                ToolLotto.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Lotto(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Exact "Data Lotto" only; ToolDataLotto receives a[0] and a[1] before the DataLotto
            // object is built.
            if (testo.Equals("Data Lotto"))
            {
                ToolDataLotto.SetAltez(a[0]);
                ToolDataLotto.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new DataLotto(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // The ten "Tabella Nutrizionale N" branches differ only in the number, the tool class
            // that receives the sizes and the type built. Because matching is exact, "Tabella
            // Nutrizionale 1" does not match "Tabella Nutrizionale 10".
            if (testo.Equals("Tabella Nutrizionale 1"))
            {
                ToolTabellaNutrizionale1.SetAltez(a[0]);
                ToolTabellaNutrizionale1.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new TabellaNutrizionale1(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Second table entry: sizes go to ToolTabellaNutrizionale2; the array is read with the
            // same index order as the other branches.
            if (testo.Equals("Tabella Nutrizionale 2"))
            {
                ToolTabellaNutrizionale2.SetAltez(a[0]);
                ToolTabellaNutrizionale2.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale2(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Third table entry, written to ToolTabellaNutrizionale3. A trailing space in the
            // input would make the exact comparison fail.
            if (testo.Equals("Tabella Nutrizionale 3"))
            {
                 
                ToolTabellaNutrizionale3.SetAltez(a[0]);
                ToolTabellaNutrizionale3.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale3(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Fourth table entry, sized through ToolTabellaNutrizionale4.
            if (testo.Equals("Tabella Nutrizionale 4"))
            {
                ToolTabellaNutrizionale4.SetAltez(a[0]);
                ToolTabellaNutrizionale4.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale4(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Fifth table entry, sized through ToolTabellaNutrizionale5.
            if (testo.Equals("Tabella Nutrizionale 5"))
            {
                ToolTabellaNutrizionale5.SetAltez(a[0]);
                ToolTabellaNutrizionale5.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale5(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Sixth table entry, sized through ToolTabellaNutrizionale6.
            if (testo.Equals("Tabella Nutrizionale 6"))
            {
                ToolTabellaNutrizionale6.SetAltez(a[0]);
                ToolTabellaNutrizionale6.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale6(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Seventh table entry, sized through ToolTabellaNutrizionale7.
            if (testo.Equals("Tabella Nutrizionale 7"))
            {
                ToolTabellaNutrizionale7.SetAltez(a[0]);
                ToolTabellaNutrizionale7.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale7(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Eighth table entry, sized through ToolTabellaNutrizionale8.
            if (testo.Equals("Tabella Nutrizionale 8"))
            {
                ToolTabellaNutrizionale8.SetAltez(a[0]);
                ToolTabellaNutrizionale8.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale8(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Ninth table entry, sized through ToolTabellaNutrizionale9.
            if (testo.Equals("Tabella Nutrizionale 9"))
            {
                ToolTabellaNutrizionale9.SetAltez(a[0]);
                ToolTabellaNutrizionale9.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale9(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Needs the two-digit suffix exactly; sizes go to ToolTabellaNutrizionale10.
            if (testo.Equals("Tabella Nutrizionale 10"))
            {
                ToolTabellaNutrizionale10.SetAltez(a[0]);
                ToolTabellaNutrizionale10.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new TabellaNutrizionale10(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }

            // Uppercase literal: only "PESO" in capitals matches. Sizes go to ToolPeso.
            if (testo.Equals("PESO"))
            {
                ToolPeso.SetAltez(a[0]);
                ToolPeso.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Peso(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Uppercase "TARA". ToolTara receives the sizes here.
            if (testo.Equals("TARA"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Tara(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // From this branch to the end, every branch writes its sizes into ToolTara. ToolTara
            // therefore holds the values of whichever of these elements was added last. Uppercase
            // "PREZZO" is required.
            if (testo.Equals("PREZZO"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Prezzo(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Uppercase "IMPORTO"; sizes go to ToolTara and an Importo object is built.
            if (testo.Equals("IMPORTO"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Importo(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Two words with one space between them, compared exactly; sizes go to ToolTara.
            if (testo.Equals("Nome Operatore"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new NomeOperatore(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // "Data Confezione" must match whole, so "Data" alone is handled separately below;
            // sizes go to ToolTara.
            if (testo.Equals("Data Confezione"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new DataConfezione(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Exact "Data Scadenza"; sizes go to ToolTara before the DataScadenza object is built.
            if (testo.Equals("Data Scadenza"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new DataScadenza(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Matches only the bare "Nome Articolo"; the version ending in " 2" is caught earlier
            // by its own branch.
            if (testo.Equals("Nome Articolo"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new NomeArticolo(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // The ten "Tracciabilita N" branches all write to ToolTara and differ only in the type
            // built. Exact matching keeps "Tracciabilita 1" apart from "Tracciabilita 10".
            if (testo.Equals("Tracciabilita 1"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Tracciabilita1(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Second trace entry; the same seven-entry array mapping applies.
            if (testo.Equals("Tracciabilita 2"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Tracciabilita2(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Third trace entry, built as Tracciabilita3.
            if (testo.Equals("Tracciabilita 3"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Tracciabilita3(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Fourth trace entry, built as Tracciabilita4.
            if (testo.Equals("Tracciabilita 4"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Tracciabilita4(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Fifth trace entry, built as Tracciabilita5.
            if (testo.Equals("Tracciabilita 5"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Tracciabilita5(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Sixth trace entry, built as Tracciabilita6.
            if (testo.Equals("Tracciabilita 6"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Tracciabilita6(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Seventh trace entry, built as Tracciabilita7.
            if (testo.Equals("Tracciabilita 7"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Tracciabilita7(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Eighth trace entry, built as Tracciabilita8.
            if (testo.Equals("Tracciabilita 8"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new Tracciabilita8(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Ninth trace entry, built as Tracciabilita9.
            if (testo.Equals("Tracciabilita 9"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new Tracciabilita9(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Two-digit suffix matched exactly; built as Tracciabilita10.
            if (testo.Equals("Tracciabilita 10"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                AddNewObject(Form1.drawArea, new Tracciabilita10(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Mixed case "BarCode" is required. Sizes, lastTesto1 and the font call run as in the
            // other branches.
            if (testo.Equals("BarCode"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;

                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");


                String codice = "test";
                // This constructor takes only the corners, a string and two ints, read from
                // risultati[3] and [4]. A five-entry array is therefore enough for the conversions
                // made here.
                AddNewObject(Form1.drawArea, new BarCode(leftPos, topPos,
                                            leftPos + 1, topPos + 1, codice, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4])));
            }
            // Matches only the single word "Data". Longer labels that start with "Data" fail this
            // exact comparison and are handled by their own branches.
            if (testo.Equals("Data"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Data(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Exact "Ora"; sizes go to ToolTara and an Ora object is built with the usual mapping.
            if (testo.Equals("Ora"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Ora(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // The five "Intestazione Linea N" branches map to Intestazione1 to Intestazione5. The
            // word "Linea" appears in the literal but not in the type name, so the input must
            // include it.
            if (testo.Equals("Intestazione Linea 1")) 
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Intestazione1(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Second header line, built as Intestazione2.
            if (testo.Equals("Intestazione Linea 2"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Intestazione2(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Third header line, built as Intestazione3.
            if (testo.Equals("Intestazione Linea 3"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Intestazione3(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Fourth header line, built as Intestazione4.
            if (testo.Equals("Intestazione Linea 4"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Intestazione4(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Fifth header line, built as Intestazione5.
            if (testo.Equals("Intestazione Linea 5"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Intestazione5(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Written without spaces, unlike "Data Confezione" above; the two labels go to
            // different branches and build different types.
            if (testo.Equals("DataStrConfezione"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new DataStrConfezione(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // No-space form, distinct from "Data Scadenza"; builds DataStrScadenza.
            if (testo.Equals("DataStrScadenza"))
            {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new DataStrScadenza(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
            }
            // Last literal checked. A string that got this far without matching leaves the drawing
            // area unchanged.
            if (testo.Equals("Ingredienti")) {
                ToolTara.SetAltez(a[0]);
                ToolTara.SetLarg(a[1]);
                DrawObject.lastTesto1 = testo;


                ControlloFont cf = new ControlloFont();
                String font = cf.controlloFont1("001", testo);
                String[] risultati = cf.check(testo, font, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");
                AddNewObject(Form1.drawArea, new Ingredienti(leftPos, topPos,
                                            leftPos + 1, topPos + 1, testo, Convert.ToInt32(risultati[3]), Convert.ToInt32(risultati[4]), (float)Convert.ToDouble(risultati[0]), (float)Convert.ToDouble(risultati[1]), Convert.ToInt32(risultati[2]), Convert.ToInt32(risultati[5]), Convert.ToInt32(risultati[6])));
         }
        }

        /// <summary>
        /// Adds an already built object to the area and leaves it as the only selected item. The
        /// steps run in a fixed order: clear the selection, add, set Capture, call SetDirty,
        /// select, repaint.
        /// </summary>
        protected void AddNewObject(DrawArea drawArea, DrawObject o)
        {
             // Runs before o joins the list, so it cannot clear o's selection. After the later
             // assignment, o is the only selected object.
             drawArea.GraphicsList.UnselectAll();
             // After this, o is in the area's GraphicsList, which is the list that UnselectAll
             // just cleared.
             drawArea.GraphicsList.Add(o);
             // Capture is set on the drawing area right after the object is added and before the
             // repaint.
             drawArea.Capture = true;
             // SetDirty is called for every addition, before the repaint.
             drawArea.SetDirty();
             // Set after UnselectAll, which ran before o was in the list, so this selection stays
             // in place.
             o.Selected = true;
             // Last step, so the repaint shows the new object with its selection already set.
             drawArea.Refresh();
        }
    }


}
