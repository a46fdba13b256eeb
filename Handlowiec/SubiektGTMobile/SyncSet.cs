using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using SubiektGTMobile.localDB;

namespace SubiektGTMobile
{
    /// <summary>
    /// Synchronisation settings, opened from SyncForm. Tab A: goods and customers, tab B: the
    /// documents of customers downloaded during synchronisation. Settings change only on Zapisz.
    /// </summary>
    public partial class SyncSet : EVNENIX.MasterForm
    {
        private DateTime dataOd;
        /// <summary>
        /// Ids of the customers whose documents are downloaded in the "Wybranych" mode.
        /// </summary>
        private ArrayList wybrani;

        public SyncSet()
        {
            InitializeComponent();
            SetTitle("Ustawienia synchronizacji");
            tabA.Location = new Point(Width / 2, tabA.Location.Y);
            tabB.Location = new Point(Width / 4 * 3, tabB.Location.Y);
            tabA.Width = Width / 4;
            tabB.Width = Width / 4;
            btZapisz.Width = Width / 2;
        }

        /// <summary>
        /// Loads the controls from Settings, so edits left by a cancelled visit are dropped.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            panelA.BringToFront();
            tabA.Checked = true;
            // The item index is the enum value, so Items must follow the enum order.
            rbTowary.CurrentItemId = (int)Settings.Synchronizacja_PobierzRoznicowoTw;
            rbKontrahenci.CurrentItemId = (int)Settings.Synchronizacja_PobierzRoznicowoKh;
            cbStany.Checked = Settings.PobierzStanyOsobno;
            cbZdjecia.Checked = Settings.Synchronizacja_PobierzZdjeciaTw;
            btbPozycje.FieldValue = Settings.Synchronizacja_LiczbaPozycji.ToString();

            cbDokumenty.Checked = Settings.Synchronizacja_PobieranieNaglowkowDokumentow_Wlacz;
            cbNaleznosci.Checked = Settings.Synchronizacja_PobieranieNaglowkowDokumentow_Naleznosci;
            dataOd = Settings.Synchronizacja_PobieranieNaglowkowDokumentow_DataOd;
            btbDataOd.FieldValue = dataOd.ToString("dd-MM-yyyy");
            // 0 all customers, 1 VIP, 2 the chosen ones.
            rbKhMode.CurrentItemId = Settings.Synchronizacja_PobieranieNaglowkowDokumentow_KontrahenciMode;
            btWybierz.Visible = rbKhMode.CurrentItemId == 2;
            wybrani = new ArrayList();
            foreach (DataRow r in LocalDatabase.Kontrahenci.ZwrocWybranychDoSynchronizacjiDokumentow().Rows)
                wybrani.Add((int)r[0]);
            return base.ShowDialog();
        }

        private void Zapisz()
        {
            Settings.Synchronizacja_PobierzRoznicowoTw = (Settings.RodzajSynchronizacjiRoznicowejEnum)rbTowary.CurrentItemId;
            Settings.Synchronizacja_PobierzRoznicowoKh = (Settings.RodzajSynchronizacjiRoznicowejEnum)rbKontrahenci.CurrentItemId;
            Settings.PobierzStanyOsobno = cbStany.Checked;
            // A changed photo setting makes the next synchronisation mark every photo again.
            if (Settings.Synchronizacja_PobierzZdjeciaTw != cbZdjecia.Checked)
                Settings.Synchronizacja_ZmienionoUstawieniePobieraniaZdjec = true;
            Settings.Synchronizacja_PobierzZdjeciaTw = cbZdjecia.Checked;
            Settings.Synchronizacja_LiczbaPozycji = int.Parse(btbPozycje.FieldValue);

            Settings.Synchronizacja_PobieranieNaglowkowDokumentow_Wlacz = cbDokumenty.Checked;
            Settings.Synchronizacja_PobieranieNaglowkowDokumentow_Naleznosci = cbNaleznosci.Checked;
            Settings.Synchronizacja_PobieranieNaglowkowDokumentow_DataOd = dataOd;
            Settings.Synchronizacja_PobieranieNaglowkowDokumentow_KontrahenciMode = rbKhMode.CurrentItemId;
            LocalDatabase.Kontrahenci.ZmienWybranychDoSynchronizacjiDokumentow(wybrani);
            Settings.SaveToFile();
        }

        private void btZapisz_MouseDown(object sender, MouseEventArgs e)
        {
            Zapisz();
            DialogResult = DialogResult.OK;
        }

        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void tab_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender == tabA)
                panelA.BringToFront();
            else
                panelB.BringToFront();
        }

        /// <summary>
        /// Documents with more positions than this are sent in packets, so it must be at least 1.
        /// </summary>
        private void btbPozycje_MouseDown(object sender, MouseEventArgs e)
        {
            SetBitmapTextBox(btbPozycje, "Pozycji w paczce", 3, ResultType.mInt,
                delegate(string s)
                {
                    try
                    {
                        return int.Parse(s) > 0;
                    }
                    catch { return false; }
                });
        }

        private void btbDataOd_MouseDown(object sender, MouseEventArgs e)
        {
            Kalendarz kalendarz = Forms.kalendarz;
            kalendarz.Owner = this;
            if (kalendarz.ShowDialog(dataOd) == DialogResult.OK)
            {
                dataOd = kalendarz.Date;
                btbDataOd.FieldValue = dataOd.ToString("dd-MM-yyyy");
            }
        }

        private void rbKhMode_MouseDown(object sender, MouseEventArgs e)
        {
            btWybierz.Visible = rbKhMode.CurrentItemId == 2;
        }

        /// <summary>
        /// The customer list marks and unmarks ids in wybrani itself.
        /// </summary>
        private void btWybierz_Click(object sender, EventArgs e)
        {
            KontrahenciMain kontrahenci = Forms.kontrahenciMain;
            kontrahenci.Owner = this;
            kontrahenci.ShowDialog(false, wybrani);
        }
    }
}
