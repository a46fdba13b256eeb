/*
 * Holds the shared server connection, the local database and the API objects built on them, and
 * runs start-up, login and shutdown for the whole application. Start must run first: it loads
 * settings and user info and creates the connection and ConnProvider. Loguj then logs in either
 * online or offline. The online path does the server login, an entity check, opening the local
 * database (with password recovery if needed), data conversion and synchronisation. The offline
 * path checks the password against the local database alone. The API properties stay null until
 * StartAPIs runs from LoginToLocalDB or ChangePassword, and Close saves settings and closes the
 * database if one was opened.
 */
using System;
using System.Windows.Forms;

using EVNENIX;
using EVNENIX.AppCode;
using SubiektGTMobile.localDB;

namespace EVNENIX.AppCode
{
    public class DataProvider
    {
        /// <summary>
        /// Created once in Start and passed to ConnProvider and to every API object built in
        /// StartAPIs.
        /// </summary>
        private static SubiektGTConnection subiektGTConnection;
        /// <summary>
        /// Null until LoginToLocalDB, ChangePassword or OpenLocalDB succeeds, and replaced on each
        /// success; Close checks it for null.
        /// </summary>
        private static DataBase db;
        private static ConnProvider connProvider;

        /// <summary>
        /// These API objects are rebuilt together on every successful opening of the local database
        /// and are null before the first one.
        /// </summary>
        private static SubiektGTMobile.AppCode.KontrahentAPI khAPI;
        private static SubiektGTMobile.AppCode.TowarAPI twAPI;
        private static SubiektGTMobile.AppCode.DokumentAPI dokAPI;
        private static SubiektGTMobile.AppCode.WydrukAPI wydrAPI;
        private static SynchronizationAPI syncAPI;   

        public static SubiektGTMobile.AppCode.KontrahentAPI KhAPI
        {
            get { return khAPI; }
        }

        public static SubiektGTMobile.AppCode.TowarAPI TwAPI
        {
            get { return twAPI; }
        }

        public static SubiektGTMobile.AppCode.DokumentAPI DokAPI
        {
            get { return dokAPI; }
        }

        public static SubiektGTMobile.AppCode.WydrukAPI WydrAPI
        {
            get { return wydrAPI; }
        }

        public static SynchronizationAPI SyncAPI
        {
            get { return syncAPI; }
        }

        public static ConnProvider ConnProvider
        {
            get { return connProvider; }
        }

        /// <summary>
        /// Called only at the application start up
        /// </summary>
        public static void Start()
        {
            // The connection must exist before ConnProvider is built from it at the end of this
            // method.
            subiektGTConnection = new SubiektGTConnection();
            Settings.Load();
            Grid.SetWyglad(Settings.Grid_fontSize1, Settings.Grid_fontSize2, Settings.Grid_naGorzeNazwa);

            UserInfo.Load();

            // With no local database yet there is nothing to convert, so the stored program
            // version is set to the client version; Konwertuj later converts from the stored
            // version to the client version.
            if (!DataBase.Exists())
            {
                UserInfo.WersjaProgramu = Globals.WersjaKlienta;
                UserInfo.Save();
            }

            connProvider = new ConnProvider(subiektGTConnection);
        }

        /// <summary>
        /// Called only at the application close up
        /// </summary>
        public static void Close()
        {
            Settings.SaveToFile();
            
            // DokAPI is read only when both local tables are non-null, so a session that never
            // opened the local database skips the uninstall check.
            if (SubiektGTMobile.localDB.LocalDatabase.Kontrahenci != null && SubiektGTMobile.localDB.LocalDatabase.Dokumenty != null)
                PDA.UninstallPossible(DokAPI.AllSynchronized());
            
            if (db != null) 
                db.CloseDatabase();
        }

        /// <summary>
        /// Connects to the stored address and port, rejects the server if any of its three version
        /// checks fails, then logs in. Returns true only for a role that Rola.IsProperRole accepts;
        /// a rejected role closes the connection.
        /// </summary>
        public static bool SprawdzHasloIZaloguj(String haslo)
        {
            try
            {
                if (subiektGTConnection.Connect(UserInfo.IP, UserInfo.Port))
                {
                    serwer.test.APPVersion serwerVersion = subiektGTConnection.WersjaSerwera();

                    if (!serwerVersion.ServerAllowConnection || !Globals.AllowConnection(serwerVersion.ProductVersion) 
                        || !serwerVersion.SystemHandlowyZgodny) //rozmawiam ze starym serwerem albo serwer nie zezwala na łączenie
                    {
                        // Recording BAD_VERSION lets Loguj offer offline work on the next login
                        // attempt.
                        connProvider.SetConnState(ConnectionStateEnum.BAD_VERSION, null);
                        return false;
                    }
                    string rola = subiektGTConnection.Loguj(haslo);
                    if (Rola.IsProperRole(rola))
                    {
                        connProvider.SetConnState(ConnectionStateEnum.CONNECTED, null);
                        return true;
                    }
                    else
                        subiektGTConnection.closeConnection();
                }
                return false;
            }
            catch (ServerException e)
            {
                // A ServerException whose message is exactly "Loguj" reaches the caller; any other
                // server error, or any other exception, only yields false.
                if (e.Message.Equals("Loguj"))
                    throw;
                return false;       // nieprecyzyjny błąd logowania
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the new address and port, then drops any current connection before starting a new
        /// connection attempt.
        /// </summary>
        public static void SaveConnSettingsAndConnect(string ip, int port)
        {
            UserInfo.IP = ip;
            UserInfo.Port = port;
            UserInfo.Save();

            connProvider.Disconnect();
            connProvider.TryConnect();
        }

        /// <summary>
        /// Builds the local database with the given password and rebuilds the APIs on it; any
        /// exception gives false instead of propagating.
        /// </summary>
        public static bool ChangePassword(String oldPass)
        {
            try
            {
                db = new DataBase(oldPass);
                StartAPIs();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 0 when login succeeds, online or offline. It returns -1 when offline work is
        /// refused after a version mismatch and 1 for a role refused by the server or a local
        /// password that fails. It returns 3 when offline login is not possible or the local check
        /// throws, 4 when switching to another entity is declined, and 5 when conversion fails.
        /// ServerException and SqlCeException propagate; other online errors are rethrown with a
        /// general message.
        /// </summary>
        public static int Loguj(String haslo, Form parent)
        {
            //chcę się połączyć, ale ostatnie połączenie zakończyło się niepowodzeniem z powodu niezgodności wersji
            if (connProvider.ConnectionState == ConnectionStateEnum.BAD_VERSION)
            {
                // Answering yes falls through; BAD_VERSION is not CONNECTED, so after the wait
                // below the offline branch runs.
                DialogResult resp = Forms.TransparentMessageBox.ShowDialogMessageBox(parent, "Wersje klienta i serwera nie są zgodne. Czy chcesz pracować w off-line?",
                                                                    2, "Tak", "Nie");
                if (resp != DialogResult.OK)
                    return -1; //bez logowania 

                Forms.TransparentMessageBox.ShowMessageBox(parent, "Trwa logowanie...", false, null);
            }

            // Blocks the calling thread for about three seconds so that a connection attempt in
            // progress can finish before the state is checked again.
            if (connProvider.ConnectionState != ConnectionStateEnum.CONNECTED)
                System.Threading.Thread.Sleep(2998); //trwa łączenie

            if (connProvider.ConnectionState == ConnectionStateEnum.CONNECTED)
            {

                try
                {
                    string rola = subiektGTConnection.Loguj(haslo);
                    if (Rola.IsProperRole(rola))
                    {
                        // Declining the switch to another entity restarts the connection and
                        // returns 4; accepting it deletes the local data before going on.
                        if (!SprawdzZgodnoscPodmiotu(parent))
                        {
                            connProvider.Disconnect();
                            connProvider.TryConnect();
                            return 4;
                        }

                        //Loguj do local db
                        if (!LoginToLocalDB())
                        {
                            // fail stays false if the login password or the old password typed by
                            // the user opens the database; after a successful retry haslo holds
                            // the typed password, which the steps below use.
                            bool fail = false;
                            if (!ChangePassword(haslo))
                            {
                                Forms.TransparentMessageBox.ShowDialogMessageBox(parent, "Dostęp do bazy danych jest zablokowany. Należy podać poprzednie hasło używne do logowania.", 
                                                            1, "Ok", null);
                                Keyboard keyboard = EVNENIX.Forms.Keyboard;
                                keyboard.Owner = parent;
                                keyboard.ShowDialogString("Stare hasło", "", 40, KeyboardType.SMALL_LETTERS, true);

                                if (keyboard.DialogResult == DialogResult.OK)
                                {
                                    Forms.TransparentMessageBox.ShowMessageBox(parent, "Trwa próba zmiany hasła", false, null);
                                    haslo = keyboard.result;
                                    if (ChangePassword(haslo))
                                        Forms.TransparentMessageBox.ShowMessageBox(parent, "Hasło zostało zmienione, trwa logowanie...", false, null);
                                    else
                                        fail = true;
                                }
                                else
                                    fail = true;
                            }
                            if (fail)
                            {
                                connProvider.Disconnect();
                                connProvider.TryConnect();
                                return 1;
                            }
                        }

                        // Setting the user password and converting the data are done together; a
                        // failure in either shows its message, restarts the connection and returns
                        // 5.
                        try
                        {
                            db.UstawHasloUzytkownika(haslo);
                            Konwertuj(parent);
                        }
                        catch (Exception e)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(parent, e.Message, 1, "Ok", null);
                            connProvider.Disconnect();
                            connProvider.TryConnect();
                            return 5;
                        }

                        // Sends local changes to the server and refreshes the dictionaries before
                        // the login data is saved.
                        SyncAPI.SendAllChangesToServerAndUpdateSlowniki();

                        // The settings file is written only when the value from the server differs
                        // from the stored one.
                        if (Settings.KontrahentFind_cechaSerwer != subiektGTConnection.cechaKh)
                        {
                            Settings.KontrahentFind_cechaSerwer = subiektGTConnection.cechaKh;
                            Settings.SaveToFile();
                        }

                        // Saving SlownikiIParametryOK here is what later allows offline login in
                        // the branch below.
                        ZapiszDane(haslo, rola);
                        return 0;
                    }
                    else
                        return 1; // blokada na poziomie serwera
                }
                catch (ServerException) { throw; }
                catch (System.Data.SqlServerCe.SqlCeException) { throw; }
                catch (Exception e)
                {
                    // The connection is restarted before the error is rethrown with the original
                    // message text inside the new one.
                    connProvider.Disconnect();
                    connProvider.TryConnect();
                    throw new Exception("Wystąpił problem z połączeniem (" + e.Message + "). Spróbuj zalogować się ponownie.");
                }
            }
            else
            {
                try
                {
                    // Offline login needs an earlier successful online login that saved
                    // SlownikiIParametryOK; without it the result is 3.
                    if (UserInfo.SlownikiIParametryOK) //offline
                    {
                        //próba dostępu do bazy danych Local Database
                        if (!LoginToLocalDB() && !ChangePassword(haslo))
                            return 1; // blokada podczas połączenia offlajnowego

                        try
                        {
                            // Any exception from the local password check or from the code in this
                            // try block, except the conversion handled inside, returns 3.
                            if (db.LogujUzytkownika(haslo))
                            {
                                try
                                {
                                    Konwertuj(parent);
                                }
                                catch (Exception e)
                                {
                                    Forms.TransparentMessageBox.ShowDialogMessageBox(parent, e.Message, 1, "Ok", null);
                                    return 5;
                                }
                                // Offline success sets only the session password and login flag;
                                // the values from the server that ZapiszDane stores are left
                                // unchanged.
                                TempData.Password = haslo;
                                TempData.CanLogIn = true;
                                return 0;
                            }
                            else
                                return 1;
                        }
                        catch //exception, w tym BLOKADA DANYCH
                        {
                            return 3;
                        }

                    }
                    else
                        return 3;
                }
                catch (System.Data.SqlServerCe.SqlCeException) { throw; }

            }
        }

        /// <summary>
        /// Returns false only for SqlCeException; any other exception from the constructor
        /// propagates.
        /// </summary>
        private static bool OpenLocalDB(String password)
        {
            try
            {
                db = new DataBase(password);
                return true;
            }
            catch (System.Data.SqlServerCe.SqlCeException)
            {
                return false;
            }
        }

        /// <summary>
        /// LocalDatabase is initialised with the current db first; then each API is built on the
        /// shared connection and ConnProvider.
        /// </summary>
        private static void StartAPIs()
        {
            LocalDatabase.init(db);
            khAPI = new SubiektGTMobile.AppCode.KontrahentAPI(subiektGTConnection, connProvider);
            twAPI = new SubiektGTMobile.AppCode.TowarAPI(subiektGTConnection, connProvider);
            dokAPI = new SubiektGTMobile.AppCode.DokumentAPI(subiektGTConnection, connProvider);
            wydrAPI = new SubiektGTMobile.AppCode.WydrukAPI(subiektGTConnection, connProvider);

            syncAPI = new SynchronizationAPI(subiektGTConnection, connProvider);
        }

        /// <summary>
        /// Opens the local database without a password. Returns false only when the first SqlCe
        /// error has native code 25140, which Loguj answers by trying passwords; any other SqlCe
        /// error is rethrown.
        /// </summary>
        private static bool LoginToLocalDB()
        {
            try
            {
                db = new DataBase();
                StartAPIs();
                return true;
            }
            catch (System.Data.SqlServerCe.SqlCeException e)
            {
                int errorcode = e.Errors[0].NativeError;
                if (errorcode == 25140)
                    return false;
                else
                    throw e;
            }
        }
        
        /// <summary>
        /// Converts the local data from the stored version to the client version, then stores the
        /// client version so the next call starts from it. If the conversion throws, the stored
        /// version is left unchanged.
        /// </summary>
        private static void Konwertuj(Form parent)
        {
            SubiektGTMobile.AppCode.Konwersja.Konwertuj(UserInfo.WersjaProgramu, Globals.WersjaKlienta, db, parent);
            UserInfo.WersjaProgramu = Globals.WersjaKlienta;
            UserInfo.Save();
        }

        /// <summary>
        /// An empty stored GUID, as on a first login, or one equal to the server's passes. A
        /// different GUID asks the user, and on OK it resets the synchronisation settings, deletes
        /// the local database and adopts the server's GUID. Returns false only when the user
        /// declines.
        /// </summary>
        private static bool SprawdzZgodnoscPodmiotu(Form parent)
        {
            if (UserInfo.DataBaseGUID.Length > 0 && !UserInfo.DataBaseGUID.Equals(subiektGTConnection.dataBaseGUID))
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(parent, "Połączyłeś się z innym podmiotem niż ostatnio. Kontynuacja logowania spowoduje wyczyszczenie danych programu " + Globals.NazwaAplikacji + " zapisanych na PDA.\nKontynuować?",
                                                            2, "Tak", "Nie");
                // The answer is read from TransparentMessageBox.DialogResult; the return value of
                // the call above is not used.
                if (Forms.TransparentMessageBox.DialogResult == DialogResult.OK)
                {
                    Forms.TransparentMessageBox.ShowMessageBox(parent, "Trwa usuwanie danych...", false, null);

                    Settings.KhMainGridNr = 0;
                    Settings.TwMainGridNr = 0;
                    Settings.Synchronizacja_twStatus = Tools.StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
                    Settings.Synchronizacja_vipStatus = Tools.StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
                    Settings.Synchronizacja_khStatus = Tools.StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
                    Settings.Synchronizacja_docStatus = Tools.StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
                    Settings.Synchronizacja_ZmienionoUstawieniePobieraniaZdjec = false;
                    Settings.Synchronizacja_PobierzRoznicowoKh = Settings.RodzajSynchronizacjiRoznicowejEnum.razCalosc;
                    Settings.Synchronizacja_PobierzRoznicowoTw = Settings.RodzajSynchronizacjiRoznicowejEnum.razCalosc;
                    Settings.SaveToFile();

                    DataBase.DeleteDatabase();

                    UserInfo.DataBaseGUID = subiektGTConnection.dataBaseGUID;
                    // The local data has just been deleted, so the stored version is set straight
                    // to the client version.
                    UserInfo.WersjaProgramu = Globals.WersjaKlienta;
                    UserInfo.Save();

                    Forms.TransparentMessageBox.ShowMessageBox(parent, "Usunięto. Trwa logowanie...", false, null);
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the values from the server and the role into UserInfo, sets the session flags,
        /// and saves UserInfo once at the end.
        /// </summary>
        public static void ZapiszDane(string haslo, string rola)
        {
            UserInfo.DataBaseGUID = subiektGTConnection.dataBaseGUID;
            UserInfo.Role = rola;
            UserInfo.MagID = subiektGTConnection.idMag;
            UserInfo.EmailOK = subiektGTConnection.emailOK;
            UserInfo.SlownikiIParametryOK = true;
            
            TempData.Password = haslo;
            TempData.Blocked = false;
            TempData.CanLogIn = true;

            UserInfo.WymusSynchronizacjePoDniach = subiektGTConnection.blokada;
            
            UserInfo.Save();
        }
    }
}
