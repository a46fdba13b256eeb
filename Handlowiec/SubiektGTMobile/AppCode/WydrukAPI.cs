/*
 * Builds printouts of documents and sends them to a file, a viewer, email or one of two printers,
 * and keeps the text printer's settings and control-code sets in local tables. Each public print
 * entry point claims a shared busy flag under a lock, queues the work on a pool thread and returns
 * at once. Results and errors reach the UI only as status events, and only the newest subscriber
 * receives them. A single document goes through UtworzWydruki, which uses the server when no local
 * template was found and renders locally otherwise, and then the requested action runs on the
 * result. Printer choice is read from settings on each use, and the constructor must create the
 * tables before the saved configuration can be loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Data.SqlServerCe;
using SubiektGTMobile.localDB;
using System.Threading;
using Tools;

using SubiektGTMobile.AppCode;
using EVNENIX.AppCode;
using static EVNENIX.AppCode.DataProvider;

using SubiektGTMobile;

namespace SubiektGTMobile.AppCode
{
    /// <summary>
    /// Inherits the online/offline dispatch of RunFunction: calls to Run land in the RunOnline or
    /// RunOffline override at the end of the class, and OdpalMetodeOnline wraps server calls so
    /// that offline mode surfaces as RunFunction.OfflineException. One instance owns both printer
    /// objects and the busy flag, so every job started through it is serialized against the others,
    /// while separate instances would not see each other's flag.
    /// </summary>
    public class WydrukAPI : RunFunction
    {
        #region Definicje

        /// <summary>
        /// Selects what RozpocznijDrukowanie and OperacjaNaPlikuWydruku_LokalnyPlik do once a
        /// printout exists. The value also feeds the pdf and txt decisions in RozpocznijDrukowanie:
        /// drukuj always forces a text printout, and otworz asks for the graphics form when the
        /// file format setting is graphical.
        /// </summary>
        public enum AkcjaEnum
        {
            /// <summary>
            /// With nicNieRob the document is still generated, and a copy is kept only when saving
            /// or email was requested, so it is not a pure no-op in RozpocznijDrukowanie.
            /// </summary>
            nicNieRob = 0, drukuj = 1, otworz = 2
        }

        /// <summary>
        /// Signature of the callback that DrukujWieleDokumentow invokes with the server's message
        /// about documents it could not produce; it is called on the pool thread, not on the UI
        /// thread.
        /// </summary>
        public delegate void BladDelegate(string blad);

        /// <summary>
        /// Raised only through OdpalZmianeStatusu, which also forwards both printers' own
        /// ZmianaStatusu events. A subscriber therefore sees preparation messages, errors and
        /// printer messages in one stream, always with this object as sender.
        /// </summary>
        public event EventHandler<Wydruki.StatusEventArgs> ZmianaStatusuDrukarki;
        /// <summary>
        /// Guards only the reads and writes of zajete. It is never held while a document is
        /// generated, saved or printed, so a caller on the UI thread blocks only for the short flag
        /// check.
        /// </summary>
        public object zajeteLock = new object();
        /// <summary>
        /// True from the moment one of the three print entry points accepts a job until that job's
        /// finally block runs. Outside code that reads it sees the same flag; taking zajeteLock
        /// keeps its view consistent with the check-and-set in those entry points.
        /// </summary>
        public bool zajete = false;

        /// <summary>
        /// Local database holding the text printer row, the control-code sets and the
        /// default-template table; the constructor assigns it before CreateTable needs it.
        /// </summary>
        private SubiektGTMobile.localDB.DataBase db;
        /// <summary>
        /// Server connection used for single and batch printout downloads and for online recipient
        /// lookups in RunOnline.
        /// </summary>
        private EVNENIX.AppCode.SubiektGTConnection gtC;
        /// <summary>
        /// Local document store that RunOffline reads document details from. KP details are read
        /// through LocalDatabase.Dokumenty directly instead of through this field.
        /// </summary>
        private SubiektGTMobile.localDB.DokumentyLocal dapi;
        /// <summary>
        /// Local contractor store that RunOffline uses for recipient details when the app is
        /// offline.
        /// </summary>
        private SubiektGTMobile.localDB.KontrahenciLocal kapi;

        /// <summary>
        /// Printer used whenever Settings.Wydruki_Tekstowo is false, and the only target of
        /// PokazOknoSterownika whatever the setting says.
        /// </summary>
        private DrukarkaVelrorex drukarkaVelrorex;
        /// <summary>
        /// Printer used whenever Settings.Wydruki_Tekstowo is true. Its Konfiguracja comes from
        /// wy_DrukarkaTekstowa and is replaced each time KonfiguracjaDrukarkiTekstowej is set.
        /// </summary>
        private Wydruki.DrukarkaTekstowa drukarkaTekstowa;

        #endregion

        /// <summary>
        /// Opens the local stores, creates and seeds the printer tables on first run, and loads the
        /// saved text printer settings. Both printers report through the same status handler, so
        /// the form sees one stream whichever printer is active.
        /// </summary>
        public WydrukAPI(EVNENIX.AppCode.SubiektGTConnection gtConn, EVNENIX.AppCode.ConnProvider cp)
            : base(gtConn,cp)
        {
            // Keeps the same connection the base class received, for the direct GetFile, GetFiles
            // and ViewKontrahentDetails calls made by this class.
            gtC = gtConn;

            // The three local stores are captured once here, and the fields keep these references
            // for the life of the instance.
            dapi = LocalDatabase.Dokumenty;
            db = LocalDatabase.DataBase;
            kapi = LocalDatabase.Kontrahenci;

            // Must run after db is assigned and before the configuration is read, because
            // ZwrocKonfiguracjeDrukarkiTekstowej queries wy_DrukarkaTekstowa and that table exists
            // only once CreateTable has run. On a first run it also creates and seeds the
            // control-code and default-template tables.
            CreateTable();
            // The text printer is created before its settings are loaded so the loaded
            // configuration can be assigned straight to it.
            drukarkaTekstowa = new Wydruki.DrukarkaTekstowa();
            // When no settings row has been saved yet, this assigns null.
            drukarkaTekstowa.Konfiguracja = ZwrocKonfiguracjeDrukarkiTekstowej();

            // The second printer gets no configuration from this class; its setup happens inside
            // its own type.
            drukarkaVelrorex = new DrukarkaVelrorex();


            // Both subscriptions point at OdpalZmianeStatusu, so printer events reach only the
            // newest ZmianaStatusuDrukarki subscriber, the same as job messages. They are added
            // once and never removed, so each printer keeps this instance reachable for as long as
            // the printer itself is reachable.
            drukarkaTekstowa.ZmianaStatusu += OdpalZmianeStatusu;
            drukarkaVelrorex.ZmianaStatusu += OdpalZmianeStatusu;
        }

        /// <summary>
        /// The setter stores the value and then reloads it from the database. The live
        /// configuration always matches what was written, including StronaKodowaZrodlowa, which is
        /// set only on load.
        /// </summary>
        public Wydruki.Konfiguracja KonfiguracjaDrukarkiTekstowej
        {
            get
            {
                // Returns whatever was last assigned, which is null on a database where no
                // configuration row has been saved yet.
                return drukarkaTekstowa.Konfiguracja;
            }
            set
            {
                // Assigned before saving, so if the save throws, the printer keeps the new unsaved
                // settings and the exception reaches the caller. value must be non-null with Port
                // and KodySterujace set, because the save reads members of both.
                drukarkaTekstowa.Konfiguracja = value;
                // The first save inserts the row and later saves update it; see
                // ZapiszKonfiguracjeDrukarkiTekstowej.
                ZapiszKonfiguracjeDrukarkiTekstowej(value);
                // Replaces the caller's object with a freshly loaded one, so later changes the
                // caller makes to its own instance no longer reach the printer. The reloaded Port
                // is a new SerialPort built from the stored values, and the control-code strings
                // come from wy_KodySterujace rather than from the object passed in.
                drukarkaTekstowa.Konfiguracja = ZwrocKonfiguracjeDrukarkiTekstowej();
            }
        }

        /// <summary>
        /// Text is sent to whichever printer this returns at the moment of the call; the choice is
        /// not cached anywhere in the class.
        /// </summary>
        public Wydruki.DrukarkaBase BiezacaDrukarka
        {
            get
            {
                // Chosen on every access from the current setting. A job and a later
                // PrzerwijDrukowanie can reach different printers if the setting changes in
                // between.
                return (Settings.Wydruki_Tekstowo ? (Wydruki.DrukarkaBase)drukarkaTekstowa : (Wydruki.DrukarkaBase)drukarkaVelrorex);
            }
        }

        /// <summary>
        /// Only forwards to the currently selected printer and does not touch zajete; the flag
        /// clears when the running job's call into the printer returns.
        /// </summary>
        public void PrzerwijDrukowanie() { BiezacaDrukarka.PrzerwijDrukowanie(); }

        #region Wydruki dokumentów

        /// <summary>
        /// Drukuje lub wyświetla pojedyńczy dokument używając wzorca.
        /// </summary>
        /// <param name="dokumentId">Dokumnet, który chcemy wydrukować</param>
        /// <param name="dokEnum">Typ dokumentu</param>
        /// <param name="akcja">Co ma być zrobione z wydrukiem</param>
        /// <param name="zapisz">Czy plik wydruku ma być zapisany</param>
        /// <param name="email">Adres email na jaki ma być przesłany plik wydruku</param>
        /// <returns>True jeżeli polecenie zostało przyjęta. Zwraca false, gdy inna operacja wydrukowania jest w toku</returns>
        public bool RozpocznijDrukowanie(int dokumentId, Obiekty.DokumentEnum dokEnum, AkcjaEnum akcja, bool zapisz, string email)
        {
            //występuje lock, gdy w jednym czasue próbujemy wydrukować wiele dokumentów
            //blokada zostaje zwolniona po wykonaniu operacji lub wystqpieniu błędu
            lock (zajeteLock)
            {
                // Checking and setting the flag under one lock keeps two callers from both seeing
                // it free. Only one print job, of any of the three kinds, runs per instance at a
                // time. A second request gets false and is not queued.
                if (zajete)
                    return false;
                // Claimed inside the lock before any work is queued; the finally block of the work
                // item is the one place that releases it for this job.
                zajete = true;
            }

            // The work runs on a pool thread, so status events and any errors reach subscribers
            // off the UI thread. The caller gets true as soon as the job is queued, not when it
            // finishes.
            ThreadPool.QueueUserWorkItem(delegate
            {
                // First status of every single-document job. It is raised from the pool thread
                // before any database or server work, so the form can show a waiting state
                // straight away.
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs("Proszę czekać...", Wydruki.StatusEnum.przygotowuje));

                // Wraps the whole job. Errors that the helper methods did not already turn into a
                // status end up in the catch below as koniecBlad.
                try
                {
                    // A null template sends UtworzWydruki to the server path, and a non-null one
                    // to local generation.
                    Wydruki.WzorzecWydruku wzorzec = Wydruki.Wzorce.ZwrocWzorzec(dokEnum, GetWzorzecDomyslny(dokEnum));
                    // Both start as null; the out arguments of UtworzWydruki overwrite them, and a
                    // printout that was not requested or not produced stays null.
                    Obiekty.Wydruk wydrukTXT = null;
                    // Worked cases for the pdf and txt flags computed below. Format TEKSTOWY with
                    // action nicNieRob gives pdf false and txt true. GRAFICZNY with otworz gives
                    // pdf true and txt false. GRAFICZNY with drukuj and zapisz gives both true, so
                    // on the server path two printouts are fetched: the PDF is the one saved and
                    // the text one is printed.
                    Obiekty.Wydruk wydrukPDF = null;
                    // The stored setting is cast straight to the enum, so it must hold one of the
                    // TypWydruku values.
                    Obiekty.Wydruk.TypWydruku typWydruku = (Obiekty.Wydruk.TypWydruku)Settings.Wydruki_formatPlikow;

                    // czy potrzebujemy PDFa
                    bool pdf = (typWydruku == Obiekty.Wydruk.TypWydruku.GRAFICZNY && (zapisz || akcja == AkcjaEnum.otworz));
                    // czy potrzebujemy TXT
                    bool txt = (typWydruku == Obiekty.Wydruk.TypWydruku.TEKSTOWY || akcja == AkcjaEnum.drukuj);

                    // Path of the saved copy. It stays null unless a save succeeded, and the email
                    // step below runs only when it is set.
                    string plik = null;
                    // Set only when any requested save succeeded and the action still needs to
                    // print or open. A failed save leaves it false, so the job ends after the
                    // save's error status.
                    bool operacjaNaPliku = false;

                    // Every failure inside has already raised a blad status. A false result just
                    // skips the action, and the flag is still cleared in finally.
                    if (UtworzWydruki(dokumentId, dokEnum == Obiekty.DokumentEnum.KP, wzorzec, pdf, txt, out wydrukTXT, out wydrukPDF))
                    {
                        // Runs only when UtworzWydruki reported success; a false result has
                        // already produced its error status, and the job goes straight to the
                        // finally block.
                        switch (akcja)
                        {
                            // Produces no printer or viewer output. With neither zapisz nor email
                            // set, the generated printout is discarded after the success status.
                            case AkcjaEnum.nicNieRob:

                                //Zapisz kopię, jeżeli została o to poproszona
                                if (zapisz || !String.IsNullOrEmpty(email))
                                    plik = ZapiszPlik((wydrukPDF == null ? wydrukTXT : wydrukPDF), false);

                                //Informujemy formularz o zmianie statusu
                                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(null, Wydruki.StatusEnum.koniecOk));

                                break;

                            // Printing itself needs no file. With neither zapisz nor email set,
                            // nothing is written to disk and the text goes straight to the
                            // printer.
                            case AkcjaEnum.drukuj:
                                //próbujemy zapisać plik z wydrukiem, jeżeli o to poprosił użytkownik albo jeżeli
                                //chce go przesłać na email
                                if (zapisz || !String.IsNullOrEmpty(email))
                                {
                                    // A failed save has already raised an error status. Leaving
                                    // the switch here keeps operacjaNaPliku false, so nothing is
                                    // printed.
                                    if ((plik = ZapiszPlik((wydrukPDF == null ? wydrukTXT : wydrukPDF), false)) == null)
                                    {
                                        //nieudana próba zapisu pliku
                                        break;
                                    }
                                }

                                //drukujemy
                                operacjaNaPliku = true;
                                break;

                            // Opening always needs a file, so the printout is saved even when
                            // zapisz is false. In that case it is marked temporary: zapisz false
                            // gives ZapiszPlik(w, true), which calls SaveFile(w, false).
                            case AkcjaEnum.otworz:
                                //Jeżeli nie wychodzi zapisanie pliku z wydrukiem, to kancelujemy próbę wyświetlenia pliku
                                if ((plik = ZapiszPlik((wydrukPDF == null ? wydrukTXT : wydrukPDF), !zapisz)) != null)
                                {
                                    //zapis udany, mozemu operować na pliku dalej
                                    operacjaNaPliku = true;
                                }
                                break;
                        }

                        // An email is only sent when a file path exists. If saving failed or was
                        // never asked for, there is nothing to attach.
                        if (plik != null && !String.IsNullOrEmpty(email))
                        {
                            //wysyłamy wiadomość e-mail
                            Tools.Email.Wyslij(email, plik, Settings.Wydruki_Konto);

                            //jeżeli nie chcielismy zapisywać pliku wydruku, to powiadamiamy użytkownika o wysłaniu
                            //wiadomości email w formularzu
                            if (akcja == AkcjaEnum.nicNieRob)
                                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs("Polecenie przezłania wiadomości email zostało wysłane do programu Outlook", Wydruki.StatusEnum.koniecOk));
                        }

                        // For drukuj, no final status is raised by this method, so completion is
                        // reported only through whatever the printer forwards via its
                        // ZmianaStatusu. For otworz, OtworzPlik raises the final status.
                        if (operacjaNaPliku)
                        {
                            //drukujemy
                            if (akcja == AkcjaEnum.drukuj)
                            {
                                // Printing always uses the text printout. For drukuj the txt flag
                                // is always true, so wydrukTXT has been built by this point.
                                BiezacaDrukarka.RozpocznijDrukowanie(wydrukTXT.Tekst_Get(), Settings.LiczbaKopii);
                            }
                            //Otwieramy plik
                            else if (akcja == AkcjaEnum.otworz)
                            {
                                // zapisz only chooses the wording of an error message here; the
                                // file was already saved above, as kept or temporary.
                                OtworzPlik(plik, zapisz);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported through the status event and never rethrown. A pool
                    // thread exception would otherwise end the process.
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(ex.Message, Wydruki.StatusEnum.koniecBlad));
                }
                finally
                {
                    //zawsze zwalniamy blokadę
                    lock (zajeteLock)
                    {
                        // Runs on every path, including early returns from the switch, so the next
                        // request is accepted.
                        zajete = false;
                    }
                }
            });

            // Returned as soon as the work item is queued. A true result says nothing about
            // whether generation, saving or printing later succeeds; those outcomes arrive only as
            // status events.
            return true;
        }

        /// <summary>
        /// Jeżeli z jakiejś lokalnej ścieżki trzeba wydrukować plik z wydrukiem, to można użyć tej metody, 
        /// żeby zrobić to w nowym wątku bez blokowania GUI.
        /// </summary>
        /// <param name="akcja">Co chcemy zrobić z plikiem</param>
        /// <param name="localFilePath">Lokalna ścieżka do pliku z wydrukiem</param>
        public void OperacjaNaPlikuWydruku_LokalnyPlik(AkcjaEnum akcja, string localFilePath)
        {
            // Works on an existing local file on the calling thread and does not use the zajete
            // flag.
            switch (akcja)
            {
                // The file already exists, so there is nothing to do and no status is raised.
                case AkcjaEnum.nicNieRob: break;
                case AkcjaEnum.otworz:
                    // Passes false, so an opening error is reported with the shorter wording that
                    // does not claim the file was saved.
                    OtworzPlik(localFilePath, false);
                    break;
                case AkcjaEnum.drukuj:
                    // Stays null only if opening the file throws. That exception goes to the
                    // caller, because File.OpenRead sits outside the inner try.
                    byte[] buff = null;

                    // The whole file is read into memory and treated as a text printout, whatever
                    // its format.
                    using (FileStream fs = File.OpenRead(localFilePath))
                    {
                        // Sized to the whole file. A zero-length file gives an empty buffer, which
                        // is still wrapped and sent to the printer.
                        buff = new byte[fs.Length];
                        try
                        {
                            // A single Read is not guaranteed to fill the buffer. Convert.ToInt32
                            // throws for files over int.MaxValue bytes.
                            fs.Read(buff, 0, Convert.ToInt32(fs.Length));
                        }
                        catch (Exception ex)
                        {
                            // Reports a read error as koniecBlad but does not leave the method.
                            OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Błąd odczytu pliku: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                        }
                        fs.Close();
                    }
                    // After a caught read error, buff is still non-null, so the partly filled
                    // buffer is printed anyway.
                    if (buff != null)
                    {
                        // Wraps the raw bytes as a text-type printout so that Tekst_Get yields the
                        // form the printer's RozpocznijDrukowanie takes.
                        Obiekty.Wydruk w = new Obiekty.Wydruk(null, buff, Obiekty.Wydruk.TypWydruku.TEKSTOWY, String.Empty);
                        // Uses Settings.LiczbaKopii, unlike the two batch methods, which print one
                        // copy. The target is the printer BiezacaDrukarka selects at this moment.
                        BiezacaDrukarka.RozpocznijDrukowanie(w.Tekst_Get(), Settings.LiczbaKopii);
                    }
                    break;
            }
        }

        /// <summary>
        /// Wydrukuj listę dokumentów
        /// </summary>
        /// <param name="dokId">Lista id dokumentów do wydrukowania</param>
        /// <param name="bladDelegateHandler">Delegat wykonujący się w przypadku błędnego generowania wydruku</param>
        public bool DrukujWieleDokumentow(System.Collections.ArrayList dokId, BladDelegate bladDelegateHandler)
        {
            //występuje lock, gdy w jednym czasue próbujemy wydrukować wiele dokumentów
            //blokada zostaje zwolniona po wykonaniu operacji lub wystqpieniu błędu
            lock (zajeteLock)
            {
                // Same check-and-claim as in RozpocznijDrukowanie on the same flag, so a batch
                // cannot start while a single-document job runs, and the reverse.
                if (zajete)
                    return false;
                zajete = true;
            }

            // The caller's ArrayList is read later on the pool thread, so changes made to it after
            // this method returns can still change what is requested from the server.
            ThreadPool.QueueUserWorkItem(delegate
            {
                // Raised before the server is contacted. Unlike the single-document path, there is
                // no local way to build this printout.
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs("Trwa pobieranie wydruków z serwera...", Wydruki.StatusEnum.przygotowuje));
                try
                {
                    // The server builds one combined text printout for all ids. Offline raises
                    // OfflineException, which is reported below, because there is no local path
                    // for many documents.
                    Obiekty.Wydruk w = (Obiekty.Wydruk)OdpalMetodeOnline(delegate()
                    {
                        // The text type byte is sent so the server returns one text printout for
                        // all ids, suitable for the text-based printer call below.
                        return gtC.GetFiles(dokId, (byte)Obiekty.Wydruk.TypWydruku.TEKSTOWY, false);
                    });

                    // Numer carries the server's message about documents that could not be
                    // generated. The delegate is called on the pool thread before printing.
                    if (w.Numer != null && w.Numer.Length > 0)
                        bladDelegateHandler(w.Numer);

                    // Batch printing uses one copy, not Settings.LiczbaKopii.
                    BiezacaDrukarka.RozpocznijDrukowanie(w.Tekst_Get(), 1);
                }
                catch (RunFunction.OfflineException)
                {
                    // Reached when OdpalMetodeOnline finds the app offline. Nothing is printed,
                    // and the finally block still releases the flag.
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs("Wiele dokumentów jednocześnie można drukować tylko we trybie on-line na wzorcach z systemu handlowego.", Wydruki.StatusEnum.koniecBlad));
                }
                catch (Exception ex)
                {
                    // Any other failure ends the batch here, including server errors, printer
                    // errors and an exception thrown by bladDelegateHandler. A null handler also
                    // ends up here when the server reports a message.
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Błąd: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                }
                finally
                {
                    //zawsze zwalniamy blokadę
                    lock (zajeteLock)
                    {
                        // Released on every path, so a failed batch does not block later jobs.
                        zajete = false;
                    }
                }
            });

            return true;
        }

        /// <summary>
        /// Wydrukuj listę dokumentów KP
        /// </summary>
        /// <param name="kps">Lista dokumentów KP do wydrukowania</param>
        public bool DrukujWieleDokumentowKP(System.Collections.Generic.List<Obiekty.KP> kps)
        {
            //występuje lock, gdy w jednym czasue próbujemy wydrukować wiele dokumentów
            //blokada zostaje zwolniona po wykonaniu operacji lub wystqpieniu błędu
            lock (zajeteLock)
            {
                // Uses the same shared flag as the other two entry points, so a KP batch is
                // refused while any other job runs.
                if (zajete)
                    return false;
                zajete = true;
            }

            // The list is read later on the pool thread, so changes made to it after this call can
            // still affect the printout.
            ThreadPool.QueueUserWorkItem(delegate
            {
                // First status of the KP batch, raised before generation starts. No server round
                // trip follows.
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs("Trwa tworzenie wydruków...", Wydruki.StatusEnum.przygotowuje));
                try
                {
                    // KP batches are generated locally and need no connection. They print one
                    // copy.
                    BiezacaDrukarka.RozpocznijDrukowanie(Wydruki.GeneratorWydrukow.GenerujWydrukKP(kps, LocalDatabase.Slowniki.DanePodmiotu_get()), 1);
                }
                catch (Exception ex)
                {
                    // Failures from generation or from the printer call end the job with
                    // koniecBlad, and the finally block then releases the flag.
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Błąd: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                }
                finally
                {
                    //zawsze zwalniamy blokadę
                    lock (zajeteLock)
                    {
                        zajete = false;
                    }
                }
            });

            return true;
        }

        #endregion

        #region Settings

        /// <summary>
        /// Zwraca nazwę domyślnego wzorca dla wybranego dokumentu
        /// </summary>
        /// <param name="dokenum">Typ dokumentu</param>
        public string GetWzorzecDomyslny(Obiekty.DokumentEnum dokenum)
        {
            // Reads the row seeded for this type and subtype in CreateTable. An empty name comes
            // back as an empty string.
            return db.RunSqlQueryScalar("SELECT wz_Nazwa FROM wz_Wzorzec WHERE wz_DokTyp=@a AND wz_DokPodtyp=@b", new Parameter("@a", Obiekty.Dokument.GetTyp(dokenum)), new Parameter("@b", Obiekty.Dokument.GetPodtyp(dokenum))).ToString();
        }

        /// <summary>
        /// Ustawia domyślny wzorzec wydruku dla wybranego typu dokumentu
        /// </summary>
        /// <param name="dokenum">Typ dokumentu</param>
        /// <param name="nazwa">Nazwa wzorca lokalnego lub z systemu handlowego</param>
        public void SetWzorzecDomyslny(Obiekty.DokumentEnum dokenum, string nazwa)
        {
            try
            {
                // This is an UPDATE only, so a type with no seeded row is not saved.
                db.RunSqlQueryScalar("UPDATE wz_Wzorzec SET wz_Nazwa=@c WHERE wz_DokTyp=@a AND wz_DokPodtyp=@b", new Parameter("@a", Obiekty.Dokument.GetTyp(dokenum)), new Parameter("@b", Obiekty.Dokument.GetPodtyp(dokenum)), new Parameter("@c", nazwa));
            }
            catch
            {
                // The rollback undoes any pending local transaction before the exception moves on.
                db.RollBack();
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Zwraca listę nazw zestawów kodów sterujących oraz id zestawu
        /// </summary>
        /// <returns>słownik [nazwa, id]</returns>
        public Dictionary<string, int> ZwrocNazwyZestawowKodowSterujacych()
        {
            // Keyed by set name for display; the id is what the text printer configuration stores
            // in wt_KodySterujace.
            Dictionary<string, int> r = new Dictionary<string, int>();

            // Reads every set, seeded or added later. With only the seeded rows, the dictionary
            // ends up with 38 entries, since those names are all distinct.
            DataTable dt = db.RunSqlQuery("select wk_Id, wk_Nazwa from wy_KodySterujace");
            foreach (DataRow dr in dt.Rows)
            {
                // Dictionary.Add throws on a repeated wk_Nazwa, so set names must be unique.
                r.Add(dr[1].ToString(), (int)dr[0]);
            }

            return r;
        }

        /// <summary>
        /// Only the most recently added handler is invoked, and earlier subscribers get nothing. A
        /// form that subscribes last takes over the status messages. The check and the list read
        /// are separate steps on the event field.
        /// </summary>
        private void OdpalZmianeStatusu(object sender, Wydruki.StatusEventArgs e)
        {
            // Null when nobody has subscribed; the status is then dropped without any error.
            if (ZmianaStatusuDrukarki != null)
            {
                EventHandler<Wydruki.StatusEventArgs> metodaNajnowsza = null;

                // A snapshot of the handlers at this moment, so a subscriber removed after this
                // step can still receive this one call.
                var subscribers = ZmianaStatusuDrukarki.GetInvocationList();
                // GetInvocationList is in subscription order, so the last element is the newest
                // handler.
                metodaNajnowsza = (EventHandler<Wydruki.StatusEventArgs>)subscribers[subscribers.Length - 1];
                // Called synchronously on the current thread, which for jobs is a pool thread, so
                // a subscriber that updates controls must switch to the UI thread itself. It
                // passes this instead of the sender argument, so events forwarded from a printer
                // look as if this object raised them.
                metodaNajnowsza(this, e);
            }
        }

        /// <summary>
        /// Returns null on any failure after raising a blad status. Callers treat null as the stop
        /// signal.
        /// </summary>
        private Obiekty.Wydruk PobierzWydrukZSerwera(int dokumentId, bool tekstowy, bool kp)
        {
            try
            {
                // The delegate runs only when OdpalMetodeOnline allows it; offline that method
                // throws OfflineException instead, and the catch below handles it. The result is
                // cast to Wydruk, so the connection must return that type.
                return (Obiekty.Wydruk)OdpalMetodeOnline(delegate()
                {
                    // The byte sent tells the server whether to produce the text or the graphics
                    // form.
                    return gtC.GetFile(dokumentId, (tekstowy ? (byte)Obiekty.Wydruk.TypWydruku.TEKSTOWY : (byte)Obiekty.Wydruk.TypWydruku.GRAFICZNY), kp);
                });
            }
            catch (RunFunction.OfflineException)
            {
                // A server template cannot be used offline, so this single document cannot be
                // produced until the app is back online.
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs("Wzorzec z systemu handlowego można wykorzystać tylko we trybie on-line.", Wydruki.StatusEnum.koniecBlad));
                return null;
            }
            catch (Exception ex)
            {
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Błąd: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                // Returning null after reporting lets UtowrzWydrukOnline stop without raising a
                // second error message.
                return null;
            }
        }

        /// <summary>
        /// The caller passes "temporary", and SaveFile receives the opposite, meaning "keep".
        /// </summary>
        private string ZapiszPlik(Obiekty.Wydruk wydruk, bool tymczasowyPlik)
        {
            try
            {
                // Any exception from saving becomes a status and a null path, which every caller
                // treats as a signal not to continue.
                string plik = DocFilesManager.SaveFile(wydruk, !tymczasowyPlik);
                return plik;
            }
            catch (Exception ex)
            {
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Nie udało się zapisać pliku wydruku: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                return null;
            }
        }

        /// <summary>
        /// Raises either koniecOk or koniecBlad, so it supplies the final status of every otworz
        /// job and of every local file open.
        /// </summary>
        private void OtworzPlik(string plik, bool zapiszPlik)
        {
            try
            {
                // koniecOk follows only if this call returns without throwing.
                DocFilesManager.OpenFileInExternalApplication(plik);
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Plik został otwarty."), Wydruki.StatusEnum.koniecOk));
            }
            catch (Exception ex)
            {
                // The message wording depends on whether the file was meant to be kept, so the
                // user knows it is saved even though opening failed.
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("{0} {1}", (zapiszPlik ? "Plik został zapisany, ale wystąpił błąd przy otwieraniu pliku:" : "Błąd przy otwieraniu pliku:"), ex.Message), Wydruki.StatusEnum.koniecBlad));
            }
        }

        /// <summary>
        /// Pobiera wydruki dokumentu z serwera systemu handlowego
        /// </summary>
        /// <returns></returns>
        private bool UtowrzWydrukOnline(int dokumentId, bool kp, Wydruki.WzorzecWydruku wzorzec, bool graficzny, bool tekstowy, out Obiekty.Wydruk wydrukTXT, out Obiekty.Wydruk wydrukPDF)
        {
            // Both outs are set first, so callers see null for any printout not fetched.
            wydrukPDF = null;
            wydrukTXT = null;

            //nie mozemy użyć wzorca z systemu handlowego, gdy dokument nie został jeszcze do niego zapisany
            if (dokumentId < 0)
            {
                // For example, a document with id -5 gets this error and no download is tried.
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs("Nie można użyć wzorca z systemu handlowego, ponieważ dokument nie został jeszcze do niego zapisany.", Wydruki.StatusEnum.koniecBlad));
                return false;
            }

            // Raised only after the id check passes, so a rejected id produces a single error
            // status and no waiting message.
            OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs("Trwa pobieranie wydruku z serwera...", Wydruki.StatusEnum.przygotowuje));

            // The graphics form is fetched first. If it fails, the text form is never requested.
            if (graficzny)
            {
                // false asks for the graphics form. A null result has already been reported by
                // PobierzWydrukZSerwera, so this method just stops.
                wydrukPDF = PobierzWydrukZSerwera(dokumentId, false, kp);
                if (wydrukPDF == null)
                    return false;
            }

            if (tekstowy)
            {
                // With both flags set there are two server round trips, graphics first and then
                // text. If the text download fails, the graphics printout already fetched stays in
                // its out parameter, but the method returns false.
                wydrukTXT = PobierzWydrukZSerwera(dokumentId, true, kp);
                if (wydrukTXT == null)
                    return false;
            }

            // Also reached when neither flag is set, and in that case both out parameters remain
            // null.
            return true;
        }

        /// <summary>
        /// Utwórz wydruki na podstawie podanego wzorca
        /// </summary>
        /// <returns></returns>
        private bool UtworzWydrukiOffline(int dokumentId, bool kp, Wydruki.WzorzecWydruku wzorzec, bool graficzny, bool tekstowy, out Obiekty.Wydruk wydrukTXT, out Obiekty.Wydruk wydrukPDF)
        {
            // Local generation only produces text. wydrukPDF stays null even when graficzny is
            // set, and callers then save or open the text printout.
            wydrukPDF = null;
            // Created up front so both branches fill the same object before its type is set at the
            // end.
            wydrukTXT = new Obiekty.Wydruk();

            // KP documents use their own store and generator; every other document kind goes
            // through Run and the main generator.
            if (!kp)
            {
                //pobierzmy dokument
                Obiekty.Dokument dokument = null;
                try
                {
                    // Goes through Run, so online or offline mode picks the source via RunOnline
                    // or RunOffline.
                    dokument = (Obiekty.Dokument)Run(Functions.ViewDokumentDetails, dokumentId);
                }
                catch (Exception ex)
                {
                    // Each stage has its own try and message, so the status names the step that
                    // failed, whether fetching, the recipient lookup or rendering.
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Wystąpił błąd przy pobieraniu dokumentu: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                    return false;
                }

                //teraz doczepmy do dokumentu odbiorcę
                try
                {
                    //odbiorca
                    if (dokument.OdbiorcaId != -1)
                        dokument.UstawOdbiorce((Obiekty.Kontrahent)Run(Functions.ViewKontrahentDetails, dokument.OdbiorcaId));
                }
                catch (Exception ex)
                {
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Wystąpił błąd przy pobieraniu danych odbiorcy: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                    return false;
                }

                try
                {
                    // Renders with the chosen local template and the data returned by
                    // LocalDatabase.Slowniki.DanePodmiotu_get().
                    wydrukTXT.Tekst_Set(Wydruki.GeneratorWydrukow.GenerujWydruk(dokument, wzorzec, LocalDatabase.Slowniki.DanePodmiotu_get()));
                }
                catch (Exception ex)
                {
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Wystąpił błąd przy tworzeniu wydruku: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                    return false;
                }

                // Set only after rendering succeeded, so a false return never comes with a
                // half-filled number.
                wydrukTXT.Numer = dokument.Symbol;
            }
            else
            {
                Obiekty.KP kasadok = null;
                try
                {
                    // KP details always come from the local store, even in online mode, unlike the
                    // other documents, which go through Run.
                    kasadok = LocalDatabase.Dokumenty.ViewKPDetails(dokumentId);
                }
                catch (Exception ex)
                {
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Wystąpił błąd przy pobieraniu dokumentu: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                    return false;
                }

                try
                {
                    // Same generator family as the KP batch path, but this overload takes the
                    // single KP together with the chosen template.
                    wydrukTXT.Tekst_Set(Wydruki.GeneratorWydrukow.GenerujWydrukKP(kasadok, wzorzec, LocalDatabase.Slowniki.DanePodmiotu_get()));
                }
                catch (Exception ex)
                {
                    OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Wystąpił błąd przy tworzeniu wydruku: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                    return false;
                }

                // A KP without its own number gets "KP " followed by the system number. For
                // example, a system number of 15 gives "KP 15".
                wydrukTXT.Numer = (String.IsNullOrEmpty(kasadok.NumerKP) ? "KP " + kasadok.ZwrocNrSystemowyCzysty() : kasadok.NumerKP);
            }
            // Set on both branches after the content, marking the printout as text whatever file
            // format the settings ask for.
            wydrukTXT.Type = (byte)Obiekty.Wydruk.TypWydruku.TEKSTOWY;

            return true;
        }

        /// <summary>
        /// Chooses the server or the local builder, and turns any exception that escapes them into
        /// a koniecBlad status with a false result.
        /// </summary>
        private bool UtworzWydruki(int dokumentId, bool kp, Wydruki.WzorzecWydruku wzorzec, bool graficzny, bool tekstowy, out Obiekty.Wydruk wydrukTXT, out Obiekty.Wydruk wydrukPDF)
        {
            // Assigned before the try because C# requires out parameters to be definitely assigned
            // on every return, including the false returned from the catch.
            wydrukPDF = null;
            wydrukTXT = null;

            try
            {
                // A null template means the user picked a server template, so the server produces
                // the printout. Any template found locally is rendered on the device.
                if (wzorzec == null)
                    return UtowrzWydrukOnline(dokumentId, kp, wzorzec, graficzny, tekstowy, out wydrukTXT, out wydrukPDF);
                else
                    return UtworzWydrukiOffline(dokumentId, kp, wzorzec, graficzny, tekstowy, out wydrukTXT, out wydrukPDF);

            }
            catch (Exception ex)
            {
                // Only exceptions the builders did not handle in their own try blocks arrive here.
                OdpalZmianeStatusu(this, new Wydruki.StatusEventArgs(String.Format("Błąd przy tworzeniu wydruku: {0}", ex.Message), Wydruki.StatusEnum.koniecBlad));
                return false;
            }
        }

        #region Settings

        /// <summary>
        /// The first save inserts the row and later saves update it. CPI, NLQ, the control-code set
        /// id and WriteTimeout go into NOT NULL columns, so k must carry all of them.
        /// </summary>
        private void ZapiszKonfiguracjeDrukarkiTekstowej(Wydruki.Konfiguracja k)
        {
            //czy jest taki rekord
            if ((int)db.RunSqlQueryScalar("select count(*) from wy_DrukarkaTekstowa") == 1)
            {
                // Has no WHERE clause, so it rewrites every row in the table; with the single row
                // the count check expects, that is the one stored configuration.
                db.RunSQLNonQuery("update wy_DrukarkaTekstowa set " +
                    "wt_Port=@port,wt_WriteTimeout=@wt_WriteTimeout, wt_PortBaudRate=@PortBaudRate, wt_PortParity=@PortParity,wt_PortDataBits=@PortDataBits,wt_PortStopBits=@PortStopBits, " +
                    "wt_StronaKodowa=@stronaKodowa, wt_KodySterujace=@kodySterujace,wt_CPI=@cpi,wt_NLQ=@nlq",
                    new Parameter("@port", k.Port.PortName),
                    new Parameter("@PortBaudRate", k.Port.BaudRate),
                    new Parameter("@PortParity", k.Port.Parity),
                    new Parameter("@PortDataBits", k.Port.DataBits),
                    new Parameter("@PortStopBits", k.Port.StopBits),
                    new Parameter("@stronaKodowa", k.StronaKodowaDocelowa),
                    new Parameter("@kodySterujace", k.KodySterujace.Id),
                    new Parameter("@cpi", (int)k.CPI),
                    new Parameter("@nlq", k.NLQ),
                    new Parameter("@wt_WriteTimeout", k.Port.WriteTimeout));
            }
            else
            {
                // Neither statement writes wt_LiczbaWierszyNaStronie, so an inserted row leaves it
                // NULL, and the loader does not read it.
                db.RunSQLNonQuery("insert into wy_DrukarkaTekstowa(wt_WriteTimeout,wt_Port,wt_PortBaudRate,wt_PortParity,wt_PortDataBits,wt_PortStopBits, wt_StronaKodowa, wt_KodySterujace,wt_CPI,wt_NLQ) values (@wt_WriteTimeout,@port,@PortBaudRate,@PortParity,@PortDataBits,@PortStopBits,@stronaKodowa,@kodySterujace,@cpi,@nlq)",
                    new Parameter("@port", k.Port.PortName),
                    new Parameter("@PortBaudRate", k.Port.BaudRate),
                    new Parameter("@PortParity", k.Port.Parity),
                    new Parameter("@PortDataBits", k.Port.DataBits),
                    new Parameter("@PortStopBits", k.Port.StopBits),
                    new Parameter("@stronaKodowa", k.StronaKodowaDocelowa),
                    new Parameter("@kodySterujace", k.KodySterujace.Id),
                    new Parameter("@cpi", (int)k.CPI),
                    new Parameter("@nlq", k.NLQ),
                    new Parameter("@wt_WriteTimeout", k.Port.WriteTimeout));
            }
        }

        /// <summary>
        /// Rebuilds a configuration object from the stored row and the control-code set it points
        /// to; called from the constructor and again after every save.
        /// </summary>
        private Wydruki.Konfiguracja ZwrocKonfiguracjeDrukarkiTekstowej()
        {
            Wydruki.Konfiguracja k = new Wydruki.Konfiguracja();

            // Only the first row is used. An empty table gives null, not defaults.
            DataTable dt = db.RunSqlQuery("select * from wy_DrukarkaTekstowa");
            if (dt.Rows.Count == 0)
                return null;

            DataRow dr = dt.Rows[0];

            // The stored int becomes the enum value with no range check, so its meaning depends on
            // CPIEnum's numbering matching what the save wrote.
            k.CPI = (Wydruki.Konfiguracja.CPIEnum)dr["wt_CPI"];
            // wt_NLQ is a bit column and comes back as a bool.
            k.NLQ = (bool)dr["wt_NLQ"];

            // A new SerialPort is created on every load; the port object of the previous
            // configuration is not reused.
            k.Port = new SerialPort();
            // A null port name leaves the new SerialPort at its own defaults for all port fields.
            if (dr["wt_Port"] != DBNull.Value)
            {
                k.Port.PortName = (string)dr["wt_Port"];
                k.Port.BaudRate = (int)dr["wt_PortBaudRate"];
                // Parity and StopBits come back from int columns and are cast to the
                // System.IO.Ports enums they were saved from.
                k.Port.Parity = (Parity)dr["wt_PortParity"];
                k.Port.DataBits = (int)dr["wt_PortDataBits"];
                k.Port.StopBits = (StopBits)dr["wt_PortStopBits"];
                k.Port.WriteTimeout = (int)dr["wt_WriteTimeout"];
            }

            k.StronaKodowaDocelowa = (string)dr["wt_StronaKodowa"];
            // The source code page is never stored. It is fixed here on every load.
            k.StronaKodowaZrodlowa = "Strona kodowa Windows (bez konwersji)";

            // The set id is kept even when no matching wy_KodySterujace row exists. In that case
            // the code strings stay at their defaults.
            int kodyId = (int)dr["wt_KodySterujace"];
            // The set object is created before the lookup, so the configuration always has a
            // KodySterujace carrying the stored id, even when the lookup finds nothing.
            k.KodySterujace = new Wydruki.KodySterujace();
            k.KodySterujace.Id = kodyId;
            // Looks up the set by the stored id. For example, a stored wt_KodySterujace of 13
            // loads the seeded row whose wk_Id is 13.
            dt = db.RunSqlQuery("select * from wy_KodySterujace where wk_Id=@id", new Parameter("@id", kodyId));
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
                // Only these five codes are loaded into the configuration, although the table
                // holds many more.
                k.KodySterujace.CPI17On = dr["wk_CPI17On"].ToString();
                k.KodySterujace.CPI20On = dr["wk_CPI20On"].ToString();
                k.KodySterujace.Nazwa = dr["wk_Nazwa"].ToString();
                k.KodySterujace.NlqOn = dr["wk_NLQOn"].ToString();
                k.KodySterujace.ResetOn = dr["wk_ResetOn"].ToString();
            }

            return k;
        }

        #endregion

        #region tables

        /// <summary>
        /// Each table is created and seeded only when its existence check finds it missing, so
        /// reopening an existing database leaves saved settings, chosen templates and edited sets
        /// as they are.
        /// </summary>
        private void CreateTable()
        {
            // Both tables are created and seeded only when wy_DrukarkaTekstowa is missing. A
            // database that has it but lacks wy_KodySterujace is not repaired here.
            if (!db.tableExists("wy_DrukarkaTekstowa"))
            {
                // wt_KodySterujace, wt_CPI, wt_NLQ and wt_WriteTimeout are NOT NULL, so every save
                // must supply them.
                db.createTable("wy_DrukarkaTekstowa", new string[] { "wt_Port nvarchar(255)",
                    "wt_PortBaudRate int null",
                    "wt_PortParity int null",
                    "wt_PortDataBits int null",
                    "wt_PortStopbits int null",
                    "wt_StronaKodowa nvarchar(255)",
                    "wt_KodySterujace int	NOT NULL",
                    "wt_LiczbaWierszyNaStronie int",
                    "wt_CPI	int NOT NULL",
                    "wt_NLQ	bit NOT NULL",
                    "wt_WriteTimeout int NOT NULL"});

                // Columns come mostly in On/Off pairs, one pair per printing feature. Every seeded
                // row sets wk_Standard to 1.
                db.createTable("wy_KodySterujace", new string[] { "wk_Id int NOT NULL",
                                                                  "wk_Standard bit NOT NULL",
                                                                  "wk_Nazwa nvarchar(50) NULL",
                                                                  "wk_ResetOn nvarchar(50) NULL",
                                                                  "wk_ResetOff nvarchar(50) NULL",
                                                                  "wk_ZwyklaOn nvarchar(50) NULL",
                                                                  "wk_ZwyklaOff nvarchar(50) NULL",
                                                                  "wk_BoldOn nvarchar(50) NULL",
                                                                  "wk_BoldOff nvarchar(50) NULL",
                                                                  "wk_ItalicOn nvarchar(50) NULL",
                                                                  "wk_ItalicOff nvarchar(50) NULL",
                                                                  "wk_UnderlineOn nvarchar(50) NULL",
                                                                  "wk_UnderlineOff nvarchar(50) NULL",
                                                                  "wk_PrintInit nvarchar(50) NULL",
                                                                  "wk_PageStart nvarchar(50) NULL",
                                                                  "wk_PageEnd nvarchar(50) NULL",
                                                                  "wk_NLQOn nvarchar(50) NULL",
                                                                  "wk_NLQOff nvarchar(50) NULL",
                                                                  "wk_PerfLenOn nvarchar(50) NULL",
                                                                  "wk_PerfLenOff nvarchar(50) NULL",
                                                                  "wk_MarginTopOn nvarchar(50) NULL",
                                                                  "wk_MarginTopOff nvarchar(50) NULL",
                                                                  "wk_PageLenOn nvarchar(50) NULL",
                                                                  "wk_PageLenOff nvarchar(50) NULL",
                                                                  "wk_Int4LinesOn nvarchar(50) NULL",
                                                                  "wk_Int4LinesOff nvarchar(50) NULL",
                                                                  "wk_Int6LinesOn nvarchar(50) NULL",
                                                                  "wk_Int6LinesOff nvarchar(50) NULL",
                                                                  "wk_Int8LinesOn nvarchar(50) NULL",
                                                                  "wk_Int8LinesOff nvarchar(50) NULL",
                                                                  "wk_Int10LinesOn nvarchar(50) NULL",
                                                                  "wk_Int10LinesOff nvarchar(50) NULL",
                                                                  "wk_Int12LinesOn nvarchar(50) NULL",
                                                                  "wk_Int12LinesOff nvarchar(50) NULL",
                                                                  "wk_CPI10On nvarchar(50) NULL",
                                                                  "wk_CPI10Off nvarchar(50) NULL",
                                                                  "wk_CPI12On nvarchar(50) NULL",
                                                                  "wk_CPI12Off nvarchar(50) NULL",
                                                                  "wk_CPI15On nvarchar(50) NULL",
                                                                  "wk_CPI15Off nvarchar(50) NULL",
                                                                  "wk_CPI17On nvarchar(50) NULL",
                                                                  "wk_CPI17Off nvarchar(50) NULL",
                                                                  "wk_CPI20On nvarchar(50) NULL",
                                                                  "wk_CPI20Off nvarchar(50) NULL",
                                                                  "wk_UserCode nvarchar(50) NULL"});

                // The standard sets have fixed ids, and saved settings refer to them by wk_Id.
                // Each code column is a comma-separated list of decimal byte values, and NULL
                // means the printer has no such code.
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (36, 1, N'MEFA-2010K', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,27,15,', N'27,80,', N'27,77,27,15,', N'27,80,', N'')");
                // Seeded ids run from 1 to 38, each inserted once. The rows with ids 36, 37 and 38
                // come first, which has no effect because every lookup goes by wk_Id.
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (37, 1, N'VLINE-112', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', NULL, NULL, N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (38, 1, N'DPU-S445', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,27,15,', N'27,80,', N'27,77,27,15,', N'27,80,', N'')");
                // Every seeded row sets wk_UserCode to an empty string, and all code values are
                // stored as nvarchar(50) text.
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (1, 1, N'Canon BJ-200ex (tryb BJ)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', NULL, NULL, N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (2, 1, N'Canon BJ-200ex (tryb LQ)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (3, 1, N'Canon BJ-230 (tryb BJ)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', NULL, NULL, N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (4, 1, N'Canon BJ-230 (tryb LQ)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (5, 1, N'Citizen ABC 24 (tryb Epson)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,88,1,', N'27,88,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (6, 1, N'Citizen ABC 24 (tryb IBM)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, NULL, NULL, NULL, NULL, N'12,', N'27,71,', N'27,72,', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,27,50,', NULL, N'27,65,7,27,50,', N'27,65,10,27,50,', N'27,65,6,27,50,', N'27,65,10,27,50,', N'27,65,5,27,50,', N'27,65,10,27,50,', N'18,', NULL, N'27,58,', N'18,', N'27,103,', N'18,', N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (7, 1, N'Citizen Swift 90s/90Cs (tryb Epson)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,88,1,', N'27,88,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (8, 1, N'Citizen Swift 90s/90Cs (tryb IBM)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, NULL, NULL, NULL, NULL, N'12,', N'27,71,', N'27,72,', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'18,', NULL, N'27,58,', N'18,', N'27,103,', N'18,', N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (9, 1, N'Citizen Swift 90x/240x/330x (tryb Epson)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,88,1,', N'27,88,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (10, 1, N'Citizen Swift 90x/240x/330x (tryb IBM)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, NULL, NULL, NULL, NULL, N'12,', N'27,71,', N'27,72,', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'18,', NULL, N'27,58,', N'18,', N'27,103,', N'18,', N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (11, 1, N'Citizen Swift 9SX (tryb Epson)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,88,1,', N'27,88,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (12, 1, N'Citizen Swift 9SX (tryb IBM)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, NULL, NULL, NULL, NULL, N'12,', N'27,71,', N'27,72,', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'18,', NULL, N'27,58,', N'18,', N'27,103,', N'18,', N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (13, 1, N'Emulacja Epson', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,27,15,', N'27,80,', N'27,77,27,15,', N'27,80,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (14, 1, N'Emulacja IBM', NULL, NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', N'27,73,2,', N'27,73,0', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,27,50,', NULL, N'27,65,7,27,50,', N'27,65,10,27,50,', N'27,65,6,27,50,', N'27,65,10,27,50,', N'27,65,5,27,50,', N'27,65,10,27,50,', N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (15, 1, N'Epson FX-870/1170', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,', NULL, N'27,65,9,', N'27,65,12,', N'27,65,7,', N'27,65,12,', N'27,65,6,', N'27,65,12,', N'27,80,', NULL, N'27,77,', N'27,80,', NULL, NULL, N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (16, 1, N'Epson FX-870/1170 (tryb IBM)', NULL, NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,2,', NULL, NULL, N'12,', N'27,73,2,', N'27,73,0', N'27,78,36,', N'27,79,', NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");
                // Some seeded rows carry identical code strings under different names, so choosing
                // any one of them gives the same configuration apart from the name.
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (17, 1, N'HP 520 DeskJet', N'27,69,', NULL, NULL, NULL, N'27,40,115,51,66,', N'27,40,115,48,66,', N'27,40,115,49,83,', N'27,40,115,48,83,', NULL, NULL, NULL, NULL, N'12,', N'27,40,115,50,81,', N'27,40,115,49,81,', N'27,38,108,49,76,', N'27,38,108,48,76,', N'27,38,108,35,69,', N'27,38,108,51,69,', N'27,38,108,35,70,', NULL, N'27,38,108,52,68,', N'27,38,108,54,68,', N'27,38,108,54,68,', NULL, N'27,38,108,56,68,', N'27,38,108,54,68,', N'27,38,108,49,50,68,', N'27,38,108,54,68,', N'27,38,108,49,50,68,', N'27,38,108,54,68,', N'27,40,115,49,48,46,48,72,', NULL, N'27,40,115,49,50,46,48,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,49,53,46,48,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,49,54,46,54,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,50,48,46,48,72,', N'27,40,115,49,48,46,48,72,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (18, 1, N'HP LaserJet II', N'27,69,', NULL, NULL, NULL, N'27,40,115,51,66,', N'27,40,115,48,66,', N'27,40,115,49,83,', N'27,40,115,48,83,', NULL, NULL, NULL, NULL, N'12,', N'27,40,115,50,81,', N'27,40,115,49,81,', N'27,38,108,49,76,', N'27,38,108,48,76,', N'27,38,108,35,69,', N'27,38,108,51,69,', N'27,38,108,35,70,', NULL, N'27,38,108,52,68,', N'27,38,108,54,68,', N'27,38,108,54,68,', NULL, N'27,38,108,56,68,', N'27,38,108,54,68,', N'27,38,108,49,50,68,', N'27,38,108,54,68,', N'27,38,108,49,50,68,', N'27,38,108,54,68,', N'27,40,115,49,48,46,48,72,', NULL, N'27,40,115,49,50,46,48,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,49,53,46,48,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,49,54,46,54,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,50,48,46,48,72,', N'27,40,115,49,48,46,48,72,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (19, 1, N'HP LaserJet III', N'27,69,', NULL, NULL, NULL, N'27,40,115,51,66,', N'27,40,115,48,66,', N'27,40,115,49,83,', N'27,40,115,48,83,', NULL, NULL, NULL, NULL, N'12,', N'27,40,115,50,81,', N'27,40,115,49,81,', N'27,38,108,49,76,', N'27,38,108,48,76,', N'27,38,108,35,69,', N'27,38,108,51,69,', N'27,38,108,35,70,', NULL, N'27,38,108,52,68,', N'27,38,108,54,68,', N'27,38,108,54,68,', NULL, N'27,38,108,56,68,', N'27,38,108,54,68,', N'27,38,108,49,50,68,', N'27,38,108,54,68,', N'27,38,108,49,50,68,', N'27,38,108,54,68,', N'27,40,115,49,48,46,48,72,', NULL, N'27,40,115,49,50,46,48,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,49,53,46,48,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,49,54,46,54,72,', N'27,40,115,49,48,46,48,72,', N'27,40,115,50,48,46,48,72,', N'27,40,115,49,48,46,48,72,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (20, 1, N'IBM ProPrinter', N'27,69,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,', NULL, NULL, N'12,', N'27,73,2,', N'27,73,', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,27,50,', NULL, N'27,65,8,27,50,', N'27,65,10,27,50,', N'27,65,6,27,50,', N'27,65,10,27,50,', N'27,65,5,27,50,', N'27,65,10,27,50,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,27,15,', N'27,80,', N'27,77,27,15,', N'27,80,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (21, 1, N'OKI Microline 320/321 (tryb Epson FX)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,', NULL, N'27,65,9,', N'27,65,12,', N'27,65,7,', N'27,65,12,', N'27,65,6,', N'27,65,12,', N'27,80,', NULL, N'27,77,', N'27,80,', NULL, NULL, N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (22, 1, N'OKI Microline 320/321 (tryb IBM Graphics Printer)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,37,71,', N'27,37,72,', NULL, NULL, NULL, NULL, N'12,', N'27,73,3,', N'27,73,0', N'27,78,36,', N'27,79,', NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', N'27,103,', N'18,', N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (23, 1, N'OKI Microline 320/321 (tryb IBM Proprinter XL)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,37,71,', N'27,37,72,', NULL, NULL, NULL, NULL, N'12,', N'27,73,2,', N'27,73,0', N'27,78,36,', N'27,79,', NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', N'27,103,', N'18,', N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (24, 1, N'OKI Microline 520/521 (tryb Epson FX)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,', NULL, N'27,65,9,', N'27,65,12,', N'27,65,7,', N'27,65,12,', N'27,65,6,', N'27,65,12,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (25, 1, N'OKI Microline 520/521 (tryb IBM Proprinter)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,37,71,', N'27,37,72,', NULL, NULL, NULL, NULL, N'12,', N'27,73,3,', N'27,73,0', N'27,78,36,', N'27,79,', NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', N'27,103,', N'18,', N'18,15,', N'18,', N'18,27,15,', N'18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (26, 1, N'Panasonic KX-P1180 (tryb Epson FX)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,', NULL, N'27,65,9,', N'27,65,12,', N'27,65,7,', N'27,65,12,', N'27,65,6,', N'27,65,12,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (27, 1, N'Panasonic KX-P1180 (tryb IBM Proprinter II)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', N'27,73,3,', N'27,73,0', N'27,78,36,', N'27,79,', NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', N'27,103,', N'18,', N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (28, 1, N'Panasonic KX-P1624 (tryb Epson LQ-2500)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (29, 1, N'Panasonic KX-P1624 (tryb IBM Proprinter XL)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', NULL, NULL, N'27,78,36,', N'27,79,', NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,27,50,', NULL, N'27,65,8,27,50,', N'27,65,10,27,50,', N'27,65,6,27,50,', N'27,65,10,27,50,', N'27,65,5,27,50,', N'27,65,10,27,50,', N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (30, 1, N'Seikosha MP-3300 (tryb Epson)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,', NULL, N'27,65,9,', N'27,65,12,', N'27,65,7,', N'27,65,12,', N'27,65,6,', N'27,65,12,', N'27,80,', NULL, N'27,77,', N'27,80,', NULL, NULL, N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (31, 1, N'Seikosha MP-3300 (tryb IBM)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', N'27,73,2,', N'27,73,0', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (32, 1, N'Seikosha SP-1900/SP-2400/SP-2415 (tryb Epson)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,', NULL, N'27,65,9,', N'27,65,12,', N'27,65,7,', N'27,65,12,', N'27,65,6,', N'27,65,12,', N'27,80,', NULL, N'27,77,', N'27,80,', NULL, NULL, N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (33, 1, N'Seikosha SP-1900/SP-2400/SP-2415 (tryb IBM)', N'24,', NULL, NULL, NULL, N'27,71,', N'27,72,', NULL, NULL, N'27,45,1,', N'27,45,0', NULL, NULL, N'12,', N'27,73,2,', N'27,73,0', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,27,50,', NULL, N'27,65,9,27,50,', N'27,65,12,27,50,', N'27,65,7,27,50,', N'27,65,12,27,50,', N'27,65,6,27,50,', N'27,65,12,27,50,', N'18,', NULL, N'27,58,', N'18,', NULL, NULL, N'18,15,', N'18,', NULL, NULL, N'')");
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (34, 1, N'Epson LQ-100 (ESC/P2)', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', NULL, NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,10,', NULL, N'27,65,8,', N'27,65,10,', N'27,65,6,', N'27,65,10,', N'27,65,5,', N'27,65,10,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,103,', N'27,80,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
                // After this last row, wy_DrukarkaTekstowa is still empty, so
                // ZwrocKonfiguracjeDrukarkiTekstowej returns null until the first save.
                db.RunSQLNonQuery("INSERT INTO [wy_KodySterujace] ([wk_Id], [wk_Standard], [wk_Nazwa], [wk_ResetOn], [wk_ResetOff], [wk_ZwyklaOn], [wk_ZwyklaOff], [wk_BoldOn], [wk_BoldOff], [wk_ItalicOn], [wk_ItalicOff], [wk_UnderlineOn], [wk_UnderlineOff], [wk_PrintInit], [wk_PageStart], [wk_PageEnd], [wk_NLQOn], [wk_NLQOff], [wk_PerfLenOn], [wk_PerfLenOff], [wk_MarginTopOn], [wk_MarginTopOff], [wk_PageLenOn], [wk_PageLenOff], [wk_Int4LinesOn], [wk_Int4LinesOff], [wk_Int6LinesOn], [wk_Int6LinesOff], [wk_Int8LinesOn], [wk_Int8LinesOff], [wk_Int10LinesOn], [wk_Int10LinesOff], [wk_Int12LinesOn], [wk_Int12LinesOff], [wk_CPI10On], [wk_CPI10Off], [wk_CPI12On], [wk_CPI12Off], [wk_CPI15On], [wk_CPI15Off], [wk_CPI17On], [wk_CPI17Off], [wk_CPI20On], [wk_CPI20Off], [wk_UserCode]) VALUES (35, 1, N'Seikosha SP-2400', N'27,64,', NULL, NULL, NULL, N'27,71,', N'27,72,', N'27,52,', N'27,53,', NULL, NULL, NULL, NULL, N'12,', N'27,120,1,', N'27,120,0', N'27,78,36,', NULL, NULL, NULL, N'27,67,36,', NULL, NULL, NULL, N'27,65,12,', NULL, N'27,65,9,', N'27,65,12,', N'27,65,7,', N'27,65,12,', N'27,65,6,', N'27,65,12,', N'27,80,', NULL, N'27,77,', N'27,80,', N'27,80,27,115,', N'27,80,27,115,1,', N'27,80,15,', N'27,80,18,', N'27,77,15,', N'27,80,18,', N'')");
            }

            // Checked on its own, independent of the printer tables above, so either table set can
            // be created without the other.
            if (!db.tableExists("wz_Wzorzec"))
            {
                try
                {
                    // The table has three columns and no key; GetWzorzecDomyslny and
                    // SetWzorzecDomyslny find rows by the type and subtype pair.
                    db.createTable("wz_Wzorzec", new string[] { "wz_DokTyp int",
                                                                "wz_DokPodtyp int",
                                                                "wz_Nazwa nvarchar(100)"});

                    // One row per document type and subtype, each with an empty name.
                    // SetWzorzecDomyslny only updates, so a type missing here can never get a
                    // default.
                    db.RunSQLNonQuery("INSERT INTO wz_Wzorzec(wz_DokTyp,wz_DokPodtyp,wz_Nazwa) VALUES (2,0,'')");
                    // Each type and subtype pair is inserted once, so the scalar query in
                    // GetWzorzecDomyslny finds a single row for every seeded pair.
                    db.RunSQLNonQuery("INSERT INTO wz_Wzorzec(wz_DokTyp,wz_DokPodtyp,wz_Nazwa) VALUES (4,0,'')");
                    db.RunSQLNonQuery("INSERT INTO wz_Wzorzec(wz_DokTyp,wz_DokPodtyp,wz_Nazwa) VALUES (21,0,'')");
                    db.RunSQLNonQuery("INSERT INTO wz_Wzorzec(wz_DokTyp,wz_DokPodtyp,wz_Nazwa) VALUES (21,2,'')");
                    db.RunSQLNonQuery("INSERT INTO wz_Wzorzec(wz_DokTyp,wz_DokPodtyp,wz_Nazwa) VALUES (16,0,'')");
                    db.RunSQLNonQuery("INSERT INTO wz_Wzorzec(wz_DokTyp,wz_DokPodtyp,wz_Nazwa) VALUES (10,0,'')");
                    db.RunSQLNonQuery("INSERT INTO wz_Wzorzec(wz_DokTyp,wz_DokPodtyp,wz_Nazwa) VALUES (11,0,'')");
                    db.RunSQLNonQuery("INSERT INTO wz_Wzorzec(wz_DokTyp,wz_DokPodtyp,wz_Nazwa) VALUES (17,0,'')");

                    // The create and the seed rows commit together, or roll back together on
                    // failure.
                    db.CommitTransaction();
                }
                catch
                {
                    db.RollBack();
                    // Rethrown, so constructing WydrukAPI fails rather than continuing without the
                    // template table.
                    throw;
                }
            }
        }
        #endregion

        #region RunOnline
        /// <summary>
        /// Online lookups. Anything not listed throws, so a new Functions value used via Run needs
        /// a case here and in RunOffline.
        /// </summary>
        protected override object RunOnline(Functions Functions, params object[] p)
        {
            // For both supported functions, p must hold one boxed int as its first element; any
            // other type there makes the cast throw.
            switch (Functions)
            {
                case Functions.ViewKontrahentDetails:
                    // Recipient details come from the server connection; offline the same request
                    // is served by kapi.
                    return gtC.ViewKontrahentDetails((int)p[0]);
                case Functions.ViewDokumentDetails:
                    // Document details come from DokAPI here and from dapi offline.
                    // UtworzWydrukiOffline casts the result to Obiekty.Dokument, so both must
                    // return that type.
                    return DokAPI.ViewDokumentDetails((int)p[0]);
                default:
                    // A plain Exception, which UtworzWydrukiOffline catches and reports as a fetch
                    // error.
                    throw new Exception("Funkcja nie została zaimplementowana w wersji online");
            }
        }
        #endregion

        #region RunOffline
        /// <summary>
        /// Offline lookups come from the local database. NotAvaibleOfflineException marks functions
        /// with no local source.
        /// </summary>
        protected override object RunOffline(Functions Functions, params object[] p)
        {
            // Mirrors RunOnline case by case, so a function added to one switch needs the matching
            // case in the other.
            switch (Functions)
            {
                case Functions.ViewKontrahentDetails:
                    // Offline counterpart of the server lookup of recipient details.
                    return kapi.ZwrocDaneKontrahenta((int)p[0]);
                case Functions.ViewDokumentDetails:
                    // Offline counterpart of the DokAPI call; the local store must hold the
                    // document with this id.
                    return dapi.ViewDokumentDetails((int)p[0]);

                default:
                    // Its own exception type separates functions that have no local source from
                    // ordinary failures, for whoever catches it.
                    throw new EVNENIX.AppCode.NotAvaibleOfflineException("Funkcja dostępna tylko w trybie on-line");
            }
        }
        #endregion

        /// <summary>
        /// Always uses the graphics printer driver, whatever the Wydruki_Tekstowo setting.
        /// </summary>
        public bool PokazOknoSterownika(IntPtr okno)
        {
            // Passes the caller's window handle through unchanged and returns the driver's result
            // as is.
            return drukarkaVelrorex.PokazOknoSterownika(okno);
        }

    }
}
