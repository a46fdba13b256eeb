/*
 * Enum of eleven grid kinds; Common is 0, so an unset GridType equals Common.
 */
namespace EVNENIX
{
    public enum GridType
    {
        Common
        , TowarMain
        , Skladniki
        , Podglad
        , KontrahenciMain
        , DokumentyList
        , Naleznosci
        , Telefony
        , BuforKP
        , Wydruki
        , Flagi
    }
}
