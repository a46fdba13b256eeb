using System.Collections;

namespace Common
{
    /// <summary>
    /// Teksty błędów serwera według Error.ErrorId; brak wpisu daje null.
    /// </summary>
    public static class Errors
    {
        public static readonly Hashtable ErrorList = new Hashtable
        {
            { 1, "Nieprawidłowe hasło." }
        };
    }
}
