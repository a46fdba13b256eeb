/*
 * Shows a print dialog for a trade document or a KP receipt, saves the chosen print and e-mail
 * options to Settings, and then starts the job through DataProvider.WydrAPI. The public
 * ShowDialogDokument or ShowDialogKP calls the private ShowDialog, which subscribes the
 * printer-status handler and fills the controls from Settings and the default template.
 * btOk_MouseDown checks the input and saves the settings. It may then ask the server to send the
 * e-mail, and it finally either starts Drukowanie or closes. Printer status events then drive the
 * message boxes, and a koniecOk status closes the form. Zamknij removes the subscription that
 * ShowDialog added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using EVNENIX;
using EVNENIX.AppCode;
using System.Text.RegularExpressions;

namespace SubiektGTMobile
{
	public partial class DrukujForm
		:MasterForm
	{
		/// <summary>
		/// Only one identifies the document: ShowDialogKP sets dokId to -1 and sets kpId, and
		/// ShowDialogDokument leaves kpId null, so kpId.HasValue selects the KP path.
		/// </summary>
		private int? dokId, kpId;
		private Obiekty.DokumentEnum dokenum;
        /// <summary>
        /// Created once in the constructor, so ShowDialog and Zamknij add and remove the same
        /// delegate instance.
        /// </summary>
        private EventHandler<Wydruki.StatusEventArgs> ZmianaStatusuDrukarkiEventHandler;
        /// <summary>
        /// Set after the first successful template load, so the loading message appears only the
        /// first time for this form instance.
        /// </summary>
        private bool wczytane;

		#region Simple methods

		public DrukujForm()
		{
			InitializeComponent();
			this.SetTitle("Drukuj dokument");
			// Splits the bottom row in half: on a 240-wide form each button is 120 wide and
			// btAnuluj starts at x=120.
			this.btOk.Width = this.Width/2;
			this.btAnuluj.Width = this.Width/2;
			this.btAnuluj.Location = new Point(this.Width / 2, this.btAnuluj.Location.Y);
			this.btbLiczbaKopii.FieldValue = Settings.LiczbaKopii.ToString();

			ZmianaStatusuDrukarkiEventHandler = new EventHandler<Wydruki.StatusEventArgs>(WydrAPI_ZmianaStatusuDrukarki);
		}

		private void WydrAPI_ZmianaStatusuDrukarki(object sender, Wydruki.StatusEventArgs e)
		{
			// Invoke runs the switch on the form's UI thread, where the message box calls are
			// made.
			this.Invoke((MethodInvoker)delegate
			{
				switch (e.Status)
				{
					case Wydruki.StatusEnum.oczekuje:
						// Returns only from the delegate: a waiting status shows nothing.
						return;
					case Wydruki.StatusEnum.drukuje:
						// This is the only box that has a button, so MessageBoxButtonClicked can
						// abort printing while this box is shown.
						Forms.TransparentMessageBox.ShowMessageBox(this, e.Info, true, "Przerwij");
						break;
					case Wydruki.StatusEnum.przygotowuje:
						Forms.TransparentMessageBox.ShowMessageBox(this, e.Info, false);
						break;
					case Wydruki.StatusEnum.koniecBlad:
						Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Błąd: " + e.Info, 1);
						break;
					case Wydruki.StatusEnum.koniecOk:
						Forms.TransparentMessageBox.HideMessageBox();
                        // The only status that closes the form; errors and aborts leave it open so
                        // the user can try again.
                        this.Zamknij(true);
						break;
					case Wydruki.StatusEnum.przerwano:
						Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Przerwano", 1);
						break;
					case Wydruki.StatusEnum.trwaPrzerywanie:
						Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa przerywanie...", false);
						break;
				}
			});
		}
		#endregion
		public DialogResult ShowDialogDokument(int dokId, string email, Obiekty.DokumentEnum dokEnum)
		{
			return ShowDialog(dokId, null, email, dokEnum);
		}

		public DialogResult ShowDialogKP(int kpId, string email)
		{
			// -1 marks that there is no document; for KP the server-send check looks only at kpId.
			return this.ShowDialog(-1, kpId, email, Obiekty.DokumentEnum.KP);
		}

		private DialogResult ShowDialog(int? dokId, int? kpId, string email, Obiekty.DokumentEnum dokenum)
		{
            // Subscribed again on each show; Zamknij must run to remove it, or the handlers build
            // up.
            DataProvider.WydrAPI.ZmianaStatusuDrukarki += ZmianaStatusuDrukarkiEventHandler;
			this.dokenum = dokenum;
			this.dokId = dokId;
			this.kpId = kpId;
			// Opening takes precedence when both the open and print settings are set.
			this.rbDrukujOtworz.CurrentItem = Settings.Wydruki_otworz ? "Otwórz w zewnętrznej aplikacji" : (Settings.Wydruki_drukuj ? "Drukuj na drukarce" : "Nie drukuj");
			String wzorec = DataProvider.WydrAPI.GetWzorzecDomyslny(dokenum);
            // An empty default is shown as the bracketed placeholder; btOk_MouseDown turns any
            // value that starts with "[" back into "".
            if (wzorec.Equals(""))
            {
                wzorec = "[Wzorzec z systemu handlowego]";
            }
            this.cbWzorzec.FieldValue = wzorec;
			this.cbZapisz.Checked = Settings.Wydruki_zapisz;
            // Relies on the radio item index matching the MailEnum value: 0 is nieWysylaj, and so
            // on.
            this.rbEmail.CurrentItemId = (int)Settings.WysylanieMailem;
            this.btbMail.FieldValue = email;
			Forms.TransparentMessageBox.HideMessageBox();

			return ShowDialog();
		}

		private void btPowrot_MouseDown(object sender, MouseEventArgs e)
		{
			this.Zamknij(true);
		}


		private void Zamknij(bool ok)
		{
            DataProvider.WydrAPI.ZmianaStatusuDrukarki -= ZmianaStatusuDrukarkiEventHandler;
			DialogResult = ok ? DialogResult.OK : DialogResult.Cancel;
		}


        private void btOk_MouseDown(object sender, MouseEventArgs e)
        {
            // The mode comes from the first letter: "Drukuj na drukarce" starts with D, "Otwórz…"
            // starts with O, and "Nie drukuj" matches neither. Settings are written to file only
            // when something changed.
            if (this.rbDrukujOtworz.CurrentItem.StartsWith("D") != Settings.Wydruki_drukuj ||
                this.rbDrukujOtworz.CurrentItem.StartsWith("O") != Settings.Wydruki_otworz ||
                this.cbZapisz.Checked != Settings.Wydruki_zapisz ||
                this.rbEmail.CurrentItemId != (int)Settings.WysylanieMailem)
            {
				Settings.Wydruki_zapisz = this.cbZapisz.Checked;
                Settings.Wydruki_otworz = this.rbDrukujOtworz.CurrentItem.StartsWith("O");
                Settings.Wydruki_drukuj = this.rbDrukujOtworz.CurrentItem.StartsWith("D");
                Settings.WysylanieMailem = (Settings.MailEnum)this.rbEmail.CurrentItemId;
                Settings.SaveToFile();
            }
            // The template is saved before the e-mail checks, so it persists even if validation
            // below returns.
            DataProvider.WydrAPI.SetWzorzecDomyslny(this.dokenum, this.cbWzorzec.FieldValue.StartsWith("[") ? "" : this.cbWzorzec.FieldValue);

            // The address is checked only when some form of sending is selected.
            if (this.rbEmail.CurrentItemId != (int)Settings.MailEnum.nieWysylaj && 
                !Regex.IsMatch(this.btbMail.FieldValue, Globals.emailPattern))
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Niepoprawny format adresu\ne-mail.", 1);
                return;
            }
            else
            {
                if (this.rbEmail.CurrentItemId == (int)Settings.MailEnum.wyslijSerwer)
                {
                    // A non-positive id means the document is not yet saved in the trading system.
                    // For example, ShowDialogKP(0, …) is rejected here.
                    if ((this.dokenum == Obiekty.DokumentEnum.KP && this.kpId.HasValue && this.kpId.Value <= 0) ||
                        (this.dokenum != Obiekty.DokumentEnum.KP && this.dokId.HasValue && this.dokId.Value <= 0))
                    {
                        Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wysyłać przez Serwer można tylko dokumenty, które zostały zapisane do systemu handlowego.", 1);
                        return;
                    }
                    else
                    {
                        try
                        {
                            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wysyłanie dokumentu...", false);
                            // A non-null kpId sends the KP id with the flag true. The result tells
                            // whether the command went out now or waits for on-line mode.
                            Boolean jestOnline = DataProvider.DokAPI.WyslijEmail(kpId != null ? kpId.Value : dokId.Value, this.btbMail.FieldValue, kpId != null);
                            if (jestOnline)
                            {
                                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Polecenie wysłania wiadomości zostało przesłane do serwera.", 1);
                            }
                            else
                            {
                                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Polecenie wysłania wiadomości zostanie przesłane do serwera po wejściu w tryb on-line.", 1);
                            }
                        }
                        catch (Exception ex)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1);
                            return;
                        }
                    }
                }
            }

            // These Settings now match the controls. Sending from the PDA also goes through
            // Drukowanie, because the address is passed to RozpocznijDrukowanie.
            if (Settings.Wydruki_drukuj || Settings.Wydruki_otworz || Settings.Wydruki_zapisz || (Settings.WysylanieMailem == Settings.MailEnum.wyslijPDA))
			{
				this.Drukowanie();
			}
			else
			{
                this.Zamknij(true);
			}
		}

        private void Drukowanie()
        {
            try
            {
                // The address is passed only for sending from the PDA; sending through the server
                // was handled earlier.
                string mail = this.rbEmail.CurrentItemId == (int)Settings.MailEnum.wyslijPDA ? this.btbMail.FieldValue : null;
                // A non-numeric value makes int.Parse throw, and the general catch below reports
                // it.
                Settings.LiczbaKopii = int.Parse(this.btbLiczbaKopii.FieldValue);
                SubiektGTMobile.AppCode.WydrukAPI.AkcjaEnum akcja = SubiektGTMobile.AppCode.WydrukAPI.AkcjaEnum.nicNieRob;
                if (Settings.Wydruki_drukuj)
                    akcja = SubiektGTMobile.AppCode.WydrukAPI.AkcjaEnum.drukuj;
                else if (Settings.Wydruki_otworz)
                    akcja = SubiektGTMobile.AppCode.WydrukAPI.AkcjaEnum.otworz;


                // The KP path ignores dokenum and always uses DokumentEnum.KP.
                if (this.kpId.HasValue)
                {
                    DataProvider.WydrAPI.RozpocznijDrukowanie(this.kpId.Value, Obiekty.DokumentEnum.KP, akcja, Settings.Wydruki_zapisz, mail);
                }
                else
                {
                    DataProvider.WydrAPI.RozpocznijDrukowanie(this.dokId.Value, this.dokenum, akcja, Settings.Wydruki_zapisz, mail);
                }

            }
            catch (NotAvaibleOfflineException)
            {
                // Raised when a template from the trading system is requested while off-line.
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wzorce z systemu handlowego dostępne są tylko w trybie on-line.", 1);
            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1);
            }
        }

        /// <summary>
        /// Runs when the button on the message box is pressed, for example "Przerwij" during
        /// printing.
        /// </summary>
        public override void MessageBoxButtonClicked()
        {
            DataProvider.WydrAPI.PrzerwijDrukowanie();
        }

		private void cbWydruki_MouseDown(object sender, MouseEventArgs e)
        {
			// Uses the shared settings form instance from Forms, with this form set as its owner.
			WydrukiSet wydrukiSet = Forms.wydrukiSet;
			wydrukiSet.Owner = this;
			wydrukiSet.ShowDialog(false);
		}

        private void btbMail_MouseDown(object sender, MouseEventArgs e)
        {
            this.SetBitmapTextBox(this.btbMail, "Adres e-mail:", 100, ResultType.mString, null);
        }

        private void cbWzorzec_MouseDown(object sender, MouseEventArgs e)
        {
			// Uses the shared combo box from Forms, with this form set as its owner.
			this.GetFocus();
			GridComboBox comboBox = Forms.ComboBox;
			comboBox.Owner = this;
            String[] items = null;
            List<String> itemsList = new List<string>();

            try
            {
                if (!wczytane)
                {
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie listy wzorców...", false);
                }
                // If this throws, the catch shows the error and the list keeps only the
                // placeholder.
                List<Wydruki.WzorzecWydruku> list = Wydruki.Wzorce.ZwrocWzorce(dokenum);
                foreach (Wydruki.WzorzecWydruku w in list)
                {
                    itemsList.Add(w.Nazwa);
                }
                if (!wczytane)
                {
                    wczytane = true;
                    Forms.TransparentMessageBox.HideMessageBox();
                }
            } catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1);
            }

            // The placeholder is always first, so the list has at least one item even when loading
            // fails.
            itemsList.Insert(0, "[Wzorzec z systemu handlowego]");
            items = itemsList.ToArray();

			comboBox.ShowDialog("Wzorzec wydruku:", items, false);
			if (comboBox.DialogResult == DialogResult.OK)
			{
				this.cbWzorzec.FieldValue = comboBox.Value;
			}
		}

        private void btbLiczbaKopii_MouseDown(object sender, MouseEventArgs e)
        {
			this.SetBitmapTextBox((BitmapTextBox)sender, "Liczba kopii wydruku:", 2, EVNENIX.ResultType.mInt, null);
			// Values below one are reset, so "0" becomes "1".
			if (int.Parse(this.btbLiczbaKopii.FieldValue) < 1)
				this.btbLiczbaKopii.FieldValue = "1";
        }
	}
}
