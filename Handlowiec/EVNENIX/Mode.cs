namespace EVNENIX
{
    /// <summary>Tryb pracy operatora</summary>
    public enum Mode
    {
        /// <summary>
        /// Implicit values start at zero, so Szukanie is the default value.
        /// </summary>
        Szukanie,
        Moi,
        Historia
    }
}
