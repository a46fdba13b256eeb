/*
 * Delegate type for handlers that receive only the sender object and return nothing.
 */
namespace EVNENIX
{
    public delegate void Cleared(object sender);
}
