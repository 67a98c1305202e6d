namespace TxtToBrl
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.stsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsTerminology1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsTerminology2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsTerminology3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsTerminology4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsTerminology5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsTerminology6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsDicLarn = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlButton2 = new System.Windows.Forms.Panel();
            this.btnBestSave = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDanEnd = new System.Windows.Forms.Button();
            this.btnDanBegin = new System.Windows.Forms.Button();
            this.btnDanNext = new System.Windows.Forms.Button();
            this.btnDanJump = new System.Windows.Forms.Button();
            this.btnMarkInput2 = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReTrans = new System.Windows.Forms.Button();
            this.btnDanBack = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.pnlButton1 = new System.Windows.Forms.Panel();
            this.btnReSave = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnMarkInput1 = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.prgProcStatus = new System.Windows.Forms.ProgressBar();
            this.rtxtGenbun = new TxtToBrl.MyRichTextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.subMenuList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SubMenuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.subMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.subMenuJoin = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.subMenuWebSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuWebSearch1 = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuWebSearch2 = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuWebSearch3 = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuItai = new System.Windows.Forms.ToolStripMenuItem();
            this.lblGenbun = new System.Windows.Forms.Label();
            this.lblWakati = new System.Windows.Forms.Label();
            this.rtxtWakati = new TxtToBrl.MyRichTextBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SubMenuUndo2 = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuRedo2 = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SubMenuCopy2 = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuCut2 = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuPaste2 = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuSelectAll2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblListClick = new System.Windows.Forms.Label();
            this.lblLearn = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstBunsetu = new System.Windows.Forms.ListBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenbun = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenbunEncode = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenbunUTF = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenbunSJIS = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenbunJIS = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenbunEUC = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWakati = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBestSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.menuBesSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBesxSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTxtSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuGenSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWakSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMokuroku = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTenyaku = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReTrans = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDanBack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDanNext = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDanBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDanEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDanJump = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSiori = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSioriJump = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMarkInput = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDicMainte = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDicExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDicImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDicBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDicBackupCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDicBackupReload = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDicSabunCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDicSabunAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuInitSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuOpinion = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SubMenuTtb = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuGenbun = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuBes = new System.Windows.Forms.ToolStripMenuItem();
            this.SubMenuFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.prgFile = new System.Windows.Forms.ProgressBar();
            this.label4 = new System.Windows.Forms.Label();
            this.rtxtTenji = new TxtToBrl.MyRichTextBox();
            this.stsStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlButton2.SuspendLayout();
            this.pnlButton1.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // stsStrip
            // 
            this.stsStrip.AutoSize = false;
            this.stsStrip.Font = new System.Drawing.Font("Yu Gothic UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stsLabel1,
            this.stsLabel2,
            this.stsLabel3,
            this.stsLabel4,
            this.stsTerminology1,
            this.stsTerminology2,
            this.stsTerminology3,
            this.stsTerminology4,
            this.stsTerminology5,
            this.stsTerminology6,
            this.stsDicLarn});
            this.stsStrip.Location = new System.Drawing.Point(0, 537);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Padding = new System.Windows.Forms.Padding(1, 0, 17, 0);
            this.stsStrip.Size = new System.Drawing.Size(1004, 24);
            this.stsStrip.TabIndex = 5;
            this.stsStrip.Text = "statusStrip1";
            // 
            // stsLabel1
            // 
            this.stsLabel1.AutoSize = false;
            this.stsLabel1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsLabel1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsLabel1.Name = "stsLabel1";
            this.stsLabel1.Size = new System.Drawing.Size(65, 19);
            this.stsLabel1.Text = "処理モード";
            // 
            // stsLabel2
            // 
            this.stsLabel2.AutoSize = false;
            this.stsLabel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsLabel2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsLabel2.Name = "stsLabel2";
            this.stsLabel2.Size = new System.Drawing.Size(51, 19);
            this.stsLabel2.Text = "高精度";
            this.stsLabel2.Click += new System.EventHandler(this.stsLabel_Click);
            // 
            // stsLabel3
            // 
            this.stsLabel3.AutoSize = false;
            this.stsLabel3.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsLabel3.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsLabel3.Name = "stsLabel3";
            this.stsLabel3.Size = new System.Drawing.Size(100, 19);
            // 
            // stsLabel4
            // 
            this.stsLabel4.AutoSize = false;
            this.stsLabel4.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsLabel4.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F);
            this.stsLabel4.Name = "stsLabel4";
            this.stsLabel4.Size = new System.Drawing.Size(104, 19);
            this.stsLabel4.Text = "ルビ注釈処理あり";
            // 
            // stsTerminology1
            // 
            this.stsTerminology1.AutoSize = false;
            this.stsTerminology1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsTerminology1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsTerminology1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsTerminology1.Name = "stsTerminology1";
            this.stsTerminology1.Size = new System.Drawing.Size(134, 19);
            this.stsTerminology1.Text = "歴史的仮名遣い・古語";
            this.stsTerminology1.Click += new System.EventHandler(this.stsTerminology_Click);
            // 
            // stsTerminology2
            // 
            this.stsTerminology2.AutoSize = false;
            this.stsTerminology2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsTerminology2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsTerminology2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsTerminology2.Name = "stsTerminology2";
            this.stsTerminology2.Size = new System.Drawing.Size(90, 19);
            this.stsTerminology2.Text = "仏教専門用語";
            this.stsTerminology2.Click += new System.EventHandler(this.stsTerminology_Click);
            // 
            // stsTerminology3
            // 
            this.stsTerminology3.AutoSize = false;
            this.stsTerminology3.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsTerminology3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsTerminology3.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsTerminology3.Name = "stsTerminology3";
            this.stsTerminology3.Size = new System.Drawing.Size(90, 19);
            this.stsTerminology3.Text = "医学専門用語";
            this.stsTerminology3.Click += new System.EventHandler(this.stsTerminology_Click);
            // 
            // stsTerminology4
            // 
            this.stsTerminology4.AutoSize = false;
            this.stsTerminology4.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsTerminology4.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsTerminology4.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsTerminology4.Name = "stsTerminology4";
            this.stsTerminology4.Size = new System.Drawing.Size(90, 19);
            this.stsTerminology4.Text = "法律専門用語";
            this.stsTerminology4.Click += new System.EventHandler(this.stsTerminology_Click);
            // 
            // stsTerminology5
            // 
            this.stsTerminology5.AutoSize = false;
            this.stsTerminology5.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsTerminology5.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsTerminology5.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsTerminology5.Name = "stsTerminology5";
            this.stsTerminology5.Size = new System.Drawing.Size(103, 19);
            this.stsTerminology5.Text = "物理学専門用語";
            this.stsTerminology5.Click += new System.EventHandler(this.stsTerminology_Click);
            // 
            // stsTerminology6
            // 
            this.stsTerminology6.AutoSize = false;
            this.stsTerminology6.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsTerminology6.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsTerminology6.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsTerminology6.Name = "stsTerminology6";
            this.stsTerminology6.Size = new System.Drawing.Size(64, 19);
            this.stsTerminology6.Text = "数学記号";
            this.stsTerminology6.Click += new System.EventHandler(this.stsTerminology_Click);
            // 
            // stsDicLarn
            // 
            this.stsDicLarn.AutoSize = false;
            this.stsDicLarn.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.stsDicLarn.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.stsDicLarn.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsDicLarn.Name = "stsDicLarn";
            this.stsDicLarn.Size = new System.Drawing.Size(100, 19);
            this.stsDicLarn.Text = "辞書学習：手動";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rtxtGenbun, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblGenbun, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblWakati, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.rtxtWakati, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 24);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1001, 420);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlButton2);
            this.panel2.Controls.Add(this.txtPath);
            this.panel2.Controls.Add(this.pnlButton1);
            this.panel2.Controls.Add(this.prgProcStatus);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(500, 120);
            this.panel2.TabIndex = 0;
            // 
            // pnlButton2
            // 
            this.pnlButton2.Controls.Add(this.btnBestSave);
            this.pnlButton2.Controls.Add(this.btnSave);
            this.pnlButton2.Controls.Add(this.btnDanEnd);
            this.pnlButton2.Controls.Add(this.btnDanBegin);
            this.pnlButton2.Controls.Add(this.btnDanNext);
            this.pnlButton2.Controls.Add(this.btnDanJump);
            this.pnlButton2.Controls.Add(this.btnMarkInput2);
            this.pnlButton2.Controls.Add(this.btnClose);
            this.pnlButton2.Controls.Add(this.btnReTrans);
            this.pnlButton2.Controls.Add(this.btnDanBack);
            this.pnlButton2.Location = new System.Drawing.Point(0, 20);
            this.pnlButton2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlButton2.Name = "pnlButton2";
            this.pnlButton2.Size = new System.Drawing.Size(500, 81);
            this.pnlButton2.TabIndex = 2;
            // 
            // btnBestSave
            // 
            this.btnBestSave.Location = new System.Drawing.Point(120, 49);
            this.btnBestSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBestSave.Name = "btnBestSave";
            this.btnBestSave.Size = new System.Drawing.Size(112, 31);
            this.btnBestSave.TabIndex = 9;
            this.btnBestSave.Text = "名前を付けて保存";
            this.btnBestSave.UseVisualStyleBackColor = true;
            this.btnBestSave.Click += new System.EventHandler(this.btnBestSave_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(120, 49);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(112, 31);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "上書き保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDanEnd
            // 
            this.btnDanEnd.Location = new System.Drawing.Point(391, 2);
            this.btnDanEnd.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDanEnd.Name = "btnDanEnd";
            this.btnDanEnd.Size = new System.Drawing.Size(78, 44);
            this.btnDanEnd.TabIndex = 4;
            this.btnDanEnd.Text = "末尾(&M)";
            this.btnDanEnd.UseVisualStyleBackColor = true;
            this.btnDanEnd.Click += new System.EventHandler(this.btnDanEnd_Click);
            // 
            // btnDanBegin
            // 
            this.btnDanBegin.Location = new System.Drawing.Point(2, 2);
            this.btnDanBegin.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDanBegin.Name = "btnDanBegin";
            this.btnDanBegin.Size = new System.Drawing.Size(78, 44);
            this.btnDanBegin.TabIndex = 0;
            this.btnDanBegin.Text = "先頭(&B)";
            this.btnDanBegin.UseVisualStyleBackColor = true;
            this.btnDanBegin.Click += new System.EventHandler(this.btnDanBegin_Click);
            // 
            // btnDanNext
            // 
            this.btnDanNext.Location = new System.Drawing.Point(289, 2);
            this.btnDanNext.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDanNext.Name = "btnDanNext";
            this.btnDanNext.Size = new System.Drawing.Size(97, 44);
            this.btnDanNext.TabIndex = 3;
            this.btnDanNext.Text = "次の段落(&N)";
            this.btnDanNext.UseVisualStyleBackColor = true;
            this.btnDanNext.Click += new System.EventHandler(this.btnDanNext_Click);
            // 
            // btnDanJump
            // 
            this.btnDanJump.Location = new System.Drawing.Point(238, 48);
            this.btnDanJump.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDanJump.Name = "btnDanJump";
            this.btnDanJump.Size = new System.Drawing.Size(112, 31);
            this.btnDanJump.TabIndex = 7;
            this.btnDanJump.Text = "段落ジャンプ(&J)";
            this.btnDanJump.UseVisualStyleBackColor = true;
            this.btnDanJump.Click += new System.EventHandler(this.btnDanJump_Click);
            // 
            // btnMarkInput2
            // 
            this.btnMarkInput2.Location = new System.Drawing.Point(356, 48);
            this.btnMarkInput2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnMarkInput2.Name = "btnMarkInput2";
            this.btnMarkInput2.Size = new System.Drawing.Size(112, 31);
            this.btnMarkInput2.TabIndex = 8;
            this.btnMarkInput2.Text = "特殊記号(&Y)";
            this.btnMarkInput2.UseVisualStyleBackColor = true;
            this.btnMarkInput2.Click += new System.EventHandler(this.btnMarkInput2_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(2, 48);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 31);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "文書を閉じる(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReTrans
            // 
            this.btnReTrans.Location = new System.Drawing.Point(187, 2);
            this.btnReTrans.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnReTrans.Name = "btnReTrans";
            this.btnReTrans.Size = new System.Drawing.Size(97, 44);
            this.btnReTrans.TabIndex = 2;
            this.btnReTrans.Text = "段落再点訳(&R)";
            this.btnReTrans.UseVisualStyleBackColor = true;
            this.btnReTrans.Click += new System.EventHandler(this.btnReTrans_Click);
            // 
            // btnDanBack
            // 
            this.btnDanBack.Location = new System.Drawing.Point(85, 2);
            this.btnDanBack.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDanBack.Name = "btnDanBack";
            this.btnDanBack.Size = new System.Drawing.Size(97, 44);
            this.btnDanBack.TabIndex = 1;
            this.btnDanBack.Text = "前の段落(&P)";
            this.btnDanBack.UseVisualStyleBackColor = true;
            this.btnDanBack.Click += new System.EventHandler(this.btnDanBack_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(3, 1);
            this.txtPath.Margin = new System.Windows.Forms.Padding(0);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(494, 20);
            this.txtPath.TabIndex = 0;
            // 
            // pnlButton1
            // 
            this.pnlButton1.Controls.Add(this.btnReSave);
            this.pnlButton1.Controls.Add(this.btnOpen);
            this.pnlButton1.Controls.Add(this.btnMarkInput1);
            this.pnlButton1.Controls.Add(this.btnExit);
            this.pnlButton1.Controls.Add(this.btnTest);
            this.pnlButton1.Controls.Add(this.btnClear);
            this.pnlButton1.Location = new System.Drawing.Point(0, 20);
            this.pnlButton1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlButton1.Name = "pnlButton1";
            this.pnlButton1.Size = new System.Drawing.Size(500, 81);
            this.pnlButton1.TabIndex = 1;
            // 
            // btnReSave
            // 
            this.btnReSave.Location = new System.Drawing.Point(110, 48);
            this.btnReSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnReSave.Name = "btnReSave";
            this.btnReSave.Size = new System.Drawing.Size(112, 31);
            this.btnReSave.TabIndex = 3;
            this.btnReSave.Text = "名前を付けて保存";
            this.btnReSave.UseVisualStyleBackColor = true;
            this.btnReSave.Click += new System.EventHandler(this.btnReSave_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(229, 49);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(131, 31);
            this.btnOpen.TabIndex = 4;
            this.btnOpen.Text = "ファイルを開く(&O)";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnMarkInput1
            // 
            this.btnMarkInput1.Location = new System.Drawing.Point(367, 49);
            this.btnMarkInput1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnMarkInput1.Name = "btnMarkInput1";
            this.btnMarkInput1.Size = new System.Drawing.Size(112, 31);
            this.btnMarkInput1.TabIndex = 5;
            this.btnMarkInput1.Text = "特殊記号(&Y)";
            this.btnMarkInput1.UseVisualStyleBackColor = true;
            this.btnMarkInput1.Click += new System.EventHandler(this.btnMarkInput1_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(1, 48);
            this.btnExit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(102, 31);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "終了(&X)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(155, 3);
            this.btnTest.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(150, 44);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "テスト点訳(&R)";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(1, 3);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(150, 44);
            this.btnClear.TabIndex = 0;
            this.btnClear.Text = "画面クリア(&C)";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // prgProcStatus
            // 
            this.prgProcStatus.Location = new System.Drawing.Point(2, 103);
            this.prgProcStatus.Margin = new System.Windows.Forms.Padding(0);
            this.prgProcStatus.Name = "prgProcStatus";
            this.prgProcStatus.Size = new System.Drawing.Size(495, 14);
            this.prgProcStatus.TabIndex = 3;
            // 
            // rtxtGenbun
            // 
            this.rtxtGenbun.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxtGenbun.BackColor = System.Drawing.SystemColors.Window;
            this.rtxtGenbun.ContextMenuStrip = this.contextMenuStrip;
            this.rtxtGenbun.DetectUrls = false;
            this.rtxtGenbun.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rtxtGenbun.Location = new System.Drawing.Point(0, 136);
            this.rtxtGenbun.Margin = new System.Windows.Forms.Padding(0);
            this.rtxtGenbun.Name = "rtxtGenbun";
            this.rtxtGenbun.NotPaint = false;
            this.rtxtGenbun.PasteSelection = -1;
            this.rtxtGenbun.ShortcutsEnabled = false;
            this.rtxtGenbun.Size = new System.Drawing.Size(500, 284);
            this.rtxtGenbun.SpaceDisp = false;
            this.rtxtGenbun.TabIndex = 2;
            this.rtxtGenbun.Text = "";
            this.rtxtGenbun.SelectionChanged += new System.EventHandler(this.rtxtGenbun_SelectionChanged);
            this.rtxtGenbun.TextChanged += new System.EventHandler(this.rtxtGenbun_TextChanged);
            this.rtxtGenbun.Enter += new System.EventHandler(this.rtxtGenbun_Enter);
            this.rtxtGenbun.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtxtGenbun_KeyDown);
            this.rtxtGenbun.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxt_MouseDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.subMenuList,
            this.toolStripSeparator1,
            this.SubMenuUndo,
            this.SubMenuRedo,
            this.toolStripSeparator11,
            this.subMenuCopy,
            this.subMenuCut,
            this.subMenuPaste,
            this.subMenuSelectAll,
            this.toolStripSeparator2,
            this.subMenuJoin,
            this.subMenuSplit,
            this.toolStripSeparator13,
            this.subMenuWebSearch});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(252, 270);
            this.contextMenuStrip.Opened += new System.EventHandler(this.contextMenuStrip_Opened);
            // 
            // subMenuList
            // 
            this.subMenuList.Name = "subMenuList";
            this.subMenuList.Size = new System.Drawing.Size(251, 22);
            this.subMenuList.Text = "解析リスト(&L)";
            this.subMenuList.Click += new System.EventHandler(this.subMenuList_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(248, 6);
            // 
            // SubMenuUndo
            // 
            this.SubMenuUndo.Name = "SubMenuUndo";
            this.SubMenuUndo.Size = new System.Drawing.Size(251, 22);
            this.SubMenuUndo.Text = "元に戻す(&U)";
            this.SubMenuUndo.Click += new System.EventHandler(this.SubMenuUndo_Click);
            // 
            // SubMenuRedo
            // 
            this.SubMenuRedo.Name = "SubMenuRedo";
            this.SubMenuRedo.Size = new System.Drawing.Size(251, 22);
            this.SubMenuRedo.Text = "やり直し(&R)";
            this.SubMenuRedo.Click += new System.EventHandler(this.SubMenuRedo_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(248, 6);
            // 
            // subMenuCopy
            // 
            this.subMenuCopy.Name = "subMenuCopy";
            this.subMenuCopy.Size = new System.Drawing.Size(251, 22);
            this.subMenuCopy.Text = "コピー(&C)";
            this.subMenuCopy.Click += new System.EventHandler(this.subMenuCopy_Click);
            // 
            // subMenuCut
            // 
            this.subMenuCut.Name = "subMenuCut";
            this.subMenuCut.Size = new System.Drawing.Size(251, 22);
            this.subMenuCut.Text = "切り取り(&X)";
            this.subMenuCut.Click += new System.EventHandler(this.subMenuCut_Click);
            // 
            // subMenuPaste
            // 
            this.subMenuPaste.Name = "subMenuPaste";
            this.subMenuPaste.Size = new System.Drawing.Size(251, 22);
            this.subMenuPaste.Text = "貼り付け(&P)";
            this.subMenuPaste.Click += new System.EventHandler(this.subMenuPaste_Click);
            // 
            // subMenuSelectAll
            // 
            this.subMenuSelectAll.Name = "subMenuSelectAll";
            this.subMenuSelectAll.Size = new System.Drawing.Size(251, 22);
            this.subMenuSelectAll.Text = "全てを選択(&A)";
            this.subMenuSelectAll.Click += new System.EventHandler(this.subMenuSelectAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(248, 6);
            // 
            // subMenuJoin
            // 
            this.subMenuJoin.Name = "subMenuJoin";
            this.subMenuJoin.Size = new System.Drawing.Size(251, 22);
            this.subMenuJoin.Text = "現在の段落と次の段落を結合する(&J)";
            this.subMenuJoin.Click += new System.EventHandler(this.subMenuJoin_Click);
            // 
            // subMenuSplit
            // 
            this.subMenuSplit.Name = "subMenuSplit";
            this.subMenuSplit.Size = new System.Drawing.Size(251, 22);
            this.subMenuSplit.Text = "カーソル位置で段落を分割する(&S)";
            this.subMenuSplit.Click += new System.EventHandler(this.subMenuSplit_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(248, 6);
            // 
            // subMenuWebSearch
            // 
            this.subMenuWebSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.subMenuWebSearch2,
            this.subMenuWebSearch1,
            this.subMenuWebSearch3,
            this.subMenuItai});
            this.subMenuWebSearch.Name = "subMenuWebSearch";
            this.subMenuWebSearch.Size = new System.Drawing.Size(251, 22);
            this.subMenuWebSearch.Text = "web検索(&W)";
            // 
            // subMenuWebSearch1
            // 
            this.subMenuWebSearch1.Name = "subMenuWebSearch1";
            this.subMenuWebSearch1.Size = new System.Drawing.Size(210, 22);
            this.subMenuWebSearch1.Text = "点訳ナビゲーター(&N)";
            this.subMenuWebSearch1.Visible = false;
            this.subMenuWebSearch1.Click += new System.EventHandler(this.subMenuWebSearch1_Click);
            // 
            // subMenuWebSearch2
            // 
            this.subMenuWebSearch2.Name = "subMenuWebSearch2";
            this.subMenuWebSearch2.Size = new System.Drawing.Size(210, 22);
            this.subMenuWebSearch2.Text = "点訳フォーラム(&F)";
            this.subMenuWebSearch2.Click += new System.EventHandler(this.subMenuWebSearch2_Click);
            // 
            // subMenuWebSearch3
            // 
            this.subMenuWebSearch3.Name = "subMenuWebSearch3";
            this.subMenuWebSearch3.Size = new System.Drawing.Size(210, 22);
            this.subMenuWebSearch3.Text = "Google(&G)";
            this.subMenuWebSearch3.Click += new System.EventHandler(this.subMenuWebSearch3_Click);
            // 
            // subMenuItai
            // 
            this.subMenuItai.CheckOnClick = true;
            this.subMenuItai.Name = "subMenuItai";
            this.subMenuItai.Size = new System.Drawing.Size(210, 22);
            this.subMenuItai.Text = "異体字は母字に変換する(&T)";
            // 
            // lblGenbun
            // 
            this.lblGenbun.AutoSize = true;
            this.lblGenbun.Location = new System.Drawing.Point(0, 123);
            this.lblGenbun.Margin = new System.Windows.Forms.Padding(0);
            this.lblGenbun.Name = "lblGenbun";
            this.lblGenbun.Size = new System.Drawing.Size(50, 13);
            this.lblGenbun.TabIndex = 1;
            this.lblGenbun.Text = "原文(&G)";
            // 
            // lblWakati
            // 
            this.lblWakati.AutoSize = true;
            this.lblWakati.Location = new System.Drawing.Point(500, 123);
            this.lblWakati.Margin = new System.Windows.Forms.Padding(0);
            this.lblWakati.Name = "lblWakati";
            this.lblWakati.Size = new System.Drawing.Size(82, 13);
            this.lblWakati.TabIndex = 3;
            this.lblWakati.Text = "分かち書き(&W)";
            // 
            // rtxtWakati
            // 
            this.rtxtWakati.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxtWakati.BackColor = System.Drawing.SystemColors.Window;
            this.rtxtWakati.ContextMenuStrip = this.contextMenuStrip2;
            this.rtxtWakati.DetectUrls = false;
            this.rtxtWakati.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rtxtWakati.Location = new System.Drawing.Point(500, 136);
            this.rtxtWakati.Margin = new System.Windows.Forms.Padding(0);
            this.rtxtWakati.Name = "rtxtWakati";
            this.rtxtWakati.NotPaint = false;
            this.rtxtWakati.PasteSelection = -1;
            this.rtxtWakati.ShortcutsEnabled = false;
            this.rtxtWakati.Size = new System.Drawing.Size(501, 284);
            this.rtxtWakati.SpaceDisp = false;
            this.rtxtWakati.TabIndex = 4;
            this.rtxtWakati.Text = "";
            this.rtxtWakati.SelectionChanged += new System.EventHandler(this.rtxtWakati_SelectionChanged);
            this.rtxtWakati.Click += new System.EventHandler(this.rtxtWakati_Click);
            this.rtxtWakati.TextChanged += new System.EventHandler(this.rtxtWakati_TextChanged);
            this.rtxtWakati.Enter += new System.EventHandler(this.rtxtWakati_Enter);
            this.rtxtWakati.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtxtWakati_KeyDown);
            this.rtxtWakati.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxtWakati_KeyPress);
            this.rtxtWakati.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxt_MouseDown);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SubMenuUndo2,
            this.SubMenuRedo2,
            this.SubMenuSeparator2,
            this.SubMenuCopy2,
            this.SubMenuCut2,
            this.SubMenuPaste2,
            this.SubMenuSelectAll2});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(145, 142);
            this.contextMenuStrip2.Opened += new System.EventHandler(this.contextMenuStrip2_Opened);
            // 
            // SubMenuUndo2
            // 
            this.SubMenuUndo2.Name = "SubMenuUndo2";
            this.SubMenuUndo2.Size = new System.Drawing.Size(144, 22);
            this.SubMenuUndo2.Text = "元に戻す(&U)";
            this.SubMenuUndo2.Click += new System.EventHandler(this.SubMenuUndo2_Click);
            // 
            // SubMenuRedo2
            // 
            this.SubMenuRedo2.Name = "SubMenuRedo2";
            this.SubMenuRedo2.Size = new System.Drawing.Size(144, 22);
            this.SubMenuRedo2.Text = "やり直す(&R)";
            this.SubMenuRedo2.Click += new System.EventHandler(this.SubMenuRedo2_Click);
            // 
            // SubMenuSeparator2
            // 
            this.SubMenuSeparator2.Name = "SubMenuSeparator2";
            this.SubMenuSeparator2.Size = new System.Drawing.Size(141, 6);
            // 
            // SubMenuCopy2
            // 
            this.SubMenuCopy2.Name = "SubMenuCopy2";
            this.SubMenuCopy2.Size = new System.Drawing.Size(144, 22);
            this.SubMenuCopy2.Text = "コピー(&C)";
            this.SubMenuCopy2.Click += new System.EventHandler(this.SubMenuCopy2_Click);
            // 
            // SubMenuCut2
            // 
            this.SubMenuCut2.Name = "SubMenuCut2";
            this.SubMenuCut2.Size = new System.Drawing.Size(144, 22);
            this.SubMenuCut2.Text = "切り取り(&X)";
            this.SubMenuCut2.Click += new System.EventHandler(this.SubMenuCut2_Click);
            // 
            // SubMenuPaste2
            // 
            this.SubMenuPaste2.Name = "SubMenuPaste2";
            this.SubMenuPaste2.Size = new System.Drawing.Size(144, 22);
            this.SubMenuPaste2.Text = "貼り付け(&P)";
            this.SubMenuPaste2.Click += new System.EventHandler(this.SubMenuPaste2_Click);
            // 
            // SubMenuSelectAll2
            // 
            this.SubMenuSelectAll2.Name = "SubMenuSelectAll2";
            this.SubMenuSelectAll2.Size = new System.Drawing.Size(144, 22);
            this.SubMenuSelectAll2.Text = "全てを選択(&A)";
            this.SubMenuSelectAll2.Click += new System.EventHandler(this.SubMenuSelectAll2_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lblListClick);
            this.panel1.Controls.Add(this.lblLearn);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lstBunsetu);
            this.panel1.Location = new System.Drawing.Point(500, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(501, 117);
            this.panel1.TabIndex = 5;
            // 
            // lblListClick
            // 
            this.lblListClick.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblListClick.Location = new System.Drawing.Point(348, 5);
            this.lblListClick.Name = "lblListClick";
            this.lblListClick.Size = new System.Drawing.Size(151, 13);
            this.lblListClick.TabIndex = 3;
            this.lblListClick.Text = "※ダブルクリック/エンターで決定";
            this.lblListClick.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblLearn
            // 
            this.lblLearn.AutoSize = true;
            this.lblLearn.Location = new System.Drawing.Point(110, 6);
            this.lblLearn.Name = "lblLearn";
            this.lblLearn.Size = new System.Drawing.Size(73, 13);
            this.lblLearn.TabIndex = 2;
            this.lblLearn.Text = "学習中．．．";
            this.lblLearn.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "文節候補一覧(&L)";
            // 
            // lstBunsetu
            // 
            this.lstBunsetu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBunsetu.BackColor = System.Drawing.SystemColors.Window;
            this.lstBunsetu.FormattingEnabled = true;
            this.lstBunsetu.HorizontalScrollbar = true;
            this.lstBunsetu.Location = new System.Drawing.Point(0, 21);
            this.lstBunsetu.Margin = new System.Windows.Forms.Padding(0);
            this.lstBunsetu.Name = "lstBunsetu";
            this.lstBunsetu.Size = new System.Drawing.Size(498, 95);
            this.lstBunsetu.TabIndex = 1;
            this.lstBunsetu.Click += new System.EventHandler(this.lstBunsetu_Click);
            this.lstBunsetu.DoubleClick += new System.EventHandler(this.lstBunsetu_DoubleClick);
            this.lstBunsetu.Enter += new System.EventHandler(this.lstBunsetu_Enter);
            this.lstBunsetu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBunsetu_KeyDown);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Window;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuTenyaku,
            this.menuDic,
            this.menuSet,
            this.menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1004, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGenbun,
            this.menuGenbunEncode,
            this.menuWakati,
            this.toolStripSeparator14,
            this.menuSave,
            this.menuReSave,
            this.menuBestSave,
            this.toolStripSeparator15,
            this.menuBesSave,
            this.menuBesxSave,
            this.menuTxtSave,
            this.toolStripSeparator16,
            this.menuPrint,
            this.menuClose,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(67, 20);
            this.menuFile.Text = "ファイル(&F)";
            // 
            // menuGenbun
            // 
            this.menuGenbun.Name = "menuGenbun";
            this.menuGenbun.ShortcutKeyDisplayString = "";
            this.menuGenbun.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
            this.menuGenbun.Size = new System.Drawing.Size(285, 22);
            this.menuGenbun.Text = "原文ファイルを開く(*.txt)(&O)";
            this.menuGenbun.Click += new System.EventHandler(this.menuGenbun_Click);
            // 
            // menuGenbunEncode
            // 
            this.menuGenbunEncode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGenbunUTF,
            this.menuGenbunSJIS,
            this.menuGenbunJIS,
            this.menuGenbunEUC});
            this.menuGenbunEncode.Name = "menuGenbunEncode";
            this.menuGenbunEncode.Size = new System.Drawing.Size(285, 22);
            this.menuGenbunEncode.Text = "原文ファイルを開く(文字コードを指定して開く)";
            // 
            // menuGenbunUTF
            // 
            this.menuGenbunUTF.Name = "menuGenbunUTF";
            this.menuGenbunUTF.Size = new System.Drawing.Size(120, 22);
            this.menuGenbunUTF.Text = "UTF-8(&U)";
            this.menuGenbunUTF.Click += new System.EventHandler(this.menuGenbunEncode_Click);
            // 
            // menuGenbunSJIS
            // 
            this.menuGenbunSJIS.Name = "menuGenbunSJIS";
            this.menuGenbunSJIS.Size = new System.Drawing.Size(120, 22);
            this.menuGenbunSJIS.Text = "S-JIS(&S)";
            this.menuGenbunSJIS.Click += new System.EventHandler(this.menuGenbunEncode_Click);
            // 
            // menuGenbunJIS
            // 
            this.menuGenbunJIS.Name = "menuGenbunJIS";
            this.menuGenbunJIS.Size = new System.Drawing.Size(120, 22);
            this.menuGenbunJIS.Text = "JIS(&J)";
            this.menuGenbunJIS.Click += new System.EventHandler(this.menuGenbunEncode_Click);
            // 
            // menuGenbunEUC
            // 
            this.menuGenbunEUC.Name = "menuGenbunEUC";
            this.menuGenbunEUC.Size = new System.Drawing.Size(120, 22);
            this.menuGenbunEUC.Text = "EUC(&E)";
            this.menuGenbunEUC.Click += new System.EventHandler(this.menuGenbunEncode_Click);
            // 
            // menuWakati
            // 
            this.menuWakati.Name = "menuWakati";
            this.menuWakati.Size = new System.Drawing.Size(285, 22);
            this.menuWakati.Text = "点訳ファイルを開く(*.best)(&T)";
            this.menuWakati.Click += new System.EventHandler(this.menuWakati_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(282, 6);
            // 
            // menuSave
            // 
            this.menuSave.Name = "menuSave";
            this.menuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuSave.Size = new System.Drawing.Size(285, 22);
            this.menuSave.Text = "上書き保存(*.best)(&S)";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuReSave
            // 
            this.menuReSave.AutoToolTip = true;
            this.menuReSave.Name = "menuReSave";
            this.menuReSave.ShowShortcutKeys = false;
            this.menuReSave.Size = new System.Drawing.Size(285, 22);
            this.menuReSave.Text = "名前を付けて保存(*.best)(&A)";
            this.menuReSave.ToolTipText = "このメニューで点訳ファイルを作成（保存）してください。";
            this.menuReSave.Click += new System.EventHandler(this.menuReSave_Click);
            // 
            // menuBestSave
            // 
            this.menuBestSave.Name = "menuBestSave";
            this.menuBestSave.ShowShortcutKeys = false;
            this.menuBestSave.Size = new System.Drawing.Size(285, 22);
            this.menuBestSave.Text = "点訳ファイルを作成(*.best)(&A)";
            this.menuBestSave.Click += new System.EventHandler(this.menuBestSave_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(282, 6);
            // 
            // menuBesSave
            // 
            this.menuBesSave.Name = "menuBesSave";
            this.menuBesSave.Size = new System.Drawing.Size(285, 22);
            this.menuBesSave.Text = "BESファイルを作成(&B)";
            this.menuBesSave.Click += new System.EventHandler(this.menuBesSave_Click);
            // 
            // menuBesxSave
            // 
            this.menuBesxSave.Name = "menuBesxSave";
            this.menuBesxSave.Size = new System.Drawing.Size(285, 22);
            this.menuBesxSave.Text = "BESXファイルを作成(&E)";
            this.menuBesxSave.Click += new System.EventHandler(this.menuBesxSave_Click);
            // 
            // menuTxtSave
            // 
            this.menuTxtSave.Name = "menuTxtSave";
            this.menuTxtSave.Size = new System.Drawing.Size(285, 22);
            this.menuTxtSave.Text = "テキストファイルを作成(&G)";
            this.menuTxtSave.Click += new System.EventHandler(this.menuTxtSave_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(282, 6);
            // 
            // menuPrint
            // 
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.Size = new System.Drawing.Size(285, 22);
            this.menuPrint.Text = "印刷(&P)";
            this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
            // 
            // menuClose
            // 
            this.menuClose.Name = "menuClose";
            this.menuClose.Size = new System.Drawing.Size(285, 22);
            this.menuClose.Text = "文書を閉じる(&C)";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(285, 22);
            this.menuExit.Text = "終了(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUndo,
            this.menuRedo,
            this.toolStripSeparator6,
            this.menuCopy,
            this.menuPaste,
            this.menuCut,
            this.toolStripSeparator5,
            this.menuSelectAll,
            this.toolStripSeparator4,
            this.menuGenSearch,
            this.menuWakSearch,
            this.toolStripSeparator3,
            this.menuMokuroku});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(57, 20);
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.DropDownOpened += new System.EventHandler(this.menuEdit_DropDownOpened);
            // 
            // menuUndo
            // 
            this.menuUndo.Enabled = false;
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.ShortcutKeyDisplayString = "Ctrl+Z";
            this.menuUndo.Size = new System.Drawing.Size(184, 22);
            this.menuUndo.Text = "元に戻す(&U)";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.Enabled = false;
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.ShortcutKeyDisplayString = "Ctrl+Y";
            this.menuRedo.Size = new System.Drawing.Size(184, 22);
            this.menuRedo.Text = "やり直し(&R)";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(181, 6);
            // 
            // menuCopy
            // 
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.menuCopy.Size = new System.Drawing.Size(184, 22);
            this.menuCopy.Text = "コピー(&C)";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.menuPaste.Size = new System.Drawing.Size(184, 22);
            this.menuPaste.Text = "貼り付け(&P)";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuCut
            // 
            this.menuCut.Name = "menuCut";
            this.menuCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.menuCut.Size = new System.Drawing.Size(184, 22);
            this.menuCut.Text = "切り取り(&T)";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(181, 6);
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
            this.menuSelectAll.Size = new System.Drawing.Size(184, 22);
            this.menuSelectAll.Text = "すべて選択(&A)";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(181, 6);
            // 
            // menuGenSearch
            // 
            this.menuGenSearch.Name = "menuGenSearch";
            this.menuGenSearch.Size = new System.Drawing.Size(184, 22);
            this.menuGenSearch.Text = "原文検索(&G)";
            this.menuGenSearch.Click += new System.EventHandler(this.menuGenSearch_Click);
            // 
            // menuWakSearch
            // 
            this.menuWakSearch.Name = "menuWakSearch";
            this.menuWakSearch.Size = new System.Drawing.Size(184, 22);
            this.menuWakSearch.Text = "分かち書き検索(&W)";
            this.menuWakSearch.Click += new System.EventHandler(this.menuWakSearch_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // menuMokuroku
            // 
            this.menuMokuroku.Name = "menuMokuroku";
            this.menuMokuroku.Size = new System.Drawing.Size(184, 22);
            this.menuMokuroku.Text = "目録情報の編集(&M)";
            this.menuMokuroku.Visible = false;
            this.menuMokuroku.Click += new System.EventHandler(this.menuMokuroku_Click);
            // 
            // menuTenyaku
            // 
            this.menuTenyaku.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCondition,
            this.menuTest,
            this.menuReTrans,
            this.toolStripSeparator7,
            this.menuDanBack,
            this.menuDanNext,
            this.menuDanBegin,
            this.menuDanEnd,
            this.menuDanJump,
            this.toolStripSeparator8,
            this.menuSiori,
            this.menuSioriJump,
            this.toolStripSeparator9,
            this.menuMarkInput});
            this.menuTenyaku.Name = "menuTenyaku";
            this.menuTenyaku.Size = new System.Drawing.Size(57, 20);
            this.menuTenyaku.Text = "点訳(&T)";
            // 
            // menuCondition
            // 
            this.menuCondition.Name = "menuCondition";
            this.menuCondition.Size = new System.Drawing.Size(170, 22);
            this.menuCondition.Text = "点訳条件の変更(&T)";
            this.menuCondition.Click += new System.EventHandler(this.menuCondition_Click);
            // 
            // menuTest
            // 
            this.menuTest.Name = "menuTest";
            this.menuTest.Size = new System.Drawing.Size(170, 22);
            this.menuTest.Text = "テスト点訳(&R)";
            this.menuTest.Click += new System.EventHandler(this.menuTest_Click);
            // 
            // menuReTrans
            // 
            this.menuReTrans.Name = "menuReTrans";
            this.menuReTrans.Size = new System.Drawing.Size(170, 22);
            this.menuReTrans.Text = "段落再点訳(&R)";
            this.menuReTrans.Click += new System.EventHandler(this.menuReTrans_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(167, 6);
            // 
            // menuDanBack
            // 
            this.menuDanBack.Name = "menuDanBack";
            this.menuDanBack.Size = new System.Drawing.Size(170, 22);
            this.menuDanBack.Text = "前の段落(&P)";
            this.menuDanBack.Click += new System.EventHandler(this.menuDanBack_Click);
            // 
            // menuDanNext
            // 
            this.menuDanNext.Name = "menuDanNext";
            this.menuDanNext.Size = new System.Drawing.Size(170, 22);
            this.menuDanNext.Text = "次の段階(&N)";
            this.menuDanNext.Click += new System.EventHandler(this.menuDanNext_Click);
            // 
            // menuDanBegin
            // 
            this.menuDanBegin.Name = "menuDanBegin";
            this.menuDanBegin.Size = new System.Drawing.Size(170, 22);
            this.menuDanBegin.Text = "先頭(&B)";
            this.menuDanBegin.Click += new System.EventHandler(this.menuDanBegin_Click);
            // 
            // menuDanEnd
            // 
            this.menuDanEnd.Name = "menuDanEnd";
            this.menuDanEnd.Size = new System.Drawing.Size(170, 22);
            this.menuDanEnd.Text = "末尾(&M)";
            this.menuDanEnd.Click += new System.EventHandler(this.menuDanEnd_Click);
            // 
            // menuDanJump
            // 
            this.menuDanJump.Name = "menuDanJump";
            this.menuDanJump.Size = new System.Drawing.Size(170, 22);
            this.menuDanJump.Text = "段落ジャンプ(&J)";
            this.menuDanJump.Click += new System.EventHandler(this.menuDanJump_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(167, 6);
            // 
            // menuSiori
            // 
            this.menuSiori.Name = "menuSiori";
            this.menuSiori.Size = new System.Drawing.Size(170, 22);
            this.menuSiori.Text = "しおり設定(&S)";
            this.menuSiori.Click += new System.EventHandler(this.menuSiori_Click);
            // 
            // menuSioriJump
            // 
            this.menuSioriJump.Name = "menuSioriJump";
            this.menuSioriJump.Size = new System.Drawing.Size(170, 22);
            this.menuSioriJump.Text = "しおりへジャンプ(&U)";
            this.menuSioriJump.Click += new System.EventHandler(this.menuSioriJump_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(167, 6);
            // 
            // menuMarkInput
            // 
            this.menuMarkInput.Name = "menuMarkInput";
            this.menuMarkInput.Size = new System.Drawing.Size(170, 22);
            this.menuMarkInput.Text = "特殊記号(&Y)";
            this.menuMarkInput.Click += new System.EventHandler(this.menuMarkInput_Click);
            // 
            // menuDic
            // 
            this.menuDic.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDicMainte,
            this.menuDicExport,
            this.menuDicImport,
            this.menuDicBackup});
            this.menuDic.Name = "menuDic";
            this.menuDic.Size = new System.Drawing.Size(59, 20);
            this.menuDic.Text = "辞書(&D)";
            // 
            // menuDicMainte
            // 
            this.menuDicMainte.Name = "menuDicMainte";
            this.menuDicMainte.Size = new System.Drawing.Size(208, 22);
            this.menuDicMainte.Text = "辞書登録(&D)";
            this.menuDicMainte.Click += new System.EventHandler(this.menuDicMainte_Click);
            // 
            // menuDicExport
            // 
            this.menuDicExport.Name = "menuDicExport";
            this.menuDicExport.Size = new System.Drawing.Size(208, 22);
            this.menuDicExport.Text = "辞書と設定のエクスポート(&E)";
            this.menuDicExport.Click += new System.EventHandler(this.menuDic_Click);
            // 
            // menuDicImport
            // 
            this.menuDicImport.Name = "menuDicImport";
            this.menuDicImport.Size = new System.Drawing.Size(208, 22);
            this.menuDicImport.Text = "辞書と設定のインポート(&I)";
            this.menuDicImport.Click += new System.EventHandler(this.menuDic_Click);
            // 
            // menuDicBackup
            // 
            this.menuDicBackup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDicBackupCreate,
            this.menuDicBackupReload,
            this.menuDicSabunCreate,
            this.menuDicSabunAdd});
            this.menuDicBackup.Name = "menuDicBackup";
            this.menuDicBackup.Size = new System.Drawing.Size(208, 22);
            this.menuDicBackup.Text = "簡易バックアップ機能(&B)";
            // 
            // menuDicBackupCreate
            // 
            this.menuDicBackupCreate.Name = "menuDicBackupCreate";
            this.menuDicBackupCreate.Size = new System.Drawing.Size(204, 22);
            this.menuDicBackupCreate.Text = "辞書Backupの作成(&B)";
            this.menuDicBackupCreate.Click += new System.EventHandler(this.menuDic_Click);
            // 
            // menuDicBackupReload
            // 
            this.menuDicBackupReload.Name = "menuDicBackupReload";
            this.menuDicBackupReload.Size = new System.Drawing.Size(204, 22);
            this.menuDicBackupReload.Text = "辞書Backupからの復元(&L)";
            this.menuDicBackupReload.Click += new System.EventHandler(this.menuDic_Click);
            // 
            // menuDicSabunCreate
            // 
            this.menuDicSabunCreate.Name = "menuDicSabunCreate";
            this.menuDicSabunCreate.Size = new System.Drawing.Size(204, 22);
            this.menuDicSabunCreate.Text = "差分辞書の作成(&S)";
            this.menuDicSabunCreate.Click += new System.EventHandler(this.menuDic_Click);
            // 
            // menuDicSabunAdd
            // 
            this.menuDicSabunAdd.Name = "menuDicSabunAdd";
            this.menuDicSabunAdd.Size = new System.Drawing.Size(204, 22);
            this.menuDicSabunAdd.Text = "差分辞書による更新(&R)";
            this.menuDicSabunAdd.Click += new System.EventHandler(this.menuDic_Click);
            // 
            // menuSet
            // 
            this.menuSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSetting,
            this.toolStripSeparator12,
            this.menuInitSetting});
            this.menuSet.Name = "menuSet";
            this.menuSet.Size = new System.Drawing.Size(57, 20);
            this.menuSet.Text = "設定(&S)";
            // 
            // menuSetting
            // 
            this.menuSetting.Name = "menuSetting";
            this.menuSetting.Size = new System.Drawing.Size(189, 22);
            this.menuSetting.Text = "環境設定(&S)";
            this.menuSetting.Click += new System.EventHandler(this.menuSetting_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(186, 6);
            // 
            // menuInitSetting
            // 
            this.menuInitSetting.Name = "menuInitSetting";
            this.menuInitSetting.Size = new System.Drawing.Size(189, 22);
            this.menuInitSetting.Text = "設定を初期値に戻す(&X)";
            this.menuInitSetting.Click += new System.EventHandler(this.menuInitSetting_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVersion,
            this.menuUpdate,
            this.menuHelpView,
            this.toolStripSeparator10,
            this.menuOpinion,
            this.menuSupport});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(65, 20);
            this.menuHelp.Text = "ヘルプ(&H)";
            // 
            // menuVersion
            // 
            this.menuVersion.Name = "menuVersion";
            this.menuVersion.Size = new System.Drawing.Size(176, 22);
            this.menuVersion.Text = "バージョン情報(&A)";
            this.menuVersion.Click += new System.EventHandler(this.menuVersion_Click);
            // 
            // menuUpdate
            // 
            this.menuUpdate.Name = "menuUpdate";
            this.menuUpdate.Size = new System.Drawing.Size(176, 22);
            this.menuUpdate.Text = "更新の確認(&U)";
            this.menuUpdate.Click += new System.EventHandler(this.menuUpdate_Click);
            // 
            // menuHelpView
            // 
            this.menuHelpView.Name = "menuHelpView";
            this.menuHelpView.Size = new System.Drawing.Size(176, 22);
            this.menuHelpView.Text = "ヘルプ(&H)";
            this.menuHelpView.Click += new System.EventHandler(this.menuINETView_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(173, 6);
            // 
            // menuOpinion
            // 
            this.menuOpinion.Name = "menuOpinion";
            this.menuOpinion.Size = new System.Drawing.Size(176, 22);
            this.menuOpinion.Text = "ご意見箱を開く(&Q)";
            this.menuOpinion.Click += new System.EventHandler(this.menuINETView_Click);
            // 
            // menuSupport
            // 
            this.menuSupport.Name = "menuSupport";
            this.menuSupport.Size = new System.Drawing.Size(176, 22);
            this.menuSupport.Text = "サポート窓口を開く(&S)";
            this.menuSupport.Click += new System.EventHandler(this.menuINETView_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SubMenuTtb,
            this.SubMenuGenbun,
            this.SubMenuBes,
            this.SubMenuFolder});
            this.contextMenuStrip3.Name = "contextMenuStrip1";
            this.contextMenuStrip3.Size = new System.Drawing.Size(216, 92);
            // 
            // SubMenuTtb
            // 
            this.SubMenuTtb.Name = "SubMenuTtb";
            this.SubMenuTtb.Size = new System.Drawing.Size(215, 22);
            this.SubMenuTtb.Text = "bestファイルで再点訳する(&T)";
            this.SubMenuTtb.Click += new System.EventHandler(this.SubMenuTtb_Click);
            // 
            // SubMenuGenbun
            // 
            this.SubMenuGenbun.Name = "SubMenuGenbun";
            this.SubMenuGenbun.Size = new System.Drawing.Size(215, 22);
            this.SubMenuGenbun.Text = "原文ファイルを開く(&G)";
            this.SubMenuGenbun.Click += new System.EventHandler(this.SubMenuGenbun_Click);
            // 
            // SubMenuBes
            // 
            this.SubMenuBes.Name = "SubMenuBes";
            this.SubMenuBes.Size = new System.Drawing.Size(215, 22);
            this.SubMenuBes.Text = "bes/besxファイルを開く(&B)";
            this.SubMenuBes.Click += new System.EventHandler(this.SubMenuBes_Click);
            // 
            // SubMenuFolder
            // 
            this.SubMenuFolder.Name = "SubMenuFolder";
            this.SubMenuFolder.Size = new System.Drawing.Size(215, 22);
            this.SubMenuFolder.Text = "このファイルのフォルダを開く(&D)";
            this.SubMenuFolder.Click += new System.EventHandler(this.SubMenuFolder_Click);
            // 
            // prgFile
            // 
            this.prgFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgFile.Location = new System.Drawing.Point(3, 146);
            this.prgFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.prgFile.Name = "prgFile";
            this.prgFile.Size = new System.Drawing.Size(998, 14);
            this.prgFile.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 447);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "点字(&A)";
            // 
            // rtxtTenji
            // 
            this.rtxtTenji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxtTenji.BackColor = System.Drawing.SystemColors.Control;
            this.rtxtTenji.ContextMenuStrip = this.contextMenuStrip2;
            this.rtxtTenji.DetectUrls = false;
            this.rtxtTenji.Location = new System.Drawing.Point(2, 444);
            this.rtxtTenji.Margin = new System.Windows.Forms.Padding(0);
            this.rtxtTenji.Name = "rtxtTenji";
            this.rtxtTenji.NotPaint = true;
            this.rtxtTenji.PasteSelection = -1;
            this.rtxtTenji.ReadOnly = true;
            this.rtxtTenji.ShortcutsEnabled = false;
            this.rtxtTenji.Size = new System.Drawing.Size(1001, 93);
            this.rtxtTenji.SpaceDisp = false;
            this.rtxtTenji.TabIndex = 4;
            this.rtxtTenji.Text = "";
            this.rtxtTenji.SelectionChanged += new System.EventHandler(this.rtxtTenji_SelectionChanged);
            this.rtxtTenji.TextChanged += new System.EventHandler(this.rtxtTenji_TextChanged);
            this.rtxtTenji.Enter += new System.EventHandler(this.rtxtTenji_Enter);
            this.rtxtTenji.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxt_MouseDown);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1004, 561);
            this.Controls.Add(this.rtxtTenji);
            this.Controls.Add(this.prgFile);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自動点訳システム";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.stsStrip.ResumeLayout(false);
            this.stsStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlButton2.ResumeLayout(false);
            this.pnlButton1.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
