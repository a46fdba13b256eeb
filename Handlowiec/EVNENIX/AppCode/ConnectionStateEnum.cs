/*
 * Lists the connection states passed to ConnectivityChanged handlers, numbered from 0 in declared
 * order.
 */
namespace EVNENIX.AppCode
{
    public enum ConnectionStateEnum
    {
        CONNECTED
        , CONNECTING
        , DISCONNECTED
        , BAD_PASSWORD
        , BAD_VERSION
        , BAD_PODMIOT
        , USER_INACTIVE
        , OFFLINE
        , SYNCHRONIZACJA
    }
}
