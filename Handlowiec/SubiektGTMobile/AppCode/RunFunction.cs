/*
 * Base for feature classes that call the server when ConnProvider reports CONNECTED and otherwise
 * use local code. OdpalMetodeOnline runs a server call only online, while Run picks RunOnline or
 * RunOffline. After an unexpected error, both probe the link with a ping and, if the probe throws,
 * drop and restart the connection through ConnProvider.
 */
using System;
using System.Data.SqlServerCe;
using EVNENIX.AppCode;

namespace SubiektGTMobile.AppCode
{
    /// <summary>
    /// Klasa jest rozszerzana w innych warstwach.
    /// Reprezentuje określoną funkcjonalność aplikacji lub pewien fragment funkcjonalności.
    /// Obudowuje wywołania metod (natywne lub wywołania usługi sieciowej) metodami
    /// mogącymi rzucać wyjątki wewnętrzne oraz wyjątki klienta
    /// </summary>
    public abstract class RunFunction
    {
        #region Protected members

        public class NetworkException : Exception
        {
            public NetworkException() { }
            public NetworkException(string message, Exception innerException) : base(message, innerException) { }
        }

        public class OfflineException : Exception
        {
            public OfflineException() {}
        }

        protected SubiektGTConnection gtConn;
        protected ConnProvider connProvider;
        protected RunFunction(SubiektGTConnection gtConn, ConnProvider connProvider)
        {
            this.gtConn = gtConn;
            this.connProvider = connProvider;
        }

        /// <summary>
        /// Throws OfflineException unless connected. A ServerException passes through; any other
        /// error is followed by a ping. If the ping throws, the link is restarted and a
        /// NetworkException wrapping the error is thrown; if it answers, the original error is
        /// rethrown.
        /// </summary>
        protected object OdpalMetodeOnline(MethodInvokerReturn metoda)
        {
            if (this.connProvider.ConnectionState == ConnectionStateEnum.CONNECTED)
            {
                try
                {
                    return metoda();
                }
                catch (ServerException exception) { throw exception; }
                catch (Exception exception) //błąd sieciowy
                {
                    try
                    {
                        this.gtConn.Ping("Blad1");
                    }
                    catch
                    {
                        connProvider.Disconnect();
                        connProvider.TryConnect();
                        throw new NetworkException("Problem z połączeniem: " + exception.Message, exception);
                    }
                    throw exception;
                }
            }
            else
            {
                throw new OfflineException();
            }
        }
        // metoda wskazana dla bezzwrotnych i nieważnych dla nas przy błędach
        protected void OdpalMetodeOnline(MethodInvoker metoda, bool nieRzucajWyjatkow)
        {
            // Same flow as the returning overload. When nieRzucajWyjatkow is true, every error,
            // including the offline case, is swallowed, while a failed ping still restarts the
            // link.
            if (this.connProvider.ConnectionState == ConnectionStateEnum.CONNECTED)
            {
                try
                {
                    metoda();
                }
                catch (ServerException exception) { if (!nieRzucajWyjatkow)throw exception; }
                catch (Exception exception) //błąd sieciowy
                {
                    try
                    {
                        this.gtConn.Ping("Blad2");
                    }
                    catch
                    {
                        connProvider.Disconnect();
                        connProvider.TryConnect();
                        if (!nieRzucajWyjatkow)
                            throw new NetworkException("Problem z połączeniem: " + exception.Message, exception);
                    }
                    if (!nieRzucajWyjatkow) throw exception;
                }
            }
            else
            {
                if (!nieRzucajWyjatkow)throw new OfflineException();
            }
        }

        /// <summary>
        /// Subclasses implement both methods for each Functions value, since Run may call either
        /// one for the same request.
        /// </summary>
        protected abstract object RunOnline(Functions Functions, params object[] p);
        protected abstract object RunOffline(Functions Functions, params object[] p);
        #endregion

        #region Other protected methods
        protected object Run(Functions Functions, params object[] parameters)
        {
            // ServerException and SqlCeException propagate. Any other error from RunOnline probes
            // the link, restarts it if the ping throws, and then answers from RunOffline either
            // way, so the caller gets local data instead of an exception.
            if (this.connProvider.ConnectionState == ConnectionStateEnum.CONNECTED)
            {
                try
                {
                    return this.RunOnline(Functions, parameters);
                }
                catch (ServerException exc)
                {
                    throw exc;
                }
                catch (SqlCeException exc)
                {
                    throw;
                }
                catch (Exception)
                {
                    try
                    {
                        this.gtConn.Ping("Blad");
                    }
                    catch
                    {
                        connProvider.Disconnect();
                        connProvider.TryConnect();
                    }
                    return this.RunOffline(Functions, parameters);
                }
            }
            else
            {
                return this.RunOffline(Functions, parameters);
            }
        }
        #endregion
    }
}
