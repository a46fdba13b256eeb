/*
 * Wraps every call the client makes to one remote server object reached through org.fg.sORB.
 * Connect opens an ORBClient and creates the remote object. Loguj authenticates, caches server
 * settings in public fields and builds the shared request. Every other method clears and fills
 * that request, invokes a remote method by name and unpacks argument 0 of the reply. All calls
 * share one Request (req) and one remote object, and every method except Ping serialises on
 * lockObject so two threads never fill or send req at once. The required order is Connect, then
 * Loguj, then any data call, and finally closeConnection.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data;
using System.Threading;


using org.fg.sORB;
using org.fg;
using Obiekty;

namespace EVNENIX.AppCode
{
    /// <summary>
    /// One instance holds one connection and one shared request. Connect can be called again to
    /// replace client and remoteObject. req keeps its last value until the next Loguj replaces it.
    /// </summary>
    public class SubiektGTConnection
    {

        #region Ogolne

        /// <summary>
        /// Shared request reused by every call. It is null until Loguj (or Ping) creates it, so
        /// calling any other data method first throws NullReferenceException at req.clear(). Loguj
        /// replaces it with a request stamped with PDA.ID and the server time.
        /// </summary>
        private serwer.test.Request req;
        /// <summary>
        /// Assigned by Connect and disconnected by closeConnection. It is the transport that
        /// remoteObject was created on.
        /// </summary>
        private org.fg.sORB.ORBClient client;
        /// <summary>
        /// Proxy for the server-side object created in Connect. Every call goes through its invoke
        /// method, except Loguj, which uses invokeLogOn.
        /// </summary>
        private org.fg.sORB.ORBObject remoteObject;
        /// <summary>
        /// Guards req and remoteObject, which are not safe to use from two threads at once because
        /// each call rewrites req. Because it is public, other code can lock it to run several
        /// calls back to back; while that lock is held, Ping returns 0 at once instead of waiting.
        /// </summary>
        public object lockObject = new object();

        /// <summary>
        /// ID magazynu towarow
        /// </summary>
        public int idMag;

        /// <summary>
        /// Czy e-mail jest skonfigurowany na serwerze GT
        /// </summary>
        public bool emailOK;


        /// <summary>
        /// GUID bazydanych jest używany do potwierdzenia dokumentów.
        /// </summary>
        public string dataBaseGUID;

        /// <summary>
        /// Filtrowe cecha kontrahenta
        /// </summary>
        public int cechaKh;


        /// <summary>
        /// Filled from LoginResponse.Blokada in Loguj. Like idMag, emailOK, dataBaseGUID and
        /// cechaKh, it keeps its default value (0, false or null) until a login succeeds.
        /// </summary>
        public int blokada; //czy właczony trzeci poziom blokowania kontrahentow


        /// <summary>
        /// Ends the session by releasing the remote object and then dropping the client connection,
        /// under the same lock as every call so no request is in flight while closing.
        /// </summary>
        public void closeConnection()
        {
            lock (lockObject)
            {
                // Any exception is swallowed, including the NullReferenceException raised when
                // Connect never succeeded and the fields are still null, so closing never throws.
                try
                {
                    // Release comes first, while the client connection that remoteObject was
                    // created on is still open, and disconnect follows.
                    remoteObject.release();
                    client.disConnect();
                }
                catch (Exception e) { }
            }            
        }

        /// <summary>
        /// Returns true only when both the ORBClient and the remote object were created. Any
        /// exception from either step, such as an unreachable host or port, is reported as false
        /// rather than thrown.
        /// </summary>
        public bool Connect(string IP, int port)
        {
            lock (lockObject)
            {
                // A null or empty IP returns false before anything is created, so client and
                // remoteObject keep whatever a previous Connect left in them.
                if (IP == null || IP == "")
                {
                    return false;
                }

                try
                {
                    client = new org.fg.sORB.ORBClient(IP, port);
                    // The remote object is requested by this assembly-qualified type name, built
                    // from two concatenated literals. It has to match the server's type exactly
                    // for createRemoteObject to succeed.
                    remoteObject = client.createRemoteObject("MobilnySubiekt" + "Serwer.RemoteObject, Server, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null");
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Metoda zwraca version serwera. Jesli klient i serwer sa obslugiwane przez 
        /// system handlcowy InsERT-GT to nie wystepuje zadna roznica. Natomiast
        /// gdy serwer jest obslugiwany przez system handlowy Navireo to zwrocony
        /// obiek APPVersion ma ustaiowna wartosc NavireoServer na true.
        /// </summary>
        /// <returns></returns>
        public serwer.test.APPVersion WersjaSerwera()
        {
            // Unlike most methods there is no try/catch or type test here. If the server answers
            // with anything other than an APPVersion, for example an Error, the cast throws
            // InvalidCastException straight to the caller.
            lock (lockObject)
            {

                // The client sends its own version description. The server answers with its
                // APPVersion, whose flags describe the server side.
                serwer.test.APPVersion version = new serwer.test.APPVersion();
                version.ProductVersion = Globals.WersjaKlienta;
                // The client flag is true only when Globals.TypSystemHandlowego equals the enum
                // member named on this line, and false for every other system type.
                version.NavireoKlient = Globals.TypSystemHandlowego == Globals.TypSystemuHandlowegoEnum.Navireo; // czy klient jest obslugiwany przez navireo

                serwer.test.APPVersion response = (serwer.test.APPVersion)remoteObject.invoke("ProduktVersion", version);
                return response;
            }
        }

        /// <summary>
        /// Uses Monitor.TryEnter instead of lock so a ping never blocks behind a long call. When
        /// another thread holds lockObject, it returns 0 without contacting the server, so callers
        /// cannot tell a busy connection from a server that answered 0.
        /// </summary>
        public int Ping(string arg)
        {
            if (Monitor.TryEnter(lockObject))
            {
                try
                {
                    // Creating req here lets Ping work before Loguj. This request is made without
                    // the PDA.ID and Tics values that Loguj sets, and Loguj later replaces it.
                    if (req == null)
                    {
                        req = new serwer.test.Request();
                    }
                    else
                    {
                        req.clear();
                    }

                    // The single string argument is sent as given. The reply's argument 0 is
                    // unboxed to int, so a non-Response reply or a non-int value throws
                    // InvalidCastException to the caller.
                    req.addArgument(arg);

                    serwer.test.Response res;
                    res = (serwer.test.Response)remoteObject.invoke("Ping", req);
                    return (int)res.getArgument(0);
                }
                finally
                {
                    // Runs whether invoke or the casts succeed or throw, so a failed ping never
                    // leaves lockObject held.
                    Monitor.Exit(lockObject);
                }
            }
            else
            {
                return 0;
            }
        }



        /// <summary>
        /// Logs in with the password and returns the role string from the server. On success it
        /// rebuilds the shared request and caches the login settings in the public fields. Every
        /// data method depends on that request, so this must succeed before they are used.
        /// </summary>
        public string Loguj(string haslo)
        {
            lock (lockObject)
            {
                // This local req shadows the field of the same name. The login request is separate
                // from the shared request that is rebuilt below.
                serwer.test.LoginRequest req = new serwer.test.LoginRequest();
                // Both the current and the previous device id are sent, taken from PDA.ID and
                // PDA.OldID.
                req.Id_pda = PDA.ID;
                req.Id_pda_old = PDA.OldID;
                // Only a SHA-1 derived string of the password goes into the request body, never
                // the plain text.
                req.Sha1Pass = Kryptografia.AlgSHA1.EncryptAndGetString(haslo);
                try
                {
                    // invokeLogOn receives an MD5 derived string of the same password as an extra
                    // argument, alongside the method name and the request.
                    object response = remoteObject.invokeLogOn("loguj", req, Kryptografia.AlgMD5.EncryptAndGetString(haslo));
                    // An Error reply becomes a ServerException tagged "Loguj" that carries the
                    // Error object. It is thrown inside the try but is not an
                    // InvalidCastException, so it passes the catch below unchanged.
                    if (response is serwer.test.Error)
                    {
                        throw new ServerException("Loguj", (serwer.test.Error)response);
                    }
                    else
                    {
                        // If the reply is neither an Error nor a LoginResponse, this cast throws
                        // InvalidCastException, which the catch turns into
                        // ServerException("Loguj").
                        serwer.test.LoginResponse res = (serwer.test.LoginResponse)response;
                        // The shared request is replaced here, not cleared, so every later call
                        // starts from a request stamped with this device id and the server's Time
                        // value in Tics.
                        this.req = new serwer.test.Request();
                        this.req.Id_pda = PDA.ID;
                        this.req.Tics = res.Time;

                        // These five fields are overwritten only on a successful login. A failed
                        // login leaves the values of any earlier session in place.
                        dataBaseGUID = res.GUID;
                        idMag = res.IdMagazynu;
                        emailOK = res.EmailOK;
                        cechaKh = res.CechaKh;
                        blokada = res.Blokada;


                        return res.Rola;
                    }
                }
                catch (InvalidCastException)
                {
                    // Only cast failures are translated. Transport exceptions from invokeLogOn
                    // reach the caller as they are.
                    throw new ServerException("Loguj");
                }
            }            
        }

        #endregion

        #region Klienci

        /// <summary>
        /// Shows the try/cast style used by several methods. The reply is cast to Response and
        /// argument 0 to ArrayList. Any InvalidCastException, whether from an Error reply or from
        /// an unexpected argument type, becomes a ServerException that names only the remote
        /// method.
        /// </summary>
        public ArrayList ZwrocIdyKontrahentow()
        {
            lock (lockObject)
            {
                // Clearing the shared req first means this call sends no arguments. It throws
                // NullReferenceException if Loguj or Ping never created req.
                req.clear();
                try
                {
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("ZwrocIdyKontrahentow", req);
                    return (ArrayList)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("ZwrocIdyKontrahentow");
                }
            }
        }

        /// <summary>
        /// porcja is the only argument and is passed through unchanged. Which rows a given number
        /// selects is decided by the server.
        /// </summary>
        public ArrayList ZwrocPorcjeIdowKontrahentow(int porcja)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(porcja);
                try
                {
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("ZwrocPorcjeIdowKontrahentow", req);
                    return (ArrayList)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("ZwrocPorcjeIdowKontrahentow");
                }
            }
        }

        /// <summary>
        /// Asks the server for its current value each time, while cechaKh holds the value captured
        /// at login. The two can differ if the server setting changed after login.
        /// </summary>
        public int getCechaServer()
        {
            lock (lockObject)
            {
                req.clear();
                try
                {
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("GetCechaKh", req);
                    return (int)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("GetCechaKh");
                }
            }            
        }


        /// <summary>
        /// Argument order matters because only order separates the values. The seven parameters go
        /// in their declared order, and the sort field from Settings follows as the eighth
        /// argument.
        /// </summary>
        public ArrayList FindKontrahent(string nazwa, 
                                        string ulica, 
                                        string miejscowosc,
                                        string NIP,
                                        int idGrupy, 
                                        int idCechy, 
                                        int ileWierszy)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(nazwa);
                req.addArgument(ulica);
                req.addArgument(miejscowosc);
                req.addArgument(NIP);
                req.addArgument(idGrupy);
                req.addArgument(idCechy);

                req.addArgument(ileWierszy);

                // The sort field is read from Settings on every call, so changing that setting
                // affects the next search without passing anything new.
                req.addArgument(Settings.KontrahentFind_poleSortowane);

                try
                {
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("FindKontrahent", req);
                    return (ArrayList)res.getArgument(0);

                }
                catch (InvalidCastException)
                {
                    throw new ServerException("FindKontrahent");
                }
            }
        }

        /// <summary>
        /// The request carries klucz, then ilePorcja, then the sort field from Settings.
        /// </summary>
        public ArrayList FindKontrahentInstynkt(string klucz, int ileInstynkt,int ilePorcja)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(klucz);
                
                req.addArgument(ilePorcja);

                req.addArgument(Settings.KontrahentFind_poleSortowane);
                try
                {
                    // The remote name uses this exact mixed casing, and the invoke string has to
                    // match the server method name exactly.
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("FindKontrahentInsTYNKT", req);
                    return (ArrayList)res.getArgument(0);

                }
                catch (InvalidCastException)
                {
                    throw new ServerException("FindKontrahentInsTYNKT");
                }
            }
        }

        /// <summary>
        /// Shows the type-test style used by most methods below. A Response yields argument 0, an
        /// Error becomes a ServerException with the server's Msg, and anything else, including a
        /// null reply, becomes a generic Exception.
        /// </summary>
        public DataTable GetMoreKontrahent(int porcja, bool tylkoId)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(porcja);
                // tylkoId is sent after porcja as a second argument. The server decides what it
                // changes in the returned table.
                req.addArgument(tylkoId);

                object response = remoteObject.invoke("getMoreKontrahent", req);

                if (response is serwer.test.Response)
                {
                    // The DataTable cast is outside any try, so a Response holding some other type
                    // throws InvalidCastException rather than ServerException.
                    return (DataTable)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    // Reached for any reply that is neither Response nor Error, for example null.
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Returns the Kontrahent deserialised from argument 0, fetched by its integer id.
        /// </summary>
        public Kontrahent ViewKontrahentDetails(int id)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(id);
                object response = remoteObject.invoke("ViewKontrahentDetails", req);

                if (response is serwer.test.Response)
                {
                    return (Kontrahent)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }            
        }

        /// <summary>
        /// Sends only the id and returns the PrzeterminowanePlatnosci object built by the server.
        /// </summary>
        public PrzeterminowanePlatnosci ZwrocInformacjeOPrzeterminowanychPlatnosciach(int id)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(id);
                object response = remoteObject.invoke("ZwrocInformacjeOPrzeterminowanychPlatnosciach", req);

                if (response is serwer.test.Response)
                {
                    return (PrzeterminowanePlatnosci)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }
        
        /// <summary>
        /// Sends the whole Kontrahent object followed by idZmiany and nrZmiany, in that order. It
        /// returns nothing, and success is signalled only by the absence of an exception.
        /// </summary>
        public void UpdateKontrahent(Kontrahent k, int idZmiany, int nrZmiany)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(k);
                req.addArgument(idZmiany);
                req.addArgument(nrZmiany);
                object response = remoteObject.invoke("UpdateKontrahent", req);

                // The branch is empty on purpose: any Response counts as success, and its
                // arguments are ignored.
                if (response is serwer.test.Response)
                {
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd.");
                }
            }
        }




        /// <summary>
        /// The remote method name starts with a lowercase letter here. The int returned is whatever
        /// argument 0 of the Response holds after the new Kontrahent was sent.
        /// </summary>
        public int AddKontrahent(Kontrahent newKontrahent)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(newKontrahent);

                object response = remoteObject.invoke("addKontrahent", req);

                if (response is serwer.test.Response)
                {
                    return (int)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd.");
                }
            }
        }

        /// <summary>
        /// The khId is the only argument. The returned DataTable is passed back unchanged from
        /// argument 0.
        /// </summary>
        public DataTable SumyZINKontrahenta(int khId)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(khId);

                try
                {
                    serwer.test.Response res;
                    res = (serwer.test.Response)remoteObject.invoke("SumyZINKontrahenta", req);
                    return (DataTable)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("SumyZINKontrahenta");
                }
            }            
        }

        /// <summary>
        /// A count query with no arguments. An Error reply surfaces as ServerException with the
        /// server message, not as a zero.
        /// </summary>
        public int LiczbaKontrahentowDoAktualizacji()
        {
            lock (lockObject)
            {
                req.clear();
                object response = remoteObject.invoke("LiczbaKontrahentowDoAktualizacji", req);

                if (response is serwer.test.Response)
                {
                    return (int)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }            
        }

        /// <summary>
        /// Fetches one item to update and, when given the previous result, sends that result's Id
        /// and NrZmiany along with the request. Example: the first call with null sends an empty
        /// request. Passing back a result whose Blad is empty sends its Id and NrZmiany. Passing
        /// one whose Blad is "x" sends an empty request again.
        /// </summary>
        public KontrahentSyncInfo ZwrocKontrahentaDoAktualizacji(KontrahentSyncInfo zmianaDoPotw)
        {
            lock (lockObject)
            {
                req.clear();

                // Both conditions must hold. A null argument or a non-empty Blad leaves the
                // request without arguments, so the server receives either zero or exactly two
                // arguments.
                if (zmianaDoPotw != null && String.IsNullOrEmpty(zmianaDoPotw.Blad))
                {
                    req.addArgument(zmianaDoPotw.Id);
                    req.addArgument(zmianaDoPotw.NrZmiany);
                }

                object response = remoteObject.invoke("ZwrocKontrahentaDoAktualizacji", req);

                if (response is serwer.test.Response)
                {
                    return (KontrahentSyncInfo)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }
        
        /// <summary>
        /// Sends one Kontrahent id and returns the KontrahentSyncInfo reported for it.
        /// </summary>
        public KontrahentSyncInfo SprawdzCzyBylaZmiana(int khId)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(khId);
                object response = remoteObject.invoke("SprawdzCzyBylaZmiana", req);

                if (response is serwer.test.Response)
                {
                    return (KontrahentSyncInfo)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Same request shape as SprawdzCzyBylaZmiana, but it calls a different remote method and
        /// expects a TowarSyncInfo in argument 0.
        /// </summary>
        public TowarSyncInfo SprawdzCzyBylaZmianaTw(int twId)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(twId);
                object response = remoteObject.invoke("SprawdzCzyBylaZmianaTw", req);

                if (response is serwer.test.Response)
                {
                    return (TowarSyncInfo)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Sends idZmiany then nrZmiany and returns the server's bool. The cast is unguarded, so a
        /// null argument 0 throws NullReferenceException when unboxed, unlike PotwierdzDokument.
        /// </summary>
        public bool PotwierdzAktualizacjeKontrahenta(int idZmiany, int nrZmiany)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(idZmiany);
                req.addArgument(nrZmiany);
                object response = remoteObject.invoke("PotwierdzAktualizacjeKontrahenta", req);

                if (response is serwer.test.Response)
                {
                    return (bool)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }            
        }

        /// <summary>
        /// Takes no arguments and returns the server's bool from argument 0.
        /// </summary>
        public bool OznaczWszystkichKontrahentowDoSynchronizacji()
        {
            lock (lockObject)
            {
                req.clear();

                object response = remoteObject.invoke("OznaczWszystkichKontrahentowDoSynchronizacji", req);

                if (response is serwer.test.Response)
                {
                    return (bool)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        #endregion

        #region Towary

        /// <summary>
        /// Same try/cast style as ZwrocIdyKontrahentow, but it sends one id and expects a
        /// DataTable.
        /// </summary>
        public DataTable ViewKompletDetails(int id)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(id);
                try
                {
                    serwer.test.Response res;
                    res = (serwer.test.Response)remoteObject.invoke("ViewKompletDetails", req);
                    return (DataTable)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("ViewKompletDetails");
                }
            }
        }

        /// <summary>
        /// Sends the caller's long value and returns the byte array from argument 0 as is. Reading
        /// those bytes is left to the caller.
        /// </summary>
        public byte[] CheckTableModtimes(long localModTime)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(localModTime);
                try
                {
                    serwer.test.Response res;
                    res = (serwer.test.Response)remoteObject.invoke("CheckTableModtimes", req);
                    return (byte[])res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("CheckTableModtimes");
                }
            }
        }

        /// <summary>
        /// Sends the table selector as a plain int, so the numeric values of TableEnum members must
        /// stay the same on client and server.
        /// </summary>
        public DataTable GetTable(TableEnum table)
        {
            lock (lockObject)
            {
                req.clear();
                // The explicit cast sends the underlying number, not the enum type, so reordering
                // or renumbering TableEnum changes which table the server returns.
                req.addArgument((int)table);
                try
                {
                    serwer.test.Response res;
                    res = (serwer.test.Response)remoteObject.invoke("GetTable", req);
                    return (DataTable)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("GetTable");
                }
            }
        }

        /// <summary>
        /// Argument order on the wire is symbolNazwa, rodzaj, grupa, opis, rozmiarPorcji,
        /// nieZerowe, the sort field from Settings, poziomCen, then brutto. The sort field sits
        /// between the parameters, not at the end.
        /// </summary>
        public ArrayList FindTowar(string symbolNazwa, int rodzaj, int grupa, string opis, int rozmiarPorcji, bool nieZerowe, int poziomCen,bool brutto)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(symbolNazwa);
                req.addArgument(rodzaj);
                req.addArgument(grupa);
                req.addArgument(opis);
                req.addArgument(rozmiarPorcji);
                req.addArgument(nieZerowe);
                req.addArgument(Settings.TowarFind_poleSortowane);
                req.addArgument(poziomCen);
                req.addArgument(brutto);
                try
                {
                    serwer.test.Response res;

                    res = (serwer.test.Response)remoteObject.invoke("FindTowar", req);
                    return (ArrayList)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("FindTowar");
                }
            }
        }

        /// <summary>
        /// The request holds klucz, rozmiarPorcji, nieZerowe, the sort field from Settings,
        /// poziomCen and brutto, in that order. The order mirrors FindTowar without its rodzaj,
        /// grupa and opis filters.
        /// </summary>
        public ArrayList FindTowarInstynkt(string klucz, int ileInstynkt, int rozmiarPorcji, bool nieZerowe, int poziomCen, bool brutto)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(klucz);
                req.addArgument(rozmiarPorcji);
                req.addArgument(nieZerowe);
                req.addArgument(Settings.TowarFind_poleSortowane);
                req.addArgument(poziomCen);
                req.addArgument(brutto);
                try
                {
                    serwer.test.Response res;
                    res = (serwer.test.Response)remoteObject.invoke("FindTowarInsTYNKT", req);
                    return (ArrayList)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    // The exception text uses this method's casing, which differs from the remote
                    // name invoked above.
                    throw new ServerException("FindTowarInstynkt");
                }
            }
            
        }

        /// <summary>
        /// Takes no arguments and returns argument 0 as an ArrayList. An Error reply fails the
        /// Response cast and becomes a ServerException.
        /// </summary>
        public ArrayList ZwrocIdyTowarow()
        {
            lock (lockObject)
            {
                req.clear();

                try
                {
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("ZwrocIdyTowarow", req);
                    return (ArrayList)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("ZwrocIdyTowarow");
                }
            }
        }

        /// <summary>
        /// The paged counterpart of ZwrocIdyTowarow: it sends one porcja number and returns that
        /// page's ArrayList.
        /// </summary>
        public ArrayList ZwrocPorcjeIdowTowarow(int porcja)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(porcja);
                try
                {
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("ZwrocPorcjeIdowTowarow", req);
                    return (ArrayList)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("ZwrocPorcjeIdowTowarow");
                }
            }
        }

        /// <summary>
        /// The server method name starts with lowercase "get", while the C# method uses "Get".
        /// </summary>
        public DataTable GetMoreTowar(int porcja)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(porcja);

                object response = remoteObject.invoke("getMoreTowar", req);

                if (response is serwer.test.Response)
                {
                    return (DataTable)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Returns a Towar by id. Errors come back with the server's Msg, not just the method name.
        /// </summary>
        public Towar ViewTowarDetails(int id)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(id);
                object response = remoteObject.invoke("ViewTowarDetails", req);

                if (response is serwer.test.Response)
                {
                    return (Towar)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Sends four ints in this order: id, zdjecieId, szerokosc and wysokosc. The server gets
        /// the requested size with every call.
        /// </summary>
        public ZmianaZdjecia ZwrocZmianeZdjecia(int id, int zdjecieId, int szerokosc, int wysokosc)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(id);
                req.addArgument(zdjecieId);
                req.addArgument(szerokosc);
                req.addArgument(wysokosc);

                object response = remoteObject.invoke("ZwrocZmianeZdjecia", req);

                if (response is serwer.test.Response)
                {
                    return (ZmianaZdjecia)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Takes no arguments and returns an int from the server.
        /// </summary>
        public int StanyTowarow()
        {
            lock (lockObject)
            {
                req.clear();
                object response = remoteObject.invoke("StanyTowarow", req);

                if (response is serwer.test.Response)
                {
                    return (int)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Sends one porcja number and returns a DataTable through the same Response/Error test as
        /// the other GetMore methods.
        /// </summary>
        public DataTable GetMoreStany(int porcja)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(porcja);

                object response = remoteObject.invoke("GetMoreStany", req);

                if (response is serwer.test.Response)
                {
                    return (DataTable)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// The scanned string is sent unchanged, and argument 0 is unboxed to int. A Response whose
        /// argument 0 is null throws NullReferenceException here.
        /// </summary>
        public int ZwrocIdTowaru(string barCode)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(barCode);

                object response = remoteObject.invoke("ZwrocIdTowaru", req);

                if (response is serwer.test.Response)
                {
                    return (int)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");                
                }
            }
        }

        /// <summary>
        /// Count of items to update, using the same no-argument pattern as
        /// LiczbaKontrahentowDoAktualizacji.
        /// </summary>
        public int LiczbaTowarowDoAktualizacji()
        {
            lock (lockObject)
            {
                req.clear();

                object response = remoteObject.invoke("LiczbaTowarowDoAktualizacji", req);

                if (response is serwer.test.Response)
                {
                    return (int)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Same acknowledgement rule as ZwrocKontrahentaDoAktualizacji. Id and NrZmiany are added
        /// only when zmianaDoPotw is non-null and its Blad is null or empty; otherwise the request
        /// is empty.
        /// </summary>
        public TowarSyncInfo ZwrocTowarDoAktualizacji(TowarSyncInfo zmianaDoPotw)
        {
            lock (lockObject)
            {
                req.clear();

                if (zmianaDoPotw != null && String.IsNullOrEmpty(zmianaDoPotw.Blad))
                {
                    req.addArgument(zmianaDoPotw.Id);
                    req.addArgument(zmianaDoPotw.NrZmiany);
                }

                object response = remoteObject.invoke("ZwrocTowarDoAktualizacji", req);

                if (response is serwer.test.Response)
                {
                    return (TowarSyncInfo)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Takes no arguments and returns argument 0 as an int.
        /// </summary>
        public int LiczbaZdjecDoAktualizacji()
        {
            lock (lockObject)
            {
                req.clear();

                object response = remoteObject.invoke("LiczbaZdjecDoAktualizacji", req);

                if (response is serwer.test.Response)
                {
                    return (int)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Sends the target width and height in that order and returns one ZmianaZdjecia.
        /// </summary>
        public ZmianaZdjecia ZwrocZdjecieDoAktualizacji(int szerokosc, int wysokosc)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(szerokosc);
                req.addArgument(wysokosc);

                object response = remoteObject.invoke("ZwrocZdjecieDoAktualizacji", req);

                if (response is serwer.test.Response)
                {
                    return (ZmianaZdjecia)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Sends idZmiany then nrZmiany, like PotwierdzAktualizacjeKontrahenta, but calls a
        /// differently named remote method.
        /// </summary>
        public bool PotwierdzAktualizacje(int idZmiany, int nrZmiany)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(idZmiany);
                req.addArgument(nrZmiany);
                object response = remoteObject.invoke("PotwierdzAktualizacje", req);

                if (response is serwer.test.Response)
                {
                    return (bool)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Takes no arguments and returns the server's bool, using the same pattern as the
        /// Kontrahent and photo variants.
        /// </summary>
        public bool OznaczWszystkieTowaryDoSynchronizacji()
        {
            lock (lockObject)
            {
                req.clear();

                object response = remoteObject.invoke("OznaczWszystkieTowaryDoSynchronizacji", req);

                if (response is serwer.test.Response)
                {
                    return (bool)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Identical request shape to OznaczWszystkieTowaryDoSynchronizacji; only the remote method
        /// name differs.
        /// </summary>
        public bool OznaczWszystkieZdjeciaDoSynchronizacji()
        {
            lock (lockObject)
            {
                req.clear();

                object response = remoteObject.invoke("OznaczWszystkieZdjeciaDoSynchronizacji", req);

                if (response is serwer.test.Response)
                {
                    return (bool)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        #endregion

        #region Dokumenty

        /// <summary>
        /// Sends a whole Dokument as the single argument. It returns nothing; any Response is
        /// success and an Error becomes a ServerException.
        /// </summary>
        public void PrzeslijDokument(Dokument d)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(d);

                object response = remoteObject.invoke("PrzeslijDokument", req);
                if (response is serwer.test.Response)
                {
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Sends one PaczkaPozycji as the only argument, with the same void success rule as
        /// PrzeslijDokument.
        /// </summary>
        public void DodajPozycje(PaczkaPozycji d)
        {
            lock (lockObject)
            {
                req.clear();

                req.addArgument(d);
                object response = remoteObject.invoke("DodajPozycje", req);

                if (response is serwer.test.Response)
                {
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// A null d selects a different remote method, called with an empty request. A non-null d
        /// is sent to WystawDokument. Both paths return argument 0 as an ArrayList.
        /// </summary>
        public ArrayList WystawDokumentSprzedazy(Dokument d)
        {
            lock (lockObject)
            {
                req.clear();
                object response = null;

                if (d == null)
                {
                    // The remote name is spelled exactly as the server exposes it, so this literal
                    // cannot be corrected on the client alone.
                    response = remoteObject.invoke("ZakonczWystawianieDokummentu", req);
                }
                else
                {
                    req.addArgument(d);
                    response = remoteObject.invoke("WystawDokument", req);
                }

                if (response is serwer.test.Response)
                {
                    return (ArrayList)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Sends dokId, typPliku and KP in that order to the remote method "printDokument". The
        /// result is a Wydruk taken from argument 0.
        /// </summary>
        public Wydruk GetFile(int dokId, byte typPliku, bool KP)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(dokId);
                // typPliku is a byte, and its value is passed through unchanged for the server to
                // interpret.
                req.addArgument(typPliku);
                req.addArgument(KP);

                object response = remoteObject.invoke("printDokument", req);

                if (response is serwer.test.Response)
                {
                    return (Wydruk)((serwer.test.Response)response).getArgument(0);                  
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }            
        }

        /// <summary>
        /// Same as GetFile but sends an ArrayList of ids and calls the plural remote name. One
        /// Wydruk is returned for the whole list.
        /// </summary>
        public Wydruk GetFiles(ArrayList dokId, byte typPliku, bool KP)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(dokId);
                req.addArgument(typPliku);
                req.addArgument(KP);

                object response = remoteObject.invoke("printDokuments", req);

                if (response is serwer.test.Response)
                {
                    return (Wydruk)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// The Hashtable is sent as the only argument, and the server's ArrayList is returned as
        /// is.
        /// </summary>
        public ArrayList GetDocToSynchronize(Hashtable ht)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(ht);

                object response = remoteObject.invoke("GetDocToSynchronize", req);

                if (response is serwer.test.Response)
                {
                    return (ArrayList)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }

        /// <summary>
        /// Sends dokId, the target e-mail address and KP to "wyslijEmail". Success is signalled
        /// only by the absence of an exception.
        /// </summary>
        public void WyslijDokument(int dokId, string email, bool KP)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(dokId);
                req.addArgument(email);
                req.addArgument(KP);

                object response = remoteObject.invoke("wyslijEmail", req);

                if (response is serwer.test.Response)
                {
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }

        }

        /// <summary>
        /// Queries the server live each time, while the emailOK field keeps the value captured at
        /// login.
        /// </summary>
        public bool CanSendEmail()
        {
            lock (lockObject)
            {
                req.clear();

                object response = remoteObject.invoke("emailOK", req);

                if (response is serwer.test.Response)
                {
                    return (bool)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }            
        }

        /// <summary>
        /// This overload takes a KP and calls "wystawKP". It returns the KPResult from argument 0.
        /// </summary>
        public KPResult WystawDokument(KP d)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(d);

                object response = remoteObject.invoke("wystawKP", req);

                if (response is serwer.test.Response)
                {
                    return (KPResult)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }            
        }

        /// <summary>
        /// The wire order differs from the parameter list: odData, doData, khId, dokTyp, dokPodtyp,
        /// naleznosci, rozmiarPorcji, tylkoMoje, przeterminowane, sortujWg. Reordering these lines
        /// changes what the server reads in each position.
        /// </summary>
        public ArrayList FindDokument(DateTime odData, DateTime doData, int khId, int dokTyp, int dokPodtyp, bool naleznosci, bool przeterminowane, bool tylkoMoje, int sortujWg, int rozmiarPorcji)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(odData);
                req.addArgument(doData);
                req.addArgument(khId);
                req.addArgument(dokTyp);
                req.addArgument(dokPodtyp);
                req.addArgument(naleznosci);
                req.addArgument(rozmiarPorcji);
                req.addArgument(tylkoMoje);
                req.addArgument(przeterminowane);
                req.addArgument(sortujWg);
                try
                {
                    serwer.test.Response res;

                    res = (serwer.test.Response)remoteObject.invoke("findDokument", req);
                    return (ArrayList)res.getArgument(0);                    
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("findDokument");
                }
            }
        }

        /// <summary>
        /// Sends two DataTables, pominId and khId, with the date and flags between them, in this
        /// order: pominId, odData, khId, naleznosci, wszyscyKh, rozmiarPorcji. It returns the
        /// server's int.
        /// </summary>
        public int GetNaglowkiDokumentow(DataTable pominId, DateTime odData, DataTable khId, bool naleznosci, bool wszyscyKh, int rozmiarPorcji)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(pominId);
                req.addArgument(odData);
                req.addArgument(khId);

                req.addArgument(naleznosci);
                req.addArgument(wszyscyKh);
                req.addArgument(rozmiarPorcji);

                try
                {
                    serwer.test.Response res;
                    res = (serwer.test.Response)remoteObject.invoke("GetNaglowkiDokumentow", req);
                    return (int)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("GetNaglowkiDokumentow");
                }
            }
        }

        /// <summary>
        /// Sends one porcja number to "getMoreDokument" and returns a DataTable.
        /// </summary>
        public DataTable GetMoreDokument(int porcja)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(porcja);

                object response = remoteObject.invoke("getMoreDokument", req);

                if (response is serwer.test.Response)
                {
                    return (DataTable)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }                
            }
        }

        /// <summary>
        /// The remote name starts with a lowercase letter, unlike the C# method. The reply is
        /// handled with the usual Response/Error test.
        /// </summary>
        public Dokument ViewDokumentDetails(int id)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(id);
                object response = remoteObject.invoke("viewDokumentDetails", req);

                if (response is serwer.test.Response)
                {
                    return (Dokument)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }            
            }
        }

        /// <summary>
        /// Sends the guid string and returns the server's answer, treating a null argument 0 as
        /// false. For example, a Response holding null gives false, one holding true gives true,
        /// and an Error reply fails the cast and becomes ServerException("PotwierdzDokument").
        /// </summary>
        public bool PotwierdzDokument(string guid)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(guid);
                try
                {
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("PotwierdzDokument", req);

                    // The null check prevents the unboxing on the next line from throwing
                    // NullReferenceException when the server returns no value.
                    if (res.getArgument(0) == null)
                        return false;

                    return (bool)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("PotwierdzDokument");
                }
            }            
        }

        /// <summary>
        /// Same null-means-false rule as PotwierdzDokument, but calls "PotwierdzKP".
        /// </summary>
        public bool PotwierdzKP(string guid)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(guid);
                try
                {
                    serwer.test.Response res = (serwer.test.Response)remoteObject.invoke("PotwierdzKP", req);

                    if (res.getArgument(0) == null)
                        return false;

                    return (bool)res.getArgument(0);
                }
                catch (InvalidCastException)
                {
                    throw new ServerException("PotwierdzKP");
                }
            }
        }

        /// <summary>
        /// Sends a Hashtable built by the caller and returns the server's Hashtable. The remote
        /// method name, "GetDocKwotyPozostale", differs from this method's name.
        /// </summary>
        public Hashtable GetKwotyPozostale(Hashtable kwotyLokalne)
        {
            lock (lockObject)
            {
                req.clear();
                req.addArgument(kwotyLokalne);
                object response = remoteObject.invoke("GetDocKwotyPozostale", req);

                if (response is serwer.test.Response)
                {
                    return (Hashtable)((serwer.test.Response)response).getArgument(0);
                }
                else if (response is serwer.test.Error)
                {
                    throw new ServerException(((serwer.test.Error)response).Msg);
                }
                else
                {
                    throw new Exception("Nieznany błąd");
                }
            }
        }
        #endregion
    }
}
