/*
 * Two-member enum, NOWY = 0 and EDYCJA = 1, so NOWY is the default value.
 */
namespace EVNENIX
{
    public enum EditebleFormMode
    {
        NOWY
        ,EDYCJA
    }
}
