/*
 * Holds one custom field's definition and a typed value. Each of the four types has its own slot,
 * and an ustawione flag says whether the slot matching TypInt holds a valid value. Ustaw stores an
 * object only when its runtime type matches the declared type, and ZwrocWartosc returns that slot
 * boxed, or null while the flag is off.
 */
using System;

namespace Obiekty
{
    /// <summary>
    /// Definicja i wartość pola własnego dokumentu.
    /// </summary>
    public class PoleWlasne
    {
        /// <summary>
        /// These codes are stored in TypInt. TypEnum casts without checking, so a TypInt outside 1
        /// to 4 makes ZwrocWartosc return null and Ustaw store nothing.
        /// </summary>
        public enum TypPolaWlasnego
        {
            Data = 1,
            Liczba = 2,
            Teskt = 3,
            Kwota = 4
        }

        /// <summary>
        /// Text starts empty rather than null and the date starts at the day of construction, but
        /// ustawione starts false, so neither counts as set.
        /// </summary>
        string wartoscTekst = String.Empty;
        DateTime wartoscCzas = DateTime.Today;

        private int id;
        private int typInt;
        private string nazwa;
        private bool wymagane;
        private int wartoscLiczba;
        private decimal wartoscKwota;
        private string pole;
        private bool ustawione;

        public int Id { get => id; set => id = value; }
        public bool Ustawione { get => ustawione; set => ustawione = value; }
        public int TypInt { get => typInt; set => typInt = value; }
        public string Nazwa { get => nazwa; set => nazwa = value; }
        public bool Wymagane { get => wymagane; set => wymagane = value; }
        public string WartoscTekst { get => wartoscTekst; set => wartoscTekst = value; }
        public DateTime WartoscCzas { get => wartoscCzas; set => wartoscCzas = value; }
        public int WartoscLiczba { get => wartoscLiczba; set => wartoscLiczba = value; }
        public decimal WartoscKwota { get => wartoscKwota; set => wartoscKwota = value; }
        public string Pole { get => pole; set => pole = value; }

        public TypPolaWlasnego TypEnum()
        {
            return (TypPolaWlasnego)typInt;
        }

        /// <summary>
        /// Zwraca wartość pola pola w formie ogólnej.
        /// Używane na potrzeby zachowania typów.
        /// </summary>
        /// <returns>Wartość pola lub null w przypadku pola nieustawionego</returns>
        public object ZwrocWartosc()
        {
            // Example: a Kwota field set with 12.5m returns that decimal boxed. After a later
            // Ustaw with a mismatched type, it returns null even though wartoscKwota still holds
            // 12.5.
            if (ustawione)
                switch (TypEnum())
                {
                    case TypPolaWlasnego.Data:
                        return WartoscCzas;
                    case TypPolaWlasnego.Kwota:
                        return WartoscKwota;
                    case TypPolaWlasnego.Liczba:
                        return WartoscLiczba;
                    case TypPolaWlasnego.Teskt:
                        return WartoscTekst;
                }
            return null;
        }

        public void Ustaw(object pole)
        {
            // Clearing the flag first means that a wrong-typed or null argument leaves the field
            // unset instead of keeping the earlier value visible. The parameter shadows the pole
            // field, so the Pole property is never touched here.
            ustawione = false;
            switch (TypEnum())
            {
                case TypPolaWlasnego.Data:
                    if (pole is DateTime)
                    {
                        wartoscCzas = (DateTime)pole;
                        ustawione = true;
                    }
                    return;
                case TypPolaWlasnego.Kwota:
                    if (pole is decimal)
                    {
                        wartoscKwota = (decimal)pole;
                        ustawione = true;
                    }
                    return;
                case TypPolaWlasnego.Liczba:
                    // Only a boxed int passes; a long or decimal holding a whole number is
                    // rejected.
                    if (pole is int)
                    {
                        wartoscLiczba = (int)pole;
                        ustawione = true;
                    }
                    return;
                case TypPolaWlasnego.Teskt:
                    if (pole is string)
                    {
                        wartoscTekst = pole.ToString();
                        ustawione = true;
                    }
                    return;
            }
        }
    }
}
