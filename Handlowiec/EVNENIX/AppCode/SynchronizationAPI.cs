/*
 * Runs synchronization between the local database and the gtC connection for goods, contractors
 * and documents, one kind or all three in order, and reports progress through the Postep event.
 * _Synchronizuj resets the error list and stop flag, calls the chosen step methods, refreshes
 * dictionaries when connected, then reads back the per-step statuses the steps stored in Settings
 * to pick the closing event. Each step catches its own failures, writes its status and an opis
 * message, and appends Blad entries to bledy. Stop only raises a flag; the steps notice it at
 * their Stopped checks, which throw a private StopException that each step turns into the
 * przerwane status. SendAllChangesToServerAndUpdateSlowniki is a separate pass that hands pending
 * document and KP ids to gtC, sends queued emails and refreshes dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Collections;

using SubiektGTMobile;
using Tools;
using Obiekty;
using SubiektGTMobile.localDB;
using static EVNENIX.AppCode.DataProvider;
using static SubiektGTMobile.AppCode.RunFunction;

namespace EVNENIX.AppCode
{
    /// <summary>
    /// One instance holds the state of a single run: typSynchronizacji, stop, opis and bledy are
    /// instance fields written during _Synchronizuj, so overlapping runs on the same instance would
    /// share them.
    /// </summary>
    public class SynchronizationAPI
    {
        /// <summary>
        /// Signature of the progress callback handed to the step methods; the shown callers pass a
        /// null procent when the text carries an i / n counter or no measure at all.
        /// </summary>
        public delegate void PostepDelegate(int? procent, String opis);
        /// <summary>
        /// Backing delegate for Postep; StrzelStatusem invokes it directly and skips raising when
        /// no handler is attached.
        /// </summary>
        private event EventHandler<SyncInfoEventArgs> _Postep;
        public event EventHandler<SyncInfoEventArgs> Postep
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose each other's handlers while the delegate is recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this._Postep += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this._Postep -= value;
            }
        }

        /// <summary>
        /// Shared by every step and by gtTables, which is built on the same connection in the
        /// constructor.
        /// </summary>
        SubiektGTConnection gtC;
        SubiektGTMobile.online.GT_TablesSynchronization gtTables;

        /// <summary>
        /// Used for the CONNECTED check before the dictionary refresh and for the disconnect and
        /// reconnect after a failed Ping.
        /// </summary>
        ConnProvider connProvider;
        /// <summary>
        /// Set by Stop and cleared at the start of each run; it is read only through Stopped.
        /// </summary>
        bool stop;

        /// <summary>
        /// Kind of the current run, stamped onto every SyncInfoEventArgs that StrzelStatusem
        /// raises, including the przerywany event from Stop.
        /// </summary>
        TypSynchronizacjiEnum typSynchronizacji;

        /// <summary>
        /// Errors of the current run: cleared at the start of every _Synchronizuj and appended by
        /// each step, so after SynchronizujWszystko it holds entries from all three steps.
        /// EksportujKontrahentow and SendAllChangesToServerAndUpdateSlowniki do not clear it.
        /// </summary>
        public List<Blad> bledy;

        /// <summary>
        /// Last message written by a step's failure path; _Synchronizuj does not reset it and
        /// appends it to the text of the closing blad event.
        /// </summary>
        private String opis;

        /// <summary>
        /// Pairs an exception with optional context text, such as a contractor Symbol, an item's
        /// ToString or a fixed message from the catch blocks.
        /// </summary>
        public class Blad
        {
            public Exception ex;
            public String opis;
            public Blad() { }
            public Blad(Exception ex, String blad) { this.ex = ex; this.opis = blad; }

            /// <summary>
            /// A null opis gives only the exception text; otherwise opis and the exception text are
            /// joined with a CRLF.
            /// </summary>
            public override string ToString()
            {
                if (this.opis == null)
                {
                    return this.ex.ToString();
                }
                else
                {
                    return String.Format("{0}\r\n{1}",this.opis, this.ex.ToString());
                }
            }
        }

        /// <summary>
        /// Payload of Postep: run kind, status, message and optional percentage. The steps send
        /// trwa events through SygnalizujPostep, while start, przerywany and the closing ok, blad
        /// or przerwane events come from _Synchronizuj and Stop.
        /// </summary>
        public class SyncInfoEventArgs : EventArgs
        {
            private TypSynchronizacjiEnum typSynchronizacji;
            public TypSynchronizacjiEnum TypSynchronizacji
            {
                get { return typSynchronizacji; }
                set { typSynchronizacji = value; }
            }

            private StatusZakonczeniaSynchronizacjiEnum status;
            public StatusZakonczeniaSynchronizacjiEnum Status {
                get { return status; }
                set { status = value; }
            }

            private string info;
            public string Info {
                get { return info; }
                set { info = value; }
            }

            private int? procent;
            public int? Procent {
                get { return procent; }
                set { procent = value; }
            }

            public SyncInfoEventArgs() { }

            public SyncInfoEventArgs(int? procent, String info, StatusZakonczeniaSynchronizacjiEnum status, TypSynchronizacjiEnum typ)
            {
                this.typSynchronizacji = typ;
                this.status = status;
                this.procent = procent;
                this.info = info;
            }
        }

        //Do sprawdzania czy przerwano synchronizację
        private class StopException : Exception
        {
            /// <summary>
            /// Thrown only by Stopped; the step methods catch it and record przerwane as their
            /// status without adding a Blad. A direct call to EksportujKontrahentow can let it
            /// escape, where it is visible only as an Exception because the type is private.
            /// </summary>
            public StopException() { }
        }

        KierunekSynchronizacji _kierunek;
        /// <summary>
        /// Chooses export, import or both for the contractor step only; the goods and documents
        /// steps do not read it. The constructor sets importEksport.
        /// </summary>
        public KierunekSynchronizacji Kierunek
        {
            get { return _kierunek; }
            set { _kierunek = value; }
        }

        /// <summary>
        /// gtTables is created on the same gtC connection, so dictionary refreshes use the same
        /// link as the steps; bledy starts empty.
        /// </summary>
        public SynchronizationAPI(SubiektGTConnection gtC, ConnProvider connProv)
        {
            this.gtC = gtC;
            this.gtTables = new SubiektGTMobile.online.GT_TablesSynchronization(gtC);
            this.connProvider = connProv;
            this.bledy = new List<Blad>();
            this.Kierunek = KierunekSynchronizacji.importEksport;
        }

        /// <summary>
        /// The four public entry points differ only in the typ passed to _Synchronizuj; each runs
        /// synchronously on the caller's thread and raises Postep from it.
        /// </summary>
        public void SynchronizujKontrahentow()
        {
            _Synchronizuj(TypSynchronizacjiEnum.kontrahenci);
        }

        public void SynchronizujTowary()
        {
            _Synchronizuj(TypSynchronizacjiEnum.towary);
        }

        public void SynchronizujDokumenty()
        {
            _Synchronizuj(TypSynchronizacjiEnum.dokumenty);
        }

        public void SynchronizujWszystko()
        {
            _Synchronizuj(TypSynchronizacjiEnum.wszystko);
        }

        /// <summary>
        /// Runs outside _Synchronizuj: it does not clear bledy, check the stop flag or raise
        /// Postep, and exceptions propagate to the caller, except a ServerException while sending
        /// an email.
        /// </summary>
        public void SendAllChangesToServerAndUpdateSlowniki()
        {
            List<string> dokIds = LocalDatabase.Dokumenty.PobierzGUIDDokumentowDoPotwierdzenia();
            // A document is marked locally through PotwierdzDok only when gtC returns true; a
            // false result leaves the local record unchanged.
            foreach (String dokId in dokIds)
            {
                bool potwierdzonoZmiane = this.gtC.PotwierdzDokument(dokId);

                if (potwierdzonoZmiane)
                {
                    LocalDatabase.Dokumenty.PotwierdzDok(dokId);
                }
            }

            List<string> kpsIds = LocalDatabase.Dokumenty.PobierzGuidKPDoPotwierdzenia();
            // A KP id is passed to UsunKP only after the server call returns true, so one that
            // failed is not removed locally.
            foreach (String kpId in kpsIds)
            {
                bool wykonano = this.gtC.PotwierdzKP(kpId);

                if (wykonano)
                {
                    LocalDatabase.Dokumenty.UsunKP(kpId);
                }
            }

            this.gtTables.UpdateAllTables();

            int cechaSerwera = this.gtC.getCechaServer();
            // The settings file is rewritten only when the server value differs from the stored
            // one.
            if (Settings.KontrahentFind_cechaSerwer != cechaSerwera)
            {
                Settings.KontrahentFind_cechaSerwer = cechaSerwera;
                Settings.SaveToFile();
            }

            DataTable dt = LocalDatabase.Email.GetEmails();
            // Columns are read by position: 0 is the local row id given to UsunEmail, 1 an int, 2
            // a string and 3 an int flag where 1 maps to true. The unboxing casts need exactly
            // those column types.
            foreach (DataRow row in dt.Rows)
            {
                try
                {
                    this.gtC.WyslijDokument((int)row[1], (string)row[2], ((int)row[3]) == 1 ? true : false);
                    LocalDatabase.Email.UsunEmail((int)row[0]);
                }
                catch (ServerException)
                {
                    // A ServerException still deletes the queued row, so that email is not
                    // retried; any other exception leaves the row and aborts the rest of this
                    // method.
                    LocalDatabase.Email.UsunEmail((int)row[0]);
                }
            }

            // Falls back to PoziomyCen_GetMinId when the stored id is below 1 or
            // PoziomyCen_widoczna rejects it; for example, a stored 0 is always replaced.
            if (Settings.Grid_PoziomCenyId < 1 || !LocalDatabase.Slowniki.PoziomyCen_widoczna(Settings.Grid_PoziomCenyId))
            {
                Settings.Grid_PoziomCenyId = LocalDatabase.Slowniki.PoziomyCen_GetMinId();
            }

            PDA.UninstallPossible(DataProvider.DokAPI.BuforEmpty());
        }

        #region PomocniczeFunkcje
        /// <summary>
        /// Only raises the flag and a przerywany event; work stops at the next Stopped check, which
        /// may come only after a slow server call returns. The flag stays set until the next
        /// _Synchronizuj, so in a wszystko run the following steps stop at their own first Stopped
        /// check.
        /// </summary>
        public void Stop()
        {
            this.stop = true;
            this.StrzelStatusem(0, "Trwa przerywanie...", StatusZakonczeniaSynchronizacjiEnum.przerywany);
        }

        /// <summary>
        /// Adapter passed as PostepDelegate to the steps; it tags every progress report with the
        /// trwa status.
        /// </summary>
        void SygnalizujPostep(int? procent, String opis)
        {
            StrzelStatusem(procent, opis, StatusZakonczeniaSynchronizacjiEnum.trwa);
        }

        /// <summary>
        /// Handlers run synchronously here, so a slow handler delays the loop that reported the
        /// progress.
        /// </summary>
        void StrzelStatusem(int? procent, String info, StatusZakonczeniaSynchronizacjiEnum status)
        {
            if (this._Postep != null) this._Postep(this, new SyncInfoEventArgs(procent, info, status, this.typSynchronizacji));
        }

        //Przerywa synchronizację i uaktualnia slowniki jesli zadano
        private void Stopped(bool updateSlowniki)
        {
            // Does nothing until Stop sets the flag. With updateSlowniki true, as in the per-item
            // loops, gtTables.UpdateAllTables runs before the throw so dictionaries are refreshed
            // even on interruption; if that refresh throws, its exception replaces StopException
            // and the step records blad instead of przerwane.
            if (this.stop)
            {
                if (updateSlowniki)
                {
                    this.gtTables.UpdateAllTables();
                }
                throw new StopException();
            }
        }
        #endregion

        /// <summary>
        /// The steps run outside the try below because each catches its own exceptions and reports
        /// through Settings; the try guards only the dictionary refresh and the reading of
        /// statuses.
        /// </summary>
        private void _Synchronizuj(TypSynchronizacjiEnum typ)
        {
            this.typSynchronizacji = typ;

            // Clearing here makes bledy reflect only this run, while opis keeps whatever was last
            // written.
            bledy.Clear();
            this.stop = false;
            StrzelStatusem(0, "Rozpoczynanie synchronizacji...", StatusZakonczeniaSynchronizacjiEnum.start);

            StatusZakonczeniaSynchronizacjiEnum s;
            // wszystko runs goods, contractors, then documents in that order; a typ matching no
            // case runs no step and ends with ok.
            switch (typ)
            {
                case TypSynchronizacjiEnum.towary:
                    this._SynchronizujTowary(SygnalizujPostep);
                    break;
                case TypSynchronizacjiEnum.kontrahenci:
                    this._SynchronizujKontrahentow(SygnalizujPostep);
                    break;
                case TypSynchronizacjiEnum.dokumenty:
                    this._SynchronizujDokumenty(SygnalizujPostep);
                    break;
                case TypSynchronizacjiEnum.wszystko:
                    this._SynchronizujTowary(SygnalizujPostep);
                    this._SynchronizujKontrahentow(SygnalizujPostep);
                    this._SynchronizujDokumenty(SygnalizujPostep);
                    break;
            }

            s = StatusZakonczeniaSynchronizacjiEnum.ok;
            try
            {
                // Dictionaries are refreshed only while connProvider reports CONNECTED; a failure
                // here turns the final status into blad even when every step succeeded.
                if (connProvider.ConnectionState == ConnectionStateEnum.CONNECTED)
                {
                    StrzelStatusem(0, "Trwa uaktualnianie słowników...", StatusZakonczeniaSynchronizacjiEnum.start);
                    this.gtTables.UpdateAllTables();
                }

                // The final status is read back from the Settings values the steps just wrote. For
                // wszystko, przerwane outranks blad, which outranks ok: goods ok, contractors blad
                // and documents przerwane give przerwane.
                switch (typ)
                {
                    case TypSynchronizacjiEnum.towary:
                        s = Settings.Synchronizacja_twStatus;
                        break;
                    case TypSynchronizacjiEnum.kontrahenci:
                        s = Settings.Synchronizacja_khStatus;
                        break;
                    case TypSynchronizacjiEnum.dokumenty:
                        s = Settings.Synchronizacja_docStatus;
                        break;
                    case TypSynchronizacjiEnum.wszystko:
                        if (Settings.Synchronizacja_docStatus == StatusZakonczeniaSynchronizacjiEnum.przerwane
                            || Settings.Synchronizacja_khStatus == StatusZakonczeniaSynchronizacjiEnum.przerwane
                            || Settings.Synchronizacja_twStatus == StatusZakonczeniaSynchronizacjiEnum.przerwane)
                        {
                            s = StatusZakonczeniaSynchronizacjiEnum.przerwane;
                        }
                        else if (Settings.Synchronizacja_docStatus == StatusZakonczeniaSynchronizacjiEnum.blad
                            || Settings.Synchronizacja_khStatus == StatusZakonczeniaSynchronizacjiEnum.blad
                            || Settings.Synchronizacja_twStatus == StatusZakonczeniaSynchronizacjiEnum.blad)
                        {
                            s = StatusZakonczeniaSynchronizacjiEnum.blad;
                        }
                        else
                        {
                            s = StatusZakonczeniaSynchronizacjiEnum.ok;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                bledy.Add(new Blad(ex, "Błąd synchronizacji słowników"));
                s = StatusZakonczeniaSynchronizacjiEnum.blad;
            }

            // Only blad, ok and przerwane produce a closing event at 100 percent; any other status
            // value returns without one.
            switch (s)
            {
                default:
                    return;

                case StatusZakonczeniaSynchronizacjiEnum.blad:
                    // The text appends opis, the last message any step wrote, which in a wszystko
                    // run may come from an earlier step than the one that failed.
                    StrzelStatusem(100, String.Format("Dane zostały uaktualnione, ale wystąpiły błędy.\n{0}", this.opis), StatusZakonczeniaSynchronizacjiEnum.blad);
                    break;

                case StatusZakonczeniaSynchronizacjiEnum.ok:
                    StrzelStatusem(100, String.Format("Dane zostały uaktualnione."), StatusZakonczeniaSynchronizacjiEnum.ok);
                    break;

                case StatusZakonczeniaSynchronizacjiEnum.przerwane:
                    StrzelStatusem(100, String.Format("Przerwano."), StatusZakonczeniaSynchronizacjiEnum.przerwane);
                    break;
            }
        }

        #region Synchronizacja towarow i statnow

        /// <summary>
        /// Runs three phases in order: item changes, optional stock levels and optional photos. A
        /// failed item, warehouse batch or photo only sets error, giving blad at the end;
        /// exceptions that reach the outer catches end the method at once with przerwane or blad.
        /// </summary>
        private void _SynchronizujTowary(PostepDelegate postep)
        {
            try
            {
                int i = 0;
                int lastPercent = -1;
                bool error = false;

                int liczbaTowarowDoAktualizacji;
                // True for every mode except zawszRoznicowo, and for a run whose status is still
                // nieWykonane; in those cases every item is marked through
                // OznaczWszystkieTowaryDoSynchronizacji before counting. The value is reused below
                // to mark all photos as well.
                bool pobierzRoznicowo = (Settings.Synchronizacja_PobierzRoznicowoTw != Settings.RodzajSynchronizacjiRoznicowejEnum.zawszRoznicowo 
                    || Settings.Synchronizacja_twStatus == StatusZakonczeniaSynchronizacjiEnum.nieWykonane);
                if (pobierzRoznicowo)
                    gtC.OznaczWszystkieTowaryDoSynchronizacji();

                // razCalosc applies once: after this marking pass it is switched to zawszRoznicowo
                // and saved, so later runs skip the marking call unless the status is nieWykonane.
                if (Settings.Synchronizacja_PobierzRoznicowoTw == Settings.RodzajSynchronizacjiRoznicowejEnum.razCalosc)
                {
                    Settings.Synchronizacja_PobierzRoznicowoTw = Settings.RodzajSynchronizacjiRoznicowejEnum.zawszRoznicowo;
                    Settings.SaveToFile();
                }
                // Stop checks bracket the count call, so a stop requested during marking or
                // counting ends the step before any item is fetched.
                Stopped(false);
                liczbaTowarowDoAktualizacji = gtC.LiczbaTowarowDoAktualizacji();
                Stopped(false);
                TowarSyncInfo twNext = null, twAktual = null;
                
                // A count of zero or less skips the loop, so no item fetch runs.
                if (liczbaTowarowDoAktualizacji > 0)
                {
                    // Each call receives the previous item, so the server can move to the next
                    // change. An item that failed leaves twNext null, which ends the loop. So does
                    // the koniecZmian marker, or the counter passing the announced count.
                    do
                    {
                        twAktual = twNext;
                        twNext = null;

                        // No percentage is sent; the text shows the counter against the announced
                        // count, starting at 0 / 250 for a count of 250.
                        postep.Invoke(null, String.Format("Trwa uaktualnianie towarów\n\n {0} / {1}", i, liczbaTowarowDoAktualizacji));

                        try
                        {
                            twNext = TwAPI.PobierzNoweDaneTowaru(null, false, twAktual);
                            // When the returned item carries a Blad text, twNext is already set,
                            // so the error is logged with its ToString and the loop continues with
                            // that item as twAktual; only an exception from the call itself leaves
                            // twNext null.
                            if (!string.IsNullOrEmpty(twNext.Blad)) throw new Exception(twNext.Blad);
                        }
                        catch (NetworkException e)
                        {
                            // Network and offline exceptions are rethrown instead of logged per
                            // item, so a lost connection ends the step through the outer handlers
                            // rather than failing once for every item.
                            throw e;
                        }
                        catch (OfflineException e)
                        {
                            throw e;
                        }
                        catch (Exception e)
                        {
                            if (twNext != null)
                                bledy.Add(new Blad(e, twNext.ToString()));
                            else
                                bledy.Add(new Blad(e, null));

                            error = true;
                        }

                        Stopped(true);
                        // i counts fetches; because the loop test is i <= count, a count of 3
                        // allows fetches at i = 0, 1, 2 and 3 unless koniecZmian or a thrown call
                        // ends the loop earlier.
                        i++;
                        // ShrinkLubCompact runs after every 1000 fetches, e.g. after fetches 1000
                        // and 2000 of 2500.
                        if ((i % 1000) == 0)
                            LocalDatabase.ShrinkLubCompact();
                    } while (i <= liczbaTowarowDoAktualizacji && twNext != null && twNext.TypZmiany != (byte)TowarSyncInfo.RodzajZmianyEnum.koniecZmian);
                }

                // Stock levels come in batches: the value returned by StanyTowarow bounds idmag,
                // and each GetMoreStany(idmag) row gives an item id in column 0 and two decimals
                // in columns 1 and 2 for SetStany.
                if (Settings.PobierzStanyOsobno)
                {
                    i = 0;
                    lastPercent = -1;

                    int liczbaMagazynow = this.gtC.StanyTowarow();
                    // This catch takes any exception, network and offline included, skips the
                    // remaining batches and only sets error, so the photo phase still runs.
                    try
                    {
                        for (int idmag = 0; idmag < liczbaMagazynow; idmag++)
                        {
                            // The percentage is computed before each batch, so with 8 batches the
                            // events show 0, 12, 25, 37, 50, 62, 75 and 87; 100 is not reported
                            // here, and lastPercent suppresses repeats when batches outnumber
                            // percentage steps.
                            int percent = (int)(((double)i / (double)liczbaMagazynow) * 100);
                            if (percent != lastPercent)
                            {
                                postep.Invoke(percent, "Trwa uaktualnianie stanów magazynowych\n\n " + percent + " %");
                                lastPercent = percent;
                            }

                            Stopped(false);
                            DataTable dt = this.gtC.GetMoreStany(idmag);
                            foreach (DataRow row in dt.Rows)
                            {
                                int twId = (int)row[0];
                                LocalDatabase.Towary.SetStany(twId, (decimal)row[1], (decimal)row[2]);
                            }
                            // i grows only after a batch's rows are stored, and compaction runs
                            // every 100 batches.
                            if (((++i) % 100) == 0)
                                LocalDatabase.ShrinkLubCompact();
                        }
                    }
                    catch (Exception e)
                    {
                        bledy.Add(new Blad(e, "Błąd przy pobieraniu stanów towarów"));
                        error = true;
                    }
                }

                if (Settings.Synchronizacja_PobierzZdjeciaTw)
                {
                    i = 0;
                    // All photos are marked again when items were marked above or when
                    // Synchronizacja_ZmienionoUstawieniePobieraniaZdjec is set; that flag is then
                    // cleared and saved, so the full marking happens once per change of the
                    // setting.
                    if (pobierzRoznicowo || Settings.Synchronizacja_ZmienionoUstawieniePobieraniaZdjec)
                    {
                        this.gtC.OznaczWszystkieZdjeciaDoSynchronizacji();
                        Settings.Synchronizacja_ZmienionoUstawieniePobieraniaZdjec = false;
                        Settings.SaveToFile();
                    }

                    Stopped(false);
                    // The count variable is reused for photos; a zero count skips the photo loop.
                    liczbaTowarowDoAktualizacji = gtC.LiczbaZdjecDoAktualizacji();
                    Stopped(false);

                    // isFirst turns false only on the koniecZmian marker, and i < count caps the
                    // loop at count fetches. Unlike the item loop, a failed photo does not end the
                    // loop.
                    bool isFirst = true;
                    if (liczbaTowarowDoAktualizacji > 0)
                    {
                        ZmianaZdjecia zmianaZdjecia = null;
                        do
                        {
                            postep.Invoke(null, String.Format("Trwa uaktualnianie zdjęć towarów\n\n {0} / {1}", i, liczbaTowarowDoAktualizacji));

                            try
                            {
                                zmianaZdjecia = null;
                                zmianaZdjecia = TwAPI.ZwrocZmianeZdjecia(null,null);
                                if (!string.IsNullOrEmpty(zmianaZdjecia.Blad)) throw new Exception(zmianaZdjecia.Blad);
                                // zmieniono and usunieto store the change locally and then confirm
                                // it through PotwierdzAktualizacje with its IdZmiany and
                                // NumerZmiany; saving comes first, so a failed save leaves the
                                // change unconfirmed. Any other value is ignored.
                                switch ((ZmianaZdjeciaEnum)zmianaZdjecia.ZmianaZdjeciaEnum)
                                {
                                    case ZmianaZdjeciaEnum.koniecZmian:
                                        isFirst = false;
                                        break;
                                    case ZmianaZdjeciaEnum.zmieniono:
                                    case ZmianaZdjeciaEnum.usunieto:
                                        LocalDatabase.Towary.ZapiszZdjecieTowaru(zmianaZdjecia);
                                        gtC.PotwierdzAktualizacje(zmianaZdjecia.IdZmiany, zmianaZdjecia.NumerZmiany);
                                        break;
                                }                                
                            }
                            catch (NetworkException e)
                            {
                                throw e;
                            }
                            catch (OfflineException e)
                            {
                                throw e;
                            }
                            catch (Exception e)
                            {
                                if (zmianaZdjecia != null)
                                    bledy.Add(new Blad(e, zmianaZdjecia.ToString()));
                                else
                                    bledy.Add(new Blad(e, null));

                                error = true;
                            }

                            Stopped(true);
                            i++;
                            if ((i % 100) == 0)
                                LocalDatabase.ShrinkLubCompact();
                        } while (i < liczbaTowarowDoAktualizacji && isFirst != false);
                    }
                }

                // error collects failures from all three phases; it maps to blad and sets opis,
                // otherwise the step records ok.
                if (error)
                {
                    Settings.Synchronizacja_twStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                    this.opis = "Nie wszystkie towary udało się zsynchronizować.";
                }
                else
                {
                    Settings.Synchronizacja_twStatus = StatusZakonczeniaSynchronizacjiEnum.ok;
                }
            }
            catch (StopException)
            {
                // A stop caught from any phase lands here; the status becomes przerwane and no
                // Blad is added.
                Settings.Synchronizacja_twStatus = StatusZakonczeniaSynchronizacjiEnum.przerwane;
            }
            catch (System.Data.SqlServerCe.SqlCeException e)
            {
                String blad;
                // Only a message starting with that exact storage text is replaced by the
                // compaction advice; any other SQL CE message is shown unchanged.
                if (e.Message.StartsWith("Not enough storage is avaible"))
                {
                    blad = "Należy skompaktować bazę danych";
                }
                else
                {
                    blad = e.Message;
                }
                Settings.Synchronizacja_twStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                opis = "Wystąpił problem z SQL Serwerem: " + blad;
                bledy.Add(new Blad(e, opis));
            }
            catch (ServerException e)
            {
                Settings.Synchronizacja_twStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                opis = "Wystąpił problem na serwerze:\n" + e.Message;
                bledy.Add(new Blad(e, opis));
            }
            catch (NetworkException e)
            {
                Settings.Synchronizacja_twStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                opis = e.Message;
                bledy.Add(new Blad(e, opis));
            }
            catch (OfflineException e)
            {
                Settings.Synchronizacja_twStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                opis = "Operacja niedostępna w trybie off-line";
                bledy.Add(new Blad(e, opis));
            }
            catch (Exception e)
            {
                Settings.Synchronizacja_twStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                try
                {
                    // An unexpected exception is followed by a Ping: if it succeeds the exception
                    // message is kept, if it fails the connection is dropped and reopened and opis
                    // reports a connection problem.
                    this.gtC.Ping("Blad3");
                    opis = e.Message;
                }
                catch
                {
                    this.connProvider.Disconnect();
                    this.connProvider.TryConnect();
                    opis = "Wystąpił problem z połaczeniem.";
                }

                bledy.Add(new Blad(e, opis));
            }
        }
        #endregion

        #region Synchronizacja kontrahentow

        /// <summary>
        /// Sends every contractor from ZwrocKontrahentowDoSynchronizacji through
        /// KhAPI.DodajLubModyfikujKontrahenta and returns false if any of them failed. Failures are
        /// logged with the contractor's Symbol and do not stop the loop; network and offline
        /// exceptions and StopException leave the method.
        /// </summary>
        public bool EksportujKontrahentow(PostepDelegate postep)
        {
            int i = 0;
            int lastPercent = -1;
            bool error = false;
            List<Kontrahent> kontrahenci = LocalDatabase.Kontrahenci.ZwrocKontrahentowDoSynchronizacji();
            Stopped(false);
            foreach (Kontrahent k in kontrahenci)
            {
                // An empty list skips the loop, so the division never runs with a zero count. With
                // 200 contractors an event fires every second contractor, since 0/200 and 1/200
                // both give 0.
                int percent = (int)(((double)i / (double)kontrahenci.Count) * 100);
                if (percent != lastPercent)
                {
                    lastPercent = percent;
                    postep.Invoke(percent, "Trwa wysyłanie zmian kontrahentów\n\n " + percent + " %");
                }

                try
                {
                    KhAPI.DodajLubModyfikujKontrahenta(k, false);
                }
                catch (NetworkException)
                {
                    // Rethrown so the caller's outer handlers end the whole contractor step
                    // instead of logging one error per contractor.
                    throw;
                }
                catch (OfflineException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    bledy.Add(new Blad(e, k.Symbol));
                    error = true;
                }

                Stopped(false);
                i++;
            }
            return !error;
        }

        /// <summary>
        /// Contractors are sent before changes are fetched. The error flag set by the export is
        /// kept, and the import can only add to it, so a failed export still yields blad after a
        /// clean import.
        /// </summary>
        private void _SynchronizujKontrahentow(PostepDelegate postep)
        {
            int i = 0;
            bool error = false;
            int liczbaKontrahentowDoAktualizacji = 0;
            try
            {
                if (this.Kierunek == KierunekSynchronizacji.eksport || this.Kierunek == KierunekSynchronizacji.importEksport)
                {
                    error = !EksportujKontrahentow(postep);
                }

                if (this.Kierunek == KierunekSynchronizacji.import || this.Kierunek == KierunekSynchronizacji.importEksport)
                {
                    // Same marking rules as in the goods step, applied with the contractor
                    // settings and OznaczWszystkichKontrahentowDoSynchronizacji.
                    bool pobierzRoznicowo = (Settings.Synchronizacja_PobierzRoznicowoKh != Settings.RodzajSynchronizacjiRoznicowejEnum.zawszRoznicowo
                        || Settings.Synchronizacja_khStatus == StatusZakonczeniaSynchronizacjiEnum.nieWykonane);
                    if (pobierzRoznicowo)
                    {
                        this.gtC.OznaczWszystkichKontrahentowDoSynchronizacji();
                    }

                    if (Settings.Synchronizacja_PobierzRoznicowoKh == Settings.RodzajSynchronizacjiRoznicowejEnum.razCalosc)
                    {
                        Settings.Synchronizacja_PobierzRoznicowoKh = Settings.RodzajSynchronizacjiRoznicowejEnum.zawszRoznicowo;
                        Settings.SaveToFile();
                    }
                    Stopped(false);
                    liczbaKontrahentowDoAktualizacji = gtC.LiczbaKontrahentowDoAktualizacji();
                    Stopped(false);

                    i = 0;

                    // kAktual passes the previous result to the next fetch, as in the goods loop;
                    // a returned Blad text keeps kSyncInfo set and the loop goes on.
                    KontrahentSyncInfo kSyncInfo = null, kAktual = null;
                    if (liczbaKontrahentowDoAktualizacji > 0)
                    {
                        do
                        {
                            kAktual = kSyncInfo;
                            kSyncInfo = null;

                            postep.Invoke(null, String.Format("Trwa uaktualnianie kontrahentów\n\n {0} / {1}", i, liczbaKontrahentowDoAktualizacji));

                            try
                            {
                                kSyncInfo = KhAPI.PobierzNoweDaneKontrahenta(null, false, kAktual);
                                if (!string.IsNullOrEmpty(kSyncInfo.Blad)) throw new Exception(kSyncInfo.Blad);
                            }
                            catch (NetworkException e)
                            {
                                throw e;
                            }
                            catch (OfflineException e)
                            {
                                throw e;
                            }
                            catch (Exception e)
                            {
                                if (kSyncInfo != null)
                                    bledy.Add(new Blad(e, kSyncInfo.ToString()));
                                else
                                    bledy.Add(new Blad(e, null));

                                error = true;
                            }

                            // As with goods, a stop here refreshes dictionaries before unwinding,
                            // and the koniecZmian marker or a failed item ends the loop.
                            Stopped(true);
                            i++;
                            if ((i % 1000) == 0)
                                LocalDatabase.ShrinkLubCompact();
                        } while (i <= liczbaKontrahentowDoAktualizacji && kSyncInfo != null && kSyncInfo.TypZmiany != (byte)KontrahentSyncInfo.RodzajZmianyEnum.koniecZmian);
                    }    
                }

                // Status and opis are set the same way as in the goods step, but only the
                // contractor status field changes.
                if (error)
                {
                    Settings.Synchronizacja_khStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                    this.opis = "Nie wszystkich kontrahentów udało się zsynchronizować.";
                }
                else
                {
                    Settings.Synchronizacja_khStatus = StatusZakonczeniaSynchronizacjiEnum.ok;
                }
            }
            catch (StopException)
            {
                Settings.Synchronizacja_khStatus = StatusZakonczeniaSynchronizacjiEnum.przerwane;
            }
            catch (System.Data.SqlServerCe.SqlCeException e)
            {
                String blad;
                if (e.Message.StartsWith("Not enough storage is avaible"))
                {
                    blad = "Należy skompaktować bazę danych";
                }
                else
                {
                    blad = e.Message;
                }

                Settings.Synchronizacja_khStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                opis = "Wystąpił problem z SQL Serwerem: " + blad;
                bledy.Add(new Blad(e, opis));
            }
            catch (ServerException e)
            {
                Settings.Synchronizacja_khStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                opis = "Wystąpił problem na serwerze:\n" + e.Message;
                bledy.Add(new Blad(e, opis));
            }
            catch (NetworkException e)
            {
                Settings.Synchronizacja_khStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                opis = e.Message;
                bledy.Add(new Blad(e, opis));
            }
            catch (OfflineException e)
            {
                Settings.Synchronizacja_khStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                opis = "Operacja niedostępna w trybie off-line";
                bledy.Add(new Blad(e, opis));
            }
            catch (Exception e)
            {
                // Only the Ping label differs here; the reconnect handling matches the goods step.
                Settings.Synchronizacja_khStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                try
                {
                    this.gtC.Ping("Blad4");
                    opis = e.Message;
                }
                catch
                {
                    this.connProvider.Disconnect();
                    this.connProvider.TryConnect();
                    opis = "Wystąpił problem z połaczeniem.";
                }

                bledy.Add(new Blad(e, opis));
            }
        }
        #endregion

        #region Synchronizacja dokumentow

        /// <summary>
        /// Four parts run in order: refresh changed documents, update remaining amounts, delete
        /// headers and optionally download them again. czyWszedzieOK is cleared only by a
        /// ServerException on a single document; any exception escaping a part ends the step.
        /// </summary>
        private void _SynchronizujDokumenty(PostepDelegate postep)
        {
            bool czyWszedzieOK = true;
            try
            {
                // Local timestamps go to GetDocToSynchronize; an empty table skips the document
                // refresh, but the later parts still run.
                Hashtable ht = LocalDatabase.Dokumenty.GetTimestamps();

                if (ht.Count != 0)
                {
                    Stopped(false);
                    ArrayList listaIdDok = gtC.GetDocToSynchronize(ht);
                    Stopped(false);
                    int count = listaIdDok.Count;
                    int ile = 0;
                    int lastPercent = -1;
                    // The database is compacted before a non-empty batch and again every 150
                    // documents inside it.
                    if (count > 0) LocalDatabase.ShrinkLubCompact();
                    Stopped(false);

                    foreach (int id in listaIdDok)
                    {
                        Stopped(false);

                        // The percentage only throttles events while the text shows the counter:
                        // with 50 documents every item changes the percentage, with 1000 an event
                        // fires every 10 documents.
                        int percent = (int)(((double)ile / (double)count) * 100);
                        if (percent != lastPercent)
                        {
                            postep.Invoke(null, String.Format("Trwa uaktualnianie dokumentów\n\n {0} / {1}", ile, count));
                            lastPercent = percent;
                        }

                        try
                        {
                            Dokument dok = gtC.ViewDokumentDetails(id);
                            // Each fetched document is stored as POTWIERDZONY under its server id.
                            LocalDatabase.Dokumenty.AddOrUpdate(id, dok, StatusDokumentuOffline.POTWIERDZONY);
                        }
                        catch (ServerException e)
                        {
                            // The exact message Brak dokumentu w bazie danych removes the local
                            // copy instead of counting as an error; other ServerExceptions are
                            // logged and the loop continues, while exceptions of other types are
                            // not caught here and end the step.
                            if (e.Message.Equals("Brak dokumentu w bazie danych"))
                            {
                                LocalDatabase.Dokumenty.UsunDokument(id);
                            }
                            else
                            {
                                czyWszedzieOK = false;
                                bledy.Add(new Blad(e, null));
                            }
                        }

                        ile++;
                        if ((ile % 150) == 0)
                            LocalDatabase.ShrinkLubCompact();
                    }
                }

                Stopped(false);
                postep.Invoke(null, "Trwa uaktualnianie kwot pozostałych do zapłaty");
                Hashtable KwotyPozostaleId = LocalDatabase.Dokumenty.GetKwotyPozostale();
                Stopped(false);

                // The returned table maps a document id to a decimal amount; only ids present in
                // it are updated locally.
                Hashtable KwotyPozostale = gtC.GetKwotyPozostale(KwotyPozostaleId);

                foreach (int id in KwotyPozostale.Keys)
                {
                    LocalDatabase.Dokumenty.ZmienKwotePozostala(id, (decimal)KwotyPozostale[id]);
                }

                Stopped(false);
                // Headers are deleted before the optional download, so with the download switched
                // off no headers remain after this step.
                LocalDatabase.Dokumenty.UsunNaglowki();

                if (Settings.Synchronizacja_PobieranieNaglowkowDokumentow_Wlacz)
                {
                    postep.Invoke(null, "Trwa pobieranie należności...");
                    DataTable IdKontrahentow = LocalDatabase.Dokumenty.GetMojeDokIds();

                    DataTable KontrahenciTabela = null;
                    // Mode 0 passes an empty table and true as the flag argument, modes 1 and 2
                    // pass ids read locally, and any other mode passes null.
                    switch (Settings.Synchronizacja_PobieranieNaglowkowDokumentow_KontrahenciMode)
                    {
                        case 0:
                            KontrahenciTabela = new DataTable();
                            break;
                        case 1:
                            KontrahenciTabela = LocalDatabase.Kontrahenci.ZwrocIdyVIPow();
                            break;
                        case 2:
                            KontrahenciTabela = LocalDatabase.Kontrahenci.ZwrocWybranychDoSynchronizacjiDokumentow();
                            break;
                    }

                    // The returned counter sets how many GetMoreDokument(i) calls follow, each
                    // result saved with ZapiszNaglowki and each call preceded by a progress event
                    // and a stop check.
                    int counter = gtC.GetNaglowkiDokumentow(IdKontrahentow, Settings.Synchronizacja_PobieranieNaglowkowDokumentow_DataOd, 
                                KontrahenciTabela, Settings.Synchronizacja_PobieranieNaglowkowDokumentow_Naleznosci, 
                                ((Settings.Synchronizacja_PobieranieNaglowkowDokumentow_KontrahenciMode == 0)), 50);
                    for (int i = 0; i < counter; i++)
                    {
                        postep.Invoke(null, String.Format("Trwa pobieranie należności\n\n {0} / {1}", i, counter));
                        Stopped(false);
                        DataTable dokumenty = gtC.GetMoreDokument(i);
                        LocalDatabase.Dokumenty.ZapiszNaglowki(dokumenty);
                    }
                }

                // The status follows czyWszedzieOK; failures in the other parts have already left
                // through the catches.
                if (!czyWszedzieOK)
                {
                    Settings.Synchronizacja_docStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                    opis = "nie udało się zsynchronizować wszystkoch dokumentów";
                }
                else
                {
                    Settings.Synchronizacja_docStatus = StatusZakonczeniaSynchronizacjiEnum.ok;
                }
            }
            catch (StopException)
            {
                Settings.Synchronizacja_docStatus = StatusZakonczeniaSynchronizacjiEnum.przerwane;
            }
            catch (System.Data.SqlServerCe.SqlCeException e)
            {
                // Same storage-message handling as in the goods step.
                Settings.Synchronizacja_docStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                String blad;
                if (e.Message.StartsWith("Not enough storage is avaible"))
                {
                    blad = "Należy skompaktować bazę danych";
                }
                else
                {
                    blad = e.Message;
                }
                bledy.Add(new Blad(e, opis));
                opis = "Wystąpił problem z SQL Serwerem: " + blad;
            }
            catch (ServerException e)
            {
                Settings.Synchronizacja_docStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                bledy.Add(new Blad(e, opis));
                opis = "Wystąpił problem na serwerze:\n" + e.Message;
            }
            catch (Exception e)
            {
                // As in the other steps, a failed Ping triggers a disconnect and reconnect, and
                // the message is chosen from that outcome.
                Settings.Synchronizacja_docStatus = StatusZakonczeniaSynchronizacjiEnum.blad;
                String blad = String.Empty;
                try
                {
                    this.gtC.Ping("Blad5");
                    blad = e.Message;
                }
                catch
                {
                    this.connProvider.Disconnect();
                    this.connProvider.TryConnect();
                    blad = "Wystąpił problem z połączeniem.";
                }
                bledy.Add(new Blad(e, opis));
                opis = blad;
            }
        }
        #endregion
    }
}
