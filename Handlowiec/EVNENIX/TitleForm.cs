/*
 * Runs the login screen. ShowDialog resets the buffer flag, shows the version and enables login
 * only when connection data exists. A password from the shared on-screen keyboard goes to
 * DataProvider.Loguj. On success the form loads all forms, offers to recover a document left after
 * a crash, decides whether the buffer list should open, and then closes with DialogResult.OK. The
 * caller reads PokazBufor after that, so it must come after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVNENIX.AppCode;

namespace EVNENIX 
{
	public partial class TitleForm : MasterForm
	{
		#region props

		/// <summary>
		/// Reset on every ShowDialog; after login it tells the main menu whether to open the
		/// pending-documents list.
		/// </summary>
		private bool pokazBufor = false;
		
		#endregion

		public TitleForm()
		{
			InitializeComponent();
			// The designer text of label1 is replaced at run time by the application name.
			label1.Text = Globals.NazwaAplikacji;
		}

        /// <summary>
        /// Login is enabled only when connection data exists; btKonfiguruj_Click turns it on once
        /// data has been saved.
        /// </summary>
        public new DialogResult ShowDialog()
		{
			lbVer1.Text = Globals.ver;
			if (UserInfo.HasData())
				btOK.Enabled = true;
			else
				btOK.Enabled = false;

			this.pokazBufor = false;

			// Because ShowDialog is declared with new and is not an override, a call made through
			// a Form or MasterForm reference skips the button check and the flag reset.
			return base.ShowDialog();
		}

		#region properties

		/// <summary>
		/// Only CzyPokazacBufor sets this to true, on the declined-recovery and
		/// no-temporary-document paths of a successful login.
		/// </summary>
		public bool PokazBufor
		{
			get { return this.pokazBufor; }
			set { this.pokazBufor = value; }
		}
		#endregion

		private void btOK_Click(object sender, EventArgs e) 
		{
			Keyboard keyboard = Forms.Keyboard;
			keyboard.Owner = this;

			keyboard.ShowDialogString("Hasło", "", 40, KeyboardType.SMALL_LETTERS, true);

			// If the keyboard is cancelled, nothing happens and the form stays open.
			if (keyboard.DialogResult == DialogResult.OK)
			{
				string pass = keyboard.result;

                Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa logowanie...", false);

				try
				{
					// 0 means success, 1 wrong credentials, 3 a first login attempted offline; any
					// other code leaves the form open with no message.
					switch (EVNENIX.AppCode.DataProvider.Loguj(pass, this))
					{
						case 0:

							// All forms are loaded before the crash-recovery check, because
							// recovery opens the sale form at once.
							Forms.LoadAllForms(this);

							try
							{
								if (AppCode.DataProvider.DokAPI.JestDokTymczasowy())
								{
                                    // zaoferowanie przywrócenia dok. tymcz.
									DialogResult czyPrzywracac = Forms.TransparentMessageBox.ShowDialogMessageBox(this,
                                        "Podczas wystawiania ostatniego dokumentu nastąpiło nieoczekiwane zamknięcie programu.\nCzy chcesz przywrócić wystawiany dokument?\n\nUwaga! Zmiany dokumentu, które zostały zrobione tuż przed awarią, mogą nie zostać poprawnie odzyskane.",
                                        2, "Tak", "Nie", StringAlignment.Near);

									if (czyPrzywracac == DialogResult.OK)
									{
										Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa przywracanie dokumentu...", false);

										Obiekty.Dokument dok = AppCode.DataProvider.DokAPI.ZwrocDokumentTymczasowy();

										Forms.TransparentMessageBox.HideMessageBox();

										// If there is no recovered document, nothing opens and
										// pokazBufor stays false.
										if (dok != null)
										{
											Transakcja transakcja = Forms.GetTransakcjaForm();
											transakcja.Owner = this;
											transakcja.ShowDialog(dok, this);

											// After an accepted recovery the buffer check is never
											// made, so the buffer list is not requested on this
											// path.
											Forms.towaryMain.KoniecTransakcji();
										}
									}
									else
									{
										// Declining recovery deletes the temporary document, so
										// the offer is not made again.
										SubiektGTMobile.localDB.LocalDatabase.Dokumenty.UsunDokumentTymczasowy();

										this.pokazBufor = this.CzyPokazacBufor();
									}
								}
								else
								{
									this.pokazBufor = this.CzyPokazacBufor();
								}
							}
							catch (Exception exc)
							{
								// A failure in recovery or in the buffer check is only reported;
								// the login still counts as successful and the form closes with OK
								// below.
								Forms.TransparentMessageBox.ShowDialogMessageBox(this,
                                    "Wystąpił bład przy przywracaniu dokumentu: " + exc.Message, 1, "Ok");
							}

							// Setting DialogResult on a modal form closes it, and ShowDialog
							// returns OK to the caller.
							this.DialogResult = DialogResult.OK;
							break;

						case 1:
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Niepoprawne dane logowania", 1, "Ok");
							break;

						case 3:
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Pierwsze logowanie należy wykonać w trybie on-line.", 1, "Ok");
							break;
					}
				}
				catch (System.Data.SqlServerCe.SqlCeException ex)
				{
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this,
                        "Problem z SQLServerCe: " + ex.Message, 1, "Zamknij");
				}
				catch (ServerException ex)
				{
					string errMsg;
					// The server error table is used only for errors raised by Loguj; a missing or
					// empty entry falls back to a generic message.
					if (ex.Message.Equals("Loguj"))
					{
						try
						{
							// The lookup is keyed by the server's ErrorId, and any failure in it,
							// such as a missing key or a bad cast, becomes the generic message.
							errMsg = (string)Common.Errors.ErrorList[ex.SerwerError.ErrorId];
						}
						catch (Exception) { errMsg = "Błąd logowania"; }
					}
					else
						errMsg = "Błąd logowania";

					if (errMsg == null || errMsg.Length == 0)
						errMsg = "Błąd logowania";

                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, errMsg, 1, "Ok");
				}
				catch (Exception ex)
				{
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystapił błąd: " + ex.Message, 1, "Zamknij");
				}
			}
		}
		
		protected void btKonfiguruj_Click(object sender, EventArgs e)
		{
			// A new settings form is made on each click and disposed after it closes.
			ConSetForm conSetForm = new ConSetForm();
			conSetForm.Owner = this;
			conSetForm.ShowDialog(EVNENIX.AppCode.UserInfo.IP, EVNENIX.AppCode.UserInfo.Port, true);

			// This only enables the button; cancelling the settings leaves it as it was.
			if (conSetForm.DialogResult == System.Windows.Forms.DialogResult.OK && EVNENIX.AppCode.UserInfo.HasData())
				btOK.Enabled = true;

			conSetForm.Dispose();
		}

		private void btPowrot_MouseUp(object sender, MouseEventArgs e)
		{
			// The return button ends the whole application, not just this form.
			CloseApplication();
		}

		/// <summary>
		/// The buffer list opens after login once the oldest buffered document or KP is as old as
		/// the forced-synchronisation limit in days (0 means no limit): from then on new documents
		/// are refused until the buffer is saved.
		/// </summary>
		private bool CzyPokazacBufor()
		{
			int limit = UserInfo.WymusSynchronizacjePoDniach;
			// Example: with a limit of 7, a buffer whose oldest entry is 7 days old gives true and
			// one of 6 days gives false; with a limit of 0 the short-circuit skips the database
			// query.
			return limit > 0 && SubiektGTMobile.localDB.LocalDatabase.Dokumenty.NajstarszyDokumentZBufora() >= limit;
		}

		#region Windows Form Designer generated code

		private IContainer components;
		private InsLabel label1;
		private Panel panelLog;
		private ColorButton btOK;
		private InsLabel label2;
		private InsLabel lbVer1;
		private ColorButton btSetConn;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btPowrot and panelTytul are inherited from MasterForm; the later SetChildIndex calls put
		/// them above the full-size panelLog so they stay visible.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new InsLabel();
			this.panelLog = new Panel();
			this.btSetConn = new ColorButton();
			this.lbVer1 = new InsLabel();
			this.label2 = new InsLabel();
			this.btOK = new ColorButton();
			this.panelLog.SuspendLayout();
			this.SuspendLayout();
			// 
			// btPowrot
			// 
			this.btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.btPowrot.MouseUp += new MouseEventHandler(this.btPowrot_MouseUp);
			// 
			// label1
			// 
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label1.Font = new Font("Tahoma", 20F, FontStyle.Regular);
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new Point(0, 80);
			this.label1.Name = "label1";
			this.label1.Size = new Size(240, 61);
			this.label1.Text = "Navireo Sprzedaż mobilna";
			this.label1.TextAlign = ContentAlignment.TopCenter;
			// 
			// panelLog
			// 
			this.panelLog.BackColor = Color.FromArgb(201, 207, 212);
			this.panelLog.Controls.Add(this.label1);
			this.panelLog.Controls.Add(this.btSetConn);
			this.panelLog.Controls.Add(this.lbVer1);
			this.panelLog.Controls.Add(this.label2);
			this.panelLog.Controls.Add(this.btOK);
			this.panelLog.Dock = DockStyle.Fill;
			this.panelLog.Location = new Point(0, 0);
			this.panelLog.Name = "panelLog";
			this.panelLog.Size = new Size(240, 320);
			// 
			// btSetConn
			// 
			this.btSetConn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.btSetConn.BackColor = Color.White;
			this.btSetConn.ButtonText = "Konfiguruj połączenie";
			this.btSetConn.ButtonTextSecondLine = "";
			this.btSetConn.Font = new Font("Tahoma", 10F, FontStyle.Regular);
			this.btSetConn.ForeColor = SystemColors.Highlight;
			this.btSetConn.Location = new Point(0, 213);
			this.btSetConn.Name = "btSetConn";
			this.btSetConn.NotPressed = 20;
			this.btSetConn.Pressed = 21;
			this.btSetConn.Size = new Size(240, 48);
			this.btSetConn.TabIndex = 135;
			this.btSetConn.Click += new EventHandler(this.btKonfiguruj_Click);
			// 
			// lbVer1
			// 
			this.lbVer1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lbVer1.Font = new Font("Tahoma", 10F, FontStyle.Regular);
			this.lbVer1.Location = new Point(0, 287);
			this.lbVer1.Name = "lbVer1";
			this.lbVer1.Size = new Size(240, 33);
			this.lbVer1.Text = "ver 1";
			this.lbVer1.TextAlign = ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label2.Font = new Font("Tahoma", 10F, FontStyle.Regular);
			this.label2.Location = new Point(0, 57);
			this.label2.Name = "label2";
			this.label2.Size = new Size(240, 33);
			this.label2.Text = "Contoso Programy dla firm";
			this.label2.TextAlign = ContentAlignment.TopCenter;
			// 
			// btOK
			// 
			this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.btOK.BackColor = Color.White;
			this.btOK.ButtonText = "Zaloguj";
			this.btOK.ButtonTextSecondLine = "";
			this.btOK.Font = new Font("Tahoma", 10F, FontStyle.Regular);
			this.btOK.ForeColor = SystemColors.Highlight;
			this.btOK.Location = new Point(0, 152);
			this.btOK.Name = "btOK";
			this.btOK.NotPressed = 20;
			this.btOK.Pressed = 21;
			this.btOK.Size = new Size(240, 48);
			this.btOK.TabIndex = 133;
			this.btOK.Click += new EventHandler(this.btOK_Click);
			// 
			// TitleForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(240, 320);
			this.Controls.Add(this.panelLog);
			this.Location = new Point(0, 0);
			this.Name = "TitleForm";
			this.Text = "TitleForm";
			this.WindowState = FormWindowState.Maximized;
			this.Controls.SetChildIndex(this.panelLog, 0);
			this.Controls.SetChildIndex(this.btPowrot, 0);
			this.Controls.SetChildIndex(this.panelTytul, 0);
			this.panelLog.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
