using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

using System.Collections;
using EVNENIX.AppCode;
using SubiektGTMobile.AppCode;

namespace EVNENIX
{
    /// <summary>
    /// Klasa implementuje tabele używaną przez aplikację.
    /// Pobiera dane do wyświetlenia (DataTable), ilość kolumn
    /// oraz ich szerokości i wyświetla jej zawartość.
    /// Na końcu każdego widoku występują 2 ikony, aby umożliwić szybszą obsługę przy
    /// pomocy scrollwheela.
    /// </summary>
    public class Grid : UserControl
    {
        #region Klasy wewnętrzne
        /// <summary>
        /// One header cell: its text, its width (already multiplied by ScaleFactor in AddColumn)
        /// and the alignment used for its cells in the Common layout, where the j-th GridColumn
        /// shows column j of each row.
        /// </summary>
        private class GridColumn
        {
            private string name;
            private int width;
            private StringAlignment alignment;
            public StringAlignment Alignment
            {
                get { return alignment; }
                set { alignment = value; }
            }
            public int Width
            {
                get { return width; }
                set { width = value; }
            }
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public GridColumn(string name, int width, StringAlignment alignment)
            {
                this.name = name;
                this.width = width;
                this.alignment = alignment;
            }
        }
        #endregion

        // flagi towarów i dokumentów
        private static Dictionary<int, SolidBrush> flagaBrush = new Dictionary<int, SolidBrush>();
        // bruch używany do obrysowania kwadracików ikon
        private static Pen borderPen = new Pen(Color.Gray);
        // bruch używany do rysowania krateczek tabeli
        private static Pen gridPen = new Pen(Color.LightGray);
        // bruch używany do rysowania tła nagłówka
        private static SolidBrush headerBrush = new SolidBrush(Color.LightGray);
        // brush używany do wypełniania tła krateczek
        private static SolidBrush gridBrush;
        // bruch używany do rysowania tekstu nagłówka i wierszy
        private static SolidBrush stringBrush = new SolidBrush(Color.Black);
        // bruch używany do rysowania tekstu nieaktywnych wierszy 
        private static SolidBrush grayBrush = new SolidBrush(Color.LightGray);
        // bruch używany do rysowania wartości w czerwonym kolorze
        private static SolidBrush redBrush = new SolidBrush(Color.Red);
        // bruch używany do wypełnienia tła zaznaczonego wiersza
        private static SolidBrush selectedBrush = new SolidBrush(Color.Gainsboro);
        // fonty używane do rysowania nagłówka i tekstu kratek
        private static Font fHeader = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
        /// <summary>
        /// Regular font for the first line of most row layouts; SetWyglad disposes and replaces it,
        /// and because it is static every grid uses the new size from its next paint.
        /// </summary>
        private static Font f = new Font(FontFamily.GenericSansSerif, 7, FontStyle.Regular);
        /// <summary>
        /// Font for the second line of the two-line layouts and for the empty-grid text; SetWyglad
        /// sizes it with its second argument.
        /// </summary>
        private static Font fS = new Font(FontFamily.GenericSansSerif, 7, FontStyle.Regular);
        /// <summary>
        /// Bold variant at the same size as f; KontrahenciMain rows switch to it when column 3 of
        /// the row holds true.
        /// </summary>
        private static Font fB = new Font(FontFamily.GenericSansSerif, 7, FontStyle.Bold);

        private static bool nazwaNaGorze = true;

        // używana do rysowania wyśrodkowanego formatowania wierszy tabeli
        private static StringFormat strf = new StringFormat();

        /// <summary>
        /// Index into functionTab for the icon drawn in the top-right square; -1 hides it and also
        /// turns off its hit zone in functionButtonClicked.
        /// </summary>
        private int visible1Function = -1;
        /// <summary>
        /// Index into functionSettingsTab for the icon drawn in the second square from the top on
        /// the right; -1 hides it. functionSettingsTab holds one array, so 0 is the only index
        /// drawSuwak can read.
        /// </summary>
        private int visible2Function = -1;

        /// <summary>
        /// 1-based number of the visible page; rows (page - 1) * maxRowsOnPage up to page *
        /// maxRowsOnPage - 1 of the view are drawn.
        /// </summary>
        private int page = 1;
        /// <summary>
        /// Index of the selected row in the sorted DataView, not in the underlying table; -1 means
        /// nothing is selected.
        /// </summary>
        private int selectedRowNr = -1;

        /// <summary>
        /// GridColumn entries in display order; they drive the header for every grid type and the
        /// cell layout only for GridType.Common.
        /// </summary>
        private ArrayList columns = new ArrayList();
        /// <summary>
        /// View over rowsTable that carries the sort order; paging, selection and drawing all index
        /// rows through it, so indices are positions in sorted order.
        /// </summary>
        private DataView rows = new DataView();
        /// <summary>
        /// The table handed in through SetRows or RefreshData, kept by reference rather than
        /// copied, so edits made here change the caller's table.
        /// </summary>
        private DataTable rowsTable = new DataTable();

        /// <summary>
        /// When false, no selection highlight is drawn and a press on a row neither starts a hold
        /// nor reaches the function icons, because OnMouseDown tests this flag before
        /// functionButtonClicked.
        /// </summary>
        private bool underlineSelected = true;

        /// <summary>
        /// Control coordinates of the last press; RowSelected and both hit tests read these fields,
        /// not the event arguments, and the Enter key writes them to fake a tap.
        /// </summary>
        private int X, Y; // zmienne pozycji myszki podczas wybierania grida
        /// <summary>
        /// Set true only by StartClick once the dial is shown; OnMouseUp, OnKeyUp and a move beyond
        /// the drag limit clear it, which ends StartClick's wait loop.
        /// </summary>
        private bool mouseDown; // w trakcie żołowania TAH jest false, jeżeli w trakcie żołowania tah oboserwuto ruch myszki
        /// <summary>
        /// The starting value is unscaled; the HeaderHeight setter stores value times ScaleFactor.
        /// </summary>
        int headerHeight = 20; // wysokość kratki nagłówka (pomyślane nagłówki na dwa wiersze - +10 punktów dla drugiego)
        int rowHeight = 15;// wysokość wiersza
        /// <summary>
        /// Guards Dispose so the cleanup runs once even if Dispose is called again.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// buforRect and emptyTextArea are computed only on the first paint, from the size the
        /// control has at that moment.
        /// </summary>
        private bool wasPainted = false;

        /// <summary>
        /// Static, so all grids share one bitmap; each OnPaint disposes it and allocates a new one
        /// at its own size, and the TAHPanel is handed whichever bitmap was painted last.
        /// </summary>
        private static Bitmap bufor; // bufor do rysowania selecta, aby nie było mrugania
        /// <summary>
        /// Created lazily on the first paint; until then StartClick returns without starting a
        /// hold.
        /// </summary>
        private TAHPanel tahPanel = null;
        /// <summary>
        /// Graphics over bufor, used by DrawKratki and DrawStrings; OnPaint disposes it at the
        /// start and end of each paint.
        /// </summary>
        private Graphics buforGr;

        /// <summary>
        /// Column index shown at the right of the second line in Podglad rows; SetRows and
        /// RefreshData reset it to 3, and ShowNextColumn and ShowPrevColumn cycle it between 3 and
        /// the last column.
        /// </summary>
        private int visibleColumn = 1;

        private static Bitmap selectedItemBitmap; // bitmapa podświetlonego wiersza
        private static Rectangle selectedItemBitmapRect; // prostokąt do przekopiowania.

        /// <summary>
        /// Blend tables for drawSuwak: each is indexed by alpha for the icon pixel and by 4 - alpha
        /// for the background pixel, giving the mask, left shift and right shift applied to a
        /// channel group of a 16-bit pixel; they need five entries because alpha ranges 0 to 4.
        /// </summary>
        private static ushort[] shlm = { 0, 0, 0, 1, 0 };
        private static ushort[] shrm = { 6, 2, 1, 2, 0 };
        private static ushort[] andm = { 0, 0, 0, 65535, 0 };
        /// <summary>
        /// Icon pixel arrays taken from BitmapProvider in createBitmapArrays; drawSuwak reads
        /// itemWidth * itemHeight entries row by row from each, so every array must hold at least
        /// that many.
        /// </summary>
        private static ushort[] leftArrowTab = null;
        private static ushort[] rightArrowTab = null;
        private static ushort[] tahTab = null;
        /// <summary>
        /// Seven function icons; visible1Function values 0 to 6 choose among them.
        /// </summary>
        private static ushort[][] functionTab = null;
        /// <summary>
        /// One settings icon, drawn in the second square from the top when visible2Function is not
        /// -1.
        /// </summary>
        private static ushort[][] functionSettingsTab = null;
        private static ushort[][] widokiTab = null;
        /// <summary>
        /// Whole-control rectangle locked by drawSuwak; set on the first paint only.
        /// </summary>
        private Rectangle buforRect;

        /// <summary>
        /// Blend level shared by all grids, kept in 0..4 by the Alpha setter and set to 2 when
        /// createBitmapArrays runs.
        /// </summary>
        private static ushort alpha = 2;

        /// <summary>
        /// Pixels equal to the matching transparent colour are skipped in drawSuwak, so the
        /// background shows through unchanged there.
        /// </summary>
        private static ushort[] functionTabTransparentColors = null;
        private static ushort[] functionSettingsTabTransparentColors = null;
        private static ushort[] widokiTabTransparentColors = null;

        /// <summary>
        /// Transparent colours for the two arrow icons, compared pixel by pixel in drawSuwak.
        /// </summary>
        private static ushort leftArrowTabTransparentColor;
        private static ushort rightArrowTabTransparentColor;

        /// <summary>
        /// Icon and dial sizes computed once from ScaleFactor in createBitmapArrays; the arrow
        /// strip and function column hit tests also use itemWidth and itemHeight.
        /// </summary>
        private static int itemHeight = 0, itemWidth = 0, tahHeight = 0, tahWidth = 0;

        /// <summary>
        /// True when more data exists beyond the loaded rows; it keeps an arrow visible on the edge
        /// page and makes that arrow raise NextOrPrevPartNeeded instead of paging.
        /// </summary>
        private bool hasNext = false;
        private bool hasPrev = false;

        #region Metody
        /// <summary>
        /// zwraca maksymalna liczbę elementów tabeli (czyli liczba wierszy) jaką można wyświetlić na ekranie
        /// </summary>
        /// <returns></returns>
        public int MaxRowNumber()
        {
            // Integer division drops a partial row; with Height 320, headerHeight 20 and rowHeight
            // 15 the result is 300 / 15 = 20.
            return (Height - this.headerHeight) / rowHeight;
        }
        /// <summary>
        /// przelicza ilość stron na ekranie
        /// </summary>
        private void calculate()
        {
            // Sets pageCount and maxRowsOnPage from the current height and row count; an empty
            // view sets pageCount to 0 and leaves maxRowsOnPage as it was.
            int h = Height;
            if (rows.Count == 0)
            {
                this.pageCount = 0;
                return;
            }
            // When everything fits, the page size is the row count rather than the capacity: with
            // capacity 12 and 5 rows, maxRowsOnPage becomes 5 and pageCount 1.
            if (((h - headerHeight) / rowHeight) >= rows.Count)
            {
                this.pageCount = 1;
                maxRowsOnPage = rows.Count;
            }
            else
            {
                h -= headerHeight; // odejmuję wysokość nagłówka kratki, aby nie się w tym miesjcu nie trzeba było ciągle odejmować
                this.maxRowsOnPage = h / rowHeight;
                // Ceiling division: capacity 12 and 30 rows give 30 / 12 = 2, and the remainder 6
                // adds a third page.
                pageCount = rows.Count / this.maxRowsOnPage;
                if (rows.Count % maxRowsOnPage > 0) pageCount++;
            }
        }

        /// <summary>
        /// Metoda zmienia wygląd tabel w aplikacjie. Ustawia wielkość czcionki wiersza i nagłówka oraz czy
        /// w tabelach wyświetlana w pierwszej kolejności jest nazwa czy kod..
        /// </summary>
        public static void SetWyglad(int font1Size, int font2Size, bool nazwaNaGorze)
        {
            // All three fonts are static, so the new sizes reach every grid at its next paint;
            // nothing is repainted here. fB takes font1Size, the same size as f.
            Grid.nazwaNaGorze = nazwaNaGorze;
            f.Dispose();
            fS.Dispose();
            fB.Dispose();

            // The old fonts were disposed just above, so these assignments must follow before any
            // paint uses f, fS or fB.
            f = new Font(FontFamily.GenericSansSerif, font1Size, FontStyle.Regular);
            fS = new Font(FontFamily.GenericSansSerif, font2Size, FontStyle.Regular);
            fB = new Font(FontFamily.GenericSansSerif, font1Size, FontStyle.Bold);
        }
        #endregion
        #region Właściwości
        /// <summary>
        /// Ustawia ikonę, która ma się wyświetlić w dolnym, prawym rogu
        /// </summary>
        public int Visible1Fun
        {
            get { return visible1Function; }
            // Unlike Show1Icon, the setter does not invalidate, so the icon changes only on the
            // next paint.
            set { this.visible1Function = value; }
        }
        /// <summary>
        /// Ustawia ikonę, która ma się wyświetlić nad właściwością Visible1Fun - czyli tam, gdzie rysowana jest
        /// ikona settingsa. Jeżeli w tym miejscu nie ma być settings - należy to wyłączyć właściwością
        /// SettingsOn settingsgrida
        /// </summary>
        public int Visible2Fun
        {
            get { return visible2Function; }
            set { this.visible2Function = value; }
        }
        /// <summary>
        /// Ustawia alpha ekranu
        /// </summary>
        public ushort Alpha
        {
            get { return alpha; }
            // The level is static and applies to every grid at once; values above 4 are stored as
            // 4 because the blend tables in drawSuwak have five entries.
            set
            {
                if (value < 0)
                    alpha = 0;
                else if (value > 4)
                    alpha = 4;
                else
                    alpha = value;
            }
        }
        
        /// <summary>
        /// Ilość stron
        /// </summary>
        public int PageCount
        {
            // 0 when the grid holds no rows, otherwise at least 1, as computed by calculate().
            get { return this.pageCount; }
        }
        /// <summary>
        /// Uaktualnić tu widoczną kolumnę
        /// </summary>
        public int VisibleColumn
        {
            get { return visibleColumn; }
            set
            {
                // Invalidates the whole control so the Podglad column switch shows at the next
                // paint; the value is not range-checked against the table's columns.
                this.visibleColumn = value;
                this.Invalidate(new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }
        }

        /// <summary>
        /// Starts true, so a grid that never receives rows shows emptyText; setRows and RefreshData
        /// set it from whether the table has rows.
        /// </summary>
        private bool emptyTextVisible = true;

        /// <summary>
        /// Drawn with fS inside emptyTextArea when the grid is empty; changing it does not repaint.
        /// </summary>
        private string emptyText = "";
        /// <summary>
        /// Tekst, który miał być wyświetlony jeżeli Grid nie zawiera żadnych danych
        /// </summary>
        public string EmptyText
        {
            get { return emptyText; }
            set { this.emptyText = value; }
        }

        /// <summary>
        /// Set on the first paint: 10 scaled pixels in from the left and top, ending 60 scaled
        /// pixels short of the right edge.
        /// </summary>
        RectangleF emptyTextArea;

        /// <summary>
        /// Typ grida. Od niego zależy, jak będą wygladały poszczególne wiersze
        /// </summary>
        public GridType Typ
        {
            // Selects both the grid-line style in DrawKratki and the row layout in DrawStrings;
            // each layout reads fixed column positions and casts them, so the table must match the
            // type.
            get { return typ; }
            set { this.typ = value; }
        }

        public bool UnderlineSelected
        {
            get { return underlineSelected; }
            set { this.underlineSelected = value; }
        }

        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                // The value is multiplied by ScaleFactor while the getter returns the stored,
                // scaled value, so assigning RowHeight back to itself scales twice: with a factor
                // of 2, setting 15 stores 30, and setting 30 again stores 60.
                rowHeight = (int)(AppCode.PDA.ScaleFactor * value);
                calculate();
                this.Refresh();
            }
        }

        public int HeaderHeight
        {
            get { return this.headerHeight; }
            set
            {
                // Scales but does not call calculate() or repaint, so set it before RowHeight or
                // the rows if paging should account for it.
                headerHeight = (int)(AppCode.PDA.ScaleFactor * value);
            }
        }

        /// <summary>
        /// When true, a press on a row selects it at once through RowSelected(false) without
        /// showing the hold dial.
        /// </summary>
        private bool combobox = false;
        /// <summary>
        /// Określa, czy Grid ma zachowywać się analogicznie do combo box-a
        /// </summary>
        public bool Combobox
        {
            get { return combobox; }
            set { combobox = value; }
        }

        // zaznaczony wiersz
        private object[] selectedRow;

        /// <summary>
        /// Zaznaczony wiersz
        /// </summary>
        public object[] SelectedRow
        {
            // A copy of the selected DataRow's ItemArray; writing into it does not change the
            // table, which is how EditSelectedRow builds its replacement row.
            get { return this.selectedRow; }
        }

        /// <summary>
        /// The DataRow behind selectedRowNr, refreshed after every edit because the edits swap in
        /// new DataRow objects.
        /// </summary>
        private DataRow selectedDataRow;

        /// <summary>
        /// Zaznaczony wiersz w typie DataRow
        /// </summary>
        public DataRow SelectedDataRow
        {
            get { return this.selectedDataRow; }
        }

        /// <summary>
        /// Vertical centre of the selected row measured from the top of the row area, excluding the
        /// header: rowHeight 30, selectedRowNr 13 and 6 rows per page give 30 * 1 + 15 = 45.
        /// </summary>
        private int yPos;

        /// <summary>
        /// Zwraca pozycję Y zaznaczonego rekordu
        /// </summary>
        public int YPos
        {
            get { return this.yPos; }
        }
        #endregion
        #region Zdarzenia
        /// <summary>
        /// Delegat, który jest używany przy zdarzeniu FunctionEvent.
        /// Nradowny poprzez argument FunctionNr
        /// </summary>
        public delegate void FunctionDelegate(Object sender, int functionNr);
        /// <summary>
        /// Type of PrzygotujStrone, which DrawStrings calls with the DataRowViews of the visible
        /// page just before drawing them; it is a plain field, so assigning it replaces any earlier
        /// handler.
        /// </summary>
        public delegate void PrzygotujDane(List<DataRowView> wiersze);

        /// <summary>
        /// Delegat, który jest używany przy zdarzeniu Select.
        /// W obiekcie przekazywane są dane, które określają, co zostało zaznaczone
        /// </summary>
        public delegate void SelectDelegate(Object sender, SelectEventArgs e);

        /// <summary>
        /// Używamy go do informowania aplikacji, że trzeba załadować ze Sbuiekta inny zbiór danych.
        /// sender - grid, nextOrPrevMargin - false jeżeli z początku gridu, true - jeżeli z końca.
        /// </summary>
        public delegate void NeedsNextOrPrevPart(Object sender, bool next);

        /// <summary>
        /// Delegat informuje o tym, że kliknięto w obszar grida
        /// </summary>
        public delegate void GridAreaClick(Object sender, int page, int pageCount);

        /// <summary>
        /// Raised from Refresh and from paging with the current page and page count.
        /// </summary>
        public delegate void VisiblePageChanged(Object sender, int page, int pageCount);

        /// <summary>
        /// Select carries a copy of the row's values, its view index and the press position;
        /// ClickArea is raised for most presses before any row selection happens.
        /// </summary>
        public event SelectDelegate Select;
        public event GridAreaClick ClickArea;
        public event VisiblePageChanged visiblePageChanged;

        /// <summary>
        /// Zdarzenie informuje, że jedna z dwóch ikon po prawej stronie została naciśnięta
        /// </summary>
        public event FunctionDelegate FunctionEvent;

        /// <summary>
        /// Używamy go do informowania aplikacji, że trzeba załadować ze Sbuiekta inny zbiór danych.
        /// sender - grid, nextOrPrevMargin - false jeżeli z początku gridu, true - jeżeli z końca.
        /// </summary>
        public event NeedsNextOrPrevPart NextOrPrevPartNeeded;

        /// <summary>
        /// Wywoływany przed narysowaniem wierszy widocznej strony
        /// </summary>
        public PrzygotujDane PrzygotujStrone;

        #endregion
        #region Podklasa zdarzenia Select
        /// <summary>
        /// klasa używana w delegacie Select
        /// </summary>
        public class SelectEventArgs : System.EventArgs
        {
            object[] row;
            /// <summary>
            /// zaznanczony wiersz
            /// </summary>
            public object[] Row 
            {
                get { return row; }
                set { row = value; }
            }

            int rowNr;
            /// <summary>
            /// numer wiersza, który został zaznaczony. To samo co grid.selectedRowNr
            /// </summary>
            public int RowNr
            {
                get { return rowNr; }
                set { rowNr = value; }
            }

            int x;
            /// <summary>
            /// X na Gridzie, na którym użytkownik wybrał wiersz
            /// </summary>
            public int X
            {
                get { return x; }
                set { x = value; }
            }

            private int y;
            /// <summary>
            /// Y na Gridzie, na którym użytkownik wybrał wiersz
            /// </summary>
            public int Y
            {
                get { return y; }
                set { y = value; }
            }

            bool doubleClick;
            public bool DoubleClick
            {
                get { return this.doubleClick; }
                set { this.doubleClick = value; }
            }

            /// <summary>
            /// For the Enter key X is 30 and Y is yPos plus headerHeight; doubleClick is true after
            /// a completed hold or Enter, false for a released hold or a combobox press.
            /// </summary>
            public SelectEventArgs(object[] row, int rowNr, int X, int Y, bool dbClick)
            {
                this.row = row;
                this.rowNr = rowNr;
                this.x = X;
                this.y = Y;
                this.doubleClick = dbClick;
            }
        }
        #endregion
        #region Konstruktor
        public Grid()
        {
            mouseDown = false;
            // The flag is static, so only the first Grid loads the icon arrays and all later ones
            // reuse them.
            if(bitmapArraysNotCreated)
                createBitmapArrays();
            
            // strf is static, so these settings are reset for every grid each time a Grid is
            // constructed; DrawStrings changes Alignment row by row.
            strf.Alignment = StringAlignment.Near;
            strf.LineAlignment = StringAlignment.Center;
        }
        #endregion

        #region Publiczne metody
        /// <summary>
        /// Pokazanie następnej kolumny tabeli
        /// </summary>
        public void ShowNextColumn()
        {
            // Columns 0 to 2 are never reached by the cycle: a 6-column table steps 3, 4, 5 and
            // back to 3.
            if(visibleColumn == rowsTable.Columns.Count - 1)
                visibleColumn = 3;
            else
                visibleColumn++;

            Invalidate(new Rectangle(0, 0, Width - 1, Height - 1));
            Update();
        }
        /// <summary>
        /// Pokazanie poprzedniej kolumny tabeli
        /// </summary>
        public void ShowPrevColumn()
        {
            // Wraps the other way: from 3 straight to the last column, 5 for a 6-column table.
            if (visibleColumn == 3)
                visibleColumn = rowsTable.Columns.Count - 1;
            else
                visibleColumn--;

            Invalidate(new Rectangle(0, 0, Width - 1, Height - 1));
            Update();
        }
        /// <summary>
        /// Hides Control.Refresh for calls made inside this class; it raises visiblePageChanged
        /// before repainting, then Update paints at once instead of waiting for the message queue.
        /// </summary>
        private void Refresh()
        {
            FireVisiblePagechanged(page, pageCount);
            this.Invalidate(new Rectangle(0, 0, Width - 1, Height - 1));
            this.Update();
        }

        private static void createBitmapArrays()
        {
            // Icon squares are 45 pixels times ScaleFactor on each side; every icon array from
            // BitmapProvider must match this size since drawSuwak copies exactly itemWidth by
            // itemHeight pixels.
            itemWidth = (int)(45f * AppCode.PDA.ScaleFactor);
            itemHeight = (int)(45f * AppCode.PDA.ScaleFactor);

            //ikona strzalki w lewo
            leftArrowTab = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[0];
            leftArrowTabTransparentColor = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[0];

            //ikona strzalki w prawo
            rightArrowTab = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[1];
            rightArrowTabTransparentColor = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[1];

            // Positions 0 to 6 map provider entries 3, 4, 5, 10, 7, 8 and 9 in that order; entry 6
            // goes to tahTab below.
            functionTab = new ushort[7][];
            functionTabTransparentColors = new ushort[7];

            //ikony funkcyjne (potwierdz, szukaj, zmien, itd...)
            functionTab[0] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[3];
            functionTabTransparentColors[0] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[3];

            functionTab[1] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[4];
            functionTabTransparentColors[1] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[4];

            functionTab[2] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[5];
            functionTabTransparentColors[2] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[5];

            functionTab[3] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[10];
            functionTabTransparentColors[3] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[10];

            functionTab[4] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[7];
            functionTabTransparentColors[4] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[7];

            functionTab[5] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[8];
            functionTabTransparentColors[5] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[8];

            functionTab[6] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[9];
            functionTabTransparentColors[6] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[9];

            // ikony settingsowe
            functionSettingsTab = new ushort[1][];
            functionSettingsTabTransparentColors = new ushort[1];
            functionSettingsTab[0] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[2];
            functionSettingsTabTransparentColors[0] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[2];

            widokiTab = new ushort[2][];
            widokiTabTransparentColors = new ushort[2];
            widokiTab[0] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[11];
            widokiTabTransparentColors[0] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[11];
            widokiTab[1] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[12];
            widokiTabTransparentColors[1] = SubiektGTMobile.AppCode.BitmapProvider.bitmapArraysTransparentColors[12];

            //rozmiar tarczy TAH:
            tahWidth = (int)(45f * AppCode.PDA.ScaleFactor);
            // With ScaleFactor 1 the width stays 45; with 2 it becomes 90 and is bumped to 91.
            if ((tahWidth & 1) == 0) tahWidth++; //muszą być nieparzyste, bo inaczej przykrywa pole
            tahHeight = (int)(45f * AppCode.PDA.ScaleFactor);
            if ((tahHeight & 1) == 0) tahHeight++; //muszą być nieparzyste, bo inaczej przykrywa pole
            //ikona tarczy (TAH)
            tahTab = SubiektGTMobile.AppCode.BitmapProvider.bitmapArrays[6];

            // ikona zaznaczonego wiersza..
            selectedItemBitmap = SubiektGTMobile.AppCode.BitmapProvider.bitmaps[32];
            // Source rectangle covering the whole highlight bitmap; DrawKratki stretches it to
            // each row's rectangle.
            selectedItemBitmapRect = new Rectangle(0, 0, Grid.selectedItemBitmap.Width, Grid.selectedItemBitmap.Height);
            // Resets the shared blend level, which only happens when the first grid is built.
            alpha = 2;

            bitmapArraysNotCreated = false;
        }

        /// <summary>
        /// Ustawia wybrany widok, dla widoków towarów globalnie... 0,1,2
        /// </summary>
        public void UstawWidokTowarow(EVNENIX.AppCode.Settings.TowaryModeEnum widok)
        {
            // LiczbaWidokow returns 3 for TowarMain and 1 for every other type.
            if (this.LiczbaWidokow() == 0)
                return;
            // The enum's integer value becomes the case number that DrawStrings switches on for
            // TowarMain rows (0, 1 or 2); Invalidate alone repaints at the next paint cycle.
            this.biezacyWidok = (int)widok;
            if (this.biezacyWidok < 0)
                this.biezacyWidok = 0;
            else if (this.biezacyWidok > LiczbaWidokow())
                this.biezacyWidok = LiczbaWidokow()-1;
            this.Invalidate();
        }

        /// <summary>
        /// Zwraca liczbę widoków towarów.
        /// </summary>
        /// <returns></returns>
        private int LiczbaWidokow()
        {
            // Only TowarMain has several views; every other type reports one.
            switch (this.typ)
            {
                case GridType.TowarMain:
                    return 3;
                default:
                    return 1;
            }
        }

        #endregion

        /// <summary>
        /// Jednorazowe wypełnienie flag dla flag towarów i dokumentów (zeby za kazdym razem nie tworzyc)
        /// </summary>
        static Grid()
        {
            // Flag numbers 1 to 10 map to fixed colours; DrawStrings looks flags up here, skips
            // -1, and any other value throws KeyNotFoundException from the dictionary indexer.
            flagaBrush.Add(1, new SolidBrush(Color.White));
            flagaBrush.Add(2, new SolidBrush(Color.Gray));
            flagaBrush.Add(3, new SolidBrush(Color.Red));
            flagaBrush.Add(4, new SolidBrush(Color.Yellow));
            flagaBrush.Add(5, new SolidBrush(Color.Green));
            flagaBrush.Add(6, new SolidBrush(Color.LightBlue));
            flagaBrush.Add(7, new SolidBrush(Color.Blue));
            flagaBrush.Add(8, new SolidBrush(Color.Pink));
            flagaBrush.Add(9, new SolidBrush(Color.Black));
            flagaBrush.Add(10, new SolidBrush(Color.Brown));
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            X = e.X;
            Y = e.Y;
            // jesli koncu scrolla albo underline to akcja tylko jeśli kliknięto w pasek 
            int sel = (Y - headerHeight) / RowHeight + 1;
            sel = (page - 1) * maxRowsOnPage + sel;
            // Has side effects: it may page or request more data and raises ClickArea, even when
            // it returns false. Because of short-circuiting, functionButtonClicked runs only when
            // no arrow was hit and underlineSelected is true.
            bool buttonClicked = this.buttonClicked();
            // A hold is started only on a real row, below the header, outside the arrow strip and
            // the function icons.
            if (!buttonClicked &&
                 underlineSelected &&
                !this.functionButtonClicked() && Y >= headerHeight && sel <= rows.Count)
            {
                this.StartClick();
            }

        }
        /// <summary>
        /// Rozpoczyna klikniecie (tak naprawde do czasu, aby klikniecie zostalo uznane za przewidziane, to ono jeszcze tutaj sie dzieje)
        /// </summary>
        private void StartClick()
        {
            // Errors inside the hold are shown in a message box instead of leaving the mouse
            // handler.
            try
            {
                // A combobox grid selects the pressed row immediately and never shows the dial.
                if (this.combobox)
                {
                    RowSelected(false);
                    return;
                }
                if (tahPanel == null) return;
                // The drawing buffer is shared by all grids and released by each one's paint, so
                // this grid paints again to hand the dial a live copy of its own background.
                Refresh();
                // The dial is placed at the press point with an empty arc (angle 0) before it
                // becomes visible.
                this.tahPanel.SetPosition(this.X, this.Y);
                this.tahPanel.CopyBackground();
                this.tahPanel.SetAlfa(0);

                this.tahPanel.Visible = true;
                // counter and startTime are raw QueryPerformanceCounter readings; only their
                // difference is used.
                long counter = 0;
                long startTime = 0;
                double kat = 0;

                // Only from here can OnMouseUp, OnKeyUp or OnMouseMove end the hold, by clearing
                // this flag.
                this.mouseDown = true;

                // przycisk TAH
                EVNENIX.AppCode.PDA.QueryPerformanceCounter(ref startTime);
                // Ends either when the finger lifts or moves (mouseDown false) or when the angle
                // passes 360 and is set to 361.
                while (mouseDown && kat <= 360)
                {
                    EVNENIX.AppCode.PDA.QueryPerformanceCounter(ref counter);
                    counter -= startTime;
                    // Nothing is drawn until startDelayTime has passed, so a quick tap ends with
                    // kat still 0.
                    if (counter >= tahPanel.startDelayTime)
                    {
                        // Share of drawTime elapsed after the delay, scaled to degrees: with a
                        // delay of 1000 and a drawTime of 3000, a difference of 2500 gives 1500 /
                        // 3000 * 360 = 180.
                        kat = (((double)(counter - tahPanel.startDelayTime)) / ((double)(tahPanel.drawTime))) * 360;//wyliczanie wartości alfy
                        // 361 is a marker for a finished hold; it also ends the loop without
                        // drawing a last frame.
                        if (kat > 360) kat = 361;
                        else
                        {
                            tahPanel.SetAlfa((int)kat);
                            tahPanel.CopyBackground();
                            tahPanel.Invalidate();
                        }

                    }
                    // Pumps messages so the mouse-up, mouse-move and key-up handlers can run and
                    // clear mouseDown; without it the loop could only end by time.
                    Application.DoEvents();
                }

                // The dial is hidden before the Select event fires, so handlers see the grid
                // without it.
                tahPanel.Visible = false;

                // A hold broken by release or by moving still selects the row at the original
                // press point, only with DoubleClick false.
                if (kat == 361) // zakończony tah..
                {
                    RowSelected(true);
                }
                else
                {
                    RowSelected(false);
                }

            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(FindForm(), "Wystąpił błąd: " + ex.Message, 1, "Ok", null);
            }

        }
        /// <summary>
        /// Ends a running StartClick loop by clearing the flag it polls.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.mouseDown = false;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Moving more than 20 scaled pixels along either axis from the press cancels the hold;
            // with ScaleFactor 2 that limit is 40 pixels.
            if (Math.Abs(e.X - this.X) > 20 * AppCode.PDA.ScaleFactor || Math.Abs(e.Y - this.Y) > 20 * AppCode.PDA.ScaleFactor)
            {
                this.mouseDown = false;
            }
        }

        // kontrahent / doument / produkt zaznaczony
        private void RowSelected(bool doubleClick)
        {
            // Same mapping as in OnMouseDown: with header 20, row height 30, Y = 65, page 1 and 6
            // rows per page, 45 / 30 + 1 = 2 and view index 1 is selected.
            int bottomMargin = (Y - headerHeight) / RowHeight + 1;
            bottomMargin = (page - 1) * maxRowsOnPage + bottomMargin;
            // A press below the last row of a short last page falls outside the view and selects
            // nothing and raises nothing.
            if (bottomMargin <= rows.Count)
            {
                selectedRowNr = bottomMargin - 1;
                selectedDataRow = rows[selectedRowNr].Row;
                selectedRow = selectedDataRow.ItemArray;
                Invalidate(new Rectangle(0, 0, Width - 1, Height - 1));
                // The highlight is painted before Select fires, so a handler that opens a dialog
                // leaves the new selection visible underneath.
                Update();
                // Slot on the page times row height plus half a row; the Enter key later rebuilds
                // Y from this value.
                yPos = (rowHeight) * (selectedRowNr % maxRowsOnPage) + rowHeight / 2;
                SelectEventArgs a = new SelectEventArgs(selectedRow, selectedRowNr,
                    X, Y, doubleClick);
                FireSelectEvent(a);
            }

        }
        // następna strona grida
        public void ShowNextPage()
        {
            // The selection keeps its slot on the page: with 6 rows per page, row 2 on page 1
            // becomes row 8 on page 2, and on a 20-row grid row 15 becomes 21, clamped to 19.
            if (page + 1 <= pageCount)
            {
                page++;
                // Only Invalidate is called, so the new page appears at the next paint, not
                // synchronously.
                selectedRowNr += maxRowsOnPage;
                if (selectedRowNr > rows.Count - 1) selectedRowNr = rows.Count - 1;
                selectedDataRow = rows[selectedRowNr].Row;
                selectedRow = selectedDataRow.ItemArray;
                Invalidate();
                yPos = (rowHeight) * (selectedRowNr % maxRowsOnPage) + rowHeight / 2;
                FireVisiblePagechanged(page, pageCount);
            }
        }
        // poprzednia strona grida
        public void ShowPrevPage()
        {
            if (page - 1 > 0)
            {
                page--;
                // Same slot shift backwards; a result below 0 is clamped to the first row.
                selectedRowNr -= maxRowsOnPage;
                if (selectedRowNr < 0) selectedRowNr = 0;
                selectedDataRow = rows[selectedRowNr].Row;
                selectedRow = selectedDataRow.ItemArray;
                Invalidate();
                yPos = (rowHeight) * (selectedRowNr % maxRowsOnPage) + rowHeight / 2;
                FireVisiblePagechanged(page, pageCount);
            }
        }
        /// <summary>
        /// Zaznacz poprzedni wiersz
        /// </summary>
        public void ShowPrevItem()
        {
            // Nothing happens on the first row; moving off the top of a page is handled by the
            // modulo test below.
            if (selectedRowNr > 0)
            {
                selectedRowNr--;
                selectedDataRow = rows[selectedRowNr].Row;
                selectedRow = selectedDataRow.ItemArray;
                // With 6 rows per page, moving from row 6 to row 5 lands on slot 5, the last slot
                // of the previous page, so the page number drops by one.
                if (selectedRowNr % maxRowsOnPage == maxRowsOnPage - 1)
                {
                    page--;
                    Invalidate();
                    yPos = (rowHeight) * (selectedRowNr % maxRowsOnPage) + rowHeight / 2;
                    FireVisiblePagechanged(page, pageCount);
                }
                else
                {
                    Invalidate();
                    yPos = (rowHeight) * (selectedRowNr % maxRowsOnPage) + rowHeight / 2;
                }
            }
        }
        /// <summary>
        /// Zaznacz następny wiersz
        /// </summary>
        public void ShowNextItem()
        {
            // Nothing happens on the last row of the view.
            if (selectedRowNr < rows.Count - 1)
            {
                selectedRowNr++;
                selectedDataRow = rows[selectedRowNr].Row;
                selectedRow = selectedDataRow.ItemArray;
                // The selection stepped onto slot 0 past row 0, which means it moved into the next
                // page. Row 0 after a cleared selection stays on the first page.
                if (selectedRowNr > 0 && selectedRowNr % maxRowsOnPage == 0)
                {
                    page++;
                    Invalidate();
                    yPos = (rowHeight) * (selectedRowNr % maxRowsOnPage) + rowHeight / 2;
                    FireVisiblePagechanged(page, pageCount);
                }
                else
                {
                    Invalidate();
                    yPos = (rowHeight) * (selectedRowNr % maxRowsOnPage) + rowHeight / 2;
                }
            }
        }
        /// <summary>
        /// Powoduje zaznaczenie przekazanego jako pierwszy argument obiektu. Wystarczy, że obiekt jest równy przekazanemu
        /// i posiada ten sam typ. Przesuwa grid tak, aby ten obiekt był widzialny. Porównanie następuje po kolumnie
        /// columnNo.
        /// </summary>
        public void ShowItem(object item, int columnNo)
        {
            int foundIt = -1;
            // Linear search in sorted view order; the first row whose value in columnNo matches
            // wins.
            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i].Row[columnNo].Equals(item))
                {
                    foundIt = i;
                    break;
                }
            }
            if (foundIt != -1)
            {
                selectedRowNr = foundIt;
                selectedDataRow = rows[foundIt].Row;
                selectedRow = selectedDataRow.ItemArray;
                // Page follows from the view index: foundIt 13 with 6 rows per page gives 13 / 6 +
                // 1 = 3. No visiblePageChanged event is raised here, and nothing changes when no
                // row matches.
                page = (foundIt / maxRowsOnPage) + 1;
                Invalidate();
                yPos = (rowHeight) * (selectedRowNr % maxRowsOnPage) + rowHeight / 2;
            }

        }
        #region Private metody
        private bool buttonClicked()
        {
            // The arrow strip is the bottom itemHeight pixels; the rightmost square pages forward
            // and the one left of it pages back, whether or not the arrows are currently drawn.
            if (Y > Height - itemHeight) // ikony funkcyjne!
            {
                // NastepnaStrona raises ClickArea itself, so an arrow press reports the click
                // once, after paging.
                if (X > Width - itemWidth)
                {
                    NastepnaStrona();
                    return true;
                }
                else if (X > Width - itemWidth * 2)
                {
                    PoprzedniaStrona();
                    return true;
                }

                else
                {
                    FireGridAreaClicked(page, pageCount);
                    return false;
                }

            }
            else
            {
                FireGridAreaClicked(page, pageCount);
                return false;
            }
        }
        private void NastepnaStrona()
        {
            // Pages within the loaded rows first; only on the last page (or with a single page)
            // does hasNext make it ask for the next part of the data, and without hasNext the
            // press only raises ClickArea.
            if (pageCount > 1 && page != pageCount)
                ShowNextPage();
            else if (hasNext)
                FireNeedsNextOrPrevPart(true);
            FireGridAreaClicked(page, pageCount);
        }
        private void PoprzedniaStrona()
        {
            // Mirror of NastepnaStrona: inside the loaded pages it steps back, on page 1 it asks
            // for the previous part if hasPrev is set.
            if (pageCount > 1 && page != 1)
                ShowPrevPage();
            else if (hasPrev)
                FireNeedsNextOrPrevPart(false);
            FireGridAreaClicked(page, pageCount);
        }

        private bool functionButtonClicked()
        {
            // The function column is the rightmost itemWidth pixels; its squares line up with
            // where drawSuwak blends the two icons.
            if (X > Width - itemWidth)
            {
                if (visible1Function != -1 || visible2Function != -1)
                {
                    // The event carries the slot number, 0 for the top square and 1 for the
                    // second, not the icon index stored in visible1Function or visible2Function.
                    if (Y < itemHeight && visible1Function != -1 && visible1Function != -1)
                    {
                        FireFunctionEvent(0);

                        return true;
                    }
                    else if (Y < itemHeight * 2 && visible2Function != -1 && visible2Function != -1)
                    {
                        FireFunctionEvent(1);
                        return true;
                    }
                }
            }
            return false;

        }
        #endregion

        #region Metody wywołujące zdarzenia
        /// <summary>
        /// Włączenie pierwszej ikony
        /// </summary>
        /// <param name="nr"></param>
        public void Show1Icon(int nr)
        {
            // Unlike the Visible1Fun setter, this invalidates so the icon change shows at the next
            // paint.
            visible1Function = nr;
            Invalidate();
        }
        /// <summary>
        /// Włączenie drugiej ikony - mającej posłużyć do obsługi setting-ów
        /// </summary>
        /// <param name="nr"></param>
        public void Show2Icon(int nr)
        {
            visible2Function = nr;
            Invalidate();
        }

        private void FireSelectEvent(SelectEventArgs t)
        {
            // Each Fire method raises its event only when a handler is attached; handlers run
            // synchronously inside the input or data call that triggered them.
            if (Select != null)
                Select(this, t);
        }
        private void FireFunctionEvent(int functionNr)
        {
            if (FunctionEvent != null)
                FunctionEvent(this, functionNr);
        }
        private void FireGridAreaClicked(int page, int pageCount)
        {
            if (ClickArea != null)
                ClickArea(this, page, pageCount);
        }
        private void FireVisiblePagechanged(int page, int pageCount)
        {
            if (visiblePageChanged != null)
                visiblePageChanged(this, page, pageCount);
        }
        private void FireNeedsNextOrPrevPart(bool next)
        {
            if (NextOrPrevPartNeeded != null)
                NextOrPrevPartNeeded(this, next);
        }
        #endregion
        #region Metody obsługujące wiersze i kolumny w Gridzie
        public int Page
        {
            get
            {
                return page;
            }
            // Sets the page without checking it against pageCount, moving the selection or
            // repainting.
            set { page = value; }
        }

        public int LiczbaElementowNaStronie
        {
            get
            {
                // Uses the full height without subtracting the header, so it can be one more than
                // MaxRowNumber: Height 320 and rowHeight 15 give 21 here and 20 there.
                return Height / rowHeight;
            }
        }

        /// <summary>
        /// Ustawia wiersze do wyświetlenia.
        /// sortBy określa, po której kolumnie typu DataTable tabela ma być posortowana.
        /// ascending informuje, czy odpowiednie wartości mają być posortowane od najmniejszej do największej - true
        /// lub odwrotnie - false
        /// hasPrev true jeżeli tabela może zostać rozszerzona o wiersze wyszukiwane zgodnie z zasadą mniejsze od
        /// pierwszej wartości w tablicy
        /// hasNext true jeżeli tabela może zostać rozszerzona o wiersze wyszukiwane zgodnie z zasadą większe od
        /// ostatniej wartości w tabeli
        /// odTylu true - zaznaczony zostaje ostatni wiersz i wyświetlana jest ostatnia strona
        /// </summary>
        public void SetRows(DataTable table, int sortBy, bool ascending, bool hasPrev, bool hasNext, bool odTylu)
        {
            // The flags are stored before setRows repaints, so the first paint already shows or
            // hides the edge arrows accordingly.
            this.hasNext = hasNext;
            this.hasPrev = hasPrev;

            setRows(table, sortBy, odTylu, ascending);
        }
        /// <summary>
        /// Ustawia wiersze do wyświetlenia.
        /// sortBy określa, po której kolumnie typu DataTable tabela ma być posortowana.
        /// ascending informuje, czy odpowiednie wartości mają być posortowane od najmniejszej do największej - true
        /// lub odwrotnie - false
        /// </summary>
        public void SetRows(DataTable table, int sortBy, bool ascending)
        {
            // Without these flags the arrows only move between loaded pages and never request more
            // data.
            hasPrev = false;
            hasNext = false;
            setRows(table, sortBy, false, ascending);
        }
        /// <summary>
        /// Ustawia wiersze do wyświetlenia. Wiersze sortowane są rosnąco
        /// komórkami wiersza jest typ DataTable. Musi zawierać kolumnę sortBy.
        /// </summary>
        public void SetRows(DataTable table, int sortBy)
        {
            hasPrev = false;
            hasNext = false;
            setRows(table, sortBy, false, true);
        }

        private void setRows(DataTable table, int sortBy, bool odTylu, bool asc)
        {
            // A null or empty table resets the grid to a fresh empty DataTable, which AddRow can
            // later fill by creating columns on demand.
            if (table == null || table.Rows.Count == 0)
            {
                this.rowsTable = new DataTable();
                selectedRowNr = -1;
                selectedRow = null;
                selectedDataRow = null;
                this.rows = new DataView(this.rowsTable);
                this.yPos = -1;
                this.page = 1;
                this.pageCount = 0;
                calculate();
                this.emptyTextVisible = true;
                this.Refresh();
                return;
            }
            this.emptyTextVisible = false;
            this.yPos = this.RowHeight / 2;

            this.rowsTable = table;
            // The index is chosen before the sort is applied but used against the sorted view, so
            // odTylu selects the last row in sorted order.
            if (odTylu)
                this.selectedRowNr = table.Rows.Count - 1;
            else
                this.selectedRowNr = 0;
            this.rows = new DataView(this.rowsTable);
            // The sort expression is the column's name, with " DESC" appended for descending
            // order; -1 keeps the table's own row order.
            if (sortBy != -1)
            {
                string sort = table.Columns[sortBy].ColumnName;
                if (!asc) sort += " DESC";
                rows.Sort = sort;
            }
            // The selected row is read through the view after sorting, so selectedDataRow matches
            // what is drawn at that slot.
            this.selectedDataRow = rows[selectedRowNr].Row;
            this.selectedRow = selectedDataRow.ItemArray;
            // Podglad's extra column starts again at 3 for every new table.
            this.visibleColumn = 3;
            this.calculate();

            // A table of 30 rows with 12 per page and odTylu opens on page 3 with row 29 selected;
            // otherwise page 1 and row 0.
            if (odTylu)
                this.page = this.pageCount;
            else
                this.page = 1;
            this.Refresh();

        }

        public void RefreshData(DataTable table, int sortBy)
        {
            if (table == null || table.Rows.Count == 0)
            {
                this.rowsTable = new DataTable();
                selectedRowNr = -1;
                selectedRow = null;
                selectedDataRow = null;
                this.rows = new DataView(this.rowsTable);
                this.yPos = -1;
                this.page = 1;
                this.pageCount = 0;
                calculate();
                this.emptyTextVisible = true;
                this.Refresh();
                return;
            }
            this.emptyTextVisible = false;
            this.yPos = this.RowHeight / 2;

            this.rowsTable = table;
            // The selection is kept by position, not by row identity: if it still fits in the new
            // table, the same index and page stay, otherwise both reset; with selection 7 and a
            // new 5-row table it becomes row 0 on page 1.
            if(table.Rows.Count-1 < selectedRowNr || selectedRowNr == -1)
            {
            this.selectedRowNr = 0;
            this.page = 1;
            }
            
            this.rows = new DataView(this.rowsTable);
            if (sortBy != -1)
            {
                // Always ascending; hasPrev and hasNext keep the values from the last SetRows.
                rows.Sort = table.Columns[sortBy].ColumnName;
            }
            this.selectedDataRow = rows[selectedRowNr].Row;
            this.selectedRow = selectedDataRow.ItemArray;
            this.visibleColumn = 3;
            this.calculate();

            this.Refresh();

        }
        /// <summary>
        /// Zmienia zaznaczony wiersz - przekazywana wartość value jako object zostaje
        /// ustawiona w kolumnie column
        /// </summary>
        public void EditSelectedRow(object value, int column)
        {
            // Replaces the selected row with a new DataRow holding the changed value, at the same
            // position in the table's Rows collection.
            if (selectedRowNr != -1)
            {
                DataRow dr = rows.Table.NewRow();
                // selectedRow is a copy of the row's values, so this write changes nothing in the
                // table until the new row is inserted.
                selectedRow[column] = value;
                dr.ItemArray = selectedRow;
                int selectedNr = 0;
                // Searches the table's own row order, not the view's, because RemoveAt and
                // InsertAt work on table positions.
                for (int i = 0; i < rows.Count; i++)
                {
                    if (rows.Table.Rows[i] == selectedDataRow)
                    {
                        selectedNr = i;
                        break;
                    }
                }
                // If the edited column is the sort column the view re-sorts, and the selection
                // below is read again from the same view index.
                rows.Table.Rows.RemoveAt(selectedNr);
                rows.Table.Rows.InsertAt(dr, selectedNr);
                // The old DataRow was removed, so both selection fields are refreshed from the
                // view.
                selectedDataRow = rows[selectedRowNr].Row;
                selectedRow = selectedDataRow.ItemArray;
                calculate();
                this.Refresh();
            }
        }
        /// <summary>
        /// Edytuje wiele rekordów, Hashtable powinien zawierać pary object(value),int(key)
        /// metoda zamienia wartość o podanym kluczu na daną wartość. Pasuje do szybkiego odświerzania ceny
        /// towarów w Gridzie w całości.
        /// column - number of column from whiches is compared key
        /// </summary>
        public void EditRows(Hashtable colVal, int column, int keyColumn)
        {
            // Keys must be boxed ints, since foreach casts each key to int; each row is edited
            // without repainting, then paging is recomputed and the grid repainted once.
            foreach (int key in colVal.Keys)
            {
                EditRow(colVal[key], column, key, keyColumn, false);
            }
            calculate();
            this.Refresh();
        }
        /// <summary>
        /// Edytuje rekord o przekazanym kluczu w podanej kolumnie i wierszu
        /// key - from column
        /// </summary>
        public void EditRow(object value, int column, int key, int keyColumn)
        {
            EditRow(value, column, key, keyColumn, true);
        }
        private void EditRow(object value, int column, int key, int keyColumn, bool invalidate)
        {
            DataRow foundRow = null;
            int idx = 0;
            int i;
            // The first row whose key column equals key is replaced; rows without a match are left
            // as they are.
            for (i = 0; i < rows.Count; i++) // znajdujemy odpowiedni wiersz
            {
                int rowIdKey;
                object tmp = rows.Table.Rows[i][keyColumn];
                // Keys stored as other types are parsed from their text, so a DBNull or
                // non-numeric value throws FormatException.
                if (tmp is int)
                    rowIdKey = (int)tmp;
                else
                    rowIdKey = int.Parse(tmp.ToString());

                if (rowIdKey == key)
                {
                    foundRow = rows.Table.Rows[i];
                    idx = i;
                    break;
                }
            }

            if (foundRow != null)
            {
                DataRow dr = rows.Table.NewRow();
                // The value is written into the existing row first, then its values are copied
                // into a new row that replaces it at the same table position.
                foundRow[column] = value;
                dr.ItemArray = foundRow.ItemArray;
                rows.Table.Rows.RemoveAt(idx);
                rows.Table.Rows.InsertAt(dr, idx);
                selectedDataRow = rows[selectedRowNr].Row;
                selectedRow = selectedDataRow.ItemArray;
                if (invalidate)
                {
                    calculate();
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// Dodaje rekord do gridu. Jezeli nie ma kolumn to tworzy nowe pola o nazwach od 0
        /// i typach takich, jak itemArray[i].GetType()
        /// </summary>
        public void AddRow(object[] itemArray)
        {
            // sprawdzam czy sa kolumny i ewentualnie je wstawiam
            int i;
            // On a grid with no columns, columns named "0", "1" and so on are created with the
            // runtime type of each item, so no item may be null on the first AddRow.
            if (rows.Table.Columns.Count == 0)
                for (i = 0; i < itemArray.Length; i++)
                    rows.Table.Columns.Add(i.ToString(), itemArray[i].GetType());
            // znajduje nowy wiersz i oznaczam go jako zaznaczony
            DataRow dr = rows.Table.NewRow();
            dr.ItemArray = itemArray;
            rows.Table.Rows.Add(dr);
            // The new row's place in the sorted view is found by reference, since sorting can put
            // it anywhere; with it at view index 13 and 6 rows per page the page becomes 13 / 6 +
            // 1 = 3.
            int selectRowNr = 0;
            for (i = 0; i < rows.Count; i++)
            {
                if ((object)rows[i].Row == (object)dr)
                {
                    selectRowNr = i;
                    break;
                }
            }
            selectedRowNr = selectRowNr;
            selectedDataRow = rows[selectedRowNr].Row;
            selectedRow = selectedDataRow.ItemArray;
            // The page size is computed for the new row count first; a grid all on one page grows
            // its page size with it. The guard keeps a grid too low for one row from dividing by
            // zero.
            calculate();
            if (maxRowsOnPage != 0)
                page = selectedRowNr / maxRowsOnPage + 1;
            this.Refresh();
        }
        /// <summary>
        /// Remuje zaznaczony wiersz
        /// </summary>
        public void RemoveSelectedRow()
        {
            // The row is removed from the table through its DataRow, then the selection moves to
            // the row before it; removing row 0 keeps index 0, which now holds the former second
            // row.
            if (selectedRowNr != -1)
                rows.Table.Rows.Remove(rows[selectedRowNr].Row);
            // powrot do poprzedniego wiersza
            if (selectedRowNr > 0)
                selectedRowNr--;
            else if (rows.Count == 0)
                selectedRowNr = -1;

            // selectedRowNr is -1 only once the view is empty, and then both selection fields are
            // cleared.
            if (selectedRowNr != -1)
            {
                selectedDataRow = rows[selectedRowNr].Row;
                selectedRow = selectedDataRow.ItemArray;
            }
            else
            {
                selectedRow = null;
                selectedDataRow = null;
            }
            calculate();
            // Removing the only row of the last page goes back to the page that is now last.
            if (page > pageCount && pageCount > 0)
                page = pageCount;
            this.Refresh();
        }
        /// <summary>
        /// czyści zaznaczenie
        /// </summary>
        public void ClearSelection()
        {
            // Only the index is cleared: SelectedRow and SelectedDataRow keep their old values and
            // nothing is repainted. The highlight disappears at the next paint because -1 % n is
            // -1 and matches no slot.
            selectedRowNr = -1;
        }
        /// <summary>
        /// Dodaje kolumnę do spisu możliwych wyświetlanych wartości wiersza
        /// </summary>
        public void AddColumn(string columnName, int width, StringAlignment alignment)
        {
            // Width is scaled here, so callers pass unscaled widths; columnsCount must stay equal
            // to the list length because the Common layout loops on it.
            columns.Add(new GridColumn(columnName, (int)(AppCode.PDA.ScaleFactor * width), alignment));
            columnsCount++;
        }
        public void removeColumns()
        {
            // Header and Common cells disappear at the next paint; the row data is untouched.
            columns.Clear();
            columnsCount = 0;
        }
        #endregion
        //
        // rysowanie
        private static bool bitmapArraysNotCreated = true;
        /// <summary>
        /// ilość kolumn gridu
        /// </summary>
        private int columnsCount;
        /// <summary>
        /// typ grida (ma znaczenie przy rysowaniu)
        /// </summary>
        private GridType typ;
        /// <summary>
        /// ilość stron
        /// </summary>
        private int pageCount;
        /// <summary>
        /// maksymalna ilość wierszy na stronie
        /// </summary>
        private int maxRowsOnPage;
        /// <summary>
        /// bieżący widok towarów
        /// </summary>
        private int biezacyWidok;

        private void DrawKratki()
        {
            // gridBrush is static and created from the first BackColor seen, which is always white
            // here.
            this.BackColor = Color.White;

            if (Grid.gridBrush == null)
                Grid.gridBrush = new SolidBrush(this.BackColor);

            // tło gridu
            this.buforGr.FillRectangle(Grid.gridBrush, 0, 0, this.Width, this.Height);

            // rysowanie kratki nagłówka
            int x = 0;
            int y = 0;
            // The header is drawn from columns for every grid type, even where the row layout
            // ignores columns.
            foreach (Object o in columns)
            {
                GridColumn col = (GridColumn)o;
                Rectangle rect = new Rectangle(x, y, col.Width, headerHeight);
                this.buforGr.FillRectangle(Grid.headerBrush, rect);
                this.buforGr.DrawRectangle(Grid.gridPen, rect);

                // Text is inset by 4 scaled pixels on each side of the cell.
                Rectangle rectStr = new Rectangle(x + (int)(AppCode.PDA.ScaleFactor * 4), y, col.Width - (int)(AppCode.PDA.ScaleFactor * 8), headerHeight);
                this.buforGr.DrawString(col.Name, Grid.fHeader, Grid.stringBrush, rectStr, strf);
                x += col.Width;
            }
            // rysowanie wierszy
            x = 0;
            y += headerHeight;
            // Draws one outline per slot, up to maxRowsOnPage slots, on every page including a
            // shorter last one.
            for (int i = 0; i < maxRowsOnPage && i < rows.Count; i++)
            {
                Rectangle a = new Rectangle(0, y, this.Width, this.rowHeight);

                // The highlight goes to slot selectedRowNr % maxRowsOnPage of whatever page is
                // shown.
                if (underlineSelected && selectedRowNr % maxRowsOnPage == i)
                {
                    this.buforGr.DrawImage(Grid.selectedItemBitmap, a, Grid.selectedItemBitmapRect, GraphicsUnit.Pixel);
                }
                // Common draws one cell per column; every other type outlines the full row width.
                switch (typ)
                {
                    case GridType.Common:
                        {
                            x = 0;
                            for (int j = 0; j < columnsCount; j++)
                            {

                                GridColumn col = (GridColumn)columns[j];
                                Rectangle sqRectangle = new Rectangle(x, y, col.Width, rowHeight);

                                this.buforGr.DrawRectangle(Grid.gridPen, sqRectangle);
                                x += col.Width;
                            }
                        }
                        break;
                    default:
                        {
                            this.buforGr.DrawRectangle(Grid.gridPen, a);
                        }
                        break;
                }
                y += rowHeight;
            }
            // Outer border of the bitmap; OnPaint adds another on the screen.
            this.buforGr.DrawRectangle(Grid.gridPen, 0, 0, this.Width, this.Height - 1);
        }

        private string ToString(object obj)
        {
            // Used only by the Wydruki layout: dates as day-month-year with hour and minute,
            // decimals with two places in the application's culture, anything else via its own
            // ToString.
            if (obj is DateTime)
                return ((DateTime)obj).ToString("d-MM-yyyy H:mm");
            else if (obj is decimal)
                return string.Format(AppCode.Globals.ci, "{0,0:N2}", obj);
            return obj.ToString();
        }
        /// <summary>
        /// Rysuje prawą część gridu w zależności od tego, jaki jest typ
        /// w gridzie umieszczone są wiersze typu DataViewRow, które wewnątrz posiadają kolumny,
        /// a te kolumny są w zależności od typu gridu używane do pokazania różnych danch
        /// </summary>
        private void DrawStrings()
        {
            // rysuje wartości stringów dla poszczególnych wierszy
            Font font;
            // The row area starts below the header; y advances one rowHeight per row.
            int x = 0;
            int y = headerHeight;
            // View indices drawn on this page: page 3 with 6 rows per page covers 12 to 17, fewer
            // if the view ends first.
            int bottomMargin = (page - 1) * maxRowsOnPage;
            int topMargin = page * maxRowsOnPage;
            
            // The handler receives the same rows that are drawn right after, so changes it makes
            // to them appear in this paint.
            if (this.PrzygotujStrone != null)
            {
                List<DataRowView> wiersze = new List<DataRowView>();
                for (int i = bottomMargin; i < topMargin && i < rows.Count; i++)
                {
                    wiersze.Add(rows[i]);
                }
                this.PrzygotujStrone(wiersze);
            }

            for (int i = bottomMargin; i < topMargin && i < rows.Count; i++)
            {
                DataRow r = rows[i].Row;
                // stringBrush is static and shared, so its colour is reset for every row.
                stringBrush.Color = Color.Black;
                x = 0;

                // Default per row; KontrahenciMain may switch it to the bold font.
                font = f;
                switch (typ)
                {
                    // Cell j shows column j of the row, aligned by its GridColumn; strf is shared,
                    // so the alignment set here carries into later rows and grids until changed.
                    case GridType.Common:
                        {
                            for (int j = 0; j < columnsCount; j++)
                            {

                                GridColumn col = (GridColumn)columns[j];
                                strf.Alignment = col.Alignment;

                                Rectangle rectStr = new Rectangle(x + (int)(AppCode.PDA.ScaleFactor * 4), y, col.Width - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight);
                                this.buforGr.DrawString(r[j].ToString(), font, Grid.stringBrush, rectStr, strf);
                                x += col.Width;

                            }
                        }
                        break;
                    // Column 1 on the first line, column 0 on the second at the left in fS, column
                    // 2 on the second at the right.
                    case GridType.Skladniki:
                        {
                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            Rectangle rectStr = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr2 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            
                            buforGr.DrawString(r[1].ToString(), font, Grid.stringBrush, rectStr, strf);
                            buforGr.DrawString(r[0].ToString(), Grid.fS, Grid.stringBrush, rectStr2, strf);
                            
                            strf.Alignment = StringAlignment.Far;
                            buforGr.DrawString(r[2].ToString(), Grid.fS, Grid.stringBrush, rectStr2, strf);
                        }
                        break;
                    // Column 0 on the first line and column 1 right-aligned on the second, both in
                    // the regular font.
                    case GridType.Telefony:
                        {
                            font = f;

                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            Rectangle rectStr = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr2 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));

                            buforGr.DrawString(r[0].ToString(), font, Grid.stringBrush, rectStr, strf);

                            strf.Alignment = StringAlignment.Far;
                            buforGr.DrawString(r[1].ToString(), font, Grid.stringBrush, rectStr2, strf);
                        }
                        break;
                    // Column 3 may be DBNull, which keeps the regular font; any other non-boolean
                    // value would fail the cast.
                    case GridType.KontrahenciMain:
                        {
                            // jeżeli w kolumnie 3 jest true, to czcionka nazwy jest pogrubiona
                            object val = r[3];
                            // Only a true value in column 3 makes the first line bold.
                            if (val != DBNull.Value && (bool)val)
                                font = fB;
                            else
                                font = f;


                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            RectangleF rectStr = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            RectangleF rectStr2 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));

                            // Grid_naGorzeNazwa swaps columns 1 and 0 between the bold or regular
                            // first line and the smaller second line.
                            buforGr.DrawString(r[AppCode.Settings.Grid_naGorzeNazwa ? 1 : 0].ToString(), font, Grid.stringBrush,
                                rectStr, strf);
                            buforGr.DrawString(r[AppCode.Settings.Grid_naGorzeNazwa ? 0 : 1].ToString(), Grid.fS, Grid.stringBrush,
                                rectStr2, strf);
                        }
                        break;
                    // Product rows: an optional thumbnail from column 7, text in the layout chosen
                    // by biezacyWidok, and an optional flag strip from column 6.
                    case GridType.TowarMain:
                        {
                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            // Text shifts right by the thumbnail box, 35 scaled pixels, plus 8
                            // more when flags are shown.
                            int padding = AppCode.Settings.Grid_PokazMiniatury ? (int)(35 * AppCode.PDA.ScaleFactor) : 0;
                            if (AppCode.Settings.Grid_PokazFlagi)
                            {
                                padding += 8;
                            }
                            // A thumbnail is drawn only when column 7 exists and holds a Bitmap,
                            // centred in a box that starts at Przeskaluj(5) and measures
                            // Przeskaluj(30) on each side.
                            if (AppCode.Settings.Grid_PokazMiniatury && r.ItemArray.Length > 7)
                            {
                                Bitmap bm = null;
                                if((bm = (r[7] as Bitmap)) != null)
                                    buforGr.DrawImage((Bitmap)r[7], AppCode.PDA.Przeskaluj(5)+((AppCode.PDA.Przeskaluj(30)-bm.Width)/2),y + AppCode.PDA.Przeskaluj(5) + ((AppCode.PDA.Przeskaluj(30) - bm.Height) / 2));
                            }
                            // The view number comes from UstawWidokTowarow; a number outside 0 to
                            // 2 draws no text.
                            switch (this.biezacyWidok)
                            {
                                case 1:
                                    {
                                        StringBuilder sb = new StringBuilder();
                                        string drugiRzad = string.Empty;
                                        int maxWidth = Width - (int)(AppCode.PDA.ScaleFactor * 16) - padding;
                                        string zawartosc = r[1].ToString();
                                        SizeF zawartoscSize = this.buforGr.MeasureString(zawartosc, font);
                                        // View 1 always wraps column 1, whatever Grid_naGorzeNazwa
                                        // says; text that fits stays on one line.
                                        if (zawartoscSize.Width < maxWidth)
                                        {
                                            sb.Append(zawartosc);
                                        }
                                        else
                                        {
                                            // Halving search for the longest prefix that fits:
                                            // with "ABCDEFGH" and room for five characters, "ABCD"
                                            // fits, "EF" does not, "E" fits, then the remaining
                                            // "F" halves to an empty part and the loop stops,
                                            // leaving "ABCDE" on the first line. A single
                                            // character that does not fit also ends the loop.
                                            while (zawartosc.Length > 0)
                                            {
                                                string part1 = zawartosc.Substring(0, zawartosc.Length / 2);
                                                string part2 = zawartosc.Substring(zawartosc.Length / 2);
                                                if (part1.Length > 0)
                                                {
                                                    if (this.buforGr.MeasureString(sb.ToString(), font).Width + this.buforGr.MeasureString(part1, font).Width <= maxWidth)
                                                    {
                                                        sb.Append(part1);
                                                        zawartosc = part2;
                                                    }
                                                    else
                                                        zawartosc = part1.Length == 1 ? string.Empty : part1;
                                                }
                                                else
                                                    zawartosc = string.Empty;
                                            }
                                            // The second line is the rest of the original text,
                                            // split mid-word if need be, and clipped by its
                                            // rectangle.
                                            drugiRzad = r[1].ToString().Substring(sb.ToString().Length);
                                        }
                                        // nazwa
                                        Rectangle rect1RzadNazwa = new Rectangle(padding + (int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16)-padding, rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                                        Rectangle rect2RzadNazwa = new Rectangle(padding + (int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16)-padding, rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));

                                        buforGr.DrawString(sb.ToString(), font, Grid.stringBrush,
                                            rect1RzadNazwa, strf);
                                        buforGr.DrawString(drugiRzad.ToString(), font, Grid.stringBrush,
                                            rect2RzadNazwa, strf);

                                        break;
                                    }
                                // View 0: name or code on top, the other below left, and columns 2
                                // and 3 below right as three-decimal numbers; both must hold
                                // decimals or the casts throw.
                                case 0:
                                    {

                                        Rectangle rect1Rzad = new Rectangle(padding + (int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16)-padding, rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                                        Rectangle rect2Rzad = new Rectangle(padding + (int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), (Width - padding) / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                                        Rectangle rect3sRzad = new Rectangle(padding + (int)(AppCode.PDA.ScaleFactor * 4) + (Width - padding) / 2, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), (Width - padding) / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));

                                        buforGr.DrawString(r[AppCode.Settings.Grid_naGorzeNazwa ? 1 : 0].ToString(), font, Grid.stringBrush, 
                                            rect1Rzad, strf);
                                        buforGr.DrawString(r[AppCode.Settings.Grid_naGorzeNazwa ? 0 : 1].ToString(), Grid.fS, Grid.stringBrush, 
                                            rect2Rzad, strf);

                                        strf.Alignment = StringAlignment.Far;

                                        // Shown as "value (quantity)".
                                        string sClA = string.Format(AppCode.Globals.ci, "{0,0:N3}", (decimal)r[2]);
                                        string qty = string.Format(AppCode.Globals.ci, "{0,0:N3}", (decimal)r[3]);
                                        buforGr.DrawString(sClA+" ("+qty+")", Grid.fS, Grid.stringBrush, 
                                            rect3sRzad, strf);
                                        break;

                                    }
                                case 2:
                                    {
                                        Rectangle rect1Rzad = new Rectangle(padding + (int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16)-padding, rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                                        Rectangle rect2Rzad = new Rectangle(padding + (int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), (Width - padding) / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                                        Rectangle rect3sRzad = new Rectangle(padding + (int)(AppCode.PDA.ScaleFactor * 4) + (Width - padding) / 2, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), (Width - padding) / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));

                                        buforGr.DrawString(r[AppCode.Settings.Grid_naGorzeNazwa ? 1 : 0].ToString(), font, Grid.stringBrush,
                                            rect1Rzad, strf);
                                        buforGr.DrawString(r[AppCode.Settings.Grid_naGorzeNazwa ? 0 : 1].ToString(), Grid.fS, Grid.stringBrush,
                                            rect2Rzad, strf);

                                        strf.Alignment = StringAlignment.Far;

                                        // View 2 shows column 5 with two decimals and the " zł"
                                        // suffix instead.
                                        buforGr.DrawString(string.Format(AppCode.Globals.ci, "{0,0:N2} zł", r[5]), Grid.fS, Grid.stringBrush,
                                            rect3sRzad, strf);
                                        break;
                                    }

                            }
                            // flaga
                            if(AppCode.Settings.Grid_PokazFlagi && (int)r[6] != -1)
                            {
                                // The flag value in column 6 must be -1 or a key of flagaBrush.
                                buforGr.FillRectangle(flagaBrush[(int)r[6]], 0, y, AppCode.PDA.Przeskaluj(10), rowHeight);
                                buforGr.DrawRectangle(borderPen, 0, y, AppCode.PDA.Przeskaluj(10), rowHeight);
                            }
                            break;
                        }
                    // Flag colour from column 2 as a strip at the left edge, then column 0 as the
                    // name over the full row height.
                    case GridType.Flagi:
                        {
                            // flaga
                            buforGr.FillRectangle(flagaBrush[(int)r[2]], 0, y, AppCode.PDA.Przeskaluj(10), rowHeight);
                            buforGr.DrawRectangle(borderPen, 0, y, AppCode.PDA.Przeskaluj(10), rowHeight);

                            // nazwa

                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            Rectangle rectStr9 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 16), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight - (int)(AppCode.PDA.ScaleFactor * 4));
                            buforGr.DrawString(r[0].ToString(), font, Grid.stringBrush, rectStr9, strf);
                            break;
                        }
                    // Document rows: number and date on top, column 3 below left, value below
                    // right, flag from the last column.
                    case GridType.DokumentyList:
                        {
                            int padding = 0;
                            if(AppCode.Settings.Grid_PokazFlagi)
                                padding += 8;

                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            RectangleF rectStr7 = new Rectangle((int)(AppCode.PDA.ScaleFactor * (8+padding)), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * (16 + padding)), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            RectangleF rectStr8 = new Rectangle((int)(AppCode.PDA.ScaleFactor * (8+padding)), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 2 - (int)(AppCode.PDA.ScaleFactor * (8+padding)), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            RectangleF rectStr9 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 4) + Width / 2, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            
                            // Column 2 must hold a DateTime; only the date part is shown.
                            string s2r1 = r[1].ToString() + " (" + ((DateTime)r[2]).ToString("d-MM-yyyy") + ")";
                            
                            // Column 8 equal to 1 draws the top line in black, any other value in
                            // light grey.
                            if((int)r[8] == 1)
                                buforGr.DrawString(s2r1, font, Grid.stringBrush, rectStr7, strf);
                            else
                                buforGr.DrawString(s2r1, font, Grid.grayBrush, rectStr7, strf);

                            buforGr.DrawString(r[3].ToString().Replace("\r\n", " "), Grid.fS, Grid.stringBrush, rectStr8, strf);

                            strf.Alignment = StringAlignment.Far;
                            
                            Decimal wartosc = (Decimal)r[4];
                            Decimal ileNalezy = (Decimal)r[5];
                            
                            // The value in column 4 turns red when column 5 is greater than zero.
                            if (ileNalezy > new Decimal(0.0d))
                            {
                                buforGr.DrawString(string.Format(AppCode.Globals.ci, "{0,0:N2}", wartosc),
                                    Grid.fS, Grid.redBrush, rectStr9, strf);
                            }
                            else
                            {
                                buforGr.DrawString(string.Format(AppCode.Globals.ci, "{0,0:N2}", wartosc),
                                    Grid.fS, Grid.stringBrush, rectStr9, strf);
                            }

                            if (AppCode.Settings.Grid_PokazFlagi)
                            {
                                // The flag is the last column of the row, wherever the table puts
                                // it.
                                int flIdx = r.ItemArray.Length - 1;
                                if((int)r[flIdx] != -1)
                                {
                                    buforGr.FillRectangle(flagaBrush[(int)r[flIdx]], 0, y, AppCode.PDA.Przeskaluj(10), rowHeight);
                                    buforGr.DrawRectangle(borderPen, 0, y, AppCode.PDA.Przeskaluj(10), rowHeight);
                                }
                            }
                            break;
                        }
                    // Column 0 on top, column 1 formatted through the local ToString helper below
                    // left, column 2 below right.
                    case GridType.Wydruki:
                        {
                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            Rectangle rectStr10 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr16 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr17 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 4) + Width / 2, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));

                            buforGr.DrawString(r[0].ToString(), font, Grid.stringBrush, rectStr10, strf);
                            buforGr.DrawString(ToString(r[1]), Grid.fS, Grid.stringBrush, rectStr16, strf);
                            strf.Alignment = StringAlignment.Far;
                            buforGr.DrawString(r[2].ToString(), Grid.fS, Grid.stringBrush, rectStr17, strf);
                        }
                        break;
                    // Column 3 with line breaks turned into spaces below left, number and date on
                    // top, column 4 as a two-decimal value below right in the regular font.
                    case GridType.BuforKP:
                        {
                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            Rectangle rectStr12 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr15 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr18 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 4) + Width / 2, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));

                            string t = r[3].ToString().Replace("\r\n", " ");
                            buforGr.DrawString(t, Grid.fS, Grid.stringBrush, rectStr15, strf);

                            buforGr.DrawString(r[1].ToString() + " (" + ((DateTime)r[2]).ToString("d-MM-yyyy") + ")", font, Grid.stringBrush, rectStr12, strf);

                            strf.Alignment = StringAlignment.Far;
                            decimal wartosc = (decimal)r[4];
                            buforGr.DrawString(string.Format(AppCode.Globals.ci, "{0,0:N2}", wartosc), font, Grid.stringBrush, rectStr18, strf);
                        }
                        break;
                    // The second line is split into thirds: due date from column 6, overdue amount
                    // from column 5, and column 4.
                    case GridType.Naleznosci:
                        {
                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            Rectangle rectStr10 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            // The first third starts at x = 0 with no inset, unlike the other
                            // layouts.
                            Rectangle rectStr16 = new Rectangle(0, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 3 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr17 = new Rectangle(Width / 3, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 3 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr18 = new Rectangle(Width * 2 / 3, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 3 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));


                            string tekst = r[1].ToString() + " (" + ((DateTime)r[2]).ToString("d-MM-yyyy") + ")";
                            if((int)r[8] == 1)
                                buforGr.DrawString(tekst, font, Grid.stringBrush, rectStr10, strf);
                            else
                                buforGr.DrawString(tekst, font, Grid.grayBrush, rectStr10, strf);

                            strf.Alignment = StringAlignment.Far;


                            Decimal ilePrzeterminowane = (Decimal)r[5];

                            // The due date turns red only when it is before today and the overdue
                            // amount is positive.
                            if (((DateTime)r[6]).CompareTo(DateTime.Today) == -1 && ilePrzeterminowane > new Decimal(0.0d))
                            {
                                buforGr.DrawString(((DateTime)r[6]).ToString("d-MM-yyyy"),
                                    Grid.fS, Grid.redBrush, rectStr16, strf);
                            }
                            else
                            {
                                buforGr.DrawString(((DateTime)r[6]).ToString("d-MM-yyyy"),
                                    Grid.fS, Grid.stringBrush, rectStr16, strf);
                            }
                            // The overdue amount alone turns red whenever it is positive, whatever
                            // the date.
                            buforGr.DrawString(string.Format(AppCode.Globals.ci, "{0,0:N2}", ilePrzeterminowane),
                                Grid.fS, ilePrzeterminowane > new Decimal(0.0d) ? Grid.redBrush : Grid.stringBrush, rectStr17, strf);

                            buforGr.DrawString(string.Format(AppCode.Globals.ci, "{0,0:N2}", (decimal)r[4]),
                                Grid.fS, Grid.stringBrush, rectStr18, strf);

                        }
                        break;
                    // Columns 1 and 2 fixed, the right-hand value from visibleColumn, which
                    // ShowNextColumn and ShowPrevColumn move.
                    case GridType.Podglad:
                        {
                            strf.Alignment = StringAlignment.Near;
                            strf.LineAlignment = StringAlignment.Center;

                            Rectangle rectStr14 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + (int)(AppCode.PDA.ScaleFactor * 2), Width - (int)(AppCode.PDA.ScaleFactor * 16), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr15 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 8), y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));
                            Rectangle rectStr16 = new Rectangle((int)(AppCode.PDA.ScaleFactor * 4) + Width / 2, y + rowHeight / 2 + (int)(AppCode.PDA.ScaleFactor * 2), Width / 2 - (int)(AppCode.PDA.ScaleFactor * 8), rowHeight / 2 - (int)(AppCode.PDA.ScaleFactor * 4));

                            buforGr.DrawString(r[1].ToString(), font, Grid.stringBrush,
                                rectStr14, strf);
                            buforGr.DrawString(r[2].ToString(), Grid.fS, Grid.stringBrush,
                                rectStr15, strf);
                            strf.Alignment = StringAlignment.Far;
                            // visibleColumn must be a valid column of the row.
                            buforGr.DrawString(r[visibleColumn].ToString(), Grid.fS, Grid.stringBrush,
                                rectStr16, strf);
                        }
                        break;
                }


                y += rowHeight;
            }
            // Drawn with the shared strf as the last row layout left it.
            if (emptyTextVisible)
            {
                this.buforGr.DrawString(this.emptyText, Grid.fS, Grid.stringBrush, this.emptyTextArea, strf);
            }
        }
        /// <summary>
        /// Rysowanie strzałek przewijania stron oraz ikon funkcyjnych (półprzezroczyście)
        /// </summary>
        private void drawSuwak()
        {
            // Bitmap pixels are treated as 16-bit values from here to the unlock, so the stride in
            // bytes is halved to count them.
            BitmapData bufor256data = Grid.bufor.LockBits565(this.buforRect, ImageLockMode.ReadWrite);
            // The arrows appear only when there is more than one page or hasPrev is set.
            if(this.pageCount > 1 || this.hasPrev)
            {
                if(this.page != 1 || this.hasPrev)
                {
                    unsafe
                    {
                        // After one icon row of itemWidth pixels, this many pixels are skipped to
                        // reach the same column on the next line; with a 480-byte stride and
                        // itemWidth 45 that is 240 - 45 = 195.
                        int movement = (bufor256data.Stride >> 1) - itemWidth;
                        fixed(ushort* upal = Grid.leftArrowTab)
                        {
                            //pamieć początku ikony na bitmapie
                            ushort* ptr1 = upal;
                            // Left arrow starts at column Width - 2 * itemWidth on row Height -
                            // itemHeight - 1; rows are counted by bufor.Width, which matches the
                            // stride only when a line holds exactly Width 16-bit pixels.
                            ushort* ptr2 = (ushort*)((short*)bufor256data.Scan0.ToPointer() + ((Grid.bufor.Width - (itemWidth + itemWidth)) + Grid.bufor.Width * (Grid.bufor.Height - itemHeight - 1)));
                            for(int h = 0; h < itemHeight; h++)
                            {
                                for(int w = 0; w < itemWidth; w++)
                                {
                                    // Transparent pixels are skipped, so the grid shows through
                                    // around the arrow's shape.
                                    if(*ptr1 != leftArrowTabTransparentColor)
                                    {
                                        // The masks split a 16-bit 565 pixel into red plus blue
                                        // and green, so one shift scales two channels at once and
                                        // the mask after the shift drops bits pushed into a
                                        // neighbouring field. The background is weighted by the 4
                                        // - alpha entries, the icon by the alpha entries, and the
                                        // two results are added.
                                        ushort newDstRed = (ushort)(*ptr2 & 0xF81F);
                                        ushort newDstGreen = (ushort)(*ptr2 & 0x07E0);
                                        ushort newSrcRed = (ushort)(*ptr1 & 0xF81F);
                                        ushort newSrcGreen = (ushort)(*ptr1 & 0x07E0);
                                        *ptr2 = (ushort)((ushort)(((newDstRed + ((newDstRed & andm[4 - alpha]) << shlm[4 - alpha])) >> shrm[4 - alpha]) & 0xF81F)
                                            + (ushort)(((newDstGreen + ((newDstGreen & andm[4 - alpha]) << shlm[4 - alpha])) >> shrm[4 - alpha]) & 0x07E0));
                                        *ptr2 += (ushort)((ushort)(((newSrcRed + ((newSrcRed & andm[alpha]) << shlm[alpha])) >> shrm[alpha]) & 0xF81F)
                                            + (ushort)(((newSrcGreen + ((newSrcGreen & andm[alpha]) << shlm[alpha])) >> shrm[alpha]) & 0x07E0));
                                    }
                                    ptr1++;
                                    ptr2++;
                                }
                                ptr2 += movement;
                            }
                        }
                    }
                }
                if(this.page < this.pageCount || this.hasNext)
                {
                    unsafe
                    {
                        int movement = (bufor256data.Stride >> 1) - itemWidth; // /2 bo 16bit
                        fixed(ushort* upal = Grid.rightArrowTab)
                        {
                            ushort* ptr1 = upal;
                            // Right arrow occupies the bottom-right square, the one buttonClicked
                            // treats as next page.
                            ushort* ptr2 = (ushort*)((short*)bufor256data.Scan0.ToPointer()
                              + ( ( Grid.bufor.Width - itemWidth )
                                  + Grid.bufor.Width * ( Grid.bufor.Height - itemHeight - 1 ) ));
                            for(int h = 0; h < itemHeight; h++)
                            {
                                for(int w = 0; w < itemWidth; w++)
                                {
                                    if(*ptr1 != rightArrowTabTransparentColor)
                                    {
                                        ushort newDstRed = (ushort)(*ptr2 & 0xF81F);
                                        ushort newDstGreen = (ushort)(*ptr2 & 0x07E0);
                                        ushort newSrcRed = (ushort)(*ptr1 & 0xF81F);
                                        ushort newSrcGreen = (ushort)(*ptr1 & 0x07E0);
                                        *ptr2 = (ushort)((ushort)(((newDstRed + ((newDstRed & andm[4 - alpha]) << shlm[4 - alpha])) >> shrm[4 - alpha]) & 0xF81F)
                                            + (ushort)(((newDstGreen + ((newDstGreen & andm[4 - alpha]) << shlm[4 - alpha])) >> shrm[4 - alpha]) & 0x07E0));
                                        *ptr2 += (ushort)((ushort)(((newSrcRed + ((newSrcRed & andm[alpha]) << shlm[alpha])) >> shrm[alpha]) & 0xF81F)
                                            + (ushort)(((newSrcGreen + ((newSrcGreen & andm[alpha]) << shlm[alpha])) >> shrm[alpha]) & 0x07E0));
                                    }
                                    ptr1++;
                                    ptr2++;
                                }
                                ptr2 += movement;
                            }
                        }
                    }
                }
            }
            // The first function icon goes to the top-right square, matching the Y < itemHeight
            // hit zone.
            if(visible1Function != -1)
            {
                unsafe
                {
                    int movement = (bufor256data.Stride >> 1) - itemWidth;
                    // fixed pins the managed array so the pointer stays valid while it is read.
                    fixed(ushort * adr = &functionTab[visible1Function][0])
                    {
                        ushort* ptr1 = adr;
                        ushort transparentColor = functionTabTransparentColors[visible1Function];
                        // Row 0, last itemWidth columns.
                        ushort* ptr2 = (ushort*)((short*)bufor256data.Scan0.ToPointer() + (Grid.bufor.Width - itemWidth));
                        for(int h = 0; h < itemHeight; h++)
                        {
                            for(int w = 0; w < itemWidth; w++)
                            {
                                if (*ptr1 != transparentColor)
                                {
                                    ushort newDstRed = (ushort)(*ptr2 & 0xF81F);
                                    ushort newDstGreen = (ushort)(*ptr2 & 0x07E0);
                                    ushort newSrcRed = (ushort)(*ptr1 & 0xF81F);
                                    ushort newSrcGreen = (ushort)(*ptr1 & 0x07E0);
                                    *ptr2 = (ushort)((ushort)(((newDstRed + ((newDstRed & andm[4 - alpha]) << shlm[4 - alpha])) >> shrm[4 - alpha]) & 0xF81F)
                                        + (ushort)(((newDstGreen + ((newDstGreen & andm[4 - alpha]) << shlm[4 - alpha])) >> shrm[4 - alpha]) & 0x07E0));
                                    *ptr2 += (ushort)((ushort)(((newSrcRed + ((newSrcRed & andm[alpha]) << shlm[alpha])) >> shrm[alpha]) & 0xF81F)
                                        + (ushort)(((newSrcGreen + ((newSrcGreen & andm[alpha]) << shlm[alpha])) >> shrm[alpha]) & 0x07E0));
                                }
                                ptr1++;
                                ptr2++;
                            }
                            ptr2 += movement;
                        }
                    }
                }
            }
            // The second icon sits one square lower, matching the Y < itemHeight * 2 zone.
            if(visible2Function != -1)
            {
                unsafe
                {
                    int movement = (bufor256data.Stride >> 1) - itemWidth;
                    // Any index other than 0 lies outside functionSettingsTab.
                    fixed(ushort * adr = &functionSettingsTab[visible2Function][0])
                    {
                        ushort* ptr1 = adr;
                        ushort transparentColor = functionSettingsTabTransparentColors[visible2Function];
                        // Starts itemHeight rows down, directly below the first function icon.
                        ushort* ptr2 = (ushort*)((short*)bufor256data.Scan0.ToPointer() + ((Grid.bufor.Width - itemWidth) + Grid.bufor.Width * itemHeight));
                        for(int h = 0; h < itemHeight; h++)
                        {
                            for(int w = 0; w < itemWidth; w++)
                            {
                                if(*ptr1 != transparentColor)
                                {
                                    ushort newDstRed = (ushort)(*ptr2 & 0xF81F);
                                    ushort newDstGreen = (ushort)(*ptr2 & 0x07E0);
                                    ushort newSrcRed = (ushort)(*ptr1 & 0xF81F);
                                    ushort newSrcGreen = (ushort)(*ptr1 & 0x07E0);
                                    *ptr2 = (ushort)((ushort)(((newDstRed + ((newDstRed & andm[4 - alpha]) << shlm[4 - alpha])) >> shrm[4 - alpha]) & 0xF81F)
                                        + (ushort)(((newDstGreen + ((newDstGreen & andm[4 - alpha]) << shlm[4 - alpha])) >> shrm[4 - alpha]) & 0x07E0));
                                    *ptr2 += (ushort)((ushort)(((newSrcRed + ((newSrcRed & andm[alpha]) << shlm[alpha])) >> shrm[alpha]) & 0xF81F)
                                        + (ushort)(((newSrcGreen + ((newSrcGreen & andm[alpha]) << shlm[alpha])) >> shrm[alpha]) & 0x07E0));
                                }
                                ptr1++;
                                ptr2++;
                            }
                            ptr2 += movement;
                        }
                    }
                }
            }
            // Releases the lock, so later drawing and the copy to the screen see the blended
            // pixels.
            Grid.bufor.UnlockBits565(bufor256data);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Both the Graphics and the static bitmap from the previous paint, possibly of another
            // grid, are released before a new one is made.
            if (this.buforGr != null)
                this.buforGr.Dispose();
            if (bufor != null)
                bufor.Dispose();

            // These rectangles keep the size from the first paint; later resizes do not change
            // them.
            if(!this.wasPainted)
            {
                this.buforRect = new Rectangle(0, 0, this.Width, this.Height);
                emptyTextArea = new RectangleF(10 * AppCode.PDA.ScaleFactor, 10 * AppCode.PDA.ScaleFactor, this.Width - 60 * AppCode.PDA.ScaleFactor, this.Height - 10 * AppCode.PDA.ScaleFactor);
                this.wasPainted = true;
            }
            // A fresh bitmap at this grid's own size replaces the shared one on every paint.
            bufor = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppRgb);
            this.buforGr = Graphics.FromImage(bufor);
            // tarcza TAH
            if (tahPanel == null)
            {
                // The dial is created on the first paint with the shared dial pixels and parented
                // to the grid so it draws on top.
                this.tahPanel = new TAHPanel(tahTab, tahWidth, tahHeight, Color.Black);
                this.tahPanel.StartDelayTime = .1;
                this.tahPanel.DrawTime = .3;
                this.tahPanel.Visible = false;
                this.tahPanel.Parent = this;
                this.tahPanel.BringToFront();
            }
            // The dial gets the newly created bitmap, which is filled by the three draw steps
            // below.
            this.tahPanel.SetBackground(bufor);

            // Order matters: grid and highlight first, text over them, and icons blended last over
            // the finished pixels.
            DrawKratki();
            DrawStrings();
            drawSuwak();
            Graphics gr = e.Graphics;
            // One copy to the screen; OnPaintBackground does nothing, so this image is all that
            // appears.
            gr.DrawImage(bufor, 0, 0);
            gr.DrawRectangle(borderPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            gr.Dispose();
            if (this.buforGr != null)
                this.buforGr.Dispose();
        }

        /// <summary>
        /// OnPaint covers every pixel with the bitmap, so the base erase is left out.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) { }

        #region Dispose&dziobią

        /// <summary>
        /// Disposes and nulls resources shared by all grids; a grid painted or constructed
        /// afterwards would reach null fonts, brushes or strf, and the icon arrays are not reloaded
        /// because bitmapArraysNotCreated stays false.
        /// </summary>
        public static void DisposeStatic()
        {
            if (Grid.headerBrush != null) Grid.headerBrush.Dispose();
            if (Grid.gridBrush != null) Grid.gridBrush.Dispose();
            if (Grid.stringBrush != null) Grid.stringBrush.Dispose();
            if (Grid.redBrush != null) Grid.redBrush.Dispose();
            if (Grid.selectedBrush != null) Grid.selectedBrush.Dispose();
            if (Grid.fHeader != null) Grid.fHeader.Dispose();
            if (Grid.f != null) Grid.f.Dispose();
            if (Grid.fS != null) Grid.fS.Dispose();
            if (Grid.fB != null) Grid.fB.Dispose();
            if (Grid.strf != null) Grid.strf.Dispose();
            Grid.headerBrush = null;
            Grid.gridBrush = null;
            Grid.stringBrush = null;
            Grid.redBrush = null;
            Grid.selectedBrush = null;
            Grid.fHeader = null;
            Grid.f = null;
            Grid.fS = null;
            Grid.fB = null;
            Grid.strf = null;
            Grid.shlm = null;
            Grid.shrm = null;
            Grid.andm = null;
            Grid.leftArrowTab = null;
            Grid.rightArrowTab = null;
            Grid.tahTab = null;
            Grid.functionTab = null;
            Grid.functionSettingsTab = null;
            Grid.widokiTab = null;
            Grid.widokiTabTransparentColors = null;
        }

        /// <summary>
        /// Runs once: releases this grid's drawing objects and data and clears its references, then
        /// always calls the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    // bufor is shared; another grid draws into a new one at its next paint.
                    if (bufor != null) bufor.Dispose();
                    if (this.buforGr != null) this.buforGr.Dispose();
                    if (tahPanel != null) tahPanel.Dispose();
                    if (columns != null) columns.Clear();
                    if (rows != null) rows.Dispose();
                    // rowsTable is the table passed to SetRows or RefreshData, so disposing the
                    // grid also disposes the caller's table.
                    if (rowsTable != null) rowsTable.Dispose();
                    if (selectedRow != null)
                    {
                        for (int i = 0; i < selectedRow.Length; i++) selectedRow[i] = null;
                    }
                    bufor = null;
                    this.buforGr = null;
                    tahPanel = null;
                    columns = null;
                    rows = null;
                    rowsTable = null;
                    selectedRow = null;
                    selectedDataRow = null;
                    disposed = true;
                }
                finally { base.Dispose(disposing); }
            }
        }

        #endregion

        #region Control
        /// <summary>
        /// Keyboard navigation maps Up and Down to rows, Left and Right to pages, and Enter to a
        /// completed hold.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Invalidates first; the Show methods below invalidate again after changing the
            // selection.
            Invalidate();
            if (e.KeyCode == Keys.Up)
                ShowPrevItem();
            if (e.KeyCode == Keys.Down)
                ShowNextItem();
            if (e.KeyCode == Keys.Left)
                ShowPrevPage();
            if (e.KeyCode == Keys.Right)
                ShowNextPage();
            if (e.KeyCode == Keys.Return)
            {
                // Enter reports the selected row as a completed hold, using X = 30 and the stored
                // yPos, below the header, as the tap position.
                X = 30;
                Y = yPos + headerHeight;
                // With row height 30 and the selection on slot 1, yPos is 45, Y becomes 45 + 20 =
                // 65, and RowSelected maps it back to slot 1 on the current page.
                RowSelected(true);
            }

        }
        /// <summary>
        /// Ends a hold started by the keyboard path or left running by StartClick.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            mouseDown = false;
        }

        #endregion
    }
}
