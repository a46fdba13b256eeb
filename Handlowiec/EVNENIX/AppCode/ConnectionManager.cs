using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace EVNENIX.AppCode
{
    /// <summary>
    /// Provides an interface to the Win CE 
    /// native connection manger.
    /// </summary>
    public class ConnectionManager
    {
       #region DllImports
       //win32 imports

       

       [DllImport("cellcore", SetLastError=true)] 
       static extern int ConnMgrEstablishConnection(
          ref CONNMGR_CONNECTIONINFO pConnInfo, 
          out IntPtr phConnection);

       /// <summary>
       /// Blocks for up to dwTimeout milliseconds and reports the final status through pdwStatus.
       /// </summary>
       [DllImport("cellcore", SetLastError=true)] 
       static extern int ConnMgrEstablishConnectionSync(
          ref CONNMGR_CONNECTIONINFO pConnInfo, 
          out IntPtr phConnection,
          int dwTimeout,
          out ConnectionStatus pdwStatus);

       [DllImport("cellcore", SetLastError=true)] 
       static extern int ConnMgrConnectionStatus(
          IntPtr hConnection, 
          out ConnectionStatus pdwStatus);
       
       [DllImport("cellcore", SetLastError=true)] 
       static extern int ConnMgrReleaseConnection (
          IntPtr hConnection, 
          int lCache);

       /// <summary>
       /// Called repeatedly with the same index; returns nonzero once no further network maps the
       /// URL.
       /// </summary>
       [DllImport("cellcore", SetLastError=true)] 
       static extern int ConnMgrMapURL(
          string pwszURL, 
          out Guid pguid, 
          ref int pdwIndex);

       //end win32 imports

       #endregion //DllImport
       #region Structs and enums

       /// <summary>
       /// Flags for configuring the connection
       /// </summary>
       [Flags]
       internal enum CONNMGR_FLAG
       {
          PROXY_HTTP = 0x00000001,
          PROXY_WAP = 0x00000002,
          PROXY_SOCKS4 = 0x00000004,
          PROXY_SOCKS5 = 0x00000008,
          SUSPEND_AWARE = 0x00000010,
          REGISTERED_HOME = 0x00000020,
          NO_ERROR_MSGS = 0x00000040
       }

       /// <summary>
       /// Enumeration to state what parameters are 
       /// valid in the CONNMGR_CONNECTIONINFO
       /// </summary>
       [Flags]
       internal enum CONNMGR_PARAM
       {
          GUIDDESTNET = 0x00000001,
          MAXCOST = 0x00000002,
          MINRCVBW = 0x00000004,
          MAXCONNLATENCY = 0x00000008
       }
       
       /// <summary>
       /// CONNMGR_CONNECTIONINFO contains attributes of a connection.
       /// </summary>
       [StructLayout(LayoutKind.Sequential)]
       internal struct CONNMGR_CONNECTIONINFO
       {
          /// <summary>
          /// Must hold the marshalled size of this struct, which the constructor sets.
          /// </summary>
          public int      cbSize;                 // size of this structure
          /// <summary>
          /// Only the fields named here are read by the native side; the constructor sets
          /// GUIDDESTNET, so guidDestNet is the only optional field in use.
          /// </summary>
          public CONNMGR_PARAM dwParams;          // which parameters to examine from this struct
          public CONNMGR_FLAG dwFlags;            // connection flags
          public ConnectionPriority dwPriority;   // connection priority
          public int      bExclusive;             // FALSE to share connection
          public int      bDisabled;              // TRUE to disable this connection
          public Guid     guidDestNet;            // network to bind to
          public IntPtr   hWnd;                   // window to receive messages
          public uint     uMsg;                   // message to receive on connection change
          public uint     lParam;                 // user data
          public uint     ulMaxCost;              // maximum cost (see defines above)
          public uint     ulMinRcvBw;             // minimum kbits/sec (0 implies any speed)
          public uint     ulMaxConnLatency;       //  maximum milliseconds until callback
       }

       #endregion //Struct and Enum

       #region Methods

       //fields
       private IntPtr handle;
       /// <summary>
       /// Reused on every connect; only guidDestNet changes between calls.
       /// </summary>
       private CONNMGR_CONNECTIONINFO connectionInfo;

       //ctor
       /// <summary>
       /// Creates a new instance of ConnectionManager
       /// </summary>
       public ConnectionManager()
       {
           // The flags suppress system error dialogs, and the priority is high-priority
           // background.
           connectionInfo = new CONNMGR_CONNECTIONINFO();
           connectionInfo.cbSize = Marshal.SizeOf(connectionInfo);
           connectionInfo.dwFlags = CONNMGR_FLAG.NO_ERROR_MSGS;
           connectionInfo.dwParams = CONNMGR_PARAM.GUIDDESTNET;
           connectionInfo.dwPriority = ConnectionPriority.HighPriorityBackground;
       }

       //methods
       /// <summary>
       /// Establishes a network connection
       /// </summary>
       /// <param name="destination"></param>
       public void EstablishConnection(Guid destination)
       {
           // Releases any handle held so far, so one instance never holds two connections at once.
           ReleaseConnection();
           connectionInfo.guidDestNet = destination;
           // Asynchronous call with its return code ignored; the status can only be checked later
           // through ConnectionStatus.
           ConnMgrEstablishConnection(ref connectionInfo, out handle);
       }
 
       /// <summary>
       /// Establishes a network connection
       /// </summary>
       /// <param name="destination"></param>
       /// <param name="timeout"></param>
       /// <returns>Connection status</returns>
       public ConnectionStatus EstablishConnectionSync(Guid destination, TimeSpan timeout)
       {
          ReleaseConnection();
          connectionInfo.guidDestNet = destination;
          ConnectionStatus status = new ConnectionStatus();
          // The timeout is converted to whole milliseconds; a span longer than about 24.8 days
          // overflows Convert.ToInt32.
          ConnMgrEstablishConnectionSync(ref connectionInfo, out handle, Convert.ToInt32(timeout.TotalMilliseconds), out status);
          return status;
       }

       /// <summary>
       /// Gets the current connection status
       /// </summary>
       public ConnectionStatus ConnectionStatus
       {
          get
          {
             // Reports Unknown while no handle is held, without calling native code.
             ConnectionStatus status = ConnectionStatus.Unknown;
             if (!IntPtr.Zero.Equals(handle))
             {
                ConnMgrConnectionStatus(handle, out status);
             }
             return status;
          }
       }

       /// <summary>
       /// Releases the current connection
       /// </summary>
       public void ReleaseConnection()
       {
          // The handle is cleared after release, so a second call does nothing.
          if (!IntPtr.Zero.Equals(handle)) 
          {   
             ConnMgrReleaseConnection(handle, 0);
             handle = IntPtr.Zero;
          }
       }

       /// <summary>
       /// Maps a URL to its corresponding network ID
       /// </summary>
       /// <param name="url"></param>
       /// <returns>
       /// An array of network IDs of all networks which use specific URLs
       /// </returns>
       public static Guid[] MapUrl(Uri url)
       {
          // Collects the GUIDs returned for indexes 0, 1, 2, ... until the native call fails;
          // gives an empty array if the first call fails.
          ArrayList list = new ArrayList();

          Guid guid;
          int idx = 0;
          int hr = 0;
          while (hr == 0)
          {
             hr = ConnMgrMapURL(url.ToString(), out guid, ref idx);
             if (hr == 0)
             {
                list.Add(guid);
             }
          }

          return (Guid[])list.ToArray(typeof(Guid));
       }
       #endregion //methods

    }
}
