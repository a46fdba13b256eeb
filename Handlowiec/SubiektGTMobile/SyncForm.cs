/*
 * Shows, for the towary, kontrahenci and dokumenty data, when each was last synchronized and how
 * it ended, and starts synchronizations through SyncAPI on background threads. ShowDialog fills
 * the labels and icons from Settings and records any requested automatic start; OnActivated then
 * runs that start once, while the buttons start runs by hand. SyncAPI reports progress through the
 * Postep event, raised from the worker threads, so every control update goes through Invoke or
 * SetLabel. The handler keeps the overlay message box current, refreshes the status icons from
 * Settings and closes an auto-started dialog with OK when the run ends. Pressing the overlay's
 * button ends up in MessageBoxButtonClicked, which asks SyncAPI to stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EVNENIX;
using EVNENIX.AppCode;
using System.Threading;
using static EVNENIX.AppCode.DataProvider;

using Tools;
using static EVNENIX.Forms;

namespace SubiektGTMobile
{
    public partial class SyncForm : MasterForm
    {
        Thread t = null;

        bool bool1 = false;
        bool bool2 = false;

        DateTime dataTmp;

        /// <summary>
        /// One-shot flag set by ShowDialog only when an automatic start was requested; OnActivated
        /// clears it before acting, so later activations (for example after a message box closes)
        /// do not start the run again.
        /// </summary>
        bool startuj = false;

        /// <summary>
        /// Non-null only when the dialog was opened to run one synchronization by itself; the
        /// Postep handler then closes the form with OK when that run ends in ok, blad or przerwane.
        /// </summary>
        TypSynchronizacjiEnum? rozpocznijSynchronizacje;
        /// <summary>
        /// Direction handed to SyncAPI.Kierunek by SynchronizujKontrahentow; when the dialog opens
        /// without an automatic start, ShowDialog sets it to importEksport.
        /// </summary>
        KierunekSynchronizacji? kierunek;

        delegate void SetLabelDel(Label l, string txt);

        /// <summary>
        /// Created once in the constructor, so SetLabel can marshal label changes from worker
        /// threads without building a new delegate on each call.
        /// </summary>
        SetLabelDel labelDel;
        public SyncForm()
        {
            InitializeComponent();
            this.SetTitle("Synchronizacja");
            this.labelDel = new SetLabelDel(this._setLabel);

            // Splits the bottom row into two equal halves of the current width: at 240 pixels both
            // buttons are 120 wide and btUstawienia starts at x = 120.
            this.btAll.Width = this.Width / 2;

            this.btUstawienia.Width = this.Width / 2;

            this.btUstawienia.Location = new Point(this.Width / 2, this.btUstawienia.Location.Y);

            // Progress events arrive on the thread that runs the synchronization, not on the UI
            // thread.
            SyncAPI.Postep += new EventHandler<EVNENIX.AppCode.SynchronizationAPI.SyncInfoEventArgs>(SyncAPI_Postep);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Reading rozpocznijSynchronizacje.Value is valid here because startuj is only true
            // when ShowDialog was given a value; only the kontrahenci type starts anything, and
            // other types leave the dialog open and idle.
            if (startuj)
            {
                startuj = false;
                if (DataProvider.ConnProvider.ConnectionState == ConnectionStateEnum.CONNECTED)
                {
                    switch (this.rozpocznijSynchronizacje.Value)
                    {
                        case TypSynchronizacjiEnum.kontrahenci:
                            this.SynchronizujKontrahentow();
                            break;
                    }
                }
                else
                {
                    TransparentMessageBox.ShowDialogMessageBox(this, "Synchronizacja jest możliwa tylko w trybie on-line", 1, "Ok", null);
                    // Setting DialogResult on a modal form closes it, so an offline automatic
                    // start returns Cancel to the caller.
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }
        /// <summary>
        /// Drives the UI from the status of each progress report; start and trwa show e.Info with a
        /// Przerwij button, and the three final statuses (blad, ok, przerwane) refresh the icons
        /// and end an auto-started dialog.
        /// </summary>
        private void SyncAPI_Postep(object sender, EVNENIX.AppCode.SynchronizationAPI.SyncInfoEventArgs e)
        {
            switch (e.Status)
            {
                case StatusZakonczeniaSynchronizacjiEnum.start:
                case StatusZakonczeniaSynchronizacjiEnum.trwa:
                    {
                        var opcjaPrzerwij = "Przerwij";

                        TransparentMessageBox.ShowMessageBox(this, e.Info, true, opcjaPrzerwij);
                    }
                    break;

                case StatusZakonczeniaSynchronizacjiEnum.blad:
                    {
                        // The first button (Szczegóły) returns OK; the log form is then built and
                        // shown on the UI thread through Invoke, with the error list taken from
                        // SyncAPI.bledy and the text from e.Info.
                        if (TransparentMessageBox.ShowDialogMessageBox(this, e.Info, 2, "Szczegóły", "Zamknij")
                            == DialogResult.OK)
                        {
                            MethodInvoker mi = delegate()
                            {
                                TransparentMessageBox.ShowMessageBox(this, "Proszę czekać...", false, null);

                                using (LogForm logForm = new LogForm(new LogSynchronizacji()
                                {
                                    Data = DateTime.Now,
                                    Bledy = SyncAPI.bledy,
                                    Opis = e.Info,
                                    Typ = e.TypSynchronizacji
                                }))
                                {
                                    logForm.ShowDialog();

                                    // OK from the log form means the log was written, so its file
                                    // name and the LogSynchronizacji.Katalog folder are reported;
                                    // otherwise a message appears only if the form set Blad.
                                    if (logForm.DialogResult == DialogResult.OK)
                                    {
                                        TransparentMessageBox.ShowDialogMessageBox(this, String.Format("Log został zapisany do pliku\n{0}\nw folderze\n{1}.", logForm.Plik, LogSynchronizacji.Katalog), 1, "Ok", null);
                                    }
                                    else if (logForm.Blad != null)
                                    {
                                        TransparentMessageBox.ShowDialogMessageBox(this, "Nie udało się zapisać logu: " + logForm.Blad, 1, "Ok", null);
                                    }
                                }
                            };

                            this.Invoke(mi);
                        }

                        // The icon is taken from the status held in Settings at this moment, not
                        // from e.Status.
                        SetStatus(e.TypSynchronizacji);

                        if (rozpocznijSynchronizacje.HasValue)
                        {
                            // The event usually comes from a worker thread, so closing the form is
                            // marshalled; the direct branch covers a report raised on the UI
                            // thread.
                            if (this.InvokeRequired)
                            {
                                MethodInvoker mi = delegate()
                                {
                                    this.DialogResult = DialogResult.OK;
                                };

                                this.Invoke(mi);
                            }
                            else
                            {
                                this.DialogResult = DialogResult.OK;
                            }
                        }
                    }
                    break;

                case StatusZakonczeniaSynchronizacjiEnum.ok:
                    SetStatus(e.TypSynchronizacji);
                    TransparentMessageBox.HideMessageBox();

                    if (rozpocznijSynchronizacje.HasValue)
                    {
                        if (this.InvokeRequired)
                        {
                            MethodInvoker mi = delegate()
                            {
                                this.DialogResult = DialogResult.OK;
                            };

                            this.Invoke(mi);
                        }
                        else
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    break;

                // While the stop is in progress the message is shown without a button, so a second
                // stop cannot be requested.
                case StatusZakonczeniaSynchronizacjiEnum.przerywany:
                    TransparentMessageBox.ShowMessageBox(this, e.Info, false, null);
                    break;

                case StatusZakonczeniaSynchronizacjiEnum.przerwane:
                    {
                        TransparentMessageBox.HideMessageBox();

                        SetStatus(e.TypSynchronizacji);

                        if (rozpocznijSynchronizacje.HasValue)
                        {
                            if (this.InvokeRequired)
                            {
                                MethodInvoker mi = delegate()
                                {
                                    this.DialogResult = DialogResult.OK;
                                };

                                this.Invoke(mi);
                            }
                            else
                            {
                                this.DialogResult = DialogResult.OK;
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Maps a synchronization type to its icon and stored status; wszystko refreshes all three
        /// icons.
        /// </summary>
        private void SetStatus(TypSynchronizacjiEnum typ)
        {
            switch (typ)
            {
                case TypSynchronizacjiEnum.towary:
                    SetStatus(this.pbTw, Settings.Synchronizacja_twStatus);
                    break;
                case TypSynchronizacjiEnum.kontrahenci:
                    SetStatus(this.pbKh, Settings.Synchronizacja_khStatus);
                    break;
                case TypSynchronizacjiEnum.dokumenty:
                    SetStatus(this.pbDok, Settings.Synchronizacja_docStatus);
                    break;
                case TypSynchronizacjiEnum.wszystko:
                    {
                        SetStatus(this.pbTw, Settings.Synchronizacja_twStatus);
                     SetStatus(this.pbKh, Settings.Synchronizacja_khStatus);
                        SetStatus(this.pbDok, Settings.Synchronizacja_docStatus);
                    }
                    break;
            }
        }

        public override void MessageBoxButtonClicked()
        {
            // Runs when the overlay's button (Przerwij) is pressed and asks the running
            // synchronization to stop; its end is reported later as przerywany and then przerwane.
            SyncAPI.Stop();
        }
        private void Synchronization_Message(string message, string buttonTxt)
        {
            // The message box shows a button only when buttonTxt is not null, with that text on
            // it.
            TransparentMessageBox.ShowMessageBox(this, message, buttonTxt != null, buttonTxt);
        }

        public DialogResult ShowDialog(TypSynchronizacjiEnum? rozpocznijSynchronizacje, KierunekSynchronizacji? kierunek)
        {
            DateTime data = Settings.Synchronizacja_khLastSync;
            // DateTime.MinValue marks a type never synchronized and shows "Ostatnio: ---";
            // otherwise, for example, 5 March 2021 at 9:07 is shown as "Ostatnio: 5-03-2021 9:07".
            string tmp = data.Equals(DateTime.MinValue) ? "Ostatnio: ---" : "Ostatnio: " + data.ToString("d-MM-yyyy H:mm");
            this.lbKh.Text = tmp;

            // The icon is hidden for nieWykonane; any status not handled by the switch keeps the
            // image loaded by the designer.
            this.pbKh.Visible = Settings.Synchronizacja_khStatus != StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
            switch (Settings.Synchronizacja_khStatus)
            {
                case StatusZakonczeniaSynchronizacjiEnum.ok:
                    this.pbKh.Image = global::SubiektGTMobile.Properties.Resources.tak;
                    break;
                case StatusZakonczeniaSynchronizacjiEnum.blad:
                    this.pbKh.Image = global::SubiektGTMobile.Properties.Resources.blad;
                    break;
                case StatusZakonczeniaSynchronizacjiEnum.przerwane:
                    this.pbKh.Image = global::SubiektGTMobile.Properties.Resources.przerwane;
                    break;
            }

            data = Settings.Synchronizacja_twLastSync;
            tmp = data.Equals(DateTime.MinValue) ? "Ostatnio: ---" : "Ostatnio: " + data.ToString("d-MM-yyyy H:mm");
            this.lbTw.Text = tmp;

            this.pbTw.Visible = Settings.Synchronizacja_twStatus != StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
            switch (Settings.Synchronizacja_twStatus)
            {
                case StatusZakonczeniaSynchronizacjiEnum.ok:
                    this.pbTw.Image = global::SubiektGTMobile.Properties.Resources.tak;
                    break;
                case StatusZakonczeniaSynchronizacjiEnum.blad:
                    this.pbTw.Image = global::SubiektGTMobile.Properties.Resources.blad;
                    break;
                case StatusZakonczeniaSynchronizacjiEnum.przerwane:
                    this.pbTw.Image = global::SubiektGTMobile.Properties.Resources.przerwane;
                    break;
            }

            data = Settings.Synchronizacja_docLastSync;
            tmp = data.Equals(DateTime.MinValue) ? "Ostatnio: ---" : "Ostatnio: " + data.ToString("d-MM-yyyy H:mm");
            this.lbDok.Text = tmp;

            this.pbDok.Visible = Settings.Synchronizacja_docStatus != StatusZakonczeniaSynchronizacjiEnum.nieWykonane;
            switch (Settings.Synchronizacja_docStatus)
            {
                case StatusZakonczeniaSynchronizacjiEnum.ok:
                    this.pbDok.Image = global::SubiektGTMobile.Properties.Resources.tak;
                    break;
                case StatusZakonczeniaSynchronizacjiEnum.blad:
                    this.pbDok.Image = global::SubiektGTMobile.Properties.Resources.blad;
                    break;
                case StatusZakonczeniaSynchronizacjiEnum.przerwane:
                    this.pbDok.Image = global::SubiektGTMobile.Properties.Resources.przerwane;
                    break;
            }

            // Only a given type arms the automatic start; without one, the form waits for button
            // presses and the direction falls back to importEksport.
            if (rozpocznijSynchronizacje.HasValue)
            {
                this.rozpocznijSynchronizacje = rozpocznijSynchronizacje;
                this.kierunek = kierunek;
                this.startuj = true;
            }
            else
            {
                this.rozpocznijSynchronizacje = null;
                this.kierunek = KierunekSynchronizacji.importEksport;
                this.startuj = false;
            }

            return base.ShowDialog();
        }

        private void SynchronizujKontrahentow()
        {
            // The time is stored when the run starts, not when it ends, so a failed or stopped run
            // still updates the label.
            Settings.Synchronizacja_khLastSync = DateTime.Now;
            this.SetLabel(this.lbKh, "Ostatnio: " + Settings.Synchronizacja_khLastSync.ToString("d-MM-yyyy H:mm"));

            SyncAPI.Kierunek = kierunek.HasValue == false 
                ? KierunekSynchronizacji.importEksport : kierunek.Value;

            // The worker thread is started and not waited on, so the method returns at once and
            // results arrive only through Postep.
            Thread t = new Thread(new ThreadStart(SyncAPI.SynchronizujKontrahentow));
            t.Start();
        }
        private void SynchronizujTowary()
        {
            Settings.Synchronizacja_twLastSync = DateTime.Now;
            this.SetLabel(this.lbTw, "Ostatnio: " + Settings.Synchronizacja_twLastSync.ToString("d-MM-yyyy H:mm"));

            // Unlike the kontrahenci path, SyncAPI.Kierunek is not set here before the thread
            // starts.
            Thread t = new Thread(new ThreadStart(SyncAPI.SynchronizujTowary));
            t.Start();
        }
        private void synchronizujDokumenty()
        {
            Settings.Synchronizacja_docLastSync = DateTime.Now;
            this.SetLabel(this.lbDok, "Ostatnio: " + Settings.Synchronizacja_docLastSync.ToString("d-MM-yyyy H:mm"));

            Thread t = new Thread(new ThreadStart(SyncAPI.SynchronizujDokumenty));
            t.Start();
        }

        private void syncAll()
        {
            // Each stamp reads DateTime.Now separately; they can differ by milliseconds, but
            // labels show only minutes, so all three match unless the calls cross a minute
            // boundary.
            Settings.Synchronizacja_docLastSync = DateTime.Now;
            Settings.Synchronizacja_khLastSync = DateTime.Now;
            Settings.Synchronizacja_twLastSync = DateTime.Now;

            this.SetLabel(this.lbDok, "Ostatnio: " + Settings.Synchronizacja_docLastSync.ToString("d-MM-yyyy H:mm"));
            this.SetLabel(this.lbKh, "Ostatnio: " + Settings.Synchronizacja_khLastSync.ToString("d-MM-yyyy H:mm"));
            this.SetLabel(this.lbTw, "Ostatnio: " + Settings.Synchronizacja_twLastSync.ToString("d-MM-yyyy H:mm"));

            Thread t = new Thread(new ThreadStart(SyncAPI.SynchronizujWszystko));
            t.Start();
        }

        /// <summary>
        /// Always runs through Invoke, so it works from the UI thread and from worker threads
        /// alike; the icon is made visible for every status, and one not listed keeps its previous
        /// image.
        /// </summary>
        private void SetStatus(PictureBox pb, StatusZakonczeniaSynchronizacjiEnum status)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                switch (status)
                {
                    case StatusZakonczeniaSynchronizacjiEnum.blad:
                        pb.Image = global::SubiektGTMobile.Properties.Resources.blad;
                        break;
                    case StatusZakonczeniaSynchronizacjiEnum.ok:
                        pb.Image = global::SubiektGTMobile.Properties.Resources.tak;
                        break;
                    case StatusZakonczeniaSynchronizacjiEnum.przerwane:
                        pb.Image = global::SubiektGTMobile.Properties.Resources.przerwane;
                        break;
                }

                pb.Visible = true;
            });
        }

        private void _setLabel(Label l, string txt)
        {
            l.Text = txt;
        }
        /// <summary>
        /// Sets the text directly on the UI thread; from another thread it waits for the UI thread
        /// to apply it through labelDel.
        /// </summary>
        public void SetLabel(Label l, string txt)
        {
            if (this.InvokeRequired == false)
            {
                this._setLabel(l, txt);
            }
            else
            {
                this.Invoke(this.labelDel, new object[] { l, txt });
            }
        }

        private void bt_MouseDown(object sender, MouseEventArgs e)
        {
            // The connection is checked before any run starts; when offline, only a message is
            // shown and nothing is stored or started.
            if (DataProvider.ConnProvider.ConnectionState == ConnectionStateEnum.CONNECTED)
            {
                // Each button matches at most one branch, so one press starts one run; btAll
                // starts SynchronizujWszystko rather than the three single runs.
                if (sender == this.btKh)
                {
                    bool1 = true;
                    this.SynchronizujKontrahentow();
                }

                if (sender == this.btDok)
                {
                    this.bool1 = true;
                    this.synchronizujDokumenty();
                }

                if (sender == this.btTw)
                {
                    this.SynchronizujTowary();
                }

                if (sender == this.btAll)
                {
                    this.bool1 = false;
                    this.bool2 = true;
                    this.syncAll();
                }
            }
            else
            {
                TransparentMessageBox.ShowDialogMessageBox(this, "Synchronizacja jest możliwa tylko w trybie on-line", 1, "Ok", null);
            }
        }

        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            // Closes the dialog with Cancel, whatever run is still in progress on its worker
            // thread.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btUstawienia_MouseDown(object sender, MouseEventArgs e)
        {
            // Blocks until the syncSet dialog closes.
            syncSet.ShowDialog();
        }
    }
}
