/*
 * Keeps one shared instance of each application form in public static fields, so any code can
 * reach the same window without creating another. The static constructor runs before the first use
 * of any member of the class. It builds the password form, the main menu, the on-screen keyboard
 * and the overlay message box. LoadAllForms builds every other form in a fixed order and reports
 * progress through that message box. The getters return the current field values, so forms created
 * in LoadAllForms come back as null until it has run.
 */
using System.Windows.Forms;
using SubiektGTMobile;
using SubiektGTMobile.AppCode;

namespace EVNENIX
{
	/// <summary>
	/// The fields are public and writable, so the getters and direct field reads always see the
	/// latest assignment made by any caller.
	/// </summary>
	public class Forms
	{
        public static TransparentMsgBox TransparentMessageBox;
        public static MainMenu MainMenu;
        public static Keyboard Keyboard;
        public static GridComboBox ComboBox;
        public static Transakcja Transakcja;
        public static SubiektGTMobile.TransakcjaWidok transakcjaWidok;
        public static KontrahenciMain kontrahenciMain;
        public static KontrahenciDetailsForm kontrahenciDetailsForm;
        public static TowaryMain towaryMain;
        public static SubiektGTMobile.TowarSkladnikiForm skladnikiForm;
        public static TowaryDetails towaryDetailsForm;
        /// <summary>
        /// This is a second TowaryDetails instance, separate from towaryDetailsForm, so two product
        /// detail views can hold different content at once.
        /// </summary>
        public static TowaryDetails towaryDetailsForm2;
        public static KontrahenciSettingsForm kontrahenciSetForm;
        public static TowarySettingsForm towarySetForm;
        public static KontrahenciEditableForm kontrahenciEditableForm;
        public static Kalendarz kalendarz;
        public static TransakcjaUstawienia cenyForm;
        public static SubiektGTMobile.DokumentForm dokumentForm;
        public static SubiektGTMobile.DokumentyList dokList;
        /// <summary>
        /// This is a second, separate DokumentyList instance, used under the informator name;
        /// dokList and informator never share state through this class.
        /// </summary>
        public static SubiektGTMobile.DokumentyList informator;
        public static DokumentKP dokKP;
        public static SubiektGTMobile.DokumentWidok dokWidok;
        public static SubiektGTMobile.RodzajDokForm rodzajDok;
        public static TransakcjaPodglad transPodglad;
        public static PhoneNumber phoneNumberForm;
        public static SubiektGTMobile.PasswordForm passForm;
        public static SubiektGTMobile.SetForm setForm;
        public static SubiektGTMobile.SyncForm syncForm;
        public static SubiektGTMobile.TransFinalizujForm transFin;
        public static SubiektGTMobile.WydrukiEksplorer wydrukiEksplorer;
        public static SubiektGTMobile.MyOpenFileDialog openFile;
        public static SubiektGTMobile.DrukujForm drukujForm;
        public static SubiektGTMobile.WydrukiSet wydrukiSet;
        public static SubiektGTMobile.DokumentKPPodgladForm kpPodgladForm;
        public static SubiektGTMobile.SyncSet syncSet;
        public static SubiektGTMobile.PowtorzonaPozycjaForm powtPozform;

        /// <summary>
        /// These four forms exist before LoadAllForms is called, so the message box is ready to
        /// show loading progress as soon as that method starts.
        /// </summary>
        static Forms()
        {
            // This runs first, before any form in this class is constructed.
            BitmapProvider.Initialize();
            passForm    = new SubiektGTMobile.PasswordForm();
            MainMenu    = new MainMenu();
            Keyboard    = new Keyboard();
            TransparentMessageBox = new TransparentMsgBox();
            // This is set here, once, before the message box is first shown.
            TransparentMessageBox.TextAreaBitmap = 74;
		}

        /// <summary>
        /// Creates the remaining forms and overwrites any earlier instances in the fields. Calling
        /// it again creates new forms rather than reusing the old ones. The parent is passed only
        /// to the progress message box.
        /// </summary>
        public static void LoadAllForms(Form parent)
        {
            // Each update shows the same text with a new percentage. Here it is 0; later steps use
            // constant divisions, for example 100/10 = 10, ending at 90.
            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (0) + "%", false, null);

            kontrahenciMain = new KontrahenciMain();
            towaryMain = new TowaryMain();
            Transakcja = new Transakcja();
            
            // Integer constant 100/10 yields 10, so the box reads 10% after three forms are built;
            // each later block adds ten.
            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (100/10) + "%", false, null);

            transakcjaWidok = new SubiektGTMobile.TransakcjaWidok();
            ComboBox = new GridComboBox();
            openFile = new SubiektGTMobile.MyOpenFileDialog();
            powtPozform = new SubiektGTMobile.PowtorzonaPozycjaForm();

            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (200/10) + "%", false, null);

            kontrahenciSetForm = new KontrahenciSettingsForm();
            kontrahenciDetailsForm = new KontrahenciDetailsForm();
            towaryDetailsForm = new TowaryDetails();

            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (300/10) + "%", false, null);

            // Progress stops at 90%. No 100% step is shown before HideMessageBox.
            towaryDetailsForm2 = new TowaryDetails();
            skladnikiForm = new SubiektGTMobile.TowarSkladnikiForm();
            towarySetForm = new TowarySettingsForm();

            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (400/10) + "%", false, null);

            kontrahenciEditableForm = new KontrahenciEditableForm();
            kalendarz = new Kalendarz();
            cenyForm = new TransakcjaUstawienia();

            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (500/10) + "%", false, null);

            dokumentForm = new SubiektGTMobile.DokumentForm();
            dokList = new SubiektGTMobile.DokumentyList();
            // The two DokumentyList constructions are separate objects of the same type; see the
            // informator field.
            informator = new SubiektGTMobile.DokumentyList();

            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (600/10) + "%", false, null);

            dokKP = new DokumentKP();
            dokWidok = new SubiektGTMobile.DokumentWidok();
            wydrukiSet = new SubiektGTMobile.WydrukiSet();
            
            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (700/10) + "%", false, null);

            rodzajDok = new SubiektGTMobile.RodzajDokForm();
            transPodglad = new TransakcjaPodglad();
            phoneNumberForm = new PhoneNumber();

            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (800/10) + "%", false, null);
            
            setForm = new SubiektGTMobile.SetForm();
            syncForm = new SubiektGTMobile.SyncForm();
            transFin = new SubiektGTMobile.TransFinalizujForm();
            drukujForm = new SubiektGTMobile.DrukujForm();

            TransparentMessageBox.ShowMessageBox(parent, "Trwa ładowanie interfejsu użytkownika....\n\n" + (900/10) + "%", false, null);

            wydrukiEksplorer = new SubiektGTMobile.WydrukiEksplorer();
            kpPodgladForm = new SubiektGTMobile.DokumentKPPodgladForm();
            syncSet = new SubiektGTMobile.SyncSet();
            
            // The overlay is removed only after the last form is constructed. If a constructor
            // throws, this line is skipped and the box stays visible.
            TransparentMessageBox.HideMessageBox();
        }
        
        /// <summary>
        /// Each Get method returns the field as it is now and creates nothing. The result is null
        /// if LoadAllForms has not run yet for forms built there.
        /// </summary>
        public static SubiektGTMobile.DokumentWidok GetDokWidok()
        { return dokWidok; }

        public static DokumentKP GetDokKP()
        { return dokKP; }
        
        public static SubiektGTMobile.DokumentyList GetDokumentyList()
        { return dokList; }

        public static SubiektGTMobile.DokumentyList GetInformator()
        { return informator; }

        public static SubiektGTMobile.DokumentForm GetDokumentForm()
        { return dokumentForm; }

        public static SubiektGTMobile.TransakcjaWidok GetTransakcjaWidok()
        { return transakcjaWidok; }

        public static TowarySettingsForm GetTSetForm()
        { return towarySetForm; }

        public static SubiektGTMobile.TowarSkladnikiForm GetSkladnikiForm()
        { return skladnikiForm; }

        public static KontrahenciSettingsForm GetKSetForm()
        { return kontrahenciSetForm; }

        /// <summary>
        /// MainMenu is built in the static constructor, so unlike most getters this one never
        /// returns null unless the field is reassigned.
        /// </summary>
        public static MainMenu GetMainMenuForm()
        { return MainMenu; }
        
        public static KontrahenciMain GetKontrahenciMainForm()
        { return kontrahenciMain; }

        public static KontrahenciDetailsForm GetKontrahenciDetailsForm()
        { return kontrahenciDetailsForm; }

        public static KontrahenciEditableForm GetKontrahenciEditableForm()
        { return kontrahenciEditableForm; }

        public static TowaryMain GetTowaryMainForm()
        { return towaryMain; }

        public static TowaryDetails GetTowaryDetailsForm()
        { return towaryDetailsForm; }

        /// <summary>
        /// This returns the second product detail instance, not towaryDetailsForm.
        /// </summary>
        public static TowaryDetails GetTowaryDetailsForm2()
        { return towaryDetailsForm2; }

        /// <summary>
        /// Transakcja is created in the first block of LoadAllForms, and this returns it.
        /// </summary>
        public static Transakcja GetTransakcjaForm()
        { return Transakcja; }
    }
}
