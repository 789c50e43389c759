namespace DrawTools
{
    /// <summary>
    /// Settings for TabellaNutrizionale8 fields. The field has no slot in DrawArea's tools, so only the static
    /// settings that AggiungiElemento, CancellaCampiClick and ImpostaBlocco set are kept here.
    /// </summary>
    public class ToolTabellaNutrizionale8
    {
        public static int altez = 0;
        public static int larg = 0;
        public static string blocco = "NO";

        public static void SetBlocco(string id)
        {
            blocco = id;
        }

        public static void SetAltez(int id)
        {
            altez = id;
        }

        public static void SetLarg(int id)
        {
            larg = id;
        }
    }
}
