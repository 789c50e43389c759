using System;
using System.Reflection;

namespace DrawTools
{
    /// <summary>
    /// I campi che derivano da un campo fratello (Tara da Peso, Prezzo da Importo ...) ne ereditano
    /// anche i membri statici (testo, altezza, larghezza, scala, stile), che il fratello divide fra
    /// tutti i suoi oggetti. Perché un campo nuovo non cambi il disegno del fratello, ogni classe
    /// derivata tiene una sua serie di quei valori e la mette al posto di quella del fratello solo
    /// mentre gira il codice ereditato (costruttore, Draw, Move).
    /// </summary>
    class StatoCampo
    {
        private readonly FieldInfo[] campi;
        private readonly object[] propri;
        private readonly object[] fratello;

        public StatoCampo(Type tipoFratello)
        {
            campi = Array.FindAll(tipoFratello.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly),
                                  c => !c.IsLiteral && !c.IsInitOnly);
            propri = new object[campi.Length];
            fratello = new object[campi.Length];
            // La classe derivata parte dai valori che il fratello ha in quel momento.
            for (int i = 0; i < campi.Length; i++)
                propri[i] = campi[i].GetValue(null);
        }

        /// <summary>
        /// Mette da parte i valori del fratello e gli dà quelli della classe derivata. Restituisce
        /// valore, così si può chiamare fra gli argomenti di base(...) prima del costruttore.
        /// </summary>
        public int Entra(int valore)
        {
            for (int i = 0; i < campi.Length; i++)
            {
                fratello[i] = campi[i].GetValue(null);
                campi[i].SetValue(null, propri[i]);
            }
            return valore;
        }

        /// <summary>
        /// Tiene i valori lasciati dal codice ereditato e rende al fratello i suoi.
        /// </summary>
        public void Esci()
        {
            for (int i = 0; i < campi.Length; i++)
            {
                propri[i] = campi[i].GetValue(null);
                campi[i].SetValue(null, fratello[i]);
            }
        }

        /// <summary>
        /// Fa girare il codice ereditato (Draw, Move) con i valori della classe derivata.
        /// </summary>
        public void Esegui(Action azione)
        {
            Entra(0);
            try { azione(); }
            finally { Esci(); }
        }
    }
}
