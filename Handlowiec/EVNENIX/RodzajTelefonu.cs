/*
 * Explicitly numbered 1 to 3, so a default value of 0 matches no member.
 */
namespace EVNENIX
{
    public enum RodzajTelefonu
    {
        SŁUŻBOWY = 1,
        DOMOWY = 2,
        KOMÓRKOWY = 3
    }
}
