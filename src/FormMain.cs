/*
 * Main MDI window of an image-patterning program that owns the shared working state: a "motif"
 * bitmap and a canvas bitmap, each paired with a one-step undo copy, plus static references to
 * every child form and dialog so other forms can reach them through FormMain. Main runs the form,
 * Load publishes frmMain, disables all menus and the toolbar and shows the opening form; nothing
 * else works until the public EnterApplication builds the bitmaps, child windows and palette
 * arrays and re-enables the menus. Menu items and toolbar buttons funnel into shared helpers for
 * opening, saving, printing, clearing and undoing, and each helper that replaces or clears a
 * working bitmap first copies it into the matching second bitmap. Show/Close method pairs keep
 * window flags and menu Enabled states in step with the child windows. The file also reads and
 * rewrites fixed-layout 512-byte license files and converts between length units and pixels at the
 * canvas resolution.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Drawing.Imaging;
using System.Media;
using MonYo;
using MonYo.Properties;



namespace MonYo
{
    /// <summary>
    /// Application main window; set as an MDI container, so the motif, canvas, palette and tiling
    /// windows all open inside it as children.
    /// </summary>
    public class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Direction chosen by the four scroll toggle buttons, stored in ScrollDirection when one
        /// of them is pushed.
        /// </summary>
        public enum ScrollType{LEFT, RIGHT, UP, DOWN};
        /// <summary>
        /// Unit read by ConvertElemenUnitToPix and ConvertPixToUnit; EnterApplication starts it at
        /// mm.
        /// </summary>
        public enum ELMENTUNIT{mm, cm, inch, pix}

        /// <summary>
        /// Length of the motifData array that EnterApplication allocates and fills.
        /// </summary>
        public const int MAXMOTIF = 256;

        /// <summary>
        /// Side of the square motif bitmap created at startup, also passed to the motif window's
        /// SetScrollBorder.
        /// </summary>
        public const int INITCANVASSIZE = 640;
        /// <summary>
        /// Initial canvas width and height in pixels, used both for bmpPrimeCanvas and for the
        /// canvas window's scroll border.
        /// </summary>
        public const int INITCANVASWIDTH = 1170;
        public const int INITCANVASHEIGHT = 827;

        public const int MAXBOOT = 60;
        /// <summary>
        /// Position inside the 512-byte boot-count file: DetectBootTimes skips BOOTPOINT-1 = 116
        /// bytes and reads the next one, and CheckBootTimes writes the counter back at that same
        /// zero-based offset 116.
        /// </summary>
        private const int BOOTPOINT = 117;

        private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuFileOpenMotif;
		private System.Windows.Forms.MenuItem menuFileSaveMotif;
		private System.Windows.Forms.MenuItem menuFilePrintMotif;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuFileOpenCanvas;
		private System.Windows.Forms.MenuItem menuFileSaveCanvas;
		private System.Windows.Forms.MenuItem menuFilePrintCanvas;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuFileExit;
		private System.Windows.Forms.MenuItem viewAtelier;
		private System.Windows.Forms.MenuItem viewMotif;
		private System.Windows.Forms.MenuItem viewCanvas;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.MenuItem menuView;
		private System.Windows.Forms.MenuItem menuImage;

		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		private System.Windows.Forms.ImageList imageList1;

		private System.Windows.Forms.PrintDialog printDlgMotif;

		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;

 		private System.ComponentModel.IContainer components;
        public PrintDocument printDocCanvas;
        public PrintDocument printDocMotif;
        private ToolBarButton tbBtnOpenMotif;
        private ToolBarButton tbBtnSaveMotif;
        private ToolBarButton tbBtnPrintMotif;
        private ToolBarButton tbBtnEnlargeMotif;
        private ToolBarButton tbBtnEnsmallMotif;
        private ToolBarButton tbBtnOpenCanvas;
        private ToolBarButton tbBtnSaveCanvas;
        private ToolBarButton tbBtnPrintCanvas;
        private ToolBarButton tbBtnEnlargeCanvas;
        private ToolBarButton tbBtnEnsmallCanvas;
        private ToolBarButton tbSeparator2;
        private ToolBarButton tbModeMotif;
        private ToolBarButton tbTrimming;
        private MenuItem viewMotifPallet;
        private MenuItem menuHelp;
        private MenuItem setInitMotifPallet;
        private MenuItem viewColorPallet;
        private MenuItem setInitColorPallet;
        private MenuItem menuItem3;
        private MenuItem setClearMotif;
        private MenuItem setClearCanvas;
        private MenuItem menuItem6;
        private MenuItem setUndoMotif;
        private MenuItem setUndoCanvas;
        private MenuItem editHSL;
        private MenuItem editTrimming;
        private MenuItem editResize;
        private MenuItem menuFileNewMotif;
        private ToolBarButton toolBarButton6;
        private MenuItem menuFileNewCanvas;

        /// <summary>
        /// Prime bitmaps are the working images shown in the windows; the second bitmaps hold a
        /// single undo snapshot taken before each destructive change.
        /// </summary>
        public Bitmap bmpPrimeMotif;
        public Bitmap bmpSecondMotif;
        public Bitmap bmpMotifMonitor;
        public Bitmap bmpPrimeCanvas;
        public Bitmap bmpSecondCanvas;
        /// <summary>
        /// Tile synthesizer read by BuidCanvas for the repeat size; it is not created in this class
        /// and must be set before BuidCanvas runs.
        /// </summary>
        public SynthImage synthImg;
        /// <summary>
        /// One repeat tile; starts at 100x100 in EnterApplication and is resized to the
        /// synthesizer's repeat size in BuidCanvas.
        /// </summary>
        public Bitmap bmpSinglePattern;
        /// <summary>
        /// Allocated by EnterApplication with MAXMOTIF entries for motifs and 24 for colors, each
        /// slot holding its own new object.
        /// </summary>
        public MotifData[] motifData;
        public ColorData[] colorData;

        /// <summary>
        /// Single live instance of each window or dialog; every Show method assigns a new object
        /// here, replacing the previous reference.
        /// </summary>
        public static FormMain frmMain;
        public static FormCanvas frmCanvas;
        public static FormMotif frmMotif;
        public static FormOpening frmOpening;
		public static DialogTiling dlgAtelier;
        public static DialogMotifPallet dlgMotifPallet;
        public static DialogColorPallet dlgColorPallet;
        public static DialogColorEffector dlgColorEffctor;
        public static DialogSettingMotif dlgSettingMotif;
        public static DialogSettingCanvas dlgSettingCanvas;
        public static DialogResize dlgResize;
        public static DialogTrimming dlgTrimming;
        public static DialogMotifPrintParms dlgMotifPrintParms;
        public static DialogCanvasPrintParms dlgCanvasPrintParms;
        public static DialogFigureMaker dlgAutoPlace;
        public static DialogSettingUnit dlgSettingUnit;
        public static DialogInputKeyCode dlgInputKeyCode;
        public static DialogSampleRegion dlgSampleRegion;

        public string motifFileName;
        public float zoomCanvas;
        public float zoomMotif;
        /// <summary>
        /// Mode flags mirror the Pushed state of the toolbar toggle buttons and are kept in step by
        /// the toolbar handler and the Show/Close methods.
        /// </summary>
        public bool modeMotif;
        public bool modeTrimming;
        public bool modeComposition;
        public bool modeFreeTiling;
        /// <summary>
        /// Guards ShowFormMotif and ShowFormCanvas so each window is built once; the child windows
        /// reset them through CloseFormMotif and CloseFormCanvas.
        /// </summary>
        public bool flagMotifBuilt;
        public bool flagCanvasBuilt;
        private MenuItem menuFileMotifPrintParms;
        private MenuItem menuFileCanvasPrintParms;
        public int numSinglePattern;
        private ToolBarButton tbBtnUndoPaintMotif;
        private ToolBarButton tbBtnUndoPaintCanvas;
        private MenuItem helpAbout;
        private MenuItem menuItem8;
        private MenuItem viewMandalaA;
        private MenuItem viewMandalaB;

        public int CanvasAreaNo;
        /// <summary>
        /// Fill color used by the Clear menu items; startup clearing passes white directly instead.
        /// </summary>
        public Color CmnBackColor = Color.White;
        private ToolBarButton tbComposition;
        private ToolBarButton toolBarButton7;
        private ToolBarButton tbBtnScrollLeft;
        private ToolBarButton tbBtnScrollRight;
        private ToolBarButton tbBtnScrollUp;
        private ToolBarButton tbBtnScrollDown;
        private ToolBarButton tbBtnStopScroll;
        private System.Windows.Forms.Timer tmrAutoScroll;

        public ScrollType ScrollDirection;

        /// <summary>
        /// True while the color palette opened by ShowDialogColorPallet is up; the toolbar handler
        /// disposes palette dialogs only when it is set.
        /// </summary>
        private bool flagPaintTool;




        private MenuItem viewPainter;
        private MenuItem helpUsersManual;
        private MenuItem menuItem2;
        private MenuItem viewSettingUnit;
        private ELMENTUNIT curUnit;
        /// <summary>
        /// Four-element key codes compared one element at a time in CheckPermission; UserKeyCode is
        /// filled through SetUserKeyCode.
        /// </summary>
        private short[] UserKeyCode;
        private short[] TrueKeyCode;

        /// <summary>
        /// Counter read from and written back to monyo.img by CheckBootTimes; being a byte, an
        /// increment from 255 wraps to 0.
        /// </summary>
        public byte BootTimes;
        private PrintPreviewDialog printPreviewDlgMotif;
        private PrintPreviewDialog printPreviewDlgCanvas;
        private PrintDialog printDlgCanvas;
        private PageSetupDialog pageSetupDialogMotif;
        private PageSetupDialog pageSetupDialogCanvas;
        private MenuItem menuItem4;
        private MenuItem setSampleRegion;



        /// <summary>
        /// Builds only the designer components; bitmaps, child windows and palettes are created
        /// later by EnterApplication.
        /// </summary>
        public FormMain()
		{
			InitializeComponent();

		}





		/// <summary>
		/// Disposing the designer container releases the components registered with it, such as the
		/// main menu, image list and auto-scroll timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-built layout: creates the menus, toolbar, dialogs and print documents and wires
		/// every Click, ButtonClick, PrintPage, Tick and Load handler; the canvas size, canvas
		/// print settings and color effect items start disabled, and the form opens maximized as an
		/// MDI container.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuFileOpenMotif = new System.Windows.Forms.MenuItem();
            this.menuFileSaveMotif = new System.Windows.Forms.MenuItem();
            this.menuFileNewMotif = new System.Windows.Forms.MenuItem();
            this.menuFileMotifPrintParms = new System.Windows.Forms.MenuItem();
            this.menuFilePrintMotif = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuFileOpenCanvas = new System.Windows.Forms.MenuItem();
            this.menuFileSaveCanvas = new System.Windows.Forms.MenuItem();
            this.menuFileNewCanvas = new System.Windows.Forms.MenuItem();
            this.menuFileCanvasPrintParms = new System.Windows.Forms.MenuItem();
            this.menuFilePrintCanvas = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuFileExit = new System.Windows.Forms.MenuItem();
            this.menuEdit = new System.Windows.Forms.MenuItem();
            this.setInitMotifPallet = new System.Windows.Forms.MenuItem();
            this.setInitColorPallet = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.setClearMotif = new System.Windows.Forms.MenuItem();
            this.setClearCanvas = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.setUndoMotif = new System.Windows.Forms.MenuItem();
            this.setUndoCanvas = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.setSampleRegion = new System.Windows.Forms.MenuItem();
            this.menuView = new System.Windows.Forms.MenuItem();
            this.viewAtelier = new System.Windows.Forms.MenuItem();
            this.viewMotif = new System.Windows.Forms.MenuItem();
            this.viewCanvas = new System.Windows.Forms.MenuItem();
            this.viewMotifPallet = new System.Windows.Forms.MenuItem();
            this.viewColorPallet = new System.Windows.Forms.MenuItem();
            this.viewPainter = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.viewMandalaA = new System.Windows.Forms.MenuItem();
            this.viewMandalaB = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.viewSettingUnit = new System.Windows.Forms.MenuItem();
            this.menuImage = new System.Windows.Forms.MenuItem();
            this.editHSL = new System.Windows.Forms.MenuItem();
            this.editTrimming = new System.Windows.Forms.MenuItem();
            this.editResize = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.helpAbout = new System.Windows.Forms.MenuItem();
            this.helpUsersManual = new System.Windows.Forms.MenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDocCanvas = new System.Drawing.Printing.PrintDocument();
            this.printDocMotif = new System.Drawing.Printing.PrintDocument();
            this.printDlgMotif = new System.Windows.Forms.PrintDialog();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbBtnOpenMotif = new System.Windows.Forms.ToolBarButton();
            this.tbBtnSaveMotif = new System.Windows.Forms.ToolBarButton();
            this.tbBtnPrintMotif = new System.Windows.Forms.ToolBarButton();
            this.tbBtnUndoPaintMotif = new System.Windows.Forms.ToolBarButton();
            this.tbBtnEnlargeMotif = new System.Windows.Forms.ToolBarButton();
            this.tbBtnEnsmallMotif = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbBtnOpenCanvas = new System.Windows.Forms.ToolBarButton();
            this.tbBtnSaveCanvas = new System.Windows.Forms.ToolBarButton();
            this.tbBtnPrintCanvas = new System.Windows.Forms.ToolBarButton();
            this.tbBtnUndoPaintCanvas = new System.Windows.Forms.ToolBarButton();
            this.tbBtnEnlargeCanvas = new System.Windows.Forms.ToolBarButton();
            this.tbBtnEnsmallCanvas = new System.Windows.Forms.ToolBarButton();
            this.tbSeparator2 = new System.Windows.Forms.ToolBarButton();
            this.tbModeMotif = new System.Windows.Forms.ToolBarButton();
            this.tbTrimming = new System.Windows.Forms.ToolBarButton();
            this.tbComposition = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbBtnScrollLeft = new System.Windows.Forms.ToolBarButton();
            this.tbBtnScrollRight = new System.Windows.Forms.ToolBarButton();
            this.tbBtnScrollUp = new System.Windows.Forms.ToolBarButton();
            this.tbBtnScrollDown = new System.Windows.Forms.ToolBarButton();
            this.tbBtnStopScroll = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tmrAutoScroll = new System.Windows.Forms.Timer(this.components);
            this.printPreviewDlgMotif = new System.Windows.Forms.PrintPreviewDialog();
            this.printPreviewDlgCanvas = new System.Windows.Forms.PrintPreviewDialog();
            this.printDlgCanvas = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialogMotif = new System.Windows.Forms.PageSetupDialog();
            this.pageSetupDialogCanvas = new System.Windows.Forms.PageSetupDialog();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuView,
            this.menuImage,
            this.menuHelp});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileOpenMotif,
            this.menuFileSaveMotif,
            this.menuFileNewMotif,
            this.menuFileMotifPrintParms,
            this.menuFilePrintMotif,
            this.menuItem7,
            this.menuFileOpenCanvas,
            this.menuFileSaveCanvas,
            this.menuFileNewCanvas,
            this.menuFileCanvasPrintParms,
            this.menuFilePrintCanvas,
            this.menuItem12,
            this.menuFileExit});
            this.menuFile.Text = "ファイル(&F)";
            // 
            // menuFileOpenMotif
            // 
            this.menuFileOpenMotif.Index = 0;
            this.menuFileOpenMotif.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.menuFileOpenMotif.Text = "標本イメージを開く  ";
            this.menuFileOpenMotif.Click += new System.EventHandler(this.menuFileOpenMotif_Click);
            // 
            // menuFileSaveMotif
            // 
            this.menuFileSaveMotif.Index = 1;
            this.menuFileSaveMotif.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.menuFileSaveMotif.Text = "標本イメージを保存  ";
            this.menuFileSaveMotif.Click += new System.EventHandler(this.menuFileSaveMotif_Click);
            // 
            // menuFileNewMotif
            // 
            this.menuFileNewMotif.Index = 2;
            this.menuFileNewMotif.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.menuFileNewMotif.Text = "標本イメージのサイズ設定 ";
            this.menuFileNewMotif.Click += new System.EventHandler(this.menuFileSettingMotif_Click);
            // 
            // menuFileMotifPrintParms
            // 
            this.menuFileMotifPrintParms.Index = 3;
            this.menuFileMotifPrintParms.Text = "標本イメージの印刷設定(&M)   ";
            this.menuFileMotifPrintParms.Click += new System.EventHandler(this.menuFileMotifPrintParms_Click);
            // 
            // menuFilePrintMotif
            // 
            this.menuFilePrintMotif.Index = 4;
            this.menuFilePrintMotif.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.menuFilePrintMotif.Text = "標本イメージの印刷  ";
            this.menuFilePrintMotif.Click += new System.EventHandler(this.menuFilePrintMotif_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 5;
            this.menuItem7.Text = "-";
            // 
            // menuFileOpenCanvas
            // 
            this.menuFileOpenCanvas.Index = 6;
            this.menuFileOpenCanvas.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftO;
            this.menuFileOpenCanvas.Text = "キャンバスを開く  ";
            this.menuFileOpenCanvas.Click += new System.EventHandler(this.menuFileOpenCanvas_Click);
            // 
            // menuFileSaveCanvas
            // 
            this.menuFileSaveCanvas.Index = 7;
            this.menuFileSaveCanvas.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
            this.menuFileSaveCanvas.Text = "キャンバスの保存";
            this.menuFileSaveCanvas.Click += new System.EventHandler(this.menuFileSaveCanvas_Click);
            // 
            // menuFileNewCanvas
            // 
            this.menuFileNewCanvas.Enabled = false;
            this.menuFileNewCanvas.Index = 8;
            this.menuFileNewCanvas.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftN;
            this.menuFileNewCanvas.Text = "キャンバスのサイズ設定";
            this.menuFileNewCanvas.Click += new System.EventHandler(this.menuFileSettingCanvas_Click);
            // 
            // menuFileCanvasPrintParms
            // 
            this.menuFileCanvasPrintParms.Enabled = false;
            this.menuFileCanvasPrintParms.Index = 9;
            this.menuFileCanvasPrintParms.Text = "キャンバスの印刷設定(&C)";
            this.menuFileCanvasPrintParms.Click += new System.EventHandler(this.menuFileCanvasPrintParms_Click);
            // 
            // menuFilePrintCanvas
            // 
            this.menuFilePrintCanvas.Index = 10;
            this.menuFilePrintCanvas.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
            this.menuFilePrintCanvas.Text = "キャンバスの印刷";
            this.menuFilePrintCanvas.Click += new System.EventHandler(this.menuFilePrintCanvas_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 11;
            this.menuItem12.Text = "-";
            // 
            // menuFileExit
            // 
            this.menuFileExit.Index = 12;
            this.menuFileExit.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.menuFileExit.Text = "終了(&X)";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.Index = 1;
            this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.setInitMotifPallet,
            this.setInitColorPallet,
            this.menuItem3,
            this.setClearMotif,
            this.setClearCanvas,
            this.menuItem6,
            this.setUndoMotif,
            this.setUndoCanvas,
            this.menuItem4,
            this.setSampleRegion});
            this.menuEdit.Text = "編集(&E)";
            // 
            // setInitMotifPallet
            // 
            this.setInitMotifPallet.Index = 0;
            this.setInitMotifPallet.Text = "標本イメージパレットの初期化(&P)";
            this.setInitMotifPallet.Click += new System.EventHandler(this.setInitMotifPallet_Click);
            // 
            // setInitColorPallet
            // 
            this.setInitColorPallet.Index = 1;
            this.setInitColorPallet.Text = "カラーパレットの初期化(&L)";
            this.setInitColorPallet.Click += new System.EventHandler(this.setInitColorPallet_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // setClearMotif
            // 
            this.setClearMotif.Index = 3;
            this.setClearMotif.Text = "標本イメージのクリア";
            this.setClearMotif.Click += new System.EventHandler(this.setClearMotif_Click);
            // 
            // setClearCanvas
            // 
            this.setClearCanvas.Index = 4;
            this.setClearCanvas.Text = "キャンバスのクリア";
            this.setClearCanvas.Click += new System.EventHandler(this.setClearCanvas_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 5;
            this.menuItem6.Text = "-";
            // 
            // setUndoMotif
            // 
            this.setUndoMotif.Index = 6;
            this.setUndoMotif.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.setUndoMotif.Text = "標本イメージを元に戻す";
            this.setUndoMotif.Click += new System.EventHandler(this.setUndoMotif_Click);
            // 
            // setUndoCanvas
            // 
            this.setUndoCanvas.Index = 7;
            this.setUndoCanvas.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftZ;
            this.setUndoCanvas.Text = "キャンバスを元に戻す";
            this.setUndoCanvas.Click += new System.EventHandler(this.setUndoCanvas_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 8;
            this.menuItem4.Text = "-";
            // 
            // setSampleRegion
            // 
            this.setSampleRegion.Index = 9;
            this.setSampleRegion.Text = "標本領域に変化をつける";
            this.setSampleRegion.Click += new System.EventHandler(this.setSampleRegion_Click_1);
            // 
            // menuView
            // 
            this.menuView.Index = 2;
            this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.viewAtelier,
            this.viewMotif,
            this.viewCanvas,
            this.viewMotifPallet,
            this.viewColorPallet,
            this.viewPainter,
            this.menuItem8,
            this.viewMandalaA,
            this.viewMandalaB,
            this.menuItem2,
            this.viewSettingUnit});
            this.menuView.Text = "表示(&V)";
            // 
            // viewAtelier
            // 
            this.viewAtelier.Index = 0;
            this.viewAtelier.Text = "タイリング(&A)";
            this.viewAtelier.Click += new System.EventHandler(this.viewAtelier_Click);
            // 
            // viewMotif
            // 
            this.viewMotif.Index = 1;
            this.viewMotif.Text = "標本イメージ";
            this.viewMotif.Click += new System.EventHandler(this.viewMotif_Click);
            // 
            // viewCanvas
            // 
            this.viewCanvas.Index = 2;
            this.viewCanvas.Text = "キャンバス";
            this.viewCanvas.Click += new System.EventHandler(this.viewCanvas_Click);
            // 
            // viewMotifPallet
            // 
            this.viewMotifPallet.Index = 3;
            this.viewMotifPallet.Text = "標本イメージパレット(&P)";
            this.viewMotifPallet.Click += new System.EventHandler(this.viewMotifPallet_Click);
            // 
            // viewColorPallet
            // 
            this.viewColorPallet.Index = 4;
            this.viewColorPallet.Text = "カラーパレット";
            this.viewColorPallet.Click += new System.EventHandler(this.viewColorPallet_Click);
            // 
            // viewPainter
            // 
            this.viewPainter.Index = 5;
            this.viewPainter.Text = "図形工房";
            this.viewPainter.Click += new System.EventHandler(this.viewPainter_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 6;
            this.menuItem8.Text = "-";
            // 
            // viewMandalaA
            // 
            this.viewMandalaA.Index = 7;
            this.viewMandalaA.Text = "曼荼羅Aの設定";
            this.viewMandalaA.Click += new System.EventHandler(this.viewMandalaA_Click);
            // 
            // viewMandalaB
            // 
            this.viewMandalaB.Index = 8;
            this.viewMandalaB.Text = "曼荼羅Bの設定";
            this.viewMandalaB.Click += new System.EventHandler(this.viewMandalaB_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 9;
            this.menuItem2.Text = "-";
            // 
            // viewSettingUnit
            // 
            this.viewSettingUnit.Index = 10;
            this.viewSettingUnit.Text = "エレメントの単位設定";
            this.viewSettingUnit.Click += new System.EventHandler(this.viewSettingUnit_Click_1);
            // 
            // menuImage
            // 
            this.menuImage.Index = 3;
            this.menuImage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.editHSL,
            this.editTrimming,
            this.editResize});
            this.menuImage.Text = "イメージ(&I)";
            // 
            // editHSL
            // 
            this.editHSL.Enabled = false;
            this.editHSL.Index = 0;
            this.editHSL.Text = "色彩効果(&C)";
            this.editHSL.Click += new System.EventHandler(this.editHSL_Click);
            // 
            // editTrimming
            // 
            this.editTrimming.Index = 1;
            this.editTrimming.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.editTrimming.Text = "トリミング";
            this.editTrimming.Click += new System.EventHandler(this.editTrimming_Click);
            // 
            // editResize
            // 
            this.editResize.Index = 2;
            this.editResize.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.editResize.Text = "変形";
            this.editResize.Click += new System.EventHandler(this.editResize_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 4;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.helpAbout,
            this.helpUsersManual});
            this.menuHelp.Text = "ヘルプ(&H)";
            // 
            // helpAbout
            // 
            this.helpAbout.Index = 0;
            this.helpAbout.Text = "紋様の匠 について ";
            this.helpAbout.Click += new System.EventHandler(this.helpAbout_Click);
            // 
            // helpUsersManual
            // 
            this.helpUsersManual.Index = 1;
            this.helpUsersManual.Text = "紋様の匠チュートリアル";
            this.helpUsersManual.Click += new System.EventHandler(this.helpUsersManual_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "doc1";
            // 
            // printDocCanvas
            // 
            this.printDocCanvas.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocCanvas_PrintPage);
            // 
            // printDocMotif
            // 
            this.printDocMotif.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocMotif_PrintPage);
            // 
            // printDlgMotif
            // 
            this.printDlgMotif.Document = this.printDocMotif;
            // 
            // toolBar1
            // 
            this.toolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbBtnOpenMotif,
            this.tbBtnSaveMotif,
            this.tbBtnPrintMotif,
            this.tbBtnUndoPaintMotif,
            this.tbBtnEnlargeMotif,
            this.tbBtnEnsmallMotif,
            this.toolBarButton6,
            this.tbBtnOpenCanvas,
            this.tbBtnSaveCanvas,
            this.tbBtnPrintCanvas,
            this.tbBtnUndoPaintCanvas,
            this.tbBtnEnlargeCanvas,
            this.tbBtnEnsmallCanvas,
            this.tbSeparator2,
            this.tbModeMotif,
            this.tbTrimming,
            this.tbComposition,
            this.toolBarButton7,
            this.tbBtnScrollLeft,
            this.tbBtnScrollRight,
            this.tbBtnScrollUp,
            this.tbBtnScrollDown,
            this.tbBtnStopScroll});
            this.toolBar1.ButtonSize = new System.Drawing.Size(20, 20);
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(955, 28);
            this.toolBar1.TabIndex = 1;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbBtnOpenMotif
            // 
            this.tbBtnOpenMotif.ImageIndex = 21;
            this.tbBtnOpenMotif.Name = "tbBtnOpenMotif";
            this.tbBtnOpenMotif.ToolTipText = "標本イメージファイルを開きます。";
            // 
            // tbBtnSaveMotif
            // 
            this.tbBtnSaveMotif.ImageIndex = 23;
            this.tbBtnSaveMotif.Name = "tbBtnSaveMotif";
            this.tbBtnSaveMotif.ToolTipText = "標本イメージファイルを保存します。";
            // 
            // tbBtnPrintMotif
            // 
            this.tbBtnPrintMotif.ImageIndex = 22;
            this.tbBtnPrintMotif.Name = "tbBtnPrintMotif";
            this.tbBtnPrintMotif.ToolTipText = "標本イメージ画像を印刷します。";
            // 
            // tbBtnUndoPaintMotif
            // 
            this.tbBtnUndoPaintMotif.ImageIndex = 24;
            this.tbBtnUndoPaintMotif.Name = "tbBtnUndoPaintMotif";
            this.tbBtnUndoPaintMotif.ToolTipText = "標本イメージ操作を元に戻します。";
            // 
            // tbBtnEnlargeMotif
            // 
            this.tbBtnEnlargeMotif.ImageIndex = 40;
            this.tbBtnEnlargeMotif.Name = "tbBtnEnlargeMotif";
            this.tbBtnEnlargeMotif.ToolTipText = "標本イメージ表示を拡大します。";
            // 
            // tbBtnEnsmallMotif
            // 
            this.tbBtnEnsmallMotif.ImageIndex = 38;
            this.tbBtnEnsmallMotif.Name = "tbBtnEnsmallMotif";
            this.tbBtnEnsmallMotif.ToolTipText = "標本イメージ表示を縮小します。";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Name = "toolBarButton6";
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbBtnOpenCanvas
            // 
            this.tbBtnOpenCanvas.ImageIndex = 34;
            this.tbBtnOpenCanvas.Name = "tbBtnOpenCanvas";
            this.tbBtnOpenCanvas.ToolTipText = "キャンバスのファイルを開きます。";
            // 
            // tbBtnSaveCanvas
            // 
            this.tbBtnSaveCanvas.ImageIndex = 37;
            this.tbBtnSaveCanvas.Name = "tbBtnSaveCanvas";
            this.tbBtnSaveCanvas.ToolTipText = "キャンバスのファイルを保存します。";
            // 
            // tbBtnPrintCanvas
            // 
            this.tbBtnPrintCanvas.ImageIndex = 35;
            this.tbBtnPrintCanvas.Name = "tbBtnPrintCanvas";
            this.tbBtnPrintCanvas.ToolTipText = "キャンバスの画像を印刷します。";
            // 
            // tbBtnUndoPaintCanvas
            // 
            this.tbBtnUndoPaintCanvas.ImageIndex = 33;
            this.tbBtnUndoPaintCanvas.Name = "tbBtnUndoPaintCanvas";
            this.tbBtnUndoPaintCanvas.ToolTipText = "キャンバスの操作を元に戻します。";
            // 
            // tbBtnEnlargeCanvas
            // 
            this.tbBtnEnlargeCanvas.ImageIndex = 39;
            this.tbBtnEnlargeCanvas.Name = "tbBtnEnlargeCanvas";
            this.tbBtnEnlargeCanvas.ToolTipText = "キャンバスの表示を拡大します。";
            // 
            // tbBtnEnsmallCanvas
            // 
            this.tbBtnEnsmallCanvas.ImageIndex = 41;
            this.tbBtnEnsmallCanvas.Name = "tbBtnEnsmallCanvas";
            this.tbBtnEnsmallCanvas.ToolTipText = "キャンバスの表示を縮小します。";
            // 
            // tbSeparator2
            // 
            this.tbSeparator2.Name = "tbSeparator2";
            this.tbSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbModeMotif
            // 
            this.tbModeMotif.ImageIndex = 11;
            this.tbModeMotif.Name = "tbModeMotif";
            this.tbModeMotif.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbModeMotif.ToolTipText = "標本イメージを描画します。";
            // 
            // tbTrimming
            // 
            this.tbTrimming.ImageIndex = 30;
            this.tbTrimming.Name = "tbTrimming";
            this.tbTrimming.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbTrimming.ToolTipText = "標本イメージおよびキャンバスをトリミングします。";
            // 
            // tbComposition
            // 
            this.tbComposition.ImageIndex = 29;
            this.tbComposition.Name = "tbComposition";
            this.tbComposition.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbComposition.ToolTipText = "標本イメージ画像から装飾模様を構成します。";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Name = "toolBarButton7";
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbBtnScrollLeft
            // 
            this.tbBtnScrollLeft.ImageIndex = 28;
            this.tbBtnScrollLeft.Name = "tbBtnScrollLeft";
            this.tbBtnScrollLeft.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbBtnScrollLeft.ToolTipText = "キャンバスの画像を左に自動スクロールします。";
            // 
            // tbBtnScrollRight
            // 
            this.tbBtnScrollRight.ImageIndex = 26;
            this.tbBtnScrollRight.Name = "tbBtnScrollRight";
            this.tbBtnScrollRight.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbBtnScrollRight.ToolTipText = "キャンバスの画像を右に自動スクロールします。";
            // 
            // tbBtnScrollUp
            // 
            this.tbBtnScrollUp.ImageIndex = 25;
            this.tbBtnScrollUp.Name = "tbBtnScrollUp";
            this.tbBtnScrollUp.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbBtnScrollUp.ToolTipText = "キャンバスの画像を上に自動スクロールします。";
            // 
            // tbBtnScrollDown
            // 
            this.tbBtnScrollDown.ImageIndex = 27;
            this.tbBtnScrollDown.Name = "tbBtnScrollDown";
            this.tbBtnScrollDown.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbBtnScrollDown.ToolTipText = "キャンバスの画像を下に自動スクロールします。";
            // 
            // tbBtnStopScroll
            // 
            this.tbBtnStopScroll.ImageIndex = 31;
            this.tbBtnStopScroll.Name = "tbBtnStopScroll";
            this.tbBtnStopScroll.ToolTipText = "キャンバスの画像の自動スクロールを停止します。";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "paint.bmp");
            this.imageList1.Images.SetKeyName(12, "help.bmp");
            this.imageList1.Images.SetKeyName(13, "composition.bmp");
            this.imageList1.Images.SetKeyName(14, "left2.bmp");
            this.imageList1.Images.SetKeyName(15, "right2.bmp");
            this.imageList1.Images.SetKeyName(16, "up2.bmp");
            this.imageList1.Images.SetKeyName(17, "down2.bmp");
            this.imageList1.Images.SetKeyName(18, "undoMotif.bmp");
            this.imageList1.Images.SetKeyName(19, "undoCanvas.bmp");
            this.imageList1.Images.SetKeyName(20, "ic0027.gif");
            this.imageList1.Images.SetKeyName(21, "Folder_Open.bmp");
            this.imageList1.Images.SetKeyName(22, "Printer.bmp");
            this.imageList1.Images.SetKeyName(23, "FD.bmp");
            this.imageList1.Images.SetKeyName(24, "Return.bmp");
            this.imageList1.Images.SetKeyName(25, "↑.bmp");
            this.imageList1.Images.SetKeyName(26, "→.bmp");
            this.imageList1.Images.SetKeyName(27, "↓.bmp");
            this.imageList1.Images.SetKeyName(28, "←.bmp");
            this.imageList1.Images.SetKeyName(29, "bu_pattern_3x3.bmp");
            this.imageList1.Images.SetKeyName(30, "Hasami.bmp");
            this.imageList1.Images.SetKeyName(31, "bu_ply_stop.bmp");
            this.imageList1.Images.SetKeyName(32, "bu_ply_stop.bmp");
            this.imageList1.Images.SetKeyName(33, "Return2.bmp");
            this.imageList1.Images.SetKeyName(34, "Folder_Open2.bmp");
            this.imageList1.Images.SetKeyName(35, "Printer2.bmp");
            this.imageList1.Images.SetKeyName(36, "Printer.bmp");
            this.imageList1.Images.SetKeyName(37, "FD2.bmp");
            this.imageList1.Images.SetKeyName(38, "small.bmp");
            this.imageList1.Images.SetKeyName(39, "large2.bmp");
            this.imageList1.Images.SetKeyName(40, "large.bmp");
            this.imageList1.Images.SetKeyName(41, "small2.bmp");
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Name = "toolBarButton2";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Name = "toolBarButton3";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Name = "toolBarButton4";
            // 
            // tmrAutoScroll
            // 
            this.tmrAutoScroll.Tick += new System.EventHandler(this.tmrAutoScroll_Tick);
            // 
            // printPreviewDlgMotif
            // 
            this.printPreviewDlgMotif.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDlgMotif.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDlgMotif.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDlgMotif.Document = this.printDocMotif;
            this.printPreviewDlgMotif.Enabled = true;
            this.printPreviewDlgMotif.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDlgMotif.Icon")));
            this.printPreviewDlgMotif.Name = "printPreviewDlgMotif";
            this.printPreviewDlgMotif.Visible = false;
            // 
            // printPreviewDlgCanvas
            // 
            this.printPreviewDlgCanvas.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDlgCanvas.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDlgCanvas.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDlgCanvas.Document = this.printDocCanvas;
            this.printPreviewDlgCanvas.Enabled = true;
            this.printPreviewDlgCanvas.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDlgCanvas.Icon")));
            this.printPreviewDlgCanvas.Name = "printPreviewDlgCanvas";
            this.printPreviewDlgCanvas.Visible = false;
            // 
            // printDlgCanvas
            // 
            this.printDlgCanvas.Document = this.printDocCanvas;
            this.printDlgCanvas.UseEXDialog = true;
            // 
            // FormMain
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::MonYo.Properties.Resources.backimage1;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(954, 590);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Menu = this.mainMenu1;
            this.Name = "FormMain";
            this.Text = "紋様の匠 2.0 体験版";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}


		/// <summary>
		/// Windows Forms dialogs need a single-threaded apartment; Application.Run blocks until the
		/// main form closes.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new FormMain());

		}

        /// <summary>
        /// Publishing frmMain before anything else lets child forms created afterwards reach the
        /// main form through the static field; menus stay disabled until EnterApplication runs.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            frmMain = this;
            EnableMenu(false);
            ShowFormOpening();
        }

        /// <summary>
        /// Order matters here: the canvas window must exist before its print resolution is set and
        /// before ClearCanvas writes to its picture box, and the motif window likewise before
        /// ClearMotif. Both Clear calls also copy the fresh bitmap into the second buffer, so an
        /// undo is possible from the first edit on. Menus are enabled only at the very end, once
        /// every window and array exists.
        /// </summary>
        public void EnterApplication()
        {
            // Allocated here, so SetUserKeyCode and CheckPermission can only work after
            // EnterApplication; until the key dialog supplies a code both arrays hold four zeros.
            this.UserKeyCode = new short[4];
            this.TrueKeyCode = new short[4];
            this.tmrAutoScroll.Enabled = false;
            this.bmpPrimeCanvas = new Bitmap(INITCANVASWIDTH, INITCANVASHEIGHT);
            this.bmpPrimeMotif = new Bitmap(INITCANVASSIZE, INITCANVASSIZE);
            this.numSinglePattern = 1;
            this.bmpSinglePattern = new Bitmap(100, 100);

            ShowFormCanvas();
            // Canvas print resolution starts at 100 in both directions and is stamped on the
            // canvas bitmap; SaveCanvas stamps it again from the same fields before writing.
            frmCanvas.prnResoH = 100;
            frmCanvas.prnResoV = 100;
            bmpPrimeCanvas.SetResolution(frmCanvas.prnResoH, frmCanvas.prnResoV);
            ClearCanvas(Color.White);
            ShowFormMotif();
            ClearMotif(Color.White);
            // The tiling window opens at startup even if never chosen from the View menu, and
            // ShowDialogTiling disables its menu item.
            this.ShowDialogTiling();	// 表示メニューから開かなくても起動時開く
            frmMotif.SetScrollBorder(INITCANVASSIZE, INITCANVASSIZE);
            frmCanvas.SetScrollBorder(INITCANVASWIDTH, INITCANVASHEIGHT);
            this.motifData = new MotifData[MAXMOTIF];
            for (int i = 0; i < MAXMOTIF; i++)
            {
                this.motifData[i] = new MotifData();
            }
            this.colorData = new ColorData[24];
            for (int i = 0; i < this.colorData.Length; i++)
            {
                this.colorData[i] = new ColorData();
            }
            this.zoomCanvas = 1.0f;
            this.zoomMotif = 1.0f;
            // Both palette-reset items stay disabled until their palette window is shown;
            // ShowDialogMotifPallet below re-enables the motif one.
            this.setInitMotifPallet.Enabled = false;
            this.setInitColorPallet.Enabled = false;
            this.modeMotif = false;
            this.flagPaintTool = false;
            // Composition mode starts on with its button pushed, trimming and free tiling off.
            this.tbComposition.Pushed = true;
            this.modeComposition = true;
            this.modeFreeTiling = false;
            this.curUnit = ELMENTUNIT.mm;
            ShowDialogMotifPallet();
            EnableMenu(true);
        }


        /// <summary>
        /// Switches all five top-level menus and the whole toolbar together, so the user cannot
        /// reach any command before startup finishes.
        /// </summary>
        private void EnableMenu(bool enbl)
        {
            menuEdit.Enabled = enbl;
            menuFile.Enabled = enbl;
            menuImage.Enabled = enbl;
            menuView.Enabled = enbl;
            menuHelp.Enabled = enbl;
            toolBar1.Enabled = enbl;
        }


        /// <summary>
        /// Finds the first file in the startup folder whose extension equals ".rtd" exactly, reads
        /// its stored key, and if the key is still open asks the user for a code through a modal
        /// dialog. A match rewrites the file through UpdatePermission so its flag is set; a
        /// mismatch ends the program through NotPermitted.
        /// </summary>
        private void CheckPermission()
        {
            string PermissionFile = null;

            try
            {
                // The order of Directory.GetFiles depends on the file system, so with several .rtd
                // files whichever comes first is used.
                string[] files = Directory.GetFiles(Application.StartupPath);

                for (int i = 0, n = files.Length; i < n; i++)
                {
                    string extension = Path.GetExtension(files[i]);
                    if (extension == ".rtd")       // 使用許諾ファイルの拡張子がrtdと仮定
                    {
                        PermissionFile = files[i];
                        break;
                    }
                }

                if (PermissionFile == null)    // 使用許諾ファイルが存在しない.
                    ExitNoPermisson();

                // Read True Key-code from PermissionFile
                BinaryReader br 
                    = new BinaryReader(new FileStream(PermissionFile, FileMode.Open, FileAccess.Read));
                // DetectKeyCode returns null when the file's flag byte is already set, meaning the
                // key was accepted earlier.
                TrueKeyCode = DetectKeyCode(br);
                br.Close();

                // Already-registered file: no prompt is shown and no comparison is made.
                if (TrueKeyCode == null)
                    return;

                // 使用許諾ファイルが存在する場合
                ShowDialogInputKeyCode();	// ユーザーの入力したキーコードを受け取る

                // All four shorts must match; since ShowDialog is modal, UserKeyCode has been
                // updated by the dialog, if at all, before this runs.
                if (TrueKeyCode[0] == UserKeyCode[0] &&
                    TrueKeyCode[1] == UserKeyCode[1] &&
                    TrueKeyCode[2] == UserKeyCode[2] &&
                    TrueKeyCode[3] == UserKeyCode[3])
                {
                    UpdatePermission(PermissionFile);
                }
                else
                {
                    NotPermitted();	// 不正なユーザーキーコード
                }
            }
            catch (FileNotFoundException err)
            {
                this.ErrPermissonNotFound(err);
            }
        }

        /// <summary>
        /// Reads the boot counter from monyo.img in the startup folder, then rewrites the file as
        /// exactly 512 bytes: 116 random bytes, the counter plus one at offset 116, and 512 - 117 =
        /// 395 more random bytes. For example a stored 5 leaves BootTimes at 6 and writes 6 back.
        /// </summary>
        public void CheckBootTimes()
        {
            string PermissionFile = null;

            try
            {
                PermissionFile = Application.StartupPath + "\\monyo.img";

                if (PermissionFile == null)
                    ExitNoPermisson();	// 使用許諾ファイルが存在しない.

                // 起動回数をパーミッションファイルから読み取る
                BinaryReader br = new BinaryReader(new FileStream(PermissionFile, FileMode.Open, FileAccess.Read));
                // BootTimes keeps the incremented value after the method returns, for callers to
                // check.
                BootTimes = DetectBootTimes(br);
                br.Close();

                // 起動回数を加算してパーミッションファイルに書き込む
                Random r = new Random();
                // FileMode.Create truncates the file, so the counter has to be read and the reader
                // closed before this line.
                BinaryWriter bw = new BinaryWriter(new FileStream(PermissionFile, FileMode.Create, FileAccess.Write));
                for (int i = 0; i < BOOTPOINT - 1; i++)
                {
                    // Random.Next(255) returns 0 to 254, so a filler byte is never 255.
                    bw.Write((byte)r.Next(255));
                }
                BootTimes++;
                bw.Write((byte)BootTimes);
                for (int i = 0; i < 512 - BOOTPOINT; i++)
                {
                    bw.Write((byte)r.Next(255));
                }
                bw.Close();
                br.Close();
            }
            catch (FileNotFoundException err)
            {
                this.ErrPermissonNotFound(err);
            }
        }

        /// <summary>
        /// Allows any month of endYear and months 1 through endMonth of endYear2, using local time;
        /// any other year, or month 4 or later of endYear2, shows the expiry message and calls
        /// Application.Exit.
        /// </summary>
        private void CheckDate()
        {
            DateTime now = DateTime.Now;
            bool timeCorrect = false;
            int endYear = 2010;
            int endYear2 = 2011;
            int endMonth = 3;
            int nowYear = now.Year;
            int nowMonth = now.Month;


            timeCorrect = (nowYear == endYear) || ((nowYear == endYear2) && (nowMonth <= endMonth));

            if (timeCorrect == false)
            {
                MessageBox.Show("試用期限が過ぎています...");
                Application.Exit();
            }
        }

        /// <summary>
        /// Layout shared with UpdatePermission: 503 skipped bytes, one flag byte at offset 503,
        /// then four 16-bit little-endian values at offsets 504 to 511. A nonzero flag returns
        /// null; a file shorter than 512 bytes makes a read throw EndOfStreamException, which
        /// reaches the caller.
        /// </summary>
        private short[] DetectKeyCode(BinaryReader br)
        {
            int i;
            short[] key = new short[4];

            for (i = 0; i < 503; i++)
            {
                br.ReadByte();
            }

            bool flag =  br.ReadBoolean();
            if (flag)
            {
                return null;
            }

            for (i = 0; i < 4; i++)
            {
                key[i] = br.ReadInt16();
            }
            return key;
        }

        /// <summary>
        /// Skips the first BOOTPOINT-1 bytes and returns the byte at offset 116, the same place
        /// CheckBootTimes writes the counter.
        /// </summary>
        private byte DetectBootTimes(BinaryReader br)
        {
            int i;
            for (i = 0; i < BOOTPOINT - 1; i++)
            {
                br.ReadByte();
            }
            byte times = br.ReadByte();

            return times;
        }

        /// <summary>
        /// Copies the first four entries; key must hold at least four values and UserKeyCode must
        /// already be allocated by EnterApplication.
        /// </summary>
        public void SetUserKeyCode(short[] key)
        {
            short i;
            for (i = 0; i < 4; i++)
            {
                UserKeyCode[i] = key[i];
            }
        }

        /// <summary>
        /// Recreates the license file as 512 bytes: 503 random bytes, the flag true at offset 503,
        /// and eight random bytes where the key was, so the next DetectKeyCode returns null and no
        /// prompt appears again.
        /// </summary>
        private void UpdatePermission(string filename)
        {
            int i;

            Random r = new Random();
            BinaryWriter bw = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
            for (i = 0; i < 503; i++)
            {
                bw.Write((byte)r.Next(255));
            }
            bool flag = true;
            bw.Write(flag);
            for (i = 0; i < 8; i++)
            {
                bw.Write((byte)r.Next(255));
            }
            bw.Close();
        }


        #region サポートメソッド

        /// <summary>
        /// ShowDialog is modal, so CheckPermission does not continue to its comparison until this
        /// dialog is closed.
        /// </summary>
        private void ShowDialogInputKeyCode()
        {
            dlgInputKeyCode = new DialogInputKeyCode();
            dlgInputKeyCode.ShowDialog();
            dlgInputKeyCode.Top = 100;		// 表示位置
            dlgInputKeyCode.Left = 100;
        }

        /// <summary>
        /// The new unit takes effect on the next call to either conversion method.
        /// </summary>
        public void SetCurrentUnit(ELMENTUNIT unit)
        {
            curUnit = unit;
        }


        #endregion


        // キャンバスをファイルから開く
        private void menuFileOpenCanvas_Click(object sender, System.EventArgs e)
        {
            OpenCanvas();
        }


        // キャンバスをファイルに保存
        private void menuFileSaveCanvas_Click(object sender, System.EventArgs e)
        {
            SaveCanvas();
        }


        // キャンバスを印刷
        private void menuFilePrintCanvas_Click(object sender, System.EventArgs e)
        {
            PrintCanvas();
        }


        // 印刷処理ハンドラ
		private void printDocCanvas_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Draws the current canvas bitmap at the page origin without fitting it to the page,
			// its printed size following the bitmap's own resolution; HasMorePages stays false, so
			// one page prints.
			e.Graphics.DrawImageUnscaled(bmpPrimeCanvas, 0, 0);
		}

        // 標本イメージを印刷
        private void menuFilePrintMotif_Click(object sender, System.EventArgs e)
        {
            PrintMotif();
        }

        // 印刷処理ハンドラ
        private void printDocMotif_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Same single-page drawing as the canvas handler, using the current motif bitmap.
			e.Graphics.DrawImageUnscaled(bmpPrimeMotif, 0, 0);
		}



        // 標本イメージをファイルから開く
		private void menuFileOpenMotif_Click(object sender, System.EventArgs e)
		{
			OpenMotif();
		}


        // 標本イメージをファイルに保存
		private void menuFileSaveMotif_Click(object sender, System.EventArgs e)
		{
			SaveMotif();
		}


        // 標本イメージのサイズ設定
        private void menuFileSettingMotif_Click(object sender, System.EventArgs e)
        {
            ShowDialogSettingMotif();
        }


        // キャンバスのサイズ設定
        private void menuFileSettingCanvas_Click(object sender, System.EventArgs e)
        {
            ShowDialogSettingCanvas();
        }


        // メニュー：ファイル終了
        private void menuFileExit_Click(object sender, EventArgs e)
		{
			// Application.Exit closes every form, including the MDI children.
			Application.Exit();
		}

#region メニュー：キャンバス表示
        // メニュー：表示-キャンバス
        private void viewCanvas_Click(object sender, System.EventArgs e)
        {
            // ShowFormCanvas returns at once if the window already exists; either way the working
            // canvas is then replaced by a new 400x400 bitmap without an undo snapshot.
            ShowFormCanvas();
            bmpPrimeCanvas = new Bitmap(400, 400);
        }
#endregion

#region メニュー：パレット表示

        // メニュー：メニュー-標本イメージパレット表示
        private void viewMotifPallet_Click(object sender, System.EventArgs e)
        {
            ShowDialogMotifPallet();
        }


        // メニュー：メニュー-カラーパレット表示
        private void viewColorPallet_Click(object sender, System.EventArgs e)
        {
            ShowDialogColorPallet();
        }

#endregion

#region タイリング・アトリエ表示

        // メニュー：表示-タイリング
		private void viewAtelier_Click(object sender, System.EventArgs e)
		{
			ShowDialogTiling();
        }

#endregion

#region メニュー：標本イメージ表示

        // メニュー：表示-標本イメージ
        private void viewMotif_Click(object sender, System.EventArgs e)
        {
            // As with the canvas item, the working motif becomes a new 400x400 bitmap once the
            // window is ensured.
            ShowFormMotif();
            bmpPrimeMotif = new Bitmap(400, 400);
        }


#endregion

#region メニュー：カラーエフェクター表示

        // メニュー：カラーパレット-カラーエフェクター
        private void editHSL_Click(object sender, System.EventArgs e)
        {
            ShowDialogColorEffector();
        }


        // メニュー：編集-トリミング
        private void editTrimming_Click(object sender, System.EventArgs e)
        {
            ShowDialogTrimming();
        }


        // メニュー：編集-変形
        private void editResize_Click(object sender, System.EventArgs e)
        {
            ShowDialogResize();
        }
#endregion 

#region ツールバー

        #region ツールバーボタン操作

        /// <summary>
        /// One handler for every toolbar button: e.Button is compared by reference against each
        /// field in turn, and every matched branch returns. Zoom levels are clamped to 0..7 for the
        /// canvas and 0..9 for the motif, so ZoomVal must have at least 8 and 10 entries; the ratio
        /// is the table value over 100, so an entry of 150 gives 1.5.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // 拡大ボタン
            if (e.Button == tbBtnEnlargeCanvas)
            {
                // At level 7 a further enlarge keeps the level at 7, and ZoomCanvas still redraws.
                if (frmCanvas.ZoomLevel < 7)
                    frmCanvas.ZoomLevel++;
                else
                    frmCanvas.ZoomLevel = 7;		// 最大ズームレベルに制限する
                frmCanvas.zoomRatio = frmCanvas.ZoomVal[frmCanvas.ZoomLevel] / 100.0f;
                frmCanvas.ZoomCanvas();
                return;
            }

            if (e.Button == tbBtnEnlargeMotif)
            {
                if (frmMotif.ZoomLevel < 9)
                    frmMotif.ZoomLevel++;
                else
                    frmMotif.ZoomLevel = 9;		// 最大ズームレベルに制限する
                frmMotif.zoomRatio = frmMotif.ZoomVal[frmMotif.ZoomLevel] / 100.0f;
                frmMotif.ZoomMotif();
                return;
            }

            // 縮小ボタン
            if (e.Button == tbBtnEnsmallCanvas)
            {
                // At level 0 a further reduce keeps the level at 0.
                if (frmCanvas.ZoomLevel > 0)
                    frmCanvas.ZoomLevel--;
                else
                    frmCanvas.ZoomLevel = 0;		// 最小ズームレベルに制限する
                frmCanvas.zoomRatio = frmCanvas.ZoomVal[frmCanvas.ZoomLevel] / 100.0f;
                frmCanvas.ZoomCanvas();
                return;
            }

            if (e.Button == tbBtnEnsmallMotif)
            {
                if (frmMotif.ZoomLevel > 0)
                    frmMotif.ZoomLevel--;
                else
                    frmMotif.ZoomLevel = 0;		// 最小ズームレベルに制限する
                frmMotif.zoomRatio = frmMotif.ZoomVal[frmMotif.ZoomLevel] / 100.0f;
                frmMotif.ZoomMotif();
                return;
            }


            // Open
            if (e.Button == tbBtnOpenCanvas)
            {
                OpenCanvas();
                return;
            }
            if (e.Button == tbBtnOpenMotif)
            {
                OpenMotif();
                return;
            }


            // Print
            if (e.Button == tbBtnPrintCanvas)
            {
                PrintCanvas();
                return;
            }
            if (e.Button == tbBtnPrintMotif)
            {
                PrintMotif();
                return;
            }


            // Save
            if (e.Button == tbBtnSaveCanvas)
            {
                SaveCanvas();
                return;
            }
            if (e.Button == tbBtnSaveMotif)
            {
                SaveMotif();
                return;
            }


            // Undo Paint
            if (e.Button == tbBtnUndoPaintCanvas)
            {
                UndoCanvas();
                return;
            }
            if (e.Button == tbBtnUndoPaintMotif)
            {
                UndoMotif();
                return;
            }

            // Edit Mode
            if (e.Button == tbModeMotif)
            {
                // Change Mode to Edit-Motif
                if (tbModeMotif.Pushed == true)
                {
                    // For a toggle button Pushed already holds the new state when ButtonClick
                    // fires. Switching motif mode on turns trimming off, shows the working motif,
                    // opens the color palette (setting flagPaintTool) and then the figure dialog,
                    // which itself sets motif mode again.
                    modeMotif = true;
                    tbModeMotif.Pushed = true;
                    modeTrimming = false;
                    tbTrimming.Pushed = false;
                    frmMotif.pbMotif.Image = frmMain.bmpPrimeMotif;
                    this.ShowDialogColorPallet();
                    this.ShowDialogAutoPlace();
                }
                else
                {
                    // The two dialogs are disposed only if the palette was opened through
                    // ShowDialogColorPallet; the Close calls then restore menu items and clear
                    // flagPaintTool and the motif mode flag.
                    modeMotif = false;
                    tbModeMotif.Pushed = false;
                    if (flagPaintTool)
                    {
                        dlgColorPallet.Dispose();
                        dlgAutoPlace.Dispose();
                    }
                    this.CloseDialogColorPallet();
                    this.CloseDialogAutoPlace();
                }
                return;
            }

            if (e.Button == tbTrimming)
            {
                // Change ModeTrimming
                if (tbTrimming.Pushed == true)
                {
                    // Trimming and composition are switched off each other, but both may end up
                    // off. When the paint palette is open it is disposed here and the method
                    // returns, leaving the motif mode flag and button as they were.
                    modeTrimming = true;
                    tbTrimming.Pushed = true;
                    modeComposition = false;
                    tbComposition.Pushed = false;
                    if (flagPaintTool)
                    {
                        dlgColorPallet.Dispose();
                        return;
                    }
                }
                else
                {
                    modeTrimming = false;
                    tbTrimming.Pushed = false;
                }
                return;
            }

            if (e.Button == tbComposition)
            {
                // Change ModeComposition
                if (tbComposition.Pushed == true)
                {
                    // Turning composition on releases trimming; turning it off leaves trimming as
                    // it was.
                    modeTrimming = false;
                    tbTrimming.Pushed = false;
                    modeComposition = true;
                    tbComposition.Pushed = true;
                    return;
                }
                else
                {
                    modeComposition = false;
                    tbComposition.Pushed = false;
                }
                return;
            }

            if (e.Button == tbBtnScrollLeft)
            {
                // Pushing a direction releases the other three and Stop, records the direction and
                // starts the timer; releasing an already pushed direction button does nothing, so
                // scrolling continues until Stop is clicked.
                if (tbBtnScrollLeft.Pushed == true)
                {
                    tbBtnScrollRight.Pushed = false;
                    tbBtnScrollUp.Pushed = false;
                    tbBtnScrollDown.Pushed = false;
                    tbBtnStopScroll.Pushed = false;
                    this.ScrollDirection = ScrollType.LEFT;
                    this.tmrAutoScroll.Enabled = true;
                }
                return;
            }
            if (e.Button == tbBtnScrollRight)
            {
                if (tbBtnScrollRight.Pushed == true)
                {
                    tbBtnScrollLeft.Pushed = false;
                    tbBtnScrollUp.Pushed = false;
                    tbBtnScrollDown.Pushed = false;
                    tbBtnStopScroll.Pushed = false;
                    this.ScrollDirection = ScrollType.RIGHT;
                    this.tmrAutoScroll.Enabled = true;
                }
                return;
            }
            if (e.Button == tbBtnScrollUp)
            {
                if (tbBtnScrollUp.Pushed == true)
                {
                    tbBtnScrollLeft.Pushed = false;
                    tbBtnScrollRight.Pushed = false;
                    tbBtnScrollDown.Pushed = false;
                    tbBtnStopScroll.Pushed = false;
                    this.ScrollDirection = ScrollType.UP;
                    this.tmrAutoScroll.Enabled = true;
                }

                return;
            }
            if (e.Button == tbBtnScrollDown)
            {
                if (tbBtnScrollDown.Pushed == true)
                {
                    tbBtnScrollLeft.Pushed = false;
                    tbBtnScrollRight.Pushed = false;
                    tbBtnScrollUp.Pushed = false;
                    tbBtnStopScroll.Pushed = false;
                    this.ScrollDirection = ScrollType.DOWN;
                    this.tmrAutoScroll.Enabled = true;
                }
                return;
            }

            if (e.Button == tbBtnStopScroll)
            {
                // Stop releases every direction button, stops the timer and redraws the working
                // canvas at offset 0,0 through the canvas window.
                tbBtnScrollLeft.Pushed = false;
                tbBtnScrollRight.Pushed = false;
                tbBtnScrollUp.Pushed = false;
                tbBtnScrollDown.Pushed = false;
                this.tmrAutoScroll.Enabled = false;
                frmCanvas.DisplayImage(this.bmpPrimeCanvas, 0, 0);
            }
        }
        #endregion 

#region 編集-標本イメージパレット初期化
        private void setInitMotifPallet_Click(object sender, EventArgs e)
        {
            // Only reachable while the motif palette is shown, since ShowDialogMotifPallet enables
            // this item and CloseDialogMotifPallet disables it.
            dlgMotifPallet.ClearMotifPallet();
        }
        #endregion

#endregion

#region サポートメソッド

        // 標本イメージをファイル読込
		
		private void OpenMotif()
		{
            // Five image formats are offered; LoadMotif runs only when the dialog returns OK.
            openFileDialog1.Filter =
                "ビットマップ(*.bmp)|*.bmp" +
                "|JPEG(*.jpg)|*.jpg" +
                "|TIFF(*.tif)|*.tif" +
                "|PNG(*.png)|*.png" +
                "|GIF(*.gif)|*.gif";
  			if (openFileDialog1.ShowDialog() == DialogResult.OK)
				LoadMotif(openFileDialog1.FileName);
		}

        // 標本イメージをファイル名から読込（標本イメージパレットからも）
		public void LoadMotif(string fileName)
			{
                // Takes the undo snapshot before anything is replaced. Image.FromFile keeps the
                // file open until the image is disposed, so the pixels are copied 1:1 into a new
                // bitmap and the loaded image is disposed, freeing the file. A missing or
                // unreadable file throws from FromFile, after the snapshot is taken.
                bmpSecondMotif = new Bitmap(bmpPrimeMotif);
				motifFileName = fileName;
				Image image = Image.FromFile(motifFileName);
				Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
				bmpPrimeMotif = new Bitmap(image.Width, image.Height);
				Graphics g = Graphics.FromImage(bmpPrimeMotif);
				g.DrawImage(image, rect, rect, GraphicsUnit.Pixel);
				g.Dispose();
				// Scroll range follows the loaded image's size.
				frmMotif.SetScrollBorder(image.Width, image.Height);
				image.Dispose();
				frmMotif.pbMotif.Image = bmpPrimeMotif;
				// Title shows the current zoom from the table, for example 100 at the default
				// level appears as 100%.
				frmMotif.Text = "標本イメージ :" + frmMotif.ZoomVal[frmMotif.ZoomLevel] + "%";
                flagMotifBuilt = true;
		}


        // キャンバスを読込
        private void OpenCanvas()
        {
            openFileDialog1.Filter =
                "ビットマップ(*.bmp)|*.bmp" +
                "|JPEG(*.jpg)|*.jpg" +
                "|TIFF(*.tif)|*.tif" +
                "|PNG(*.png)|*.png" +
                "|GIF(*.gif)|*.gif";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Requires the canvas window object to exist; it is shown before loading so the
                // new image lands in a visible window.
                frmCanvas.Show();

                Image image = Image.FromFile(openFileDialog1.FileName);
                Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
                Rectangle r = new Rectangle(0, 0, frmCanvas.pbCanvas.Width, frmCanvas.pbCanvas.Height);
                // Snapshot first, so UndoCanvas can bring back the canvas that was replaced.
                bmpSecondCanvas = new Bitmap(bmpPrimeCanvas);	// 元に戻しバッファに保存
                bmpPrimeCanvas = new Bitmap(image.Width, image.Height);
                Graphics g = Graphics.FromImage(bmpPrimeCanvas);
                g.DrawImage(image, rect, rect, GraphicsUnit.Pixel);
                g.Dispose();
                image.Dispose();
                // Called once the new canvas bitmap is in place.
                DialogTrimming.ResetCanvasSize();
                frmCanvas.pbCanvas.Image = bmpPrimeCanvas;
            }
        }


        // 標本イメージを保存
		private void SaveMotif()
		{
			saveFileDialog1.Filter = 
                "ビットマップ(*.bmp)|*.bmp" +
                "|JPEG(*.jpg)|*.jpg" +
                "|TIFF(*.tif)|*.tif" +
                "|PNG(*.png)|*.png" +
                "|GIF(*.gif)|*.gif";
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Stamps the motif window's print resolution into the bitmap so the saved file
				// carries it.
				bmpPrimeMotif.SetResolution(frmMotif.prnResoH, frmMotif.prnResoV);
				string extension = Path.GetExtension(saveFileDialog1.FileName);
				// Format comes from the exact, case-sensitive extension of the chosen name; an
				// extension such as .JPG or .jpeg matches no case and nothing is written.
				switch (extension)
				{
					case ".bmp":
						bmpPrimeMotif.Save(saveFileDialog1.FileName, ImageFormat.Bmp);
						break;
					case ".jpg":
						bmpPrimeMotif.Save(saveFileDialog1.FileName, ImageFormat.Jpeg);
						break;
					case ".tif":
						bmpPrimeMotif.Save(saveFileDialog1.FileName, ImageFormat.Tiff);
						break;
					case ".png":
						bmpPrimeMotif.Save(saveFileDialog1.FileName, ImageFormat.Png);
						break;
					case ".gif":
						bmpPrimeMotif.Save(saveFileDialog1.FileName, ImageFormat.Gif);
						break;
				}
			}
		}


        // キャンバスをセーブ
        private void SaveCanvas()
        {
            saveFileDialog1.Filter =
                "ビットマップ(*.bmp)|*.bmp" +
                "|JPEG(*.jpg)|*.jpg" +
                "|TIFF(*.tif)|*.tif" +
                "|PNG(*.png)|*.png" +
                "|GIF(*.gif)|*.gif";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Canvas counterpart of SaveMotif, with the same extension matching, so .tiff or
                // .PNG write no file.
                bmpPrimeCanvas.SetResolution(frmCanvas.prnResoH, frmCanvas.prnResoV);
                string extension = Path.GetExtension(saveFileDialog1.FileName);
                switch (extension)
                {
                    case ".bmp":
                        bmpPrimeCanvas.Save(saveFileDialog1.FileName, ImageFormat.Bmp);
                        break;
                    case ".jpg":
                        bmpPrimeCanvas.Save(saveFileDialog1.FileName, ImageFormat.Jpeg);
                        break;
                    case ".tif":
                        bmpPrimeCanvas.Save(saveFileDialog1.FileName, ImageFormat.Tiff);
                        break;
                    case ".png":
                        bmpPrimeCanvas.Save(saveFileDialog1.FileName, ImageFormat.Png);
                        break;
                    case ".gif":
                        bmpPrimeCanvas.Save(saveFileDialog1.FileName, ImageFormat.Gif);
                        break;
                }
            }
        }

        // 標本イメージを印刷
        private void PrintMotif()
        {
            // A new PrintDocument is built on each call and attached to both dialogs, so page
            // setup and printer choices apply to this print only; cancelling either dialog skips
            // printing.
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(printDocMotif_PrintPage);
            pageSetupDialogMotif.Document = pd;
            printDlgMotif.Document = pd;
            if (pageSetupDialogMotif.ShowDialog() == DialogResult.OK)
            {
                if (printDlgMotif.ShowDialog() == DialogResult.OK)
                {
                    pd.Print();
                }
            }
        }

        // キャンバスを印刷
        private void PrintCanvas()
        {
            // Same two-dialog flow as PrintMotif, drawing the canvas through
            // printDocCanvas_PrintPage.
            PrintDocument pdCanvas = new PrintDocument();
            pdCanvas.PrintPage += new PrintPageEventHandler(printDocCanvas_PrintPage);
            pageSetupDialogCanvas.Document = pdCanvas;
            printDlgCanvas.Document = pdCanvas;
            if (pageSetupDialogCanvas.ShowDialog() == DialogResult.OK)
            {
                if (printDlgCanvas.ShowDialog() == DialogResult.OK)
                {
                    pdCanvas.Print();
                }
            }
        }

        // カラーパレット初期化
        private void setInitColorPallet_Click(object sender, EventArgs e)
        {
            // Only reachable while the color palette is shown, since its Show and Close methods
            // toggle this item.
            dlgColorPallet.ClearColorPallet();
        }


#region 編集-標本イメージをクリア
        private void setClearMotif_Click(object sender, EventArgs e)
        {
            // Clears to CmnBackColor; ClearMotif takes an undo snapshot first, so the clear can be
            // undone.
            ClearMotif(CmnBackColor);
        }
        #endregion

#region 編集-キャンバスをクリア
		private void setClearCanvas_Click(object sender, EventArgs e)
		{
			ClearCanvas(CmnBackColor);
        }
#endregion

#region 編集-標本イメージを元に戻す
        private void setUndoMotif_Click(object sender, EventArgs e)
        {
            UndoMotif();
        }
        #endregion

#region 編集-キャンバスを元に戻す
		private void setUndoCanvas_Click(object sender, EventArgs e)
		{
			UndoCanvas();
        }
#endregion


        // 標本イメージウィンドウ生成
        public void ShowFormMotif()
        {
            // The flag keeps a second motif window from being built; position is set after Show,
            // and the View item stays disabled until CloseFormMotif.
            if (flagMotifBuilt)
                return;
            frmMotif = new FormMotif();
            frmMotif.MdiParent = this;
            frmMotif.Show();	// 標本イメージウィンドウを表示

            frmMotif.Top = 40;	// 標本イメージウィンドウの表示位置
            frmMotif.Left = 280;
            viewMotif.Enabled = false;
            flagMotifBuilt = true;
        }

        // 標本イメージクリア
        public void ClearMotif(Color backColor)
        {
            // Snapshot before clearing so UndoMotif restores the previous picture; the cleared
            // bitmap is then reassigned to the picture box.
            bmpSecondMotif = new Bitmap(bmpPrimeMotif);	// 元に戻しバッファに保存	
            Graphics g = Graphics.FromImage(bmpPrimeMotif);
            g.Clear(backColor);
            frmMotif.pbMotif.Image = bmpPrimeMotif;
            g.Dispose();
        }

        // 標本イメージウィンドウクローズ
        public void CloseFormMotif()
        {
            // Bookkeeping only: bitmaps are kept, and the next ShowFormMotif builds a new window.
            viewMotif.Enabled = true;
            flagMotifBuilt = false;
        }


        // キャンバスウィンドウ生成
        public void ShowFormCanvas()
        {
            if (flagCanvasBuilt)
                return;
            // Same single-instance pattern as ShowFormMotif, placed to the right of the motif
            // window.
            frmCanvas = new FormCanvas();
            frmCanvas.MdiParent = this;
            frmCanvas.Show();	// キャンバスウィンドウを表示

            frmCanvas.Top = 40;	// キャンバスウィンドウの表示位置
            frmCanvas.Left = 690;
            viewCanvas.Enabled = false;
            flagCanvasBuilt = true;
        }

        // キャンバスクリア
        private void ClearCanvas(Color backColor)
        {
            // Snapshot before clearing, as in ClearMotif.
            bmpSecondCanvas = new Bitmap(bmpPrimeCanvas);	// 元に戻しバッファに保存	
            Graphics g = Graphics.FromImage(bmpPrimeCanvas);
            g.Clear(backColor);
            frmCanvas.pbCanvas.Image = bmpPrimeCanvas;
            g.Dispose();
        }

        // キャンバスウィンドウクローズ
        public void CloseFormCanvas()
        {
            // Resets flag and menu item so ShowFormCanvas can build a new window later.
            viewCanvas.Enabled = true;
            flagCanvasBuilt = false;
        }


        // タイリングウィンドウ生成
        private void ShowDialogTiling()
        {
            // No flag guard here; a second instance is prevented only by disabling the View item
            // until CloseDialogAtelier re-enables it.
            dlgAtelier = new DialogTiling();
            dlgAtelier.MdiParent = this;
            dlgAtelier.Show();	// タイリングウィンドウを表示

            dlgAtelier.Top = 40;	// タイリングウィンドウの表示位置
            dlgAtelier.Left = 20;
            viewAtelier.Enabled = false;	// タイリングメニューを入力不可にする
        }


        // タイリングウィンドウクローズ
        public void CloseDialogAtelier()
        {
            viewAtelier.Enabled = true;	// タイリングメニューを入力可にする
        }


        // 標本イメージパレットウィンドウ生成
        private void ShowDialogMotifPallet()
        {
            // The palette is shown before OpenMotif and DisplayPageImages fill it; the reset item
            // becomes usable while it is open.
            dlgMotifPallet = new DialogMotifPallet();
            dlgMotifPallet.MdiParent = this;
            dlgMotifPallet.Show();	// 標本イメージパレットウィンドウを表示
            dlgMotifPallet.Top = 360;	// 標本イメージパレットウィンドウの表示位置
            dlgMotifPallet.Left = 20;

            dlgMotifPallet.OpenMotif();
            dlgMotifPallet.DisplayPageImages();

            viewMotifPallet.Enabled = false;
            setInitMotifPallet.Enabled = true;
        }


        // 標本イメージパレットウィンドウクローズ
        public void CloseDialogMotifPallet()
        {
            viewMotifPallet.Enabled = true;
            setInitMotifPallet.Enabled = false;
        }


        // カラーパレットウィンドウ生成
        private void ShowDialogColorPallet()
        {
            // Sets flagPaintTool, which tells the toolbar handler to dispose this palette when
            // leaving motif mode.
            dlgColorPallet = new DialogColorPallet();
            dlgColorPallet.MdiParent = this;
            dlgColorPallet.Show();	// カラーウィンドウを表示
            dlgColorPallet.Top = 500;	// カラーウィンドウの表示位置
            dlgColorPallet.Left = 500;

            dlgColorPallet.OpenColorPallet();
            viewColorPallet.Enabled = false;
            setInitColorPallet.Enabled = true;	// 編集メニューを入力可にする
            flagPaintTool = true;
        }

        // カラーパレットウィンドウクローズ
        public void CloseDialogColorPallet()
        {
            // Clears flagPaintTool so the toolbar handler no longer disposes the palette.
            viewColorPallet.Enabled = true;
            setInitColorPallet.Enabled = false;	// 編集メニューを入力不可にする
            flagPaintTool = false;
        }

        // カラーエフェクターダイアログ生成
        private void ShowDialogColorEffector()
        {
            // StartPosition Manual makes the Top and Left set before ShowDialog take effect;
            // ShowDialog blocks until the dialog closes, and the other modal dialogs below follow
            // the same pattern.
            dlgColorEffctor = new DialogColorEffector();
            dlgColorEffctor.StartPosition = FormStartPosition.Manual;
            dlgColorEffctor.Top = 500;	// 表示位置の設定
            dlgColorEffctor.Left = 600;
            dlgColorEffctor.ShowDialog();
        }

        // 標本イメージ-サイズ設定ダイアログ生成
        private void ShowDialogSettingMotif()
        {
            dlgSettingMotif = new DialogSettingMotif();
            dlgSettingMotif.StartPosition = FormStartPosition.Manual;
            dlgSettingMotif.Top = 500;	// 表示位置の設定
            dlgSettingMotif.Left = 600;
            dlgSettingMotif.ShowDialog();
        }

        // キャンバス-サイズ設定ダイアログ生成
        private void ShowDialogSettingCanvas()
        {
            dlgSettingCanvas = new DialogSettingCanvas();
            dlgSettingCanvas.StartPosition = FormStartPosition.Manual;
            dlgSettingCanvas.Top = 500;	// 表示位置の設定
            dlgSettingCanvas.Left = 600;
            dlgSettingCanvas.ShowDialog();
        }

        // トリミングダイアログ生成
        private void ShowDialogTrimming()
        {
            dlgTrimming = new DialogTrimming();
            dlgTrimming.StartPosition = FormStartPosition.Manual;
            dlgTrimming.Top = 500;	// 表示位置の設定
            dlgTrimming.Left = 600;
            dlgTrimming.ShowDialog();
        }

        // リサイズダイアログ生成
        private void ShowDialogResize()
        {
            dlgResize = new DialogResize();
            dlgResize.StartPosition = FormStartPosition.Manual;
            dlgResize.Top = 500;	// 表示位置の設定
            dlgResize.Left = 600;
            dlgResize.ShowDialog();
        }

        // 印刷設定ダイアログ生成
        private void ShowDialogMotifPrintParms()
        {
            dlgMotifPrintParms = new DialogMotifPrintParms();
            dlgMotifPrintParms.StartPosition = FormStartPosition.Manual;
            dlgMotifPrintParms.Top = 500;	// 表示位置の設定
            dlgMotifPrintParms.Left = 600;
            dlgMotifPrintParms.ShowDialog();
        }

        private void ShowDialogCanvasPrintParms()
        {
            dlgCanvasPrintParms = new DialogCanvasPrintParms();
            dlgCanvasPrintParms.StartPosition = FormStartPosition.Manual;
            dlgCanvasPrintParms.Top = 500;	// 表示位置の設定
            dlgCanvasPrintParms.Left = 600;
            dlgCanvasPrintParms.ShowDialog();
        }

        // 単位設定ダイアログ生成
        private void ShowDialogSettingUnit()
        {
            dlgSettingUnit = new DialogSettingUnit();
            dlgSettingUnit.StartPosition = FormStartPosition.Manual;
            dlgSettingUnit.Top = 100;		// 表示位置
            dlgSettingUnit.Left = 100;
            dlgSettingUnit.ShowDialog();
        }

        // プロット①ダイアログ生成
        private void ShowDialogAutoPlace()
        {
            // Opening this dialog also sets motif mode and pushes its button, so choosing it from
            // the View menu enters motif mode without opening the color palette.
            dlgAutoPlace = new DialogFigureMaker();
            dlgAutoPlace.MdiParent = this;
            dlgAutoPlace.Show();	// ダイアログを表示

            dlgAutoPlace.Top = 300;	// ダイアログの表示位置
            dlgAutoPlace.Left = 300;
            viewPainter.Enabled = false;	// 入力不可にする
            modeMotif = true;
            tbModeMotif.Pushed = true;		// ボタンを押した状態にする
        }

        // プロット①ダイアログ閉じる
        public void CloseDialogAutoPlace()
        {
            // Besides motif mode, this clears flagPaintTool.
            viewPainter.Enabled = true;	// 入力可にする
            flagPaintTool = false;
            modeMotif = false;
            tbModeMotif.Pushed = false;		// ボタンを放した状態にする
        }

        // サンプリング領域指定ダイアログ生成
        public void ShowDialogSamplingRegion()
        {
            // The dialog receives this main form; the menu item stays disabled until
            // CloseDialogSamplingRegion.
            dlgSampleRegion = new DialogSampleRegion(this);
            dlgSampleRegion.MdiParent = this;
            dlgSampleRegion.Show();	// ダイアログを表示

            dlgSampleRegion.Top = 300;	// ダイアログの表示位置
            dlgSampleRegion.Left = 300;
            setSampleRegion.Enabled = false;	// 入力不可にする
        }


        // サンプリング領域指定ダイアログ閉じる
        public void CloseDialogSamplingRegion()
        {
            setSampleRegion.Enabled = true;	// 入力可にする
        }


        // オープニングウィンドウ生成
        public void ShowFormOpening()
        {
            // The opening form receives this main form; menus remain disabled from Load until
            // EnterApplication enables them.
            frmOpening = new FormOpening(this);
            frmOpening.MdiParent = this;
            frmOpening.Show();	// オープニングウィンドウを表示

            frmOpening.Top = 40;	// オープニングウィンドウの表示位置
            frmOpening.Left = 50;
        }

#endregion 

#region メニュー-標本イメージの印刷設定
        private void menuFileMotifPrintParms_Click(object sender, EventArgs e)
        {
            ShowDialogMotifPrintParms();
        }
        #endregion

#region メニュー-キャンバスの印刷設定
        private void menuFileCanvasPrintParms_Click(object sender, EventArgs e)
        {
            ShowDialogCanvasPrintParms();
        }
        #endregion





        /// <summary>
        /// Snapshots the canvas, then gives the synthesizer a fresh tile bitmap of sizeRepeatX by
        /// sizeRepeatY through SetMidBmp; synthImg must be non-null.
        /// </summary>
        public void BuidCanvas()
        {
            //パターンバッファ保存
            bmpSecondCanvas = new Bitmap(bmpPrimeCanvas);	// 元に戻しバッファに保存
            this.bmpSinglePattern = new Bitmap(synthImg.sizeRepeatX, synthImg.sizeRepeatY);
            synthImg.SetMidBmp(bmpSinglePattern);
        }


        // 標本イメージを元に戻す
        public void UndoMotif()
        {
            // Copies the snapshot rather than sharing it, and the snapshot is not updated, so
            // undoing twice gives the same image. Size and scroll range are restored because a
            // load may have changed them; bmpSecondMotif must exist, which EnterApplication's
            // ClearMotif ensures.
            bmpPrimeMotif = new Bitmap(bmpSecondMotif);
            frmMotif.DisplayImage(bmpPrimeMotif, 0, 0);
            frmMotif.curSizeX = bmpPrimeMotif.Width;
            frmMotif.curSizeY = bmpPrimeMotif.Height;
            frmMotif.SetScrollBorder(frmMotif.curSizeX, frmMotif.curSizeY);
        }

        // キャンバスを元に戻す
        public void UndoCanvas()
        {
            // Canvas counterpart of UndoMotif: single level, with size and scroll range restored
            // from the snapshot.
            bmpPrimeCanvas = new Bitmap(bmpSecondCanvas);
            frmCanvas.DisplayImage(bmpPrimeCanvas, 0, 0);
            frmCanvas.curSizeX = bmpPrimeCanvas.Width;
            frmCanvas.curSizeY = bmpPrimeCanvas.Height;
            frmCanvas.SetScrollBorder(frmCanvas.curSizeX, frmCanvas.curSizeY);
        }

        // 原画像を指定した矩形に引き伸ばして移す
        public void ZoomImage(Bitmap bmpSrc, Bitmap bmpZoom, Rectangle rectSrc, Rectangle rectZoom)
        {
            // Draws rectSrc of the source into rectZoom of the target in pixel units; a 50x50
            // source rectangle drawn into a 100x100 target rectangle doubles it.
            Graphics gZoom = Graphics.FromImage(bmpZoom);
            gZoom.DrawImage(bmpSrc, rectZoom, rectSrc, GraphicsUnit.Pixel);
            gZoom.Dispose();
        }

#region メニュー-表示-曼荼羅の設定
        private void viewMandalaA_Click(object sender, EventArgs e)
        {
            // The dialog is stored on the tiling window, so dlgAtelier must exist, as it does from
            // startup on; it is shown modally.
            FormMain.dlgAtelier.dlgMandalaA = new DialogMandalaA();
            FormMain.dlgAtelier.dlgMandalaA.ShowDialog();
        }
        #endregion

#region メニュー-表示-曼荼羅の設定
        private void viewMandalaB_Click(object sender, EventArgs e)
        {
            FormMain.dlgAtelier.dlgMandalaB = new DialogMandalaB();
            FormMain.dlgAtelier.dlgMandalaB.ShowDialog();
        }
        #endregion

#region スクロール設定タイマイベント
        private void tmrAutoScroll_Tick(object sender, EventArgs e)
        {
            // Each timer tick passes a step of 20 to the canvas window; the Interval is left at
            // the Timer default of 100 ms.
            frmCanvas.AutoScrollImage(20);
        }
        #endregion


        // 図形工房ダイアログ生成
        private void viewPainter_Click(object sender, EventArgs e)
        {
            // Goes through ShowDialogAutoPlace, so motif mode turns on with its button pushed.
            ShowDialogAutoPlace();
        }

#region ヘルプメニュー-バージョン情報
        private void helpAbout_Click(object sender, EventArgs e)
        {
            // Shown modally with the main form as owner.
            DialogAboutBox dlgAboutBox = new DialogAboutBox();
            dlgAboutBox.ShowDialog(FormMain.frmMain);	// ダイアログを呼び出す
        }
        #endregion

#region ヘルプメニュー-ユーザーズマニュアル
        private void helpUsersManual_Click(object sender, EventArgs e)
        {
            OpenTutrial();
        }


        private void OpenTutrial()
        {
            // Path is built from the startup folder, so the tutorial has to sit next to the
            // executable.
            string FileName = Application.StartupPath + "\\tutorial.pdf";
            Help.ShowHelp(this, FileName);
        }
        #endregion

#region サポートメソッド

        /// <summary>
        /// The exception details are not used; handling is the same exit prompt.
        /// </summary>
        private void ErrPermissonNotFound(FileNotFoundException err)
        {
            ExitNoPermisson();
        }

        private void ExitNoPermisson()
        {
            // The box has only an OK button, so closing it with OK leads to Application.Exit.
            DialogResult result = MessageBox.Show(
                                "使用許諾が見つかりません. アプリケーションを終了します.",
                                "使用許諾不在",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            if (result == DialogResult.OK)
            {
                Application.Exit();
            }
        }

        private void NotPermitted()
        {
            DialogResult result = MessageBox.Show(
                                "キーコードが不正です. アプリケーションを終了します.",
                                "不正入力",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            if (result == DialogResult.OK)
            {
                Application.Exit();
            }
        }



        /// <summary>
        /// Public so other forms can end the program with the trial-over message.
        /// </summary>
        public void NotPermitted2()
        {
            DialogResult result = MessageBox.Show(
                                "トライアル期間が終了しました.",
                                "期間終了",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            if (result == DialogResult.OK)
            {
                Application.Exit();
            }
        }

        #endregion



        public FormMain.ELMENTUNIT GetCurrentUnit()
        {
            return this.curUnit;
        }

        // mm,cm,inchの単位をピクセルに変換する
        public int ConvertElemenUnitToPix(int val)
        {
            int pix = 0;

            float currentReso = frmCanvas.curReso;
            switch (curUnit)
	        {
                case FormMain.ELMENTUNIT.mm:
                    pix = (int)(currentReso * val / 25.4);
                    break;

                case FormMain.ELMENTUNIT.cm:
                    pix = (int)(currentReso * val / 2.54);
                    break;

                case FormMain.ELMENTUNIT.inch:
                    pix = (int)(currentReso * val);
                    break;

                case FormMain.ELMENTUNIT.pix:
                    pix = val;
                    break;
            }
            return pix;
        }

        // ピクセルをmm,cm,inchなどの単位に変換する
        public int ConvertPixToUnit(int val)
        {
            int pix = 0;

            float currentReso = frmCanvas.curReso;
            switch (curUnit)
            {
                case FormMain.ELMENTUNIT.mm:
                    pix = (int)(25.4 * (float)val / currentReso);
                    break;

                case FormMain.ELMENTUNIT.cm:
                    pix = (int)(2.54 * (float)val / currentReso);
                    break;

                case FormMain.ELMENTUNIT.inch:
                    pix = (int)(val / currentReso);
                    break;
                case FormMain.ELMENTUNIT.pix:
                    pix = val;
                    break;
            }
            return pix;
        }


        /// <summary>
        /// Public undo snapshot for other windows to call before they change the canvas.
        /// </summary>
        public void BackUpCanvas()
        {
            this.bmpSecondCanvas = new Bitmap(this.bmpPrimeCanvas);
        }


        /// <summary>
        /// Entering free tiling forces composition on and trimming off; ReleaseFreeTilingMode
        /// clears only the free-tiling flag, leaving composition on.
        /// </summary>
        public void SetFreeTilingMode()
        {
            modeTrimming = false;
            tbTrimming.Pushed = false;
            modeComposition = true;
            tbComposition.Pushed = true;
            this.modeFreeTiling = true;
        }


        public void ReleaseFreeTilingMode()
        {
            this.modeFreeTiling = false;
        }

        private void viewSettingUnit_Click_1(object sender, EventArgs e)
        {
            ShowDialogSettingUnit();
        }

        /// <summary>
        /// ShowDialogSamplingRegion disables this item, so it cannot open a second region dialog
        /// until CloseDialogSamplingRegion runs.
        /// </summary>
        private void setSampleRegion_Click_1(object sender, EventArgs e)
        {
            ShowDialogSamplingRegion();
        }



    }
}
