/*
 * Drives the program's own controls on a MasterForm by calling their protected input handlers
 * directly, so no real pointer or keyboard is needed. Zdarzenie is the single reflective entry
 * point; Stuknij builds a tap from it as a press followed by a release, and Pisz builds typing
 * from it one KeyPress per character. The tests cover tab-like radio buttons staying exclusive,
 * the on-screen keyboard refusing a non-number in a decimal field, the grid's selection and
 * paging, and the context menu reporting the tapped item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using SubiektGTMobile;
using Xunit;

namespace Testy
{
    /// <summary>
    /// The UI framework's controls, driven as the stylus and keys would drive them (under Xvfb).
    /// </summary>
    public class UiTesty
    {
        /// <summary>
        /// Raises a protected input handler (OnMouseDown, OnKeyPress...) the way the window would.
        /// </summary>
        private static void Zdarzenie(Control c, string metoda, EventArgs e)
        {
            // GetMethod on Control finds the protected OnX handler, and Invoke runs it virtually,
            // so the control's own override is what runs; a misspelt name gives null and a
            // NullReferenceException.
            typeof(Control).GetMethod(metoda, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        private static void Stuknij(Control c, int x, int y)
        {
            // One set of arguments, a single left click at (x, y), serves both the press and the
            // release.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            Zdarzenie(c, "OnMouseDown", e);
            Zdarzenie(c, "OnMouseUp", e);
        }

        private static void Pisz(Control c, string znaki)
        {
            // Only KeyPress is raised, with no KeyDown or KeyUp, so "\r" and "\b" reach the
            // control as characters.
            foreach (char z in znaki)
                Zdarzenie(c, "OnKeyPress", new KeyPressEventArgs(z));
        }

        [Fact]
        public void Zakladki_BitmapRadioButton_zostawiaja_jedna_zaznaczona()
        {
            using (MasterForm form = new MasterForm())
            {
                BitmapRadioButton tabA = new BitmapRadioButton();
                BitmapRadioButton tabB = new BitmapRadioButton();
                BitmapRadioButton tabC = new BitmapRadioButton();
                form.Controls.Add(tabA);
                form.Controls.Add(tabB);
                form.Controls.Add(tabC);
                bool bPrzyMouseDown = false;
                // The handler sees Checked already true, so the button checks itself before it
                // raises MouseDown.
                tabB.MouseDown += delegate { bPrzyMouseDown = tabB.Checked; };

                tabA.Checked = true;
                Stuknij(tabB, 5, 5);
                Assert.True(bPrzyMouseDown);
                Assert.False(tabA.Checked);
                Assert.False(tabC.Checked);

                // Setting Checked from code also clears the siblings, not only a tap does.
                tabC.Checked = true;
                Assert.False(tabB.Checked);
                Assert.True(tabC.Checked);
            }
        }

        [Fact]
        public void SetBitmapTextBox_dziesietna_odrzuca_nie_liczbe_i_wpisuje_liczbe()
        {
            using (MasterForm form = new MasterForm())
            using (Timer timer = new Timer())
            {
                BitmapTextBox btbKwota = new BitmapTextBox();
                form.Controls.Add(btbKwota);
                btbKwota.FieldValue = "abc";
                form.Show();
                Keyboard keyboard = Forms.Keyboard;
                bool otwartaPoOdmowie = false;
                timer.Interval = 50;
                // SetBitmapTextBox does not return until the keyboard closes, so the timer ticks
                // run while it waits and poll until the keyboard is on screen.
                timer.Tick += delegate
                {
                    if (!keyboard.Visible)
                        return;
                    timer.Stop();
                    Pisz(keyboard, "\r");
                    // The keyboard is still shown with no DialogResult after Enter on "abc", so
                    // the non-number was refused.
                    otwartaPoOdmowie = keyboard.Visible && keyboard.DialogResult == DialogResult.None;
                    // Three backspaces clear "abc", then "12,5" and Enter are accepted.
                    Pisz(keyboard, "\b\b\b12,5\r");
                };
                timer.Start();

                bool ok = form.SetBitmapTextBox(btbKwota, "Kwota", 200, ResultType.mDecimal);

                Assert.True(otwartaPoOdmowie);
                Assert.True(ok);
                // FieldValue is parsed with Globals.ci, the culture in which "12,5" is read as
                // 12.5.
                Assert.Equal(12.5m, decimal.Parse(btbKwota.FieldValue, Globals.ci));
            }
        }

        [Fact]
        public void Grid_zglasza_zaznaczony_wiersz_i_pokazuje_jego_strone()
        {
            // The grid's icons come from the bitmaps that the static constructor of Forms prepares.
            Assert.NotNull(Forms.TransparentMessageBox);
            using (MasterForm form = new MasterForm())
            {
                Grid grid = new Grid { UnderlineSelected = true, Combobox = true, Width = 240 };
                form.Controls.Add(grid);
                grid.HeaderHeight = 20;
                grid.RowHeight = 20;
                // Three rows below the header: seven rows fill three pages.
                grid.Height = 80;
                DataTable t = new DataTable();
                t.Columns.Add("0", typeof(int));
                // Each row's only value equals its index, so the numbers given by Select are row
                // indexes.
                for (int i = 0; i < 7; i++)
                    t.Rows.Add(i);
                grid.SetRows(t, -1);
                List<int> wybrane = new List<int>();
                grid.Select += (o, e) => wybrane.Add(e.RowNr);

                // Enter on the page's third row, then a tap in the header.
                grid.ShowNextItem();
                grid.ShowNextItem();
                Zdarzenie(grid, "OnKeyDown", new KeyEventArgs(Keys.Return));
                // y = 5 lies inside the 20-pixel header, and wybrane stays { 2 }, so a tap in the
                // header selects no row.
                Stuknij(grid, 30, 5);
                Assert.Equal(new[] { 2 }, wybrane);

                // The only row of the last page removed: the page before it is shown.
                grid.ShowNextPage();
                grid.ShowNextPage();
                // From page 1, two pages on reach page 3, which holds only row 6; removing it
                // leaves 6 rows, which fit in two pages of 3.
                grid.RemoveSelectedRow();
                Assert.Equal(2, grid.Page);

                // Down after a cleared selection selects row 0 on the first page.
                grid.Page = 1;
                grid.ClearSelection();
                grid.ShowNextItem();
                Assert.Equal(1, grid.Page);

                // A row added to a grid that fits on one page stays on that page.
                DataTable dwa = new DataTable();
                dwa.Columns.Add("0", typeof(int));
                dwa.Rows.Add(0);
                dwa.Rows.Add(1);
                grid.SetRows(dwa, -1);
                // With 3 rows per page, three rows still fit on one page.
                grid.AddRow(new object[] { 9 });
                Assert.Equal(1, grid.Page);
                Assert.Equal(1, grid.PageCount);
            }
        }

        [Fact]
        public void ContextMenu_zglasza_numer_kliknietej_pozycji()
        {
            using (MasterForm form = new MasterForm())
            {
                menuTest.ContextMenu menu = new menuTest.ContextMenu();
                form.Controls.Add(menu);
                // A separator follows item 0, so the items below it are laid out lower than their
                // index alone would place them.
                menu.Separators = new int[] { 0 };
                menu.SetItems(new string[] { "Pokaż", "Parametry", "Usuń" });
                int nr = -1;
                string wartosc = null;
                menu.itemSelected += delegate(object sender, menuTest.ContextMenuEventArgs e)
                {
                    nr = e.SelecedItemNr;
                    wartosc = e.SelectedItemValue;
                };
                menu.Show(0, 40);

                // The last item, below the separator that follows the first.
                Stuknij(menu, 10, menu.Height - 5);

                // A tap 5 pixels above the bottom lands in the last item, which is reported as
                // index 2 with its text; the menu then hides itself.
                Assert.Equal(2, nr);
                Assert.Equal("Usuń", wartosc);
                Assert.False(menu.Visible);
            }
        }
    }
}
