/*
 * Validates sales documents and cash receipts (KP), saves them either to the server connection or
 * to a local buffer, and looks them up online or locally. A public save first runs
 * SprawdzDokument, then goes through the base class's Run with a Functions value; the RunOnline
 * and RunOffline overrides below decide what each function does in each mode. Online saving sends
 * the document through gtC, writes the server's id, symbol and timestamp back into the local store
 * as sent, then tries to confirm it. Both gtC and dapi are set once in the constructor and shared
 * by every method.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using Obiekty;
using Wydruki;
using EVNENIX.AppCode;

namespace SubiektGTMobile.AppCode
{
    /// <summary>
    /// Document API for the mobile client; mixes local-store calls made directly through dapi with
    /// calls routed through Run, which need the online/offline switch.
    /// </summary>
    public class DokumentAPI : RunFunction
    {
        /// <summary>
        /// Server connection used only by the online paths and the confirmation methods.
        /// </summary>
        private SubiektGTConnection gtC;
        /// <summary>
        /// Local document store; holds the buffer, the temporary document and the copies of sent
        /// documents.
        /// </summary>
        private localDB.DokumentyLocal dapi;

        /// <summary>
        /// Asks the user a yes/no question; false stops the save. Everywhere it is used, a null
        /// handler means no question is asked and the save goes on.
        /// </summary>
        public delegate bool PytanieDelegate(string pytanie);

        public DokumentAPI(SubiektGTConnection gtConn, ConnProvider cp) : base(gtConn, cp)
        {
            gtC = gtConn;
            // The local store comes from the static LocalDatabase, not from the constructor
            // arguments.
            dapi = localDB.LocalDatabase.Dokumenty;
        }

        public void UstawPolaWlasne(Obiekty.Dokument dok)
        {
            // Replaces the document's custom-field list with the definitions kept locally for its
            // document type.
            dok.PolaWlasne = dapi.ZwrocPolaWlasne(null, dok.GetDokEnum());
        }
        /// <summary>
        /// Sprawdza czy wszystkie wewnetrzne listy (bufory) sa zsynchronizowane.
        /// </summary>
        /// <returns></returns>
        public bool AllSynchronized()
        {
            // True only when both the local document buffer and the local contractor list report
            // being synchronized.
            return dapi.AllSynchronized() && localDB.LocalDatabase.Kontrahenci.WszyscyKontrahenciZsynchronizowani();
        }
        public bool AllDokumentySynchronized()
        {
            return dapi.AllSynchronized();
        }

        public bool BuforEmpty()
        {
            return dapi.BuforEmpty();
        }

        /// <summary>
        /// Checks a contractor's credit limits for a document paid partly on credit and returns the
        /// strongest action found: BLOKADA beats OSTRZEZENIE, which beats BRAK. komunikat receives
        /// the text to show. Receipts (PA) and documents with no credit amount skip every check and
        /// get a null message. A contractor limit of 0 means that limit is off.
        /// </summary>
        public ParametryKontrahentow.Akcja SprawdzBlokadyIOstrzezenia(Dokument dok, Kontrahent kh, out string komunikat)
        {
            if(dok.GetDokEnum() != DokumentEnum.PA && dok.PlatnoscKredytKwota > 0)
            {
                // Dictionary saying, for each kind of limit, whether exceeding it blocks, warns or
                // is ignored.
                var pk = localDB.LocalDatabase.Slowniki.ParametryKontrahentow;
                var liczbaOk = true;
                var wartoscDoszczentuOk = true;
                var wartoscKredytOk = true;
                var czasDoSplatyOK = true;
                var wartoscSplatyOK = true;

                // Amount already paid on KP receipts for this contractor; it lowers the exposure
                // in the total-credit check.
                decimal zaplacone = localDB.LocalDatabase.Dokumenty.KwotaNaKP(kh.id);
                // Credit on buffered, not yet sent documents of this contractor; the document's
                // own id is passed along.
                decimal kredytBufor = localDB.LocalDatabase.Dokumenty.KwotaKredytuBufor(kh.id, dok.Dok_Id);

                liczbaOk = kh.KredytMaksLiczbaDokumentow == 0 || kh.LiczbaKredytowanychDokumentow < kh.KredytMaksLiczbaDokumentow;
                wartoscDoszczentuOk = kh.KredytMaksWartoscDokumentu == 0 || kh.KredytMaksWartoscDokumentu >= dok.PlatnoscKredytKwota;
                // Exposure = receivables + this credit + buffered credit − paid. E.g. 1000 + 500 +
                // 200 − 300 = 1400 against a limit of 1200 fails, and the message below reports an
                // excess of 200.
                wartoscKredytOk = kh.KredytMaksWartosc == 0 || kh.KredytMaksWartosc >= (kh.SumaNaleznosci + dok.PlatnoscKredytKwota + kredytBufor - zaplacone);
                PrzeterminowanePlatnosci przeterminowane = null;
                // Overdue data is fetched through Run only when at least one overdue limit is set;
                // otherwise both overdue checks stay true and przeterminowane stays null.
                if (kh.KredytMaksWartoscSpoznionegoKredytu > 0 || kh.KredytMaksLiczbaDniSpoznienia > 0)
                {
                    przeterminowane = ZwrocInformacjeOPrzeterminowanychNaleznosciach(kh.id);
                    // Passes when the day limit is off, when there are no overdue documents, or
                    // when the oldest overdue date plus the allowed days is still after today.
                    // E.g. oldest 10 days ago with a 7-day limit gives 3 days ago, so it fails.
                    czasDoSplatyOK = !(kh.KredytMaksLiczbaDniSpoznienia != 0 && przeterminowane.LiczbaDokumentow != 0) || ((DateTime)przeterminowane.NajstarszyDokument).AddDays(kh.KredytMaksLiczbaDniSpoznienia) > DateTime.Today;
                    // The overdue sum must be strictly below the limit; equal to the limit fails.
                    wartoscSplatyOK = kh.KredytMaksWartoscSpoznionegoKredytu == 0 || przeterminowane.LiczbaDokumentow == 0 || przeterminowane.SumaNaleznosci < kh.KredytMaksWartoscSpoznionegoKredytu;
                }

                // Blocking messages go to komunikaty, warnings to komunikatyAlert; the action
                // configured for each limit picks the list.
                var komunikaty = new System.Collections.Generic.List<string>();
                var komunikatyAlert = new System.Collections.Generic.List<string>();
                if (!liczbaOk)
                    switch (pk.Akcja_PrzekroczenieMaksymalnejLiczbyKredytowanychDokuemntow)
                    {
                        case ParametryKontrahentow.Akcja.BLOKADA:
                            {
                                var kom = String.Format("przekroczono maksymalną liczbę kredytowanych dokumentów wynoszącą {0}", kh.KredytMaksLiczbaDokumentow);
                                komunikaty.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.OSTRZEZENIE:
                            {
                                var kom = String.Format("przekroczono maksymalną liczbę kredytowanych dokumentów wynoszącą {0}", kh.KredytMaksLiczbaDokumentow);
                                komunikatyAlert.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.BRAK:
                            break;
                    }

                if (!wartoscDoszczentuOk)
                    switch (pk.Akcja_PrzekroczenieMaksymalnejWarotsciKredytowanegoDokuemntu)
                    {
                        case ParametryKontrahentow.Akcja.BLOKADA:
                            {
                                // The excess is printed with two decimals via N2.
                                var kom = String.Format("przekroczono maksymalną wartość kredytowanego dokumentu o {0,0:N2} zł", dok.PlatnoscKredytKwota - kh.KredytMaksWartoscDokumentu);
                                komunikaty.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.OSTRZEZENIE:
                            {
                                var kom = String.Format("przekroczono maksymalną wartość kredytowanego dokumentu o {0,0:N2} zł", dok.PlatnoscKredytKwota - kh.KredytMaksWartoscDokumentu);
                                komunikatyAlert.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.BRAK:
                            break;
                    }

                if (!wartoscKredytOk)
                    switch (pk.Akcja_PrzekroczenieLacznejWarotsciKredytowanychDokuemntow)
                    {
                        case ParametryKontrahentow.Akcja.BLOKADA:
                            {
                                var kom = String.Format("przekroczono maksymalną wartość całego kredytu o {0,0:N2} zł", (kh.SumaNaleznosci + dok.PlatnoscKredytKwota + kredytBufor - zaplacone) - kh.KredytMaksWartosc);
                                komunikaty.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.OSTRZEZENIE:
                            {
                                var kom = String.Format("przekroczono maksymalną wartość całego kredytu o {0,0:N2} zł", (kh.SumaNaleznosci + dok.PlatnoscKredytKwota + kredytBufor - zaplacone) - kh.KredytMaksWartosc);
                                komunikatyAlert.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.BRAK:
                            break;
                    }

                // The null test also covers the case where no overdue data was fetched.
                if (!czasDoSplatyOK && przeterminowane != null)
                {
                    switch (pk.Akcja_PrzekroczenieMaksymalnejLiczbyDniSpoznienia)
                    {
                        case ParametryKontrahentow.Akcja.BLOKADA:
                            {
                                // Days past the allowed window, rounded up. In the 10-day/7-day
                                // example this is 3, printed as "3 dni"; only exactly 1 uses
                                // "dzień".
                                int opoznienie = (int)Math.Ceiling((DateTime.Today - przeterminowane.NajstarszyDokument.AddDays(kh.KredytMaksLiczbaDniSpoznienia)).TotalDays);
                                var kom = String.Format("przekroczono maksymalną liczbe dni spóźnienia o {0} {1}", opoznienie, opoznienie == 1 ? "dzień" : "dni");
                                komunikaty.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.OSTRZEZENIE:
                            {
                                int opoznienie = (int)Math.Ceiling((DateTime.Today - przeterminowane.NajstarszyDokument.AddDays(kh.KredytMaksLiczbaDniSpoznienia)).TotalDays);
                                var kom = String.Format("przekroczono maksymalną liczbe dni spóźnienia o {0} {1}", opoznienie, opoznienie == 1 ? "dzień" : "dni");
                                komunikatyAlert.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.BRAK:
                            break;
                    }
                }
                if (!wartoscSplatyOK && przeterminowane != null)
                {
                    switch (pk.Akcja_PrzekroczenieMaksymalnejWartosciSpoznionychDokumentow)
                    {
                        case ParametryKontrahentow.Akcja.BLOKADA:
                            {
                                var kom = String.Format("przekroczono maksymalną wartość przeterminowanego kredytu o {0,0:N2} zł", przeterminowane.SumaNaleznosci - kh.KredytMaksWartoscSpoznionegoKredytu);
                                komunikaty.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.OSTRZEZENIE:
                            {
                                var kom = String.Format("przekroczono maksymalną wartość przeterminowanego kredytu o {0,0:N2} zł", przeterminowane.SumaNaleznosci - kh.KredytMaksWartoscSpoznionegoKredytu);
                                komunikatyAlert.Add(kom);
                                break;
                            }
                        case ParametryKontrahentow.Akcja.BRAK:
                            break;
                    }
                }
                // Blocking reasons come first under one header. Warnings follow under
                // "Ostrzeżenia:" when something also blocks, or under "Uwaga!" with a closing save
                // question when nothing blocks, so the text can be passed straight to a
                // PytanieDelegate.
                StringBuilder sb = new StringBuilder();
                if(komunikaty.Count > 0)
                {
                    sb.Append("Nie można zapisać dokumentu, ponieważ:");
                    foreach (var k in komunikaty)
                    {
                        sb.Append(String.Format("\n- {0}", k));
                    }
                    sb.Append("\n");
                }
                if (komunikatyAlert.Count > 0)
                {
                    if (komunikaty.Count == 0)
                    {
                        sb.Append("Uwaga!");
                    }
                    else
                        sb.Append("Ostrzeżenia:");
                    foreach (var k in komunikatyAlert)
                    {
                        sb.Append(String.Format("\n- {0}", k));
                    }
                    sb.Append("\n");
                    if (komunikaty.Count == 0)
                        sb.Append("Czy chcesz zapisać dokument?");
                }
                komunikat = sb.ToString();
                // Any blocking message wins over warnings, whatever order the checks ran in.
                if (komunikaty.Count > 0)
                    return ParametryKontrahentow.Akcja.BLOKADA;
                if (komunikatyAlert.Count > 0)
                    return ParametryKontrahentow.Akcja.OSTRZEZENIE;
                return ParametryKontrahentow.Akcja.BRAK;
            }
            else
            {
                komunikat = null;
                return ParametryKontrahentow.Akcja.BRAK;
            }
        }

        /// <summary>
        /// The only check made on a receipt: its contractor must not have local changes that were
        /// never synchronized.
        /// </summary>
        private void SprawdzKP(KP kp)
        {
            if (!localDB.LocalDatabase.Kontrahenci.NieBylZmienianyNaKliencie(kp.KontrahentId))
                throw new DokumentException("Nie można zapisać dokumentu. Kontrahent nie jest poprawnie zsynchronizowany");

        }

        /// <summary>
        /// Runs the pre-save checks in a fixed order and throws on the first failure; the value
        /// check and the limit checks may instead ask pytanieHandler. When bufor is true the
        /// contractor-synchronization check is skipped, so buffered documents may refer to locally
        /// edited contractors.
        /// </summary>
        private void SprawdzDokument(Dokument dok, Kontrahent kh, PytanieDelegate pytanieHandler, bool bufor, bool sprawdzBlokady)
        {
            // Credit is refused outright when deferred payments are switched off in the company
            // data.
            if (dok.PlatnoscKredytKwota > 0 && !localDB.LocalDatabase.Slowniki.DanePodmiotu_GetPlatnosciOdroczone())
            {
                throw new Exception("Obsługa kredytu kupieckiego jest wyłączona.");
            }
            DokumentEnum de = dok.GetDokEnum();
            var pd = localDB.LocalDatabase.Slowniki.ZwrocParametryDokumentu(de, dok.DefiniowalnyId);
            
            try
            {
                // Only the warning exception from the value check is caught here, and the handler
                // decides whether to go on. Any other exception from the check reaches the caller.
                Calculator.KontrolaWartDokumentu(dok, (int)pd.KontrolaWartosci, (int)pd.Prog, pd.WartoscProgu);
            }
            catch (KontrolaWartosciOstrzezenieException ex)
            {
                if (pytanieHandler != null && !pytanieHandler(ex.Message + "\nKontynuować?"))
                    throw new Exception("Dokument nie został zapisany");
            }
            // A document with no positions is rejected here, so the save path never sends an empty
            // one.
            if (dok.Pozycje.Count == 0)
            {
                throw new DokumentException("Nie ustawiono żadnej pozycji.");
            }
            // -1 marks a missing contractor; receipts (PA) may be saved without one.
            if (dok.KontrahentId == -1 && de != DokumentEnum.PA)
            {
                throw new DokumentException("Nie wybrano kontrahenta.");
            }

            if (de != DokumentEnum.PA && !localDB.LocalDatabase.Kontrahenci.NieBylZmienianyNaKliencie(dok.KontrahentId) && !bufor)
                throw new DokumentException("Nie można zapisać dokumentu. Kontrahent nie jest poprawnie zsynchronizowany");

            // Only FS, RS, PAi and ZK are rejected for a credit due date before the issue date;
            // other document types pass this check.
            if (dok.PlatnoscKredytKwota > 0 && dok.DataWystawienia > dok.PlatnoscKredytTerminRealizacji)
            {
                if (de == DokumentEnum.FS || de == DokumentEnum.RS || de == DokumentEnum.PAi)
                    throw new DokumentException("Nie można zapisać dokumentu. Termin płatności kredytu nie może być wcześniejszy niż data wystawienia dokumentu.");
                else if (de == DokumentEnum.ZK)
                    throw new DokumentException("Nie można zapisać dokumentu. Termin realizacji zamówienia nie może być wcześniejszy niż data wystawienia dokumentu.");
            }

            // sprawdz blokady
            if (sprawdzBlokady)
            {
                string komunikat;
                // The limit check is reached through DataProvider.DokAPI rather than called on
                // this instance.
                var akcja = EVNENIX.AppCode.DataProvider.DokAPI.SprawdzBlokadyIOstrzezenia(dok, kh, out komunikat);
                switch (akcja)
                {
                    case ParametryKontrahentow.Akcja.BLOKADA:
                        throw new Exception(komunikat);
                    case ParametryKontrahentow.Akcja.OSTRZEZENIE:
                        // A warning passes when there is no handler or the user answers yes; a
                        // block always throws with the composed message.
                        if(pytanieHandler != null && !pytanieHandler(komunikat))
                            throw new Exception("Dokument nie został zapisany");
                        break;
                    case ParametryKontrahentow.Akcja.BRAK:
                        break;
                }
            }
            // sprawdź czy wymagane pola własne ustawione
            foreach (PoleWlasne pw in dok.PolaWlasne)
            {
                if (pw.Wymagane && !pw.Ustawione)
                    throw new Exception("Nie wszystkie wymagane pola własne zostały ustawione.");
            }
        }

        /// <summary>
        /// Validates without buffer mode, saves through Run and returns the server id. The
        /// temporary document is removed only after a save that throws nothing. Offline, RunOffline
        /// has no ZapiszDokument case, so Run ends in NotAvaibleOfflineException and the temporary
        /// document is kept.
        /// </summary>
        public int Zapisz(Dokument dok, Kontrahent kh, PytanieDelegate pytanieHandler, bool sprawdzBlokady)
        {
            SprawdzDokument(dok, kh, pytanieHandler, false, sprawdzBlokady);
            int id = (int)Run(Functions.ZapiszDokument, dok);
            dapi.UsunDokumentTymczasowy();
            return id;
        }

        /// <summary>
        /// Re-sends a buffered document: it loads the document from the local store and fetches the
        /// contractor unless it is a receipt. Credit limits are not checked again here.
        /// </summary>
        public int Zapisz(int dokId, PytanieDelegate pytanieHandler)
        {
            var dok = dapi.ViewDokumentDetails(dokId);
            var kh = dok.GetDokEnum() == DokumentEnum.PA ? null : EVNENIX.AppCode.DataProvider.KhAPI.ZwrocDaneKontrahenta(dok.KontrahentId);
            return Zapisz(dok, kh, pytanieHandler, false);
        }

        /// <summary>
        /// Buffers a document without needing the server. When sprawdz is true, the full checks run
        /// in buffer mode, credit limits included; then the document is stored and the temporary
        /// one removed.
        /// </summary>
        public void ZapiszDoBufora(Dokument dok, Kontrahent kh, bool sprawdz, PytanieDelegate pytanieHandler)
        {
            if (sprawdz)
                SprawdzDokument(dok, kh, pytanieHandler, true, true);
            dapi.ZapiszDoBufora(dok);
            dapi.UsunDokumentTymczasowy();
        }

        /// <summary>
        /// Stores the receipt in the buffer with no checks at all.
        /// </summary>
        public void ZapiszDoBufora(KP kp)
        {
            dapi.ZapiszDoBufora(kp);
        }

        public KPResult ZapiszKP(KP kp)
        {
            SprawdzKP(kp);
            // No offline case exists for ZapiszKP, so offline this throws
            // NotAvaibleOfflineException.
            return (KPResult)Run(Functions.ZapiszKP, kp);
        }

        /// <summary>
        /// Online the document is sent and true comes back; offline the request is queued in the
        /// local e-mail table and false comes back, so false means queued rather than failed.
        /// </summary>
        public bool WyslijEmail(int dokId, string email, bool KP)
        {
            return (bool)Run(Functions.Email, dokId, email, KP);
        }
        /// <summary>
        /// A document kept in the local store is read from there even when online; only unknown ids
        /// go through Run.
        /// </summary>
        public Obiekty.Dokument ViewDokumentDetails(int nr)
        {
            if (dapi.JestWBazie(nr))
                return dapi.ViewDokumentDetails(nr);
            else
                return (Dokument)Run(Functions.ViewDokumentDetails, nr);
        }

        public Dokument ViewDokument_FromBufor(int dokId)
        {
            return dapi.ViewDokumentDetails(dokId);
        }

        /// <summary>
        /// Any error while reading the receipt from the local store is turned into null.
        /// </summary>
        public KP ViewKP_FromLocal(int dokId)
        {
            try
            {
                return dapi.ViewKPDetails(dokId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool JestDokTymczasowy()
        {
            return dapi.JestTymczasowy();
        }
        /// <summary>
        /// Returns null when no temporary document exists.
        /// </summary>
        public Dokument ZwrocDokumentTymczasowy()
        {
            if (dapi.JestTymczasowy())
                return dapi.ViewDokumentTymczasowy();
            else
                return null;
        }

        /// <summary>
        /// Server search. Offline, RunOffline returns null for it, so callers must handle a null
        /// list.
        /// </summary>
        public ArrayList FindDokument(DateTime odData, DateTime doData, int khId, int dokTyp, int dokPodtyp, bool naleznosci, bool przeterminowane, bool tylkoMoj, int sortujWg, int iloscWierszyWyniku)
        {
            return (ArrayList)Run(Functions.FindDocuments, odData, doData, khId, dokTyp, dokPodtyp, naleznosci, przeterminowane, tylkoMoj, sortujWg, iloscWierszyWyniku);
        }

        /// <summary>
        /// Searches only the local store, in either mode.
        /// </summary>
        public DataTable FindDokumentLocal(DateTime odData, DateTime doData, int khId, int dokTyp, int dokPodtyp, bool naleznosci, bool przeterminowane, bool tylkoMoje, int sortujWg)
        {
            return dapi.FindDokuments(odData, doData, khId, dokTyp, dokPodtyp, naleznosci, przeterminowane, tylkoMoje, sortujWg);
        }

        public DataTable FindDokumentKPLocal(DateTime odData, DateTime doData, int khId)
        {
            return dapi.FindKP(odData, doData, khId, 0);
        }

        public void UsunZBufora(int dokId)
        {
            dapi.UsunDokument(dokId);
        }

        public void UsunKpZBufora(int dokId)
        {
            dapi.UsunKP(dokId);
        }

        public DataTable GetMoreDokuments(int porcja)
        {
            return (DataTable)Run(Functions.GetMoreDokuments, porcja);
        }

        /// <summary>
        /// rozliczenia picks the receipt buffer; otherwise the document buffer is listed.
        /// </summary>
        public DataTable PokazBufor(bool rozliczenia)
        {
            if (rozliczenia)
                return dapi.ShowBuforKP();
            else
                return dapi.ShowBuforDokumenty();
        }

        /// <summary>
        /// Confirmation is only attempted while connected; offline and every error both return
        /// false.
        /// </summary>
        public bool PotwierdzDokument(string guid)
        {
            switch (connProvider.ConnectionState)
            {
                case EVNENIX.AppCode.ConnectionStateEnum.CONNECTED:
                    try
                    {
                        return gtC.PotwierdzDokument(guid);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                default://offine
                    return false;
            }
        }

        public bool PotwierdzKP(string guid)
        {
            switch (connProvider.ConnectionState)
            {
                case EVNENIX.AppCode.ConnectionStateEnum.CONNECTED:
                    try
                    {
                        return gtC.PotwierdzKP(guid);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                default://offine
                    return false;
            }
        }

        /// <summary>
        /// Online it is the first cell of the contractor's summary table; offline it is the sum
        /// from the local store.
        /// </summary>
        public decimal SumaNaleznosci(int khid)
        {
            return (decimal)Run(Functions.pokazNaleznosci, khid);
        }

        /// <summary>
        /// Sends a document and returns its new server id. When there are more positions than the
        /// configured limit, it sends the header with no positions, then the positions in batches,
        /// then asks for issuing with null. E.g. a limit of 50 and 120 positions gives batches of
        /// 50, 50 and 20.
        /// </summary>
        private int Zapisz(Dokument d)
        {
            // The local id from before sending; AddOrUpdate uses it to find the local record to
            // replace.
            int oldId = d.Dok_Id;

            int liczbaPozycjiPrzySynchronizacji = Settings.Synchronizacja_LiczbaPozycji;
            ArrayList daneDokumentu = null;
            if (d.Pozycje.Count <= liczbaPozycjiPrzySynchronizacji)
                daneDokumentu = gtC.WystawDokumentSprzedazy(d);
            else
            {
                ArrayList pozycjeTmp = d.Pozycje;
                try
                { 
                    // Positions are cleared so that PrzeslijDokument sends only the header.
                    d.Pozycje = null;
                    gtC.PrzeslijDokument(d);
                    PaczkaPozycji paczka = new PaczkaPozycji();
                    for (int i = 0; i < pozycjeTmp.Count; i++)
                    {
                        paczka.Pozycje.Add(pozycjeTmp[i]);
                        // The second condition flushes the last, partial batch.
                        if(paczka.Pozycje.Count == liczbaPozycjiPrzySynchronizacji || (i + 1) == pozycjeTmp.Count)
                        {
                            gtC.DodajPozycje(paczka);
                            // The same batch object is reused, so it is cleared only after
                            // DodajPozycje has returned.
                            paczka.Pozycje.Clear();
                        }
                    }
                    daneDokumentu = gtC.WystawDokumentSprzedazy(null);
                }
                finally
                {
                    // The caller's position list is put back even when a send fails.
                    d.Pozycje = pozycjeTmp;
                }
            }
            // The response holds strings: symbol at index 0, id at 1, timestamp at 2.
            d.Dok_Id = int.Parse((string)daneDokumentu[1]);
            d.Symbol = (string)daneDokumentu[0];
            d.Timestamp = long.Parse((string)daneDokumentu[2]);
            // The local copy now carries the server id and is marked as sent before confirmation
            // is tried.
            dapi.AddOrUpdate(oldId, d, localDB.StatusDokumentuOffline.WYSŁANY);
            // A failed confirmation is ignored: the document stays sent but unconfirmed locally,
            // and the returned id is unaffected.
            try
            {
                if (gtC.PotwierdzDokument(d.GUID))
                    dapi.PotwierdzDok(d.GUID);
            }
            catch (Exception)
            { }
            return d.Dok_Id;
        }

        private KPResult Zapisz(KP d)
        {
            // The server result fills in the receipt's own data and supplies its settlements
            // (Rozliczenia) for the local record.
            KPResult r = gtC.WystawDokument(d);
            d.UzupelnijDane(r);
            dapi.AddOrUpdateKP(d, localDB.StatusDokumentuOffline.WYSŁANY, r.Rozliczenia);
            // Same rule as for documents: a failed confirmation does not fail the save.
            try
            {
                if (gtC.PotwierdzKP(d.GUID))
                    dapi.PotwierdzKP(d.GUID);
            }
            catch (Exception)
            { }
            return r;
        }

        public PrzeterminowanePlatnosci ZwrocInformacjeOPrzeterminowanychNaleznosciach(int khId)
        {
            return (PrzeterminowanePlatnosci)Run(Functions.PrzeterminowaneNaleznosci, khId);
        }

        /// <summary>
        /// Details come from the server, and the realization status is then set from the local
        /// store.
        /// </summary>
        private Dokument ViewDokDetOnline(int id)
        {
            Dokument d = gtC.ViewDokumentDetails(id);
            dapi.UstawStatusRealizacji(d);
            return d;
        }

        /// <summary>
        /// Parameters are read by position and cast to exactly the types the public callers pass; a
        /// different order or type gives an InvalidCastException.
        /// </summary>
        protected override object RunOnline(Functions Functions, params object[] p)
        {
            switch (Functions)
            {
                case Functions.pokazNaleznosci:
                    {
                        // First row, first column of the contractor's summary table.
                        return gtC.SumyZINKontrahenta((int)p[0]).Rows[0][0];
                    }
                case Functions.ZapiszDokument:
                    {
                        return Zapisz((Dokument)p[0]);
                    }
                case Functions.ZapiszKP:
                    {
                        return Zapisz((KP)p[0]);
                    }
                case Functions.FindDocuments:
                    {
                        return gtC.FindDokument((DateTime)p[0], (DateTime)p[1], (int)p[2], (int)p[3], (int)p[4], (bool)p[5], (bool)p[6], (bool)p[7], (int)p[8], (int)p[9]);
                    }
                case Functions.GetMoreDokuments:
                    {
                        return gtC.GetMoreDokument((int)p[0]);
                    }
                case Functions.ViewDokumentDetails:
                    {
                        return ViewDokDetOnline((int)p[0]);
                    }
                case Functions.Email:
                    {
                        gtC.WyslijDokument((int)p[0], (string)p[1], (bool)p[2]);
                        return true;
                    }
                case Functions.PrzeterminowaneNaleznosci:
                    {
                        return gtC.ZwrocInformacjeOPrzeterminowanychPlatnosciach((int)p[0]);
                    }
                // Functions without an online case end here.
                default:
                    throw new Exception("Funkcja nie została zaimplementowana w wersji online");
            }
        }
        /// <summary>
        /// Offline mode serves only the functions that can be answered from the local store.
        /// Searches return null, and any other function, including both save functions, throws
        /// NotAvaibleOfflineException.
        /// </summary>
        protected override object RunOffline(Functions Functions, params object[] p)
        {
            switch (Functions)
            {
                case Functions.FindDocuments:
                    {
                        return null;
                    }
                case Functions.GetMoreDokuments:
                    {
                        return null;
                    }
                case Functions.pokazNaleznosci:
                    {
                        return dapi.SumaNaleznosci((int)p[0]);
                    }
                case Functions.ViewDokumentDetails:
                    {
                        return dapi.ViewDokumentDetails((int)p[0]);
                    }
                case Functions.Email:
                    {
                        localDB.LocalDatabase.Email.AddEmail((int)p[0], (string)p[1], (bool)p[2]);
                        // false tells WyslijEmail's caller that the e-mail was only queued.
                        return false;
                    }
                case Functions.PrzeterminowaneNaleznosci:
                    {
                        return dapi.PrzeterminowaneNaleznosci((int)p[0]);
                    }
                default:
                    throw new NotAvaibleOfflineException("Funkcja dostępna tylko w trybie on-line");
                    
            }
        }
    }
}
