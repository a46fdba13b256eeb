/*
 * Delegate type for callbacks that receive a ConnectionStateEnum value plus a message string.
 */
using EVNENIX.AppCode;

namespace EVNENIX.AppCode
{
    public delegate void ConnectivityChanged(ConnectionStateEnum state, string message);
}
