/*
 * Rewrites one line of a text file at a fixed path, chosen by a field label, so that the line
 * carries new position and size values. scrivi compares its label argument with a set of fixed
 * strings. The matching branch reads the whole file, takes that slot's old line, drops its first
 * 10 characters, and puts a two-digit slot code and the contents of both StringBuilders in front
 * of them. It then appends larg; when the result is longer than 13 characters, it cuts it to 13
 * and appends larg, alt and num. The file is written back as the 53 lines at indices 0 to 52, with
 * that one slot replaced. The altezza field is read only in the BarCode branch, where a
 * 3-character value takes the place of the old line's tail.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace DrawTools
{
    /// <summary>
    /// Keeps no file handle or cached content between calls. Each matching call of scrivi reads the
    /// file from disk and writes it back, so successive calls, or calls on two instances, see each
    /// other's changes only through the file itself.
    /// </summary>
    class CoordinateTxt
    {
        /// <summary>
        /// Read only by the BarCode branch of scrivi. When it holds exactly 3 characters, they
        /// replace the tail of the old index-24 line. Any other length, including this initial
        /// empty string, keeps that tail. A null value would throw there, because its Length is
        /// read without a check.
        /// </summary>
        public string altezza = "";

        /// <summary>
        /// Sets nothing, so altezza keeps its empty-string initializer until a caller assigns it.
        /// Until then, BarCode writes keep the old tail of their line.
        /// </summary>
        public CoordinateTxt()
        { 
        
        }

        /// <summary>
        /// Rewrites at most one slot of the data file per call and returns nothing. appoggioX and
        /// appoggioY are only read through ToString and are never modified. larg, alt and num are
        /// appended exactly as given, with no padding or length check, so the caller decides their
        /// widths. The only length rule enforced here is the 13-character cut. A testo with
        /// different case or spacing from the labels below writes nothing.
        /// </summary>
        public void scrivi(string testo, StringBuilder appoggioX, StringBuilder appoggioY, string larg, string alt, string num)
        {

            // The label checks are separate if statements rather than an else-if chain, but every
            // label is a distinct string and Equals compares whole strings ordinally, so at most
            // one branch runs. A testo that matches no label leaves the file untouched. A null
            // testo throws NullReferenceException at this first Equals call.
            if (testo.Equals("PESO"))
            {


                // Reads the entire file again on every call. A missing file or folder surfaces as
                // FileNotFoundException or DirectoryNotFoundException, since nothing here catches
                // it. The write is the last step of each branch, so any exception thrown before it
                // leaves the file exactly as it was.
                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
               // Index 0 holds the old PESO line. Whatever follows its first 10 characters is kept
               // as the tail of the new line, unless the cut below removes it.
               string linea01 = lines[0];
                StringBuilder str = new StringBuilder(linea01);
                str.Remove(0, 10);
              

                // Slot code 01 is this slot's index 0 plus one, and every branch follows that
                // code-equals-index-plus-one rule. With appoggioX 0120 and appoggioY 0045, the
                // prefix is 0101200045. That is exactly 10 characters, the same count removed
                // above, so the old tail keeps its position; prefixes of other widths move it.
                StringBuilder str2 = new StringBuilder("01"+appoggioX.ToString()+appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                // app keeps the assembled text, so clearing str2 and appending app plus larg
                // leaves str2 as prefix, tail and larg in that order. Continuing the example,
                // 0101200045PQRSTU with larg 030 becomes 0101200045PQRSTU030, which is 19
                // characters.
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                // The test is strictly greater than 13. Text of exactly 13 characters or fewer is
                // written unchanged, and in that case alt and num never reach the file at all.
                if (str2.Length > 13)
                {
                    // Keeps the first 13 characters: 0101200045PQRSTU030 becomes 0101200045PQR.
                    // Then larg 030, alt 020 and num 1 make 0101200045PQR0300201, which is 20
                    // characters. With a 10-character prefix, only the first 3 characters of the
                    // old tail survive, and the larg appended earlier is removed again.
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Copies indices 0 to 52 with index 0 replaced, 53 entries in all. A file with
                // fewer than 53 lines makes this throw IndexOutOfRangeException before anything is
                // written. Any line after index 52 is not written back.
                String[] writeLines = { str2.ToString(), lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                // Overwrites the whole file with the 53 rebuilt lines. The next call reads this
                // result, so changes made for different labels build up in the file one call at a
                // time.
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }

            

            // Index 1, code 02. Apart from those two values, it runs the same sequence as the PESO
            // branch.
            if (testo.Equals("TARA"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                // Short-line case: if this old line is exactly 10 characters long, Remove(0, 10)
                // below still succeeds and leaves an empty tail.
                string linea02 = lines[1];
                StringBuilder str = new StringBuilder(linea02);
                str.Remove(0, 10);

                // With appoggioX 01 and appoggioY 02, the prefix is 020102, only 6 characters
                // long. The old tail then starts at position 6 of the new line instead of position
                // 10.
                StringBuilder str2 = new StringBuilder("02" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                // Continuing the short case: 020102 plus an empty tail plus larg 005 gives
                // 020102005, which is 9 characters. That is not above 13, so the line is written
                // as it stands, without alt or num.
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Only index 1 is replaced. lines[0] comes from this call's fresh read, so a PESO
                // line written by an earlier call is carried over unchanged.
                String[] writeLines = { lines[0], str2.ToString(), lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 2, code 03.
            if (testo.Equals("PREZZO"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea03 = lines[2];
                StringBuilder str = new StringBuilder(linea03);
                str.Remove(0, 10);

                // Long-prefix case: appoggioX 012345 and appoggioY 067890 give 03012345067890,
                // which is 14 characters and already past the 13-character limit before the tail
                // or larg is added.
                StringBuilder str2 = new StringBuilder("03" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    // Continuing: the cut keeps 0301234506789. This drops the last character of
                    // appoggioY and the whole old tail, and then larg, alt and num are appended
                    // after it.
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 2 is replaced. The other 52 entries are copied from the read at the start
                // of this branch.
                String[] writeLines = { lines[0], lines[1], str2.ToString(), lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 3, code 04.
            if (testo.Equals("IMPORTO"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea04 = lines[3];
                StringBuilder str = new StringBuilder(linea04);
                str.Remove(0, 10);

                // Boundary case: appoggioX 1234 and appoggioY 0056 give the prefix 0412340056, and
                // an old line of exactly 10 characters adds no tail.
                StringBuilder str2 = new StringBuilder("04" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                // Continuing: larg 123 gives 0412340056123, exactly 13 characters, so there is no
                // cut and no alt or num. Larg 1234 would instead give 14 characters and go into
                // the block below.
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    // Continuing with larg 1234: the cut keeps 0412340056123, then 1234, alt and
                    // num follow. The first three characters of larg therefore appear twice in the
                    // written line.
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 3 is the only entry built from str2.
                String[] writeLines = { lines[0], lines[1], lines[2], str2.ToString(), lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 4, code 05. The label contains a space, and only the exact string with that
            // space selects this branch.
            if (testo.Equals("Nome Operatore"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea05 = lines[4];
                StringBuilder str = new StringBuilder(linea05);
                // As in every branch, the old line at index 4 must be at least 10 characters long,
                // or this Remove throws before the file is touched.
                str.Remove(0, 10);

                // With appoggioX 0250 and appoggioY 0100, the prefix is 0502500100, which lines up
                // with the 10 characters just removed.
                StringBuilder str2 = new StringBuilder("05" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 4 is replaced, and indices 0 to 3 and 5 to 52 are copied.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], str2.ToString(), lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 5, code 06.
            if (testo.Equals("Data Confezione"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea06 = lines[5];
                StringBuilder str = new StringBuilder(linea06);
                str.Remove(0, 10);

                // Empty appoggioX and appoggioY give the bare prefix 06, so the old tail starts at
                // position 2 of the new line.
                StringBuilder str2 = new StringBuilder("06" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                // Continuing with both builders empty: 06 plus an 8-character tail plus larg 030
                // is 13 characters and stays uncut. A 9-character tail gives 14 characters and is
                // cut back to the first 13.
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }


                // Index 5 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], str2.ToString(), lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 6, code 07.
            if (testo.Equals("Data Scadenza"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea07 = lines[6];
                StringBuilder str = new StringBuilder(linea07);
                str.Remove(0, 10);

                // With appoggioX 0040 and appoggioY 0300, the prefix is 0700400300.
                StringBuilder str2 = new StringBuilder("07" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 6 is replaced. Indices 0 to 5 keep whatever earlier calls wrote there.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], str2.ToString(), lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // This and the next five branches cover indices 7 to 12 with codes 08 to 13:
            // Ingredienti Linea n uses index 6 plus n.
            if (testo.Equals("Ingredienti Linea 1"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea08 = lines[7];
                StringBuilder str = new StringBuilder(linea08);
                str.Remove(0, 10);

                // Code 08 at index 7 is also produced by the Testo branch, so both labels write
                // this same line.
                StringBuilder str2 = new StringBuilder("08" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 7 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], str2.ToString(), lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 8, code 09.
            if (testo.Equals("Ingredienti Linea 2"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea09 = lines[8];
                StringBuilder str = new StringBuilder(linea09);
                str.Remove(0, 10);

                // With appoggioX 0010 and appoggioY 0520, the prefix is 0900100520.
                StringBuilder str2 = new StringBuilder("09" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 8 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], str2.ToString(), lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 9, code 10. Codes here are always two characters wide, from 01 up to 52, so
            // the prefix length depends only on appoggioX and appoggioY.
            if (testo.Equals("Ingredienti Linea 3"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea10 = lines[9];
                StringBuilder str = new StringBuilder(linea10);
                str.Remove(0, 10);

                // With appoggioX 0010 and appoggioY 0560, the prefix is 1000100560.
                StringBuilder str2 = new StringBuilder("10" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 9 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], str2.ToString(), lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 10, code 11.
            if (testo.Equals("Ingredienti Linea 4"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea11 = lines[10];
                StringBuilder str = new StringBuilder(linea11);
                str.Remove(0, 10);

                // With 4-character appoggioX and appoggioY, the prefix is 10 characters, and after
                // the cut 3 characters of the old tail remain.
                StringBuilder str2 = new StringBuilder("11" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 10 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], str2.ToString(), lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 11, code 12.
            if (testo.Equals("Ingredienti Linea 5"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea12 = lines[11];
                StringBuilder str = new StringBuilder(linea12);
                str.Remove(0, 10);

                // The code comes first, so the written line always starts with 12 for this slot,
                // whatever appoggioX holds.
                StringBuilder str2 = new StringBuilder("12" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 11 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], str2.ToString(), lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 12, code 13, the last of the six ingredient lines.
            if (testo.Equals("Ingredienti Linea 6"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea13 = lines[12];
                StringBuilder str = new StringBuilder(linea13);
                str.Remove(0, 10);

                // A prefix that is 13 characters or longer, such as code 13 plus 6-character
                // appoggioX and appoggioY, leaves no room for the old tail after the cut.
                StringBuilder str2 = new StringBuilder("13" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 12 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], str2.ToString(), lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 13, code 14. This label is separate from Nome Articolo 2, which writes index
            // 49, because Equals compares the whole string.
            if (testo.Equals("Nome Articolo"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea14 = lines[13];
                StringBuilder str = new StringBuilder(linea14);
                str.Remove(0, 10);

                // With appoggioX 0005 and appoggioY 0005, the prefix is 1400050005.
                StringBuilder str2 = new StringBuilder("14" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 13 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], str2.ToString(), lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            if (testo.Equals("Testo"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea08 = lines[7];
                StringBuilder str = new StringBuilder(linea08);
                str.Remove(0, 10);

                // The tail used here is whatever index 7 currently holds, including a line last
                // written through the Ingredienti Linea 1 label.
                StringBuilder str2 = new StringBuilder("08" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 7 is replaced, the same entry that the Ingredienti Linea 1 branch
                // replaces.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], str2.ToString(), lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // This and the next nine branches cover indices 14 to 23 with codes 15 to 24:
            // Tracciabilita n uses index 13 plus n and code 14 plus n.
            if (testo.Equals("Tracciabilita 1"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea15 = lines[14];
                StringBuilder str = new StringBuilder(linea15);
                str.Remove(0, 10);

                // With appoggioX 0300 and appoggioY 0410, the prefix is 1503000410.
                StringBuilder str2 = new StringBuilder("15" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 14 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], str2.ToString(), lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 15, code 16.
            if (testo.Equals("Tracciabilita 2"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea16 = lines[15];
                StringBuilder str = new StringBuilder(linea16);
                str.Remove(0, 10);

                // A 10-character prefix plus larg of 3 characters makes the line longer than 13 as
                // soon as the old tail is non-empty.
                StringBuilder str2 = new StringBuilder("16" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 15 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], str2.ToString(), lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 16, code 17.
            if (testo.Equals("Tracciabilita 3"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea17 = lines[16];
                StringBuilder str = new StringBuilder(linea17);
                str.Remove(0, 10);

                // With appoggioX 0300 and appoggioY 0460, the prefix is 1703000460.
                StringBuilder str2 = new StringBuilder("17" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 16 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], str2.ToString(), lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 17, code 18.
            if (testo.Equals("Tracciabilita 4"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea18 = lines[17];
                StringBuilder str = new StringBuilder(linea18);
                str.Remove(0, 10);

                // Same steps as the other traceability slots; only the code 18 and index 17
                // differ.
                StringBuilder str2 = new StringBuilder("18" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 17 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], str2.ToString(), lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 18, code 19.
            if (testo.Equals("Tracciabilita 5"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea19 = lines[18];
                StringBuilder str = new StringBuilder(linea19);
                str.Remove(0, 10);

                // With appoggioX 0300 and appoggioY 0510, the prefix is 1903000510.
                StringBuilder str2 = new StringBuilder("19" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 18 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], str2.ToString(), lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 19, code 20.
            if (testo.Equals("Tracciabilita 6"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea20 = lines[19];
                StringBuilder str = new StringBuilder(linea20);
                str.Remove(0, 10);

                // Same steps, with code 20 for index 19.
                StringBuilder str2 = new StringBuilder("20" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 19 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], str2.ToString(), lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 20, code 21.
            if (testo.Equals("Tracciabilita 7"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea21 = lines[20];
                StringBuilder str = new StringBuilder(linea21);
                str.Remove(0, 10);

                // With appoggioX 0300 and appoggioY 0560, the prefix is 2103000560.
                StringBuilder str2 = new StringBuilder("21" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 20 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], str2.ToString(), lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 21, code 22.
            if (testo.Equals("Tracciabilita 8"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea22 = lines[21];
                StringBuilder str = new StringBuilder(linea22);
                str.Remove(0, 10);

                // Same steps, with code 22 for index 21.
                StringBuilder str2 = new StringBuilder("22" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 21 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], str2.ToString(), lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 22, code 23.
            if (testo.Equals("Tracciabilita 9"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea23 = lines[22];
                StringBuilder str = new StringBuilder(linea23);
                str.Remove(0, 10);

                // With appoggioX 0300 and appoggioY 0610, the prefix is 2303000610.
                StringBuilder str2 = new StringBuilder("23" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 22 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], str2.ToString(), lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 23, code 24, the last traceability slot. Because the match is exact equality,
            // the label Tracciabilita 1 never selects this branch even though it is a prefix of
            // this one.
            if (testo.Equals("Tracciabilita 10"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea24 = lines[23];
                StringBuilder str = new StringBuilder(linea24);
                str.Remove(0, 10);

                // Same steps, with code 24 for index 23.
                StringBuilder str2 = new StringBuilder("24" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 23 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], str2.ToString(), lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }





            // Index 24, code 25. This is the only branch that reads the altezza field.
            if (testo.Equals("BarCode"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea25 = lines[24];
                StringBuilder str = new StringBuilder(linea25);
                // The old tail is computed even when altezza replaces it below; in that case it is
                // simply not used.
                str.Remove(0, 10);


                StringBuilder str2 = new StringBuilder("25" + appoggioX.ToString() + appoggioY.ToString());
                // Only an altezza of exactly 3 characters is used. After a 10-character prefix, it
                // fills characters 11 to 13, which are the last ones the cut below keeps.
                if (this.altezza.Length == 3)
                {
                    // In this case the old line's content after its first 10 characters is dropped
                    // completely.
                    str2.Append(altezza);
                }
                else
                { 
                   //larghezza originale
                    str2.Append(str);
                
                }
                               
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                // Example: prefix 2501200045 plus altezza 080 is 13 characters. Any non-empty larg
                // pushes it past 13, so the cut restores 2501200045080, and then larg, alt and num
                // follow.
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 24 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], str2.ToString(), lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }






            // Reads and writes index 26 with code 27. Index 25 belongs to the Lotto branch further
            // down, since the branches do not appear in file order.
            if (testo.Equals("Data"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                // Printed before lines[26] is read, so the line count still reaches the console
                // when the file is too short and the next statement throws.
                System.Console.WriteLine("Numero di leinee nel txt: " + lines.Length);
                string linea26 = lines[26];
                StringBuilder str = new StringBuilder(linea26);
                str.Remove(0, 10);

                // With appoggioX 0020 and appoggioY 0700, the prefix is 2700200700.
                StringBuilder str2 = new StringBuilder("27" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 26 is replaced. Index 25, written by Lotto, is copied through unchanged.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], str2.ToString(), lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }






            // Index 27, code 28.
            if (testo.Equals("Ora"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea27 = lines[27];
                StringBuilder str = new StringBuilder(linea27);
                str.Remove(0, 10);

                // Same steps, with code 28 for index 27.
                StringBuilder str2 = new StringBuilder("28" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 27 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], str2.ToString(), lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // This and the next four branches cover indices 28 to 32 with codes 29 to 33:
            // Intestazione Linea n uses index 27 plus n.
            if (testo.Equals("Intestazione Linea 1"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea28 = lines[28];
                // Console output of the old line before its first 10 characters are removed. It
                // has no effect on what is written.
                System.Console.WriteLine("Linea n 28: "+linea28);
                StringBuilder str = new StringBuilder(linea28);
                str.Remove(0, 10);

                // With appoggioX 0100 and appoggioY 0010, the prefix is 2901000010.
                StringBuilder str2 = new StringBuilder("29" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }
                // Shows the finished line exactly as it goes into index 28.
                System.Console.WriteLine("Linea finale: "+ str2.ToString());
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], str2.ToString(), lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 29, code 30.
            if (testo.Equals("Intestazione Linea 2"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea29 = lines[29];
                StringBuilder str = new StringBuilder(linea29);
                str.Remove(0, 10);

                // Same steps, with code 30 for index 29.
                StringBuilder str2 = new StringBuilder("30" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 29 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], str2.ToString(), lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 30, code 31.
            if (testo.Equals("Intestazione Linea 3"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea30 = lines[30];
                StringBuilder str = new StringBuilder(linea30);
                str.Remove(0, 10);

                // With appoggioX 0100 and appoggioY 0090, the prefix is 3101000090.
                StringBuilder str2 = new StringBuilder("31" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 30 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], str2.ToString(), lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 31, code 32.
            if (testo.Equals("Intestazione Linea 4"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea31 = lines[31];
                StringBuilder str = new StringBuilder(linea31);
                str.Remove(0, 10);

                // Same steps, with code 32 for index 31.
                StringBuilder str2 = new StringBuilder("32" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 31 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], str2.ToString(), lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }





            // Index 32, code 33, the last header slot.
            if (testo.Equals("Intestazione Linea 5"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                // As in the Data branch, the count is printed before lines[32] is indexed, so it
                // shows even if that access throws.
                System.Console.WriteLine("*-*-*-*-*-*-*-*-*-*-*-*Numero di linee presenti nel file: " + lines.Length);
                string linea32 = lines[32];
                StringBuilder str = new StringBuilder(linea32);
                str.Remove(0, 10);

                // With appoggioX 0100 and appoggioY 0170, the prefix is 3301000170.
                StringBuilder str2 = new StringBuilder("33" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 32 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], str2.ToString(), lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }





            // Index 33, code 34. The label is a single word with no spaces.
            if (testo.Equals("DataStrConfezione"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea33 = lines[33];
                StringBuilder str = new StringBuilder(linea33);
                str.Remove(0, 10);

                // Same steps, with code 34 for index 33.
                StringBuilder str2 = new StringBuilder("34" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 33 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], str2.ToString(), lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 34, code 35.
            if (testo.Equals("DataStrScadenza"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea34 = lines[34];
                StringBuilder str = new StringBuilder(linea34);
                str.Remove(0, 10);

                // With appoggioX 0400 and appoggioY 0020, the prefix is 3504000020.
                StringBuilder str2 = new StringBuilder("35" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 34 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], str2.ToString(), lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 35, code 36. No branch writes indices 36 to 38 or 52; those lines are only
            // copied through on every write.
            if (testo.Equals("Ingredienti"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea35 = lines[35];
                StringBuilder str = new StringBuilder(linea35);
                str.Remove(0, 10);

                // Same steps, with code 36 for index 35.
                StringBuilder str2 = new StringBuilder("36" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 35 is replaced, and the unwritten indices 36 to 38 pass through as read.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], str2.ToString(), lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }


            // Index 49, code 50. This slot is separate from Nome Articolo at index 13.
            if (testo.Equals("Nome Articolo 2"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea49 = lines[49];
                StringBuilder str = new StringBuilder(linea49);
                str.Remove(0, 10);

                // With appoggioX 0005 and appoggioY 0040, the prefix is 5000050040.
                StringBuilder str2 = new StringBuilder("50" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 49 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], str2.ToString(), lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 51, code 52, the highest index any branch writes. Index 52, the last line
            // kept, is never rebuilt here.
            if (testo.Equals("Cod Articolo"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea51 = lines[51];
                StringBuilder str = new StringBuilder(linea51);
                str.Remove(0, 10);

                // Same steps, with code 52 for index 51.
                StringBuilder str2 = new StringBuilder("52" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 51 is replaced, and index 52 is copied as read.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], str2.ToString(), lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }


            // Index 25, code 26. It fills the slot between BarCode at 24 and Data at 26.
            if (testo.Equals("Lotto"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea25 = lines[25];
                StringBuilder str = new StringBuilder(linea25);
                str.Remove(0, 10);

                // With appoggioX 0200 and appoggioY 0700, the prefix is 2602000700.
                StringBuilder str2 = new StringBuilder("26" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 25 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], str2.ToString(), lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 50, code 51.
            if (testo.Equals("Data Lotto"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea50 = lines[50];
                StringBuilder str = new StringBuilder(linea50);
                str.Remove(0, 10);

                // Same steps, with code 51 for index 50.
                StringBuilder str2 = new StringBuilder("51" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 50 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], str2.ToString(), lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // This and the next nine branches cover indices 39 to 48 with codes 40 to 49: Tabella
            // Nutrizionale n uses index 38 plus n.
            if (testo.Equals("Tabella Nutrizionale 1"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea39 = lines[39];
                StringBuilder str = new StringBuilder(linea39);
                str.Remove(0, 10);

                // With appoggioX 0010 and appoggioY 0800, the prefix is 4000100800.
                StringBuilder str2 = new StringBuilder("40" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 39 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], str2.ToString(), lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 40, code 41.
            if (testo.Equals("Tabella Nutrizionale 2"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea40 = lines[40];
                StringBuilder str = new StringBuilder(linea40);
                str.Remove(0, 10);

                // Same steps, with code 41 for index 40.
                StringBuilder str2 = new StringBuilder("41" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 40 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], str2.ToString(), lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 41, code 42.
            if (testo.Equals("Tabella Nutrizionale 3"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea41 = lines[41];
                StringBuilder str = new StringBuilder(linea41);
                str.Remove(0, 10);

                // With appoggioX 0010 and appoggioY 0840, the prefix is 4200100840.
                StringBuilder str2 = new StringBuilder("42" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 41 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], str2.ToString(), lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 42, code 43.
            if (testo.Equals("Tabella Nutrizionale 4"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea42 = lines[42];
                StringBuilder str = new StringBuilder(linea42);
                str.Remove(0, 10);

                // Same steps, with code 43 for index 42.
                StringBuilder str2 = new StringBuilder("43" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 42 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], str2.ToString(), lines[43], lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 43, code 44.
            if (testo.Equals("Tabella Nutrizionale 5"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea43 = lines[43];
                StringBuilder str = new StringBuilder(linea43);
                str.Remove(0, 10);

                // With appoggioX 0010 and appoggioY 0880, the prefix is 4400100880.
                StringBuilder str2 = new StringBuilder("44" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 43 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], str2.ToString(), lines[44], lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }



            // Index 44, code 45.
            if (testo.Equals("Tabella Nutrizionale 6"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea44 = lines[44];
                StringBuilder str = new StringBuilder(linea44);
                str.Remove(0, 10);

                // Same steps, with code 45 for index 44.
                StringBuilder str2 = new StringBuilder("45" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 44 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], str2.ToString(), lines[45], lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 45, code 46.
            if (testo.Equals("Tabella Nutrizionale 7"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea45 = lines[45];
                StringBuilder str = new StringBuilder(linea45);
                str.Remove(0, 10);

                // With appoggioX 0010 and appoggioY 0920, the prefix is 4600100920.
                StringBuilder str2 = new StringBuilder("46" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 45 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], str2.ToString(), lines[46], lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 46, code 47.
            if (testo.Equals("Tabella Nutrizionale 8"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea46 = lines[46];
                StringBuilder str = new StringBuilder(linea46);
                str.Remove(0, 10);

                // Same steps, with code 47 for index 46.
                StringBuilder str2 = new StringBuilder("47" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 46 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], str2.ToString(), lines[47], lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 47, code 48.
            if (testo.Equals("Tabella Nutrizionale 9"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea47 = lines[47];
                StringBuilder str = new StringBuilder(linea47);
                str.Remove(0, 10);

                // With appoggioX 0010 and appoggioY 0960, the prefix is 4800100960.
                StringBuilder str2 = new StringBuilder("48" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 47 is replaced.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], str2.ToString(), lines[48], lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }




            // Index 48, code 49, the last nutrition slot. Exact equality keeps the label Tabella
            // Nutrizionale 1 from selecting this branch.
            if (testo.Equals("Tabella Nutrizionale 10"))
            {

                string[] lines = System.IO.File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string linea48 = lines[48];
                StringBuilder str = new StringBuilder(linea48);
                str.Remove(0, 10);

                // Same steps, with code 49 for index 48.
                StringBuilder str2 = new StringBuilder("49" + appoggioX.ToString() + appoggioY.ToString());
                str2.Append(str);
                string app = str2.ToString();
                str2.Remove(0, str2.Length);
                str2.Append(app + larg);
                if (str2.Length > 13)
                {
                    str2.Remove(13, str2.Length - 13);
                    str2.Append(larg);
                    str2.Append(alt);
                    str2.Append(num);
                }

                // Index 48 is replaced. Indices 49 to 52 come from this call's read.
                String[] writeLines = { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7], lines[8], lines[9], lines[10], lines[11], lines[12], lines[13], lines[14], lines[15], lines[16], lines[17], lines[18], lines[19], lines[20], lines[21], lines[22], lines[23], lines[24], lines[25], lines[26], lines[27], lines[28], lines[29], lines[30], lines[31], lines[32], lines[33], lines[34], lines[35], lines[36], lines[37], lines[38], lines[39], lines[40], lines[41], lines[42], lines[43], lines[44], lines[45], lines[46], lines[47], str2.ToString(), lines[49], lines[50], lines[51], lines[52] };
                System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", writeLines);
            }


        }


    }
}
