using System.Collections;

namespace Obiekty
{
    /// <summary>
    /// Przechowuje listę pozycji dokumentu w postaci paczki.
    /// </summary>
    public class PaczkaPozycji
    {
        /// <summary>
        /// The list starts empty, not null. Its entries are not typed.
        /// </summary>
        private ArrayList pozycje = new ArrayList();

        /// <summary>
        /// Pozycje dokumentu
        /// </summary>
        public ArrayList Pozycje { get => pozycje; set => pozycje = value; }
    }
}
