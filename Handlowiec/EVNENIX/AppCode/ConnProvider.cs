/*
 * Keeps the link to the sales server in step with the device radio and the online or offline
 * choice, and reports every change through the static connectivityChanged event. A SystemState
 * watcher on the radio feeds ZmianaStatusu. On a pool thread, ZmianaStatusu records whether a
 * network is present and, while working online, starts or stops the login loop in
 * ConnectingThread. That loop connects, checks the server version, logs in and syncs, and ends on
 * CONNECTED or an error state. A background Ping thread checks a live session and either
 * reconnects or drops it. Polacz and Rozlacz switch modes and block until the state settles.
 */
using System;
using System.Threading;
using Microsoft.WindowsMobile.Status;
using Obiekty;
using serwer.test;
using System.Data.SqlServerCe;
using Common;

namespace EVNENIX.AppCode
{
    public class ConnProvider
    {
        private bool stopConnecting;
        private bool hasInternetConnection;
        /// <summary>
        /// The event is static, so a subscriber hears every instance; SetConnState is the only
        /// place that raises it.
        /// </summary>
        public static event ConnectivityChanged connectivityChanged;

        private SystemState systemState;

        private SubiektGTConnection sgtConn;

        private bool workOnLine = true;

        private ConnectionStateEnum connectionState = ConnectionStateEnum.DISCONNECTED;
        
        public ConnectionStateEnum ConnectionState
        {
            get
            {
                return this.connectionState;
            }
        }

        public bool WorkOnLine
        {
            get
            {
                return this.workOnLine;
            }
            set
            {
                // Only a real change acts, so setting the same value twice neither restarts nor
                // drops the connection.
                if (value != this.workOnLine)
                {
                    this.workOnLine = value;
                    if (value)
                    {
                        // Going online starts from DISCONNECTED with no known network. The current
                        // radio value is then replayed so that ZmianaStatusu can start the login
                        // loop on its pool thread.
                        SetConnState(ConnectionStateEnum.DISCONNECTED, null);
                        hasInternetConnection = false;

                        if (systemState.CurrentValue != null)
                            ZmianaStatusu(Convert.ToInt32(systemState.CurrentValue) > 0);

                        if (cm.ConnectionStatus != ConnectionStatus.Connected)
                        {
                            cm.EstablishConnection(Destination.Internet);
                        }
                    }
                    else
                    {
                        // Disconnect reports DISCONNECTED, which OFFLINE then replaces, so
                        // listeners see both states in that order.
                        this.Disconnect();
                        SetConnState(ConnectionStateEnum.OFFLINE, null);
                    }
                }
            }
        }

        #region Metody

        private readonly object zmianaStanuLock = new object();
        public ConnProvider(SubiektGTConnection sGTConn)
        {
            cm = new ConnectionManager();

            this.sgtConn = sGTConn;
            this.workOnLine = Settings.Online_PoWlaczeniu;

            // Retries until the radio status watcher is created; Thread.Sleep(0) only yields
            // between tries.
            while (this.systemState == null)
            {
                this.systemState = new SystemState(SystemProperty.ComStateRadio);
                Thread.Sleep(0);
            }

            // Applies the radio state present at start, since Changed fires only on later changes.
            if (systemState.CurrentValue != null)
                ZmianaStatusu(Convert.ToInt32(systemState.CurrentValue) > 0);

            this.systemState.Changed += delegate(object sender, ChangeEventArgs args)
            {
                if (args.NewValue != null)
                    ZmianaStatusu(Convert.ToInt32(args.NewValue) > 0);
            };
            if (this.workOnLine)
            {
                SetConnState(ConnectionStateEnum.DISCONNECTED, null);
                if (cm.ConnectionStatus != ConnectionStatus.Connected)
                {
                    cm.EstablishConnection(Destination.Internet);
                }
            }
            else
            {
                SetConnState(ConnectionStateEnum.OFFLINE, null);
            }

            new Thread(Ping) { IsBackground = true }.Start();
        }

        

        private void systemState_Changed(object sender, ChangeEventArgs args)
        {
            if (args.NewValue != null)
                ZmianaStatusu(Convert.ToInt32(args.NewValue) > 0);
        }

        /// <summary>
        /// Runs on a thread pool thread so the radio notification returns at once. The lock applies
        /// consecutive changes one at a time, so a connect and a disconnect never overlap.
        /// </summary>
        private void ZmianaStatusu(bool nowyStatus)
        {
            ThreadPool.QueueUserWorkItem(delegate(object a)
            {
                lock (this.zmianaStanuLock)
                {
                    // Set first: the login thread started below reads it.
                    hasInternetConnection = nowyStatus;
                    if (workOnLine)
                    {// jeśli offline, to połączenie zostało celowo zerwane.

                        if (nowyStatus) // jest połączenie
                        {
                            this.TryConnect();
                        }
                        else // utrata połączenia
                        {
                            this.Disconnect();
                        }
                    }
                }
            });
        }

        public void SetConnState(ConnectionStateEnum state, string message)
        {
            this.connectionState = state;
            if (connectivityChanged != null)
                connectivityChanged(state, message);
        }

        /// <summary>
        /// Set by TryConnect and cleared only by Disconnect. After the loop ends on its own,
        /// TryConnect starts nothing until Disconnect has run.
        /// </summary>
        Thread connectingThread;

        /// <summary>
        /// Login loop run on connectingThread. Each pass reports CONNECTING and connects sgtConn to
        /// UserInfo.IP and Port. Once connected, the pass ends with one final state and returns. A
        /// failed connect, an unexpected error or a ServerException other than Loguj retries every
        /// 100 ms until the user data is gone, the account is blocked or stopConnecting is set.
        /// </summary>
        public void ConnectingThread()
        {
            if (hasInternetConnection)
            {
                if (TempData.Blocked)
                {
                    SetConnState(ConnectionStateEnum.BAD_PASSWORD, null);
                }

                while (UserInfo.HasData() && !TempData.Blocked)
                {
                    SetConnState(ConnectionStateEnum.CONNECTING, null);
                    bool con = sgtConn.Connect(UserInfo.IP, UserInfo.Port);
                    if (con)
                    {
                        try
                        {
                            APPVersion appv = sgtConn.WersjaSerwera();

                            // The server must allow connections, accept this client's version and
                            // run a compatible sales system; any failure ends the loop without a
                            // retry.
                            if (!appv.ServerAllowConnection || !Globals.AllowConnection(appv.ProductVersion) || !appv.SystemHandlowyZgodny)
                            {
                                SetConnState(ConnectionStateEnum.BAD_VERSION, null);
                                return;
                            }

                            if (!TempData.CanLogIn)
                            {
                                SetConnState(ConnectionStateEnum.CONNECTED, null);
                                return;
                            }

                            string guid = sgtConn.Loguj(TempData.Password);

                            if (Rola.IsProperRole(guid))
                            {
                                
                                // A stored database id that differs from the server's reports
                                // BAD_PODMIOT without syncing; an empty stored id accepts any
                                // database.
                                if (UserInfo.DataBaseGUID.Length > 0 
                                    && !UserInfo.DataBaseGUID.Equals(sgtConn.dataBaseGUID))
                                {
                                    SetConnState(ConnectionStateEnum.BAD_PODMIOT, null);
                                }
                                else
                                {
                                    DataProvider.SyncAPI.SendAllChangesToServerAndUpdateSlowniki();
                                    SetConnState(ConnectionStateEnum.CONNECTED, null);
                                }
                            }
                            else
                            {
                                TempData.Blocked = true;
                                sgtConn.closeConnection();
                                SetConnState(ConnectionStateEnum.BAD_PASSWORD, "Niepoprawne hasło logowania. Proszę wprowadzić nowe hasło (w Konfiguracji)");
                            }

                            DataProvider.ZapiszDane(TempData.Password, guid);
                            return;
                        }
                        catch (ServerException exc)
                        {
                            // Only a ServerException whose message is Loguj ends the loop; any
                            // other ServerException falls through to the retry below.
                            if (exc.Message.Equals("Loguj"))
                            {
                                TempData.Blocked = true;
                                sgtConn.closeConnection();
                                string msg = null;
                                // Uses the server's own text when present, else looks up the error
                                // id in Errors.ErrorList; any exception from that lookup falls
                                // back to a generic login error text.
                                if (string.IsNullOrEmpty(exc.SerwerError.Msg))
                                {
                                    try
                                    {
                                        msg = (string)Common.Errors.ErrorList[exc.SerwerError.ErrorId];
                                    }
                                    catch
                                    {
                                        msg = "Błąd logowania";
                                    }
                                }
                                else
                                {
                                    msg = exc.SerwerError.Msg;
                                }

                                SetConnState(ConnectionStateEnum.BAD_PASSWORD, msg);
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            sgtConn.closeConnection();
                        }
                    }

                    // Checked only after a failed attempt, so the Join in Disconnect waits for the
                    // current connect to finish.
                    if (stopConnecting)
                    {
                        return;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        public void TryConnect()
        {
            if (UserInfo.HasData())
            {
                if (connectingThread == null)
                {
                    connectingThread = new Thread(this.ConnectingThread);
                    connectingThread.IsBackground = true;
                    connectingThread.Start();
                }
            }
        }

        /// <summary>
        /// Blocks the caller until the login loop stops. The flag makes ConnectingThread return
        /// after its current attempt, Join waits for it, and the flag is reset so the next loop can
        /// run. The server link is then closed and DISCONNECTED reported, even when no loop was
        /// running.
        /// </summary>
        public void Disconnect()
        {
            stopConnecting = true;
            if (connectingThread != null)
            {
                try
                {
                    connectingThread.Join();
                    connectingThread = null;
                }
                catch { }
            }
            stopConnecting = false;
            sgtConn.closeConnection();
            SetConnState(ConnectionStateEnum.DISCONNECTED, null);
        }

        /*
         *        jeśli ustawiono tryb offline => return false
         *        jeśli nie, to 30 sekund próbuj się łączyć
         *        po przekroczeniu limitu czasowego, return bool
         */
        public bool Polacz()
        {
            // Only OFFLINE triggers going online; any other state returns true at once, even
            // DISCONNECTED or an error state. The state is polled every 100 ms for up to 30
            // seconds, and the wait ends on any state other than DISCONNECTED, OFFLINE or
            // CONNECTING. So a BAD_VERSION after two seconds ends it early and returns false, and
            // a login still CONNECTING at 30 seconds also returns false.
            if (this.connectionState == ConnectionStateEnum.OFFLINE)
            {
                this.WorkOnLine = true;

                bool connected = false;
                DateTime czasStartu = DateTime.Now;

                do
                {
                    ConnectionStateEnum staryStan = this.ConnectionState;
                    Thread.Sleep(100);

                    switch (staryStan)
                    {
                        case ConnectionStateEnum.DISCONNECTED:
                        case ConnectionStateEnum.OFFLINE:
                            connected = false;
                            break;

                        default:
                            connected = (staryStan != ConnectionStateEnum.CONNECTING);
                            break;
                    }
                }
                while (!connected && czasStartu.AddSeconds(30) > DateTime.Now);

                return this.connectionState == ConnectionStateEnum.CONNECTED;
            }
            else
                return true;
        }

        /// <summary>
        /// Does nothing when the app goes online at start or is already offline. Otherwise it
        /// switches to offline and polls every 100 ms until OFFLINE is reported.
        /// </summary>
        public void Rozlacz()
        {
            if (Settings.Online_PoWlaczeniu)
                return;
            if (this.connectionState == ConnectionStateEnum.OFFLINE)
                return;

            this.WorkOnLine = false;
            while (this.connectionState != ConnectionStateEnum.OFFLINE)
            {
                Thread.Sleep(100);
            }
        }

        #endregion

        #region Struktury dodatkowe /////////////////////////////////////////
        /// <summary>
        /// Checks a live session every Globals.deltaPing seconds; for example, 30 gives a 30000 ms
        /// sleep. A reply of 1 drops the link, reports USER_INACTIVE after DISCONNECTED and ends
        /// this thread for good. An exception drops the link and starts a new login loop.
        /// </summary>
        private void Ping()
        {
            while (true)
            {
                if (hasInternetConnection && this.ConnectionState == ConnectionStateEnum.CONNECTED)
                {
                    try
                    {
                        if (sgtConn.Ping(String.Empty) == 1)
                        {
                            Disconnect();
                            SetConnState(ConnectionStateEnum.USER_INACTIVE, null);
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        Disconnect();
                        TryConnect();
                    }
                }
                Thread.Sleep(Globals.deltaPing * 1000);
            }
        }

        private ConnectionManager cm;

        #endregion


    }
}
