/*
 * Declares the column alignment and print-job status enumerations.
 */
using System.Drawing.Printing;

namespace Wydruki
{
    public enum WyrownanieEnum
    {
        lewo, srodek, prawo
    }

    public enum StatusEnum
    {
        oczekuje, przygotowuje, drukuje, koniecOk, koniecBlad, przerwano, trwaPrzerywanie
    }
}
