/*
 * Four-member enum numbered from 0; NIE_ZAMKNIĘTY is 0 and so is the default.
 */
namespace SubiektGTMobile.localDB
{
    public enum StatusDokumentuOffline
    {
        NIE_ZAMKNIĘTY
        ,WYSŁANY
        ,POTWIERDZONY
        ,NAGŁÓWEK
    }
}
