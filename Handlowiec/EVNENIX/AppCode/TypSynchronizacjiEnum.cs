/*
 * Declares two plain enums, TypSynchronizacjiEnum and KierunekSynchronizacji, each numbered from 0
 * in declaration order.
 */
namespace EVNENIX.AppCode
{
    public enum TypSynchronizacjiEnum
    {
        kontrahenci,
        towary,
        dokumenty,
        wszystko
    }

    public enum KierunekSynchronizacji
    {
        import,
        eksport,
        importEksport
    }
}
