/*
 * Delegate type for callbacks that receive a single boolean connected flag.
 */
namespace EVNENIX.AppCode
{
    public delegate void NetworkStatusChanged(bool connected);
}
