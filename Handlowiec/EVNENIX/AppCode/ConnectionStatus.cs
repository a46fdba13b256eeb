namespace EVNENIX.AppCode
{
    /// <summary>
    /// Connection status reported by the native connection manager (ConnMgrConnectionStatus,
    /// ConnMgrEstablishConnectionSync); the values are the native ones.
    /// </summary>
    public enum ConnectionStatus
    {
        Unknown = 0x00,
        Connected = 0x10
    }
}
