/*
 * Five-member enum numbered from 0; brak is 0, so default instances take that value.
 */
namespace SubiektGTMobile.AppCode
{
    public enum TypZmianyEnum
    {
        brak,
        nowy,
        zmienionyNaKliencie,
        zmienionyNaSerwerze,
        usuniety
    }
}
