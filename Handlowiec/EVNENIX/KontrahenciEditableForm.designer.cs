using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Obiekty;
using SubiektGTMobile;

namespace EVNENIX {
    public partial class KontrahenciEditableForm : MasterForm {
        protected Panel panelDane;
        private InsLabel label11;
        private Panel panelAdres;
        private Panel panelKontakt;
        private InsLabel label3;
        private Panel panelInne;
        private InsLabel label20;
        private ColorButton btZapisz;
        private BitmapTextBox btbPracNAzw;
        private BitmapTextBox btbPracImie;
        private BitmapTextBox btbNip;
        private BitmapTextBox btbNazwa;
        private BitmapTextBox btbSymbol;
        private BitmapTextBox btbMiejscowosc;
        private BitmapTextBox btbLokal;
        private BitmapTextBox btbUlica;
        private BitmapTextBox btbPanstwo;
        private BitmapTextBox btbWojewodztwo;
        private BitmapTextBox btbKod;
        private BitmapTextBox btbNrDomu;
        private BitmapTextBox btbKontakt;
        private BitmapTextBox btbWWW;
        private BitmapTextBox btbEmail;
        private BitmapTextBox btbGrupa;
        private BitmapTextBox btbRabat;
        private BitmapTextBox btbCena;
        private BitmapTextBox btbTel1;
        private BitmapTextBox btbTel3;
        private BitmapTextBox btbTel2;
        private BitmapRadioButton tabC;
        private BitmapRadioButton tabB;
        protected BitmapRadioButton tabA;
        private MobilnyTextBox btbUwagi;
        private BitmapTextBox btbPESEL;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panelDane = new System.Windows.Forms.Panel();
            this.btbPESEL = new EVNENIX.BitmapTextBox();
            this.btbUwagi = new SubiektGTMobile.MobilnyTextBox();
            this.btbSymbol = new EVNENIX.BitmapTextBox();
            this.btbPracNAzw = new EVNENIX.BitmapTextBox();
            this.btbPracImie = new EVNENIX.BitmapTextBox();
            this.btbNip = new EVNENIX.BitmapTextBox();
            this.btbNazwa = new EVNENIX.BitmapTextBox();
            this.label11 = new EVNENIX.InsLabel();
            this.panelAdres = new System.Windows.Forms.Panel();
            this.btbMiejscowosc = new EVNENIX.BitmapTextBox();
            this.btbLokal = new EVNENIX.BitmapTextBox();
            this.btbUlica = new EVNENIX.BitmapTextBox();
            this.btbPanstwo = new EVNENIX.BitmapTextBox();
            this.btbWojewodztwo = new EVNENIX.BitmapTextBox();
            this.btbKod = new EVNENIX.BitmapTextBox();
            this.btbNrDomu = new EVNENIX.BitmapTextBox();
            this.panelKontakt = new System.Windows.Forms.Panel();
            this.btbTel1 = new EVNENIX.BitmapTextBox();
            this.btbTel3 = new EVNENIX.BitmapTextBox();
            this.btbTel2 = new EVNENIX.BitmapTextBox();
            this.btbKontakt = new EVNENIX.BitmapTextBox();
            this.btbWWW = new EVNENIX.BitmapTextBox();
            this.btbEmail = new EVNENIX.BitmapTextBox();
            this.label3 = new EVNENIX.InsLabel();
            this.panelInne = new System.Windows.Forms.Panel();
            this.btbGrupa = new EVNENIX.BitmapTextBox();
            this.btbRabat = new EVNENIX.BitmapTextBox();
            this.btbCena = new EVNENIX.BitmapTextBox();
            this.label20 = new EVNENIX.InsLabel();
            this.btZapisz = new EVNENIX.ColorButton();
            this.tabC = new SubiektGTMobile.BitmapRadioButton();
            this.tabB = new SubiektGTMobile.BitmapRadioButton();
            this.tabA = new SubiektGTMobile.BitmapRadioButton();
            this.panelDane.SuspendLayout();
            this.panelAdres.SuspendLayout();
            this.panelKontakt.SuspendLayout();
            this.panelInne.SuspendLayout();
            this.SuspendLayout();
            //
            // btPowrot
            //
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            //
            // panelDane
            //
            this.panelDane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.panelDane.Controls.Add(this.btbPESEL);
            this.panelDane.Controls.Add(this.btbUwagi);
            this.panelDane.Controls.Add(this.btbSymbol);
            this.panelDane.Controls.Add(this.btbPracNAzw);
            this.panelDane.Controls.Add(this.btbPracImie);
            this.panelDane.Controls.Add(this.btbNip);
            this.panelDane.Controls.Add(this.btbNazwa);
            this.panelDane.Controls.Add(this.label11);
            this.panelDane.Location = new System.Drawing.Point(0, 40);
            this.panelDane.Name = "panelDane";
            this.panelDane.Size = new System.Drawing.Size(240, 240);
            //
            // btbPESEL
            //
            this.btbPESEL.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPESEL.FieldName = "PESEL";
            this.btbPESEL.FieldValue = "";
            this.btbPESEL.InitValue = "<kliknij, aby ustawić>";
            this.btbPESEL.Location = new System.Drawing.Point(120, 80);
            this.btbPESEL.Name = "btbPESEL";
            this.btbPESEL.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPESEL.NameWidth = 80;
            this.btbPESEL.NotPressed = ((uint)(15u));
            this.btbPESEL.Pressed = ((uint)(14u));
            this.btbPESEL.Scrollable = true;
            this.btbPESEL.Size = new System.Drawing.Size(120, 40);
            this.btbPESEL.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPESEL.TabIndex = 160;
            this.btbPESEL.TwoRows = true;
            this.btbPESEL.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPESEL.ValueLeftArrow = ((uint)(0u));
            this.btbPESEL.ValueRightArrow = ((uint)(0u));
            this.btbPESEL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbUwagi
            //
            this.btbUwagi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbUwagi.BackColor = System.Drawing.Color.White;
            this.btbUwagi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbUwagi.Location = new System.Drawing.Point(0, 160);
            this.btbUwagi.Naglowek = "Uwagi: (kliknij aby zmienić)";
            this.btbUwagi.Name = "btbUwagi";
            this.btbUwagi.Size = new System.Drawing.Size(240, 80);
            this.btbUwagi.TabIndex = 158;
            this.btbUwagi.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbSymbol
            //
            this.btbSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbSymbol.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbSymbol.FieldName = "Symbol";
            this.btbSymbol.FieldValue = "";
            this.btbSymbol.InitValue = "<kliknij, aby ustawić>";
            this.btbSymbol.Location = new System.Drawing.Point(0, 0);
            this.btbSymbol.Name = "btbSymbol";
            this.btbSymbol.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbSymbol.NameWidth = 80;
            this.btbSymbol.NotPressed = ((uint)(15u));
            this.btbSymbol.Pressed = ((uint)(14u));
            this.btbSymbol.Scrollable = true;
            this.btbSymbol.Size = new System.Drawing.Size(240, 40);
            this.btbSymbol.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbSymbol.TabIndex = 143;
            this.btbSymbol.TwoRows = true;
            this.btbSymbol.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbSymbol.ValueLeftArrow = ((uint)(0u));
            this.btbSymbol.ValueRightArrow = ((uint)(0u));
            this.btbSymbol.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbPracNAzw
            //
            this.btbPracNAzw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPracNAzw.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPracNAzw.FieldName = "Nazwisko pracownika";
            this.btbPracNAzw.FieldValue = "";
            this.btbPracNAzw.InitValue = "<kliknij, aby ustawić>";
            this.btbPracNAzw.Location = new System.Drawing.Point(120, 120);
            this.btbPracNAzw.Name = "btbPracNAzw";
            this.btbPracNAzw.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPracNAzw.NameWidth = 80;
            this.btbPracNAzw.NotPressed = ((uint)(15u));
            this.btbPracNAzw.Pressed = ((uint)(14u));
            this.btbPracNAzw.Scrollable = true;
            this.btbPracNAzw.Size = new System.Drawing.Size(120, 40);
            this.btbPracNAzw.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPracNAzw.TabIndex = 147;
            this.btbPracNAzw.TwoRows = true;
            this.btbPracNAzw.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPracNAzw.ValueLeftArrow = ((uint)(0u));
            this.btbPracNAzw.ValueRightArrow = ((uint)(0u));
            this.btbPracNAzw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbPracImie
            //
            this.btbPracImie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPracImie.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPracImie.FieldName = "Imię pracownika";
            this.btbPracImie.FieldValue = "";
            this.btbPracImie.InitValue = "<kliknij, aby ustawić>";
            this.btbPracImie.Location = new System.Drawing.Point(0, 120);
            this.btbPracImie.Name = "btbPracImie";
            this.btbPracImie.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPracImie.NameWidth = 80;
            this.btbPracImie.NotPressed = ((uint)(15u));
            this.btbPracImie.Pressed = ((uint)(14u));
            this.btbPracImie.Scrollable = true;
            this.btbPracImie.Size = new System.Drawing.Size(120, 40);
            this.btbPracImie.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPracImie.TabIndex = 146;
            this.btbPracImie.TwoRows = true;
            this.btbPracImie.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPracImie.ValueLeftArrow = ((uint)(0u));
            this.btbPracImie.ValueRightArrow = ((uint)(0u));
            this.btbPracImie.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbNip
            //
            this.btbNip.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbNip.FieldName = "NIP";
            this.btbNip.FieldValue = "";
            this.btbNip.InitValue = "<kliknij, aby ustawić>";
            this.btbNip.Location = new System.Drawing.Point(0, 80);
            this.btbNip.Name = "btbNip";
            this.btbNip.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbNip.NameWidth = 80;
            this.btbNip.NotPressed = ((uint)(15u));
            this.btbNip.Pressed = ((uint)(14u));
            this.btbNip.Scrollable = true;
            this.btbNip.Size = new System.Drawing.Size(120, 40);
            this.btbNip.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbNip.TabIndex = 145;
            this.btbNip.TwoRows = true;
            this.btbNip.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbNip.ValueLeftArrow = ((uint)(0u));
            this.btbNip.ValueRightArrow = ((uint)(0u));
            this.btbNip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbNazwa
            //
            this.btbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbNazwa.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbNazwa.FieldName = "Nazwa";
            this.btbNazwa.FieldValue = "";
            this.btbNazwa.InitValue = "<kliknij, aby ustawić>";
            this.btbNazwa.Location = new System.Drawing.Point(0, 40);
            this.btbNazwa.Name = "btbNazwa";
            this.btbNazwa.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbNazwa.NameWidth = 80;
            this.btbNazwa.NotPressed = ((uint)(15u));
            this.btbNazwa.Pressed = ((uint)(14u));
            this.btbNazwa.Scrollable = true;
            this.btbNazwa.Size = new System.Drawing.Size(240, 40);
            this.btbNazwa.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbNazwa.TabIndex = 144;
            this.btbNazwa.TwoRows = true;
            this.btbNazwa.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbNazwa.ValueLeftArrow = ((uint)(0u));
            this.btbNazwa.ValueRightArrow = ((uint)(0u));
            this.btbNazwa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // label11
            //
            this.label11.Location = new System.Drawing.Point(6, 419);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Text = "Telefon";
            //
            // panelAdres
            //
            this.panelAdres.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAdres.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.panelAdres.Controls.Add(this.btbMiejscowosc);
            this.panelAdres.Controls.Add(this.btbLokal);
            this.panelAdres.Controls.Add(this.btbUlica);
            this.panelAdres.Controls.Add(this.btbPanstwo);
            this.panelAdres.Controls.Add(this.btbWojewodztwo);
            this.panelAdres.Controls.Add(this.btbKod);
            this.panelAdres.Controls.Add(this.btbNrDomu);
            this.panelAdres.Location = new System.Drawing.Point(0, 40);
            this.panelAdres.Name = "panelAdres";
            this.panelAdres.Size = new System.Drawing.Size(240, 240);
            //
            // btbMiejscowosc
            //
            this.btbMiejscowosc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbMiejscowosc.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbMiejscowosc.FieldName = "Miejscowość";
            this.btbMiejscowosc.FieldValue = "";
            this.btbMiejscowosc.InitValue = "<kliknij, aby ustawić>";
            this.btbMiejscowosc.Location = new System.Drawing.Point(70, 80);
            this.btbMiejscowosc.Name = "btbMiejscowosc";
            this.btbMiejscowosc.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbMiejscowosc.NameWidth = 100;
            this.btbMiejscowosc.NotPressed = ((uint)(15u));
            this.btbMiejscowosc.Pressed = ((uint)(14u));
            this.btbMiejscowosc.Scrollable = true;
            this.btbMiejscowosc.Size = new System.Drawing.Size(170, 40);
            this.btbMiejscowosc.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbMiejscowosc.TabIndex = 154;
            this.btbMiejscowosc.TwoRows = true;
            this.btbMiejscowosc.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbMiejscowosc.ValueLeftArrow = ((uint)(0u));
            this.btbMiejscowosc.ValueRightArrow = ((uint)(0u));
            this.btbMiejscowosc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbLokal
            //
            this.btbLokal.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbLokal.FieldName = "Nr lokalu";
            this.btbLokal.FieldValue = "";
            this.btbLokal.InitValue = "<kliknij, aby ustawić>";
            this.btbLokal.Location = new System.Drawing.Point(120, 40);
            this.btbLokal.Name = "btbLokal";
            this.btbLokal.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbLokal.NameWidth = 100;
            this.btbLokal.NotPressed = ((uint)(15u));
            this.btbLokal.Pressed = ((uint)(14u));
            this.btbLokal.Scrollable = true;
            this.btbLokal.Size = new System.Drawing.Size(120, 40);
            this.btbLokal.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbLokal.TabIndex = 153;
            this.btbLokal.TwoRows = true;
            this.btbLokal.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbLokal.ValueLeftArrow = ((uint)(0u));
            this.btbLokal.ValueRightArrow = ((uint)(0u));
            this.btbLokal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbUlica
            //
            this.btbUlica.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbUlica.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbUlica.FieldName = "Ulica";
            this.btbUlica.FieldValue = "";
            this.btbUlica.InitValue = "<kliknij, aby ustawić>";
            this.btbUlica.Location = new System.Drawing.Point(0, 0);
            this.btbUlica.Name = "btbUlica";
            this.btbUlica.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbUlica.NameWidth = 100;
            this.btbUlica.NotPressed = ((uint)(15u));
            this.btbUlica.Pressed = ((uint)(14u));
            this.btbUlica.Scrollable = true;
            this.btbUlica.Size = new System.Drawing.Size(240, 40);
            this.btbUlica.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbUlica.TabIndex = 148;
            this.btbUlica.TwoRows = true;
            this.btbUlica.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbUlica.ValueLeftArrow = ((uint)(0u));
            this.btbUlica.ValueRightArrow = ((uint)(0u));
            this.btbUlica.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbPanstwo
            //
            this.btbPanstwo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbPanstwo.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbPanstwo.FieldName = "Państwo";
            this.btbPanstwo.FieldValue = "";
            this.btbPanstwo.InitValue = "<kliknij, aby ustawić>";
            this.btbPanstwo.Location = new System.Drawing.Point(0, 160);
            this.btbPanstwo.Name = "btbPanstwo";
            this.btbPanstwo.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbPanstwo.NameWidth = 100;
            this.btbPanstwo.NotPressed = ((uint)(15u));
            this.btbPanstwo.Pressed = ((uint)(14u));
            this.btbPanstwo.Scrollable = true;
            this.btbPanstwo.Size = new System.Drawing.Size(240, 40);
            this.btbPanstwo.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbPanstwo.TabIndex = 152;
            this.btbPanstwo.TwoRows = true;
            this.btbPanstwo.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbPanstwo.ValueLeftArrow = ((uint)(0u));
            this.btbPanstwo.ValueRightArrow = ((uint)(0u));
            this.btbPanstwo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            //
            // btbWojewodztwo
            //
            this.btbWojewodztwo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbWojewodztwo.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbWojewodztwo.FieldName = "Województwo";
            this.btbWojewodztwo.FieldValue = "";
            this.btbWojewodztwo.InitValue = "<kliknij, aby ustawić>";
            this.btbWojewodztwo.Location = new System.Drawing.Point(0, 120);
            this.btbWojewodztwo.Name = "btbWojewodztwo";
            this.btbWojewodztwo.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbWojewodztwo.NameWidth = 100;
            this.btbWojewodztwo.NotPressed = ((uint)(15u));
            this.btbWojewodztwo.Pressed = ((uint)(14u));
            this.btbWojewodztwo.Scrollable = true;
            this.btbWojewodztwo.Size = new System.Drawing.Size(240, 40);
            this.btbWojewodztwo.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbWojewodztwo.TabIndex = 151;
            this.btbWojewodztwo.TwoRows = true;
            this.btbWojewodztwo.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbWojewodztwo.ValueLeftArrow = ((uint)(0u));
            this.btbWojewodztwo.ValueRightArrow = ((uint)(0u));
            this.btbWojewodztwo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            //
            // btbKod
            //
            this.btbKod.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbKod.FieldName = "Kod";
            this.btbKod.FieldValue = "";
            this.btbKod.InitValue = "<kliknij ...>";
            this.btbKod.Location = new System.Drawing.Point(0, 80);
            this.btbKod.Name = "btbKod";
            this.btbKod.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbKod.NameWidth = 100;
            this.btbKod.NotPressed = ((uint)(15u));
            this.btbKod.Pressed = ((uint)(14u));
            this.btbKod.Scrollable = true;
            this.btbKod.Size = new System.Drawing.Size(70, 40);
            this.btbKod.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbKod.TabIndex = 150;
            this.btbKod.TwoRows = true;
            this.btbKod.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbKod.ValueLeftArrow = ((uint)(0u));
            this.btbKod.ValueRightArrow = ((uint)(0u));
            this.btbKod.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbNrDomu
            //
            this.btbNrDomu.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbNrDomu.FieldName = "Nr domu";
            this.btbNrDomu.FieldValue = "";
            this.btbNrDomu.InitValue = "<kliknij, aby ustawić>";
            this.btbNrDomu.Location = new System.Drawing.Point(0, 40);
            this.btbNrDomu.Name = "btbNrDomu";
            this.btbNrDomu.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbNrDomu.NameWidth = 100;
            this.btbNrDomu.NotPressed = ((uint)(15u));
            this.btbNrDomu.Pressed = ((uint)(14u));
            this.btbNrDomu.Scrollable = true;
            this.btbNrDomu.Size = new System.Drawing.Size(120, 40);
            this.btbNrDomu.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbNrDomu.TabIndex = 149;
            this.btbNrDomu.TwoRows = true;
            this.btbNrDomu.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbNrDomu.ValueLeftArrow = ((uint)(0u));
            this.btbNrDomu.ValueRightArrow = ((uint)(0u));
            this.btbNrDomu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // panelKontakt
            //
            this.panelKontakt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelKontakt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.panelKontakt.Controls.Add(this.btbTel1);
            this.panelKontakt.Controls.Add(this.btbTel3);
            this.panelKontakt.Controls.Add(this.btbTel2);
            this.panelKontakt.Controls.Add(this.btbKontakt);
            this.panelKontakt.Controls.Add(this.btbWWW);
            this.panelKontakt.Controls.Add(this.btbEmail);
            this.panelKontakt.Controls.Add(this.label3);
            this.panelKontakt.Location = new System.Drawing.Point(0, 40);
            this.panelKontakt.Name = "panelKontakt";
            this.panelKontakt.Size = new System.Drawing.Size(239, 240);
            //
            // btbTel1
            //
            this.btbTel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbTel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbTel1.FieldName = "Telefon/Fax:";
            this.btbTel1.FieldValue = "";
            this.btbTel1.InitValue = "<kliknij, aby ustawić>";
            this.btbTel1.Location = new System.Drawing.Point(0, 120);
            this.btbTel1.Name = "btbTel1";
            this.btbTel1.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTel1.NameWidth = 100;
            this.btbTel1.NotPressed = ((uint)(15u));
            this.btbTel1.Pressed = ((uint)(14u));
            this.btbTel1.Scrollable = true;
            this.btbTel1.Size = new System.Drawing.Size(240, 40);
            this.btbTel1.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbTel1.TabIndex = 157;
            this.btbTel1.TwoRows = true;
            this.btbTel1.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbTel1.ValueLeftArrow = ((uint)(0u));
            this.btbTel1.ValueRightArrow = ((uint)(0u));
            this.btbTel1.GestureEvent += new SubiektGTMobile.GesturePlugin.GestureDelegate(this.btbTel_GestureEvent);
            //
            // btbTel3
            //
            this.btbTel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbTel3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbTel3.FieldName = "Telefon/Fax:";
            this.btbTel3.FieldValue = "";
            this.btbTel3.InitValue = "<kliknij, aby ustawić>";
            this.btbTel3.Location = new System.Drawing.Point(0, 200);
            this.btbTel3.Name = "btbTel3";
            this.btbTel3.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTel3.NameWidth = 100;
            this.btbTel3.NotPressed = ((uint)(15u));
            this.btbTel3.Pressed = ((uint)(14u));
            this.btbTel3.Scrollable = true;
            this.btbTel3.Size = new System.Drawing.Size(240, 40);
            this.btbTel3.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbTel3.TabIndex = 159;
            this.btbTel3.TwoRows = true;
            this.btbTel3.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbTel3.ValueLeftArrow = ((uint)(0u));
            this.btbTel3.ValueRightArrow = ((uint)(0u));
            this.btbTel3.GestureEvent += new SubiektGTMobile.GesturePlugin.GestureDelegate(this.btbTel_GestureEvent);
            //
            // btbTel2
            //
            this.btbTel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbTel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbTel2.FieldName = "Telefon/Fax:";
            this.btbTel2.FieldValue = "";
            this.btbTel2.InitValue = "<kliknij, aby ustawić>";
            this.btbTel2.Location = new System.Drawing.Point(0, 160);
            this.btbTel2.Name = "btbTel2";
            this.btbTel2.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbTel2.NameWidth = 100;
            this.btbTel2.NotPressed = ((uint)(15u));
            this.btbTel2.Pressed = ((uint)(14u));
            this.btbTel2.Scrollable = true;
            this.btbTel2.Size = new System.Drawing.Size(240, 40);
            this.btbTel2.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbTel2.TabIndex = 158;
            this.btbTel2.TwoRows = true;
            this.btbTel2.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbTel2.ValueLeftArrow = ((uint)(0u));
            this.btbTel2.ValueRightArrow = ((uint)(0u));
            this.btbTel2.GestureEvent += new SubiektGTMobile.GesturePlugin.GestureDelegate(this.btbTel_GestureEvent);
            //
            // btbKontakt
            //
            this.btbKontakt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbKontakt.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbKontakt.FieldName = "Preferowany sposób kontaktu";
            this.btbKontakt.FieldValue = "";
            this.btbKontakt.InitValue = "<kliknij, aby ustawić>";
            this.btbKontakt.Location = new System.Drawing.Point(0, 0);
            this.btbKontakt.Name = "btbKontakt";
            this.btbKontakt.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbKontakt.NameWidth = 100;
            this.btbKontakt.NotPressed = ((uint)(15u));
            this.btbKontakt.Pressed = ((uint)(14u));
            this.btbKontakt.Scrollable = true;
            this.btbKontakt.Size = new System.Drawing.Size(240, 40);
            this.btbKontakt.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbKontakt.TabIndex = 153;
            this.btbKontakt.TwoRows = true;
            this.btbKontakt.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbKontakt.ValueLeftArrow = ((uint)(0u));
            this.btbKontakt.ValueRightArrow = ((uint)(0u));
            this.btbKontakt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            //
            // btbWWW
            //
            this.btbWWW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbWWW.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbWWW.FieldName = "Strona WWW";
            this.btbWWW.FieldValue = "";
            this.btbWWW.InitValue = "<kliknij, aby ustawić>";
            this.btbWWW.Location = new System.Drawing.Point(0, 80);
            this.btbWWW.Name = "btbWWW";
            this.btbWWW.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbWWW.NameWidth = 100;
            this.btbWWW.NotPressed = ((uint)(15u));
            this.btbWWW.Pressed = ((uint)(14u));
            this.btbWWW.Scrollable = true;
            this.btbWWW.Size = new System.Drawing.Size(240, 40);
            this.btbWWW.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbWWW.TabIndex = 155;
            this.btbWWW.TwoRows = true;
            this.btbWWW.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbWWW.ValueLeftArrow = ((uint)(0u));
            this.btbWWW.ValueRightArrow = ((uint)(0u));
            this.btbWWW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // btbEmail
            //
            this.btbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbEmail.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbEmail.FieldName = "Adres e-mail";
            this.btbEmail.FieldValue = "";
            this.btbEmail.InitValue = "<kliknij, aby ustawić>";
            this.btbEmail.Location = new System.Drawing.Point(0, 40);
            this.btbEmail.Name = "btbEmail";
            this.btbEmail.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbEmail.NameWidth = 100;
            this.btbEmail.NotPressed = ((uint)(15u));
            this.btbEmail.Pressed = ((uint)(14u));
            this.btbEmail.Scrollable = true;
            this.btbEmail.Size = new System.Drawing.Size(240, 40);
            this.btbEmail.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbEmail.TabIndex = 154;
            this.btbEmail.TwoRows = true;
            this.btbEmail.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbEmail.ValueLeftArrow = ((uint)(0u));
            this.btbEmail.ValueRightArrow = ((uint)(0u));
            this.btbEmail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btb_MouseDown);
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(6, 419);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Telefon";
            //
            // panelInne
            //
            this.panelInne.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.panelInne.Controls.Add(this.btbGrupa);
            this.panelInne.Controls.Add(this.btbRabat);
            this.panelInne.Controls.Add(this.btbCena);
            this.panelInne.Controls.Add(this.label20);
            this.panelInne.Location = new System.Drawing.Point(0, 40);
            this.panelInne.Name = "panelInne";
            this.panelInne.Size = new System.Drawing.Size(240, 240);
            //
            // btbGrupa
            //
            this.btbGrupa.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbGrupa.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbGrupa.FieldName = "Grupa";
            this.btbGrupa.FieldValue = "";
            this.btbGrupa.InitValue = "<kliknij, aby ustawić>";
            this.btbGrupa.Location = new System.Drawing.Point(0, 0);
            this.btbGrupa.Name = "btbGrupa";
            this.btbGrupa.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbGrupa.NameWidth = 100;
            this.btbGrupa.NotPressed = ((uint)(15u));
            this.btbGrupa.Pressed = ((uint)(14u));
            this.btbGrupa.Scrollable = true;
            this.btbGrupa.Size = new System.Drawing.Size(240, 40);
            this.btbGrupa.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbGrupa.TabIndex = 152;
            this.btbGrupa.TwoRows = true;
            this.btbGrupa.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbGrupa.ValueLeftArrow = ((uint)(0u));
            this.btbGrupa.ValueRightArrow = ((uint)(0u));
            this.btbGrupa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            //
            // btbRabat
            //
            this.btbRabat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbRabat.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbRabat.FieldName = "Domyślny rabat";
            this.btbRabat.FieldValue = "";
            this.btbRabat.InitValue = "<kliknij ...>";
            this.btbRabat.Location = new System.Drawing.Point(0, 80);
            this.btbRabat.Name = "btbRabat";
            this.btbRabat.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbRabat.NameWidth = 100;
            this.btbRabat.NotPressed = ((uint)(15u));
            this.btbRabat.Pressed = ((uint)(14u));
            this.btbRabat.Scrollable = true;
            this.btbRabat.Size = new System.Drawing.Size(240, 40);
            this.btbRabat.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbRabat.TabIndex = 154;
            this.btbRabat.TwoRows = true;
            this.btbRabat.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbRabat.ValueLeftArrow = ((uint)(0u));
            this.btbRabat.ValueRightArrow = ((uint)(0u));
            this.btbRabat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            //
            // btbCena
            //
            this.btbCena.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbCena.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbCena.FieldName = "Domyślny poziom ceny";
            this.btbCena.FieldValue = "";
            this.btbCena.InitValue = "<kliknij, aby ustawić>";
            this.btbCena.Location = new System.Drawing.Point(0, 40);
            this.btbCena.Name = "btbCena";
            this.btbCena.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbCena.NameWidth = 100;
            this.btbCena.NotPressed = ((uint)(15u));
            this.btbCena.Pressed = ((uint)(14u));
            this.btbCena.Scrollable = true;
            this.btbCena.Size = new System.Drawing.Size(240, 40);
            this.btbCena.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbCena.TabIndex = 153;
            this.btbCena.TwoRows = true;
            this.btbCena.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbCena.ValueLeftArrow = ((uint)(0u));
            this.btbCena.ValueRightArrow = ((uint)(0u));
            this.btbCena.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            //
            // label20
            //
            this.label20.Location = new System.Drawing.Point(6, 419);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 20);
            this.label20.Text = "Telefon";
            //
            // btZapisz
            //
            this.btZapisz.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btZapisz.BackColor = System.Drawing.Color.White;
            this.btZapisz.ButtonText = "Zapisz";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Location = new System.Drawing.Point(0, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = ((uint)(64u));
            this.btZapisz.Pressed = ((uint)(65u));
            this.btZapisz.Size = new System.Drawing.Size(120, 40);
            this.btZapisz.TabIndex = 142;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            //
            // tabC
            //
            this.tabC.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.tabC.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tabC.Location = new System.Drawing.Point(200, 280);
            this.tabC.Name = "tabC";
            this.tabC.RadioButtonText = "C";
            this.tabC.RadioChecked = ((uint)(66u));
            this.tabC.RadioNotChecked = ((uint)(67u));
            this.tabC.Size = new System.Drawing.Size(40, 40);
            this.tabC.TabIndex = 162;
            this.tabC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseDown);
            //
            // tabB
            //
            this.tabB.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.tabB.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tabB.Location = new System.Drawing.Point(160, 280);
            this.tabB.Name = "tabB";
            this.tabB.RadioButtonText = "B";
            this.tabB.RadioChecked = ((uint)(66u));
            this.tabB.RadioNotChecked = ((uint)(67u));
            this.tabB.Size = new System.Drawing.Size(40, 40);
            this.tabB.TabIndex = 161;
            this.tabB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseDown);
            //
            // tabA
            //
            this.tabA.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.tabA.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tabA.Location = new System.Drawing.Point(120, 280);
            this.tabA.Name = "tabA";
            this.tabA.RadioButtonText = "A";
            this.tabA.RadioChecked = ((uint)(66u));
            this.tabA.RadioNotChecked = ((uint)(67u));
            this.tabA.Size = new System.Drawing.Size(40, 40);
            this.tabA.TabIndex = 160;
            this.tabA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseDown);
            //
            // KontrahenciEditableForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panelDane);
            this.Controls.Add(this.tabC);
            this.Controls.Add(this.tabB);
            this.Controls.Add(this.tabA);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.panelInne);
            this.Controls.Add(this.panelAdres);
            this.Controls.Add(this.panelKontakt);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "KontrahenciEditableForm";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelKontakt, 0);
            this.Controls.SetChildIndex(this.panelAdres, 0);
            this.Controls.SetChildIndex(this.panelInne, 0);
            this.Controls.SetChildIndex(this.btZapisz, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.tabA, 0);
            this.Controls.SetChildIndex(this.tabB, 0);
            this.Controls.SetChildIndex(this.tabC, 0);
            this.Controls.SetChildIndex(this.panelDane, 0);
            this.panelDane.ResumeLayout(false);
            this.panelAdres.ResumeLayout(false);
            this.panelKontakt.ResumeLayout(false);
            this.panelInne.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
