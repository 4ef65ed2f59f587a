/*
 * Shows the .jpg and .bmp files of one folder one at a time, fitted into a frame, and steps
 * through them by mouse buttons, number keys, a one-second slideshow timer or commands polled by
 * timer2. Main allows one running copy per program folder, and Load restores the position and
 * settings before building either a rounded, shaped window or a plain sizable one. Every display
 * goes through sub_GazouDisp, which uses the sorted gFileD and the 1-based gPhotoDispNo, loads the
 * image with its caption text and voice file, and hands the current state out through sc.aSend_Put
 * under gSendFileNo. Zoom state, bookmarks kept in GazNo and an opacity fade while inactive are
 * layered on that same index.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Threading;

namespace F916
{
    /// <summary>
    /// Photo01 の概要の説明です。
    /// </summary>
    public class Photo01 : System.Windows.Forms.Form
    {
        Com1.zClasSc sc = new Com1.zClasSc();
        Com1.zClasSf sf = new Com1.zClasSf();
        Com1.zClasSg sg = new Com1.zClasSg();

        string gApliCodeName = "";
        /// <summary>
        /// Slot number passed to every aSend_ call on sc; Load sets it to 2 before anything is put.
        /// </summary>
        int gSendFileNo = 0;
        string gArcInfoFolder = "";
        string gArcTempFolderF0 = "";
        string gApliExeFolder = "";

        /// <summary>
        /// Folder of the images. It always ends with a separator, because file names are appended
        /// to it directly.
        /// </summary>
        string gFolderName = "";
        string gGFname = "";
        string gFileInfo = "";
        /// <summary>
        /// 1-based index into gFileD of the photo shown; 0 while nothing is listed. gPhotoMaxNo
        /// holds the count, capped at 99999.
        /// </summary>
        int gPhotoDispNo = 0;
        int gPhotoMaxNo = 0;
        /// <summary>
        /// Image file names, sorted, with exactly gPhotoMaxNo entries after buttonHyouji_Click.
        /// </summary>
        string[] gFileD;
        /// <summary>
        /// This flag and the flags below hold 1 when the matching setting read in sub_AfiRead is
        /// "On", and 0 otherwise.
        /// </summary>
        int gSoundFL = 0;
        /// <summary>
        /// Counts timer1 ticks (1000 ms each) since the last automatic advance; gAutoByouSu is the
        /// number of seconds per photo, kept within 2..999.
        /// </summary>
        int gByouCnt = 0;
        int gAutoByouSu = 0;
        int gSoundS_FL = 0;
        int gAutoVoiceFL = 0;
        int gDispDateFL = 0;
        int gMessOnFL = 0;
        /// <summary>
        /// When 0, a zoomed picture is only moved on mouse release instead of following the pointer
        /// during the drag.
        /// </summary>
        int gRenzokuDispFL = 1;
        /// <summary>
        /// Largest zoom factor for clicks on the picture, as a whole number 2..8 (the percent
        /// setting divided by 100); gKakudaiRituMax2 is the same for the value handed out with
        /// "Kakudai%".
        /// </summary>
        int gKakudaiRituMax = 3;
        int gKakudaiRituMax2 = 3;
        /// <summary>
        /// 1 enables file deletion, free dragging at any zoom and the right-click expand of the
        /// form.
        /// </summary>
        int gArcSenyouModeFL = 0;
        /// <summary>
        /// 1 selects the shaped window with its own title and close labels; 0 selects the normal
        /// sizable border.
        /// </summary>
        int gGRformModeFL = 1;

        /// <summary>
        /// Pointer position inside labelTitle at the left press, used as the drag offset for moving
        /// the form.
        /// </summary>
        Point mousePoint;
        /// <summary>
        /// Pointer position inside pictureBoxPic at the press; it serves both as the drag offset
        /// and as the anchor point that zooming keeps in place.
        /// </summary>
        Point mousePoint2;

        /// <summary>
        /// Outline of the shaped window; sub_FormCut adds to it and Load turns it into the form
        /// Region.
        /// </summary>
        GraphicsPath path = new GraphicsPath();
        Rectangle pathRect = new Rectangle();

        /// <summary>
        /// Current zoom factor; 1 is the fitted size set by sub_GazouKeisan. Clicks step it through
        /// 1, 1.2, 1.5, 2, 2.5, 3 and then by whole numbers.
        /// </summary>
        float g_Bairitu = 1;
        /// <summary>
        /// Picture box size and position at factor 1, captured when zooming leaves 1; every other
        /// factor is computed from these.
        /// </summary>
        int g_KihonWidth = 0;
        int g_KihonHeight = 0;
        int g_KihonLeft = 0;
        int g_KihonTop = 0;
        /// <summary>
        /// Picture position at the press, compared on release to tell a drag from a click.
        /// </summary>
        int g_MovePicLeft = 0;
        int g_MovePicTop = 0;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonHyouji;
        private System.Windows.Forms.Label labelPhotoNo;
        private System.Windows.Forms.Button buttonRight;
        private System.Windows.Forms.TextBox textBoxJyanpu;
        private System.Windows.Forms.Button buttonJyanpu;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.CheckBox checkBoxAuto;
        private System.Windows.Forms.CheckBox checkBoxEndless;
        private System.Windows.Forms.Button buttonSetumei;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelTojiru;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttonLeft;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labelMini;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBoxPic;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panFrame1;
        private System.Windows.Forms.Label label_IconImage4;
        private System.Windows.Forms.Label label_IconImage1;
        private System.Windows.Forms.Label label_IconImage5;
        private System.Windows.Forms.TextBox textBoxMess;

        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.Button buttonVoicePlay;
        private System.Windows.Forms.Label labelBairitu;
        private System.Windows.Forms.Label labelCopyRight;

        /// <summary>
        /// Bookmarked photo numbers, up to 200, where 0 marks a free slot. After every change the
        /// array is sorted ascending, so the free slots come first and the numbers follow in order.
        /// </summary>
        int[] GazNo = new int[200];
        /// <summary>
        /// Counts right presses on labelPhotoNo. A middle press while it is exactly 3 turns
        /// bookmark mode (gBookMarkFL = 1) on.
        /// </summary>
        int gKirikaeFL = 0;
        int gBookMarkFL = 0;

        /// <summary>
        /// Path of the caption text file of the current image, and the text as it was loaded,
        /// compared later to detect an edit that needs saving.
        /// </summary>
        string gMessFname = "";
        string gMessTxtBack = "";

        /// <summary>
        /// 1 makes the caption box editable and always visible; gMessAllTimeFL = 1 keeps it visible
        /// without editing.
        /// </summary>
        int gMessHensyuFL = 0;
        int gMessAllTimeFL = 0;

        /// <summary>
        /// Voice file found next to the current image, or "" when there is none.
        /// </summary>
        string gVoiceRecFname = "";

        private System.Windows.Forms.PictureBox pictureBox0;
        /// <summary>
        /// Form bounds saved before the right-click expand. gFormWidth = 0 means the form is not
        /// expanded.
        /// </summary>
        int gFormLeft = 0;
        int gFormTop = 0;
        int gFormWidth = 0;
        int gFormHeight = 0;

        /// <summary>
        /// Target opacity percent while inactive, 20..100. gOpacityCnt is the step counter of the
        /// fade in timer3.
        /// </summary>
        int gOpacitySet = 50;
        int gOpacityCnt = 0;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Photo01()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // Load lays the form out in fixed pixels, so it is not scaled to the font.
            AutoScale = false;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Photo01));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelCopyRight = new System.Windows.Forms.Label();
            this.panFrame1 = new System.Windows.Forms.Panel();
            this.labelBairitu = new System.Windows.Forms.Label();
            this.pictureBoxPic = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonSetumei = new System.Windows.Forms.Button();
            this.buttonVoicePlay = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonJyanpu = new System.Windows.Forms.Button();
            this.textBoxJyanpu = new System.Windows.Forms.TextBox();
            this.buttonRight = new System.Windows.Forms.Button();
            this.labelPhotoNo = new System.Windows.Forms.Label();
            this.buttonHyouji = new System.Windows.Forms.Button();
            this.buttonLeft = new System.Windows.Forms.Button();
            this.checkBoxEndless = new System.Windows.Forms.CheckBox();
            this.checkBoxAuto = new System.Windows.Forms.CheckBox();
            this.labelTojiru = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelMax = new System.Windows.Forms.Label();
            this.labelMini = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label_IconImage4 = new System.Windows.Forms.Label();
            this.label_IconImage1 = new System.Windows.Forms.Label();
            this.label_IconImage5 = new System.Windows.Forms.Label();
            this.textBoxMess = new System.Windows.Forms.TextBox();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox0 = new System.Windows.Forms.PictureBox();
            this.panFrame1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);

            // 

            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.labelTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(192)));
            this.labelTitle.Location = new System.Drawing.Point(-6, -7);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(488, 33);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "デジタル写真オートビューア  F916";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseMove);
            this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseDown);
            // 
            // labelCopyRight
            // 
            this.labelCopyRight.BackColor = System.Drawing.Color.Transparent;
            this.labelCopyRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelCopyRight.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
            this.labelCopyRight.Location = new System.Drawing.Point(6, 373);
            this.labelCopyRight.Name = "labelCopyRight";
            this.labelCopyRight.Size = new System.Drawing.Size(470, 26);
            this.labelCopyRight.TabIndex = 3;
            this.labelCopyRight.Text = "Copyright(C)IxreTia.";
            this.labelCopyRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panFrame1
            // 
            this.panFrame1.AllowDrop = true;
            this.panFrame1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            this.panFrame1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panFrame1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.labelBairitu,
                                                                                    this.pictureBoxPic});
            this.panFrame1.Location = new System.Drawing.Point(29, 28);
            this.panFrame1.Name = "panFrame1";
            this.panFrame1.Size = new System.Drawing.Size(421, 297);
            this.panFrame1.TabIndex = 0;
            this.panFrame1.TabStop = true;
            this.panFrame1.DragEnter += new System.Windows.Forms.DragEventHandler(this.panFrame1_DragEnter);
            this.panFrame1.DragDrop += new System.Windows.Forms.DragEventHandler(this.panFrame1_DragDrop);
            // 
            // labelBairitu
            // 
            this.labelBairitu.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            this.labelBairitu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBairitu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBairitu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelBairitu.ForeColor = System.Drawing.Color.White;
            this.labelBairitu.Location = new System.Drawing.Point(7, 270);
            this.labelBairitu.Name = "labelBairitu";
            this.labelBairitu.Size = new System.Drawing.Size(58, 17);
            this.labelBairitu.TabIndex = 2;
            this.labelBairitu.Text = "×100%";
            this.labelBairitu.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.labelBairitu, "×100% へ戻す");
            this.labelBairitu.Visible = false;
            this.labelBairitu.Click += new System.EventHandler(this.labelBairitu_Click);
            // 
            // pictureBoxPic
            // 
            this.pictureBoxPic.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.pictureBoxPic.Location = new System.Drawing.Point(50, 106);
            this.pictureBoxPic.Name = "pictureBoxPic";
            this.pictureBoxPic.Size = new System.Drawing.Size(97, 94);
            this.pictureBoxPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPic.TabIndex = 0;
            this.pictureBoxPic.TabStop = false;
            this.pictureBoxPic.Visible = false;
            this.pictureBoxPic.DragEnter += new System.Windows.Forms.DragEventHandler(this.pictureBoxPic_DragEnter);
            this.pictureBoxPic.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBoxPic_DragDrop);
            this.pictureBoxPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPic_MouseUp);
            this.pictureBoxPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPic_MouseMove);
            this.pictureBoxPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPic_MouseDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.panel2.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.buttonSetumei,
                                                                                 this.buttonVoicePlay,
                                                                                 this.buttonCopy,
                                                                                 this.buttonJyanpu,
                                                                                 this.textBoxJyanpu,
                                                                                 this.buttonRight,
                                                                                 this.labelPhotoNo,
                                                                                 this.buttonHyouji,
                                                                                 this.buttonLeft,
                                                                                 this.checkBoxEndless,
                                                                                 this.checkBoxAuto});
            this.panel2.Location = new System.Drawing.Point(29, 345);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(422, 23);
            this.panel2.TabIndex = 4;
            // 
            // buttonSetumei
            // 
            this.buttonSetumei.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonSetumei.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonSetumei.BackgroundImage")));
            this.buttonSetumei.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSetumei.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.buttonSetumei.Location = new System.Drawing.Point(392, -1);
            this.buttonSetumei.Name = "buttonSetumei";
            this.buttonSetumei.Size = new System.Drawing.Size(28, 24);
            this.buttonSetumei.TabIndex = 9;
            this.buttonSetumei.TabStop = false;
            this.buttonSetumei.Text = "？";
            this.toolTip1.SetToolTip(this.buttonSetumei, "設定/説明");
            this.buttonSetumei.Click += new System.EventHandler(this.buttonSetumei_Click);
            // 
            // buttonVoicePlay
            // 
            this.buttonVoicePlay.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonVoicePlay.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonVoicePlay.BackgroundImage")));
            this.buttonVoicePlay.Enabled = false;
            this.buttonVoicePlay.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonVoicePlay.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonVoicePlay.Image")));
            this.buttonVoicePlay.Location = new System.Drawing.Point(186, -2);
            this.buttonVoicePlay.Name = "buttonVoicePlay";
            this.buttonVoicePlay.Size = new System.Drawing.Size(34, 24);
            this.buttonVoicePlay.TabIndex = 10;
            this.buttonVoicePlay.TabStop = false;
            this.buttonVoicePlay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonVoicePlay.Click += new System.EventHandler(this.buttonVoicePlay_Click);
            this.buttonVoicePlay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonVoicePlay_KeyDown);
            // 
            // buttonCopy
            // 
            this.buttonCopy.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonCopy.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonCopy.BackgroundImage")));
            this.buttonCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCopy.Location = new System.Drawing.Point(365, -1);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(28, 25);
            this.buttonCopy.TabIndex = 8;
            this.buttonCopy.TabStop = false;
            this.buttonCopy.Text = "C";
            this.toolTip1.SetToolTip(this.buttonCopy, "クリップボードへコピー");
            this.buttonCopy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonCopy_MouseDown);
            // 
            // buttonJyanpu
            // 
            this.buttonJyanpu.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.buttonJyanpu.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonJyanpu.BackgroundImage")));
            this.buttonJyanpu.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonJyanpu.Location = new System.Drawing.Point(261, -1);
            this.buttonJyanpu.Name = "buttonJyanpu";
            this.buttonJyanpu.Size = new System.Drawing.Size(20, 23);
            this.buttonJyanpu.TabIndex = 5;
            this.buttonJyanpu.TabStop = false;
            this.buttonJyanpu.Text = "J";
            this.toolTip1.SetToolTip(this.buttonJyanpu, "ジャンプ");
            this.buttonJyanpu.Click += new System.EventHandler(this.buttonJyanpu_Click);
            this.buttonJyanpu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonJyanpu_KeyDown);
            // 
            // textBoxJyanpu
            // 
            this.textBoxJyanpu.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.textBoxJyanpu.Location = new System.Drawing.Point(219, 0);
            this.textBoxJyanpu.MaxLength = 6;
            this.textBoxJyanpu.Name = "textBoxJyanpu";
            this.textBoxJyanpu.Size = new System.Drawing.Size(41, 19);
            this.textBoxJyanpu.TabIndex = 4;
            this.textBoxJyanpu.TabStop = false;
            this.textBoxJyanpu.Text = "99999";
            this.textBoxJyanpu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxJyanpu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxJyanpu_KeyDown);
            this.textBoxJyanpu.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxJyanpu_KeyPress);
            // 
            // buttonRight
            // 
            this.buttonRight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.buttonRight.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonRight.BackgroundImage")));
            this.buttonRight.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonRight.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonRight.Image")));
            this.buttonRight.Location = new System.Drawing.Point(151, -2);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Size = new System.Drawing.Size(36, 24);
            this.buttonRight.TabIndex = 3;
            this.buttonRight.TabStop = false;
            this.buttonRight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRight_KeyDown);
            this.buttonRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRight_MouseDown);
            // 
            // labelPhotoNo
            // 
            this.labelPhotoNo.BackColor = System.Drawing.Color.Black;
            this.labelPhotoNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPhotoNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelPhotoNo.ForeColor = System.Drawing.Color.Lime;
            this.labelPhotoNo.Location = new System.Drawing.Point(76, 2);
            this.labelPhotoNo.Name = "labelPhotoNo";
            this.labelPhotoNo.Size = new System.Drawing.Size(75, 18);
            this.labelPhotoNo.TabIndex = 2;
            this.labelPhotoNo.Text = "99999/99999";
            this.labelPhotoNo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelPhotoNo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelPhotoNo_MouseDown);
            // 
            // buttonHyouji
            // 
            this.buttonHyouji.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonHyouji.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonHyouji.BackgroundImage")));
            this.buttonHyouji.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonHyouji.Location = new System.Drawing.Point(-1, -1);
            this.buttonHyouji.Name = "buttonHyouji";
            this.buttonHyouji.Size = new System.Drawing.Size(42, 23);
            this.buttonHyouji.TabIndex = 0;
            this.buttonHyouji.TabStop = false;
            this.buttonHyouji.Text = "表示";
            this.buttonHyouji.Click += new System.EventHandler(this.buttonHyouji_Click);
            this.buttonHyouji.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonHyouji_KeyDown);
            // 
            // buttonLeft
            // 
            this.buttonLeft.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.buttonLeft.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonLeft.BackgroundImage")));
            this.buttonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonLeft.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonLeft.Image")));
            this.buttonLeft.Location = new System.Drawing.Point(40, -2);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(36, 25);
            this.buttonLeft.TabIndex = 1;
            this.buttonLeft.TabStop = false;
            this.buttonLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonLeft_KeyDown);
            this.buttonLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonLeft_MouseDown);
            // 
            // checkBoxEndless
            // 
            this.checkBoxEndless.Location = new System.Drawing.Point(328, 3);
            this.checkBoxEndless.Name = "checkBoxEndless";
            this.checkBoxEndless.Size = new System.Drawing.Size(40, 15);
            this.checkBoxEndless.TabIndex = 7;
            this.checkBoxEndless.TabStop = false;
            this.checkBoxEndless.Text = "EL";
            this.toolTip1.SetToolTip(this.checkBoxEndless, "Endless");
            // 
            // checkBoxAuto
            // 
            this.checkBoxAuto.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.checkBoxAuto.Location = new System.Drawing.Point(287, 3);
            this.checkBoxAuto.Name = "checkBoxAuto";
            this.checkBoxAuto.Size = new System.Drawing.Size(43, 15);
            this.checkBoxAuto.TabIndex = 6;
            this.checkBoxAuto.TabStop = false;
            this.checkBoxAuto.Text = "AU";
            this.toolTip1.SetToolTip(this.checkBoxAuto, "Auto");
            this.checkBoxAuto.CheckedChanged += new System.EventHandler(this.checkBoxAuto_CheckedChanged);
            // 
            // labelTojiru
            // 
            this.labelTojiru.BackColor = System.Drawing.Color.Transparent;
            this.labelTojiru.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelTojiru.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelTojiru.Image = ((System.Drawing.Bitmap)(resources.GetObject("labelTojiru.Image")));
            this.labelTojiru.Location = new System.Drawing.Point(428, 10);
            this.labelTojiru.Name = "labelTojiru";
            this.labelTojiru.Size = new System.Drawing.Size(18, 16);
            this.labelTojiru.TabIndex = 2;
            this.labelTojiru.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.labelTojiru, "閉じる");
            this.labelTojiru.Click += new System.EventHandler(this.labelTojiru_Click);
            // 
            // labelMax
            // 
            this.labelMax.BackColor = System.Drawing.Color.Transparent;
            this.labelMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMax.Image = ((System.Drawing.Bitmap)(resources.GetObject("labelMax.Image")));
            this.labelMax.Location = new System.Drawing.Point(410, 370);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(25, 19);
            this.labelMax.TabIndex = 5;
            this.toolTip1.SetToolTip(this.labelMax, "最大化");
            this.labelMax.Click += new System.EventHandler(this.labelMax_Click);
            // 
            // labelMini
            // 
            this.labelMini.BackColor = System.Drawing.Color.Transparent;
            this.labelMini.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMini.Image = ((System.Drawing.Bitmap)(resources.GetObject("labelMini.Image")));
            this.labelMini.Location = new System.Drawing.Point(45, 370);
            this.labelMini.Name = "labelMini";
            this.labelMini.Size = new System.Drawing.Size(25, 19);
            this.labelMini.TabIndex = 6;
            this.toolTip1.SetToolTip(this.labelMini, "最小化");
            this.labelMini.Click += new System.EventHandler(this.labelMini_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.Silver;
            this.pictureBox7.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(328, 428);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(17, 39);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox7.TabIndex = 52;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Visible = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.Silver;
            this.pictureBox6.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(308, 428);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(17, 39);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 51;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Visible = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Silver;
            this.pictureBox5.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(288, 428);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(17, 39);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 50;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Silver;
            this.pictureBox4.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(268, 428);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(17, 39);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 49;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Visible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Silver;
            this.pictureBox3.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(248, 428);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(17, 39);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 48;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Silver;
            this.pictureBox2.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(228, 428);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(17, 39);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 47;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Silver;
            this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(208, 428);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(17, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 46;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // label_IconImage4
            // 
            this.label_IconImage4.BackColor = System.Drawing.Color.Transparent;
            this.label_IconImage4.Image = ((System.Drawing.Bitmap)(resources.GetObject("label_IconImage4.Image")));
            this.label_IconImage4.Location = new System.Drawing.Point(122, 438);
            this.label_IconImage4.Name = "label_IconImage4";
            this.label_IconImage4.Size = new System.Drawing.Size(16, 16);
            this.label_IconImage4.TabIndex = 59;
            this.label_IconImage4.Visible = false;
            // 
            // label_IconImage1
            // 
            this.label_IconImage1.BackColor = System.Drawing.Color.Transparent;
            this.label_IconImage1.Image = ((System.Drawing.Bitmap)(resources.GetObject("label_IconImage1.Image")));
            this.label_IconImage1.Location = new System.Drawing.Point(95, 438);
            this.label_IconImage1.Name = "label_IconImage1";
            this.label_IconImage1.Size = new System.Drawing.Size(16, 16);
            this.label_IconImage1.TabIndex = 58;
            this.label_IconImage1.Visible = false;
            // 
            // label_IconImage5
            // 
            this.label_IconImage5.BackColor = System.Drawing.Color.Transparent;
            this.label_IconImage5.Image = ((System.Drawing.Bitmap)(resources.GetObject("label_IconImage5.Image")));
            this.label_IconImage5.Location = new System.Drawing.Point(150, 438);
            this.label_IconImage5.Name = "label_IconImage5";
            this.label_IconImage5.Size = new System.Drawing.Size(16, 16);
            this.label_IconImage5.TabIndex = 57;
            this.label_IconImage5.Visible = false;
            // 
            // textBoxMess
            // 
            this.textBoxMess.BackColor = System.Drawing.Color.Silver;
            this.textBoxMess.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.textBoxMess.ForeColor = System.Drawing.Color.Navy;
            this.textBoxMess.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBoxMess.Location = new System.Drawing.Point(29, 325);
            this.textBoxMess.MaxLength = 100;
            this.textBoxMess.Name = "textBoxMess";
            this.textBoxMess.Size = new System.Drawing.Size(421, 20);
            this.textBoxMess.TabIndex = 60;
            this.textBoxMess.Text = "textBoxMess";
            this.textBoxMess.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.textBoxMess.TextChanged += new System.EventHandler(this.textBoxMess_TextChanged);
            // 
            // pictureBox0
            // 
            this.pictureBox0.BackColor = System.Drawing.Color.Silver;
            this.pictureBox0.Location = new System.Drawing.Point(187, 428);
            this.pictureBox0.Name = "pictureBox0";
            this.pictureBox0.Size = new System.Drawing.Size(17, 39);
            this.pictureBox0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox0.TabIndex = 65;
            this.pictureBox0.TabStop = false;
            this.pictureBox0.Visible = false;
            // 
            // Photo01
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(487, 396);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.pictureBox0,
                                                                          this.label_IconImage4,
                                                                          this.label_IconImage1,
                                                                          this.label_IconImage5,
                                                                          this.pictureBox7,
                                                                          this.pictureBox6,
                                                                          this.pictureBox5,
                                                                          this.pictureBox4,
                                                                          this.pictureBox3,
                                                                          this.pictureBox2,
                                                                          this.pictureBox1,
                                                                          this.panFrame1,
                                                                          this.labelMini,
                                                                          this.labelMax,
                                                                          this.labelTojiru,
                                                                          this.panel2,
                                                                          this.labelCopyRight,
                                                                          this.labelTitle,
                                                                          this.textBoxMess});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(233, 230);
            this.Name = "Photo01";
            this.Text = "Photo01";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Photo01_MouseDown);
            this.SizeChanged += new System.EventHandler(this.Photo01_SizeChanged);
            this.Load += new System.EventHandler(this.Photo01_Load);
            this.Closed += new System.EventHandler(this.Photo01_Closed);
            this.Activated += new System.EventHandler(this.Photo01_Activated);
            this.Deactivate += new System.EventHandler(this.Photo01_Deactivate);
            this.panFrame1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The program folder path, after aMojiDelSitei with "\\" and a cut to 60 characters,
            // names the mutex. A second copy started from the same folder therefore fails the wait
            // and shows the message, while copies in other folders get other names.
            Com1.zClasSc sc1 = new Com1.zClasSc();
            string ApliExeFolder = sc1.GetApliExeFolderPath();
            ApliExeFolder = sc1.aMojiDelSitei(ApliExeFolder, "\\");
            if (sc1.aLenM(ApliExeFolder) > 60) ApliExeFolder = sc1.aLeftM(ApliExeFolder, 60);
            Mutex MuTx = new Mutex(false, ApliExeFolder);
            // A zero timeout returns at once instead of waiting for the first copy to exit.
            if (MuTx.WaitOne(0, false) == true)
            {
                Application.Run(new Photo01());
                // Application.Run returns only after the form closes, so the mutex is held for the
                // whole session.
                MuTx.ReleaseMutex();
            }
            else
            {
                string sMessage = "このアプリケーションは、既に起動されています。";
                MessageBox.Show
                    (sMessage, "メッセージ",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // The handle is closed on both paths; only the copy that owns the mutex releases it.
            MuTx.Close();
        }

        private void Photo01_Load(object sender, System.EventArgs e)
        {
            // These values must be set first, because every later sc call in Load and in the rest
            // of the form uses these folders and the send slot.
            gApliCodeName = "F916";
            gSendFileNo = 2;
            gArcInfoFolder = sc.GetArcFolder_Info(gApliCodeName);
            gArcTempFolderF0 = sc.GetArcFolder_Temp("F000");
            gApliExeFolder = sc.GetApliExeFolderPath();

            sc.aSend_Set_ArcTemp(gSendFileNo, gApliCodeName, "");

            sc.aAfiSet(gArcInfoFolder, "MainInfo.Afi", 10);
            // Any value other than "On" selects the plain, sizable window.
            string GRmode = sc.aAfiReadM("GRmode", "On", 5);
            if (GRmode == "On")
                gGRformModeFL = 1;
            else
                gGRformModeFL = 0;

            // Places the form using the stored FormLeft and FormTop, then sizes it to 500×440.
            sub_StartFormPosition(500, 440, -10, -36);
            this.Text = labelTitle.Text;

            // gSoundFL is still 0 here, so this reset plays no start sound. Sound flags are only
            // set later by sub_AfiRead.
            sub_DispInit();
            pictureBoxPic.Cursor = new Cursor(this.GetType(), "Icon35.ico");
            if (gGRformModeFL == 1)
            {
                FormBorderStyle = FormBorderStyle.Fixed3D;
                MaximizeBox = false;
                labelTitle.Visible = true;
                labelTojiru.Visible = true;
                labelMini.Visible = true;
                labelMax.Visible = true;
                labelCopyRight.Visible = true;
                panFrame1.Left = 29;
                panFrame1.Top = 28;
                panFrame1.Width = 421;
                panFrame1.Height = 297;
                textBoxMess.Left = 29;
                textBoxMess.Top = 325;
                textBoxMess.Width = 421;
                textBoxMess.Height = 20;
                panel2.Left = 29;
                panel2.Top = 345;
                panel2.Width = 422;
                panel2.Height = 23;
                // The path is emptied first so the region holds only the shapes added by
                // sub_FormCut.
                path.Reset();
                // Rounded outline starting at (10, 9), 469×388 in size, with corners of radius 25.
                // Controls outside it are cut off.
                sub_FormCut(10, 9, 469, 388, 25);
                Region = new Region(path);
            }
            else
            {
                // The stored position may be slightly negative (sub_StartFormPosition allows -10
                // and -36), which would hide the normal border, so it is clamped to 0.
                if (this.Left < 0) this.Left = 0;
                if (this.Top < 0) this.Top = 0;
                this.BackgroundImage = pictureBox0.Image;
                FormBorderStyle = FormBorderStyle.Sizable;
                MaximizeBox = true;
                labelTitle.Visible = false;
                labelTojiru.Visible = false;
                labelMini.Visible = false;
                labelMax.Visible = false;
                labelCopyRight.Visible = false;
                panFrame1.Top = 6;
                panFrame1.Left = 5;
                textBoxMess.Left = panFrame1.Left;
                panel2.Left = panFrame1.Left;
                sub_FormToolSize();
            }

            // Read after the layout, because sub_AfiRead ends with sub_MessBoxOff, which sets
            // panFrame1.Height according to the mode chosen above.
            sub_AfiRead();
            // In this mode, a right click on the copy button deletes the file, and the red text
            // marks that.
            if (sc.GetArcSenyouCheck() == true)
            {
                gArcSenyouModeFL = 1;
                toolTip1.SetToolTip(buttonCopy, "クリップボードへコピー/画像ファイルの削除");
                buttonCopy.ForeColor = Color.Red;
            }
            else
                gArcSenyouModeFL = 0;
        }

        private void Photo01_Closed(object sender, System.EventArgs e)
        {
            // The position is written back so that the next start's sub_StartFormPosition restores
            // it.
            sc.aAfiSet(gArcInfoFolder, "MainInfo.Afi", 10);
            sc.aAfiWriteN("FormLeft", this.Left);
            sc.aAfiWriteN("FormTop", this.Top);

            sc.aSend_Delete(gSendFileNo);
            sc.FormOpenZumiCheck_Fdel(gApliCodeName);
        }

        private void Photo01_Activated(object sender, System.EventArgs e)
        {
            // Activating stops any fade and restores full opacity; deactivating starts the fade
            // toward gOpacitySet.
            sub_OpacityOff();
        }

        private void Photo01_Deactivate(object sender, System.EventArgs e)
        {
            sub_OpacityOn();
        }

        private void Photo01_SizeChanged(object sender, System.EventArgs e)
        {
            // Only the plain window is relaid out; the shaped window keeps the fixed layout set in
            // Load.
            sub_FormToolSize();
        }

        private void labelTitle_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                mousePoint = new Point(e.X, e.Y);
        }

        private void labelTitle_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // The label moves with the form, so e.X stays relative to the old position. The
                // form shifts by the pointer's movement since the press: a press at X=100 followed
                // by a move to X=130 moves the form 30 px right.
                int FormLeft = this.Left - mousePoint.X + e.X;
                int FormTop = this.Top - mousePoint.Y + e.Y;
                Location = new Point(FormLeft, FormTop);
            }
        }


        /// <summary>
        /// Computes a start position from the stored FormLeft and FormTop (default 100 each) using
        /// sc.aForm_TopCheck and sc.aForm_LeftCheck. It passes the form size less 10 and 11 and the
        /// allowed negative offsets, then applies the size.
        /// </summary>
        private void sub_StartFormPosition
            (int FormWidth, int FormHeight, int LeftMinus, int TopMinus)
        {
            sc.aAfiSet(gArcInfoFolder, "MainInfo.Afi", 15);
            int DspWidth = sc.GetDisplaySize(1);
            int DspHeight = sc.GetDisplaySize(2);

            int FormLeft = sc.aAfiReadN("FormLeft", "100", 5);
            int FormTop = sc.aAfiReadN("FormTop", "100", 5);
            Top = sc.aForm_TopCheck
                (DspHeight, FormHeight - 10, FormTop, TopMinus);
            Left = sc.aForm_LeftCheck
                (DspWidth, FormWidth - 11, FormLeft, LeftMinus);
            Height = FormHeight;
            Width = FormWidth;
        }

        private void sub_FormToolSize()
        {
            if (gGRformModeFL == 1)
            {
            }
            else
            {
                // Worked example for a 600×500 form: the frame is 583×412, the caption box sits at
                // 418, panel2 at 438 and is 582 wide, and the help button at 553. The frame then
                // grows by 19 to 431, covering the hidden caption row.
                panFrame1.Width = this.Width - 17;
                panFrame1.Height = this.Height - 88;
                textBoxMess.Top = panFrame1.Top + panFrame1.Height;
                textBoxMess.Width = panFrame1.Width;
                textBoxMess.Height = 20;
                panel2.Top = panFrame1.Top + panFrame1.Height + 20;
                panel2.Width = panFrame1.Width - 1;
                panel2.Height = 23;
                buttonSetumei.Left = panel2.Width - 29;
                panFrame1.Height = panFrame1.Height + 19;
                textBoxMess.Visible = false;
            }
        }

        /// <summary>
        /// The region is in window coordinates, which include the caption bar, so the outline is
        /// pushed down by its height. The shape joins four quarter-circle pies at the corners, a
        /// top band between them, a full-width middle band and a bottom band. With Load's values,
        /// radius 25 gives 50×50 pies, a 419-wide top band and a middle band 338 high. The extra 1
        /// px on the width and height closes seams at the edges.
        /// </summary>
        private void sub_FormCut(int Left, int Top, int Width, int Height, int Hankei)
        {
            int CaptionHeight = sc.GetFormCaptionHeight();
            Top = Top + CaptionHeight;

            path.AddPie(
                Left, Top,
                Hankei * 2, Hankei * 2, 180, 90);
            path.AddPie(
                Left + Width - Hankei * 2, Top,
                Hankei * 2, Hankei * 2, 270, 90);
            pathRect = new Rectangle(
                Left + Hankei, Top, Width - Hankei * 2, Hankei);
            path.AddRectangle(pathRect);

            pathRect = new Rectangle(
                Left, Top + Hankei, Width + 1, Height - Hankei * 2);
            path.AddRectangle(pathRect);

            path.AddPie(
                Left, Top + Height - Hankei * 2,
                Hankei * 2, Hankei * 2, 90, 90);
            path.AddPie(
                Left + Width - Hankei * 2, Top + Height - Hankei * 2,
                Hankei * 2, Hankei * 2, 0, 90);
            pathRect = new Rectangle(
                Left + Hankei, Top + Height - Hankei, Width - Hankei * 2, Hankei + 1);
            path.AddRectangle(pathRect);
        }


        /// <summary>
        /// Rebuilds the photo list for gFolderName and shows the first photo.
        /// </summary>
        private void buttonHyouji_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Clearing the caption state first stops sub_MessDisp from saving the previous image's
            // text under the first new name.
            sub_MessMemClr();
            // Unchecking Auto stops timer1 through checkBoxAuto_CheckedChanged.
            checkBoxAuto.Checked = false;
            DirectoryInfo di;
            int i;
            string openExtension;
            string mess;
            try
            {
                di = new DirectoryInfo(gFolderName);
                i = 0;
                openExtension = "";
                // The first pass only counts files, so gFileD can be sized exactly. The second
                // pass fills it.
                foreach (FileInfo fi in di.GetFiles())
                {
                    openExtension = fi.Name.ToLower();
                    // Only the last four characters of the lower-cased name are compared, so
                    // "a.JPG" is counted while ".jpeg" files are not.
                    openExtension = sc.aRightM(openExtension, 4);
                    if (openExtension == ".jpg" || openExtension == ".bmp")
                    {
                        i++;
                        if (i == 99999) break;
                    }
                }
                gFileD = new string[i];
                i = 0;
                foreach (FileInfo fi in di.GetFiles())
                {
                    openExtension = fi.Name.ToLower();
                    openExtension = sc.aRightM(openExtension, 4);
                    if (openExtension == ".jpg" || openExtension == ".bmp")
                    {
                        i++;
                        gFileD[i - 1] = fi.Name;
                        if (i == 99999) break;
                    }
                }
                gPhotoMaxNo = i;
                // Default string sort, so "10.jpg" comes before "2.jpg".
                System.Array.Sort(gFileD);
                gPhotoDispNo = 1;
                // An empty folder also ends in the catch block, because sub_GazouDisp then indexes
                // the empty gFileD; so does a missing folder, which fails in GetFiles.
                sub_GazouDisp();
                sub_BookMarkShyokika();
            }
            catch (System.Exception)
            {
                gPhotoMaxNo = 0;
                gPhotoDispNo = 0;
                pictureBoxPic.Visible = false;
                labelPhotoNo.Text = "Error";
                mess = "";
                mess = mess + gFolderName + "\u3000には、画像ファイルが存在しないか" + "\r\r";
                mess = mess + "または、フォルダが存在しません。";
                sc.aMessage(mess, "");
                sub_BookMarkShyokika();
            }
            Cursor = Cursors.Default;
        }

        private void buttonLeft_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Builds the command from the button prefix and the MouseButtons name, for example
            // "L-Right" for a right press on the back button.
            string Data1 = "L-" + e.Button;
            sub_buttonLeft(Data1);
        }

        private void buttonRight_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string Data1 = "R-" + e.Button;
            sub_buttonRight(Data1);
        }

        private void sub_buttonRight(string Data1)
        {
            if (gPhotoMaxNo == 0)
                sc.aBeep();
            else
                sub_RLbutton(Data1);
        }

        private void sub_buttonLeft(string Data1)
        {
            if (gPhotoMaxNo == 0)
                sc.aBeep();
            else
                sub_RLbutton(Data1);
        }

        /// <summary>
        /// Applies a navigation command to gPhotoDispNo. "L" commands go back and "R" commands go
        /// forward: Left steps by 1, Right by 5 and Middle jumps to the first or last photo. At 3
        /// of 10, "L-Right" gives -2, which is clamped silently to 1 and shown. At 1, "L-Left"
        /// gives 0, which beeps, resets to 1 and is not redrawn. An unknown command leaves the
        /// number as it is and redisplays it.
        /// </summary>
        private void sub_RLbutton(string Data1)
        {
            switch (Data1)
            {
                case "L-Left":
                    gPhotoDispNo--;
                    break;
                case "L-Right":
                    gPhotoDispNo = gPhotoDispNo - 5;
                    if (gPhotoDispNo < 1) gPhotoDispNo = 1;
                    break;
                case "L-Middle":
                    gPhotoDispNo = 1;
                    break;
                case "R-Left":
                    gPhotoDispNo++;
                    break;
                case "R-Right":
                    gPhotoDispNo = gPhotoDispNo + 5;
                    if (gPhotoDispNo > gPhotoMaxNo) gPhotoDispNo = gPhotoMaxNo;
                    break;
                case "R-Middle":
                    gPhotoDispNo = gPhotoMaxNo;
                    break;
                default:
                    break;
            }
            if (gPhotoDispNo < 1)
            {
                gPhotoDispNo = 1;
                sc.aBeep();
            }
            else if (gPhotoDispNo > gPhotoMaxNo)
            {
                gPhotoDispNo = gPhotoMaxNo;
                sc.aBeep();
            }
            else
                sub_GazouDisp();
        }

        private void buttonJyanpu_Click(object sender, System.EventArgs e)
        {
            if (gPhotoMaxNo == 0)
                sc.aBeep();
            else
            {
                // Out-of-range input is clamped and written back: "0" becomes 1, and "500" with
                // 120 photos becomes 120.
                int Num = sc.aCnvToInt32(textBoxJyanpu.Text);
                if (Num < 1) Num = 1;
                if (Num > gPhotoMaxNo) Num = gPhotoMaxNo;
                textBoxJyanpu.Text = Num.ToString();
                gPhotoDispNo = Num;
                sub_GazouDisp();
            }
        }

        private void textBoxJyanpu_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "Enter")
            {
                // Focus moves to buttonRight so that the number keys handled by sub_KeyDown work
                // right after a jump.
                buttonJyanpu.PerformClick();
                buttonRight.Focus();
            }
        }

        private void textBoxJyanpu_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Marks Enter as handled so the text box does not process the keystroke further;
                // KeyDown has already run the jump.
                e.Handled = true;
            }
        }

        private void buttonCopy_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button.ToString() == "Right")
            {
                if (gArcSenyouModeFL == 1)
                {
                    sub_GfileDelete();
                    return;
                }
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                // The clipboard first gets an empty string, kept after exit, and then the image.
                // Exceptions are ignored, so a busy clipboard or a missing image only leaves the
                // copy undone.
                Clipboard.SetDataObject("", true);
                Clipboard.SetDataObject(pictureBoxPic.Image);
            }
            catch (System.Exception) { }
            // The half-second wait with the wait cursor is the only feedback the copy gives.
            sc.aSleep(500);
            Cursor = Cursors.Default;
        }

        private void buttonVoicePlay_Click(object sender, System.EventArgs e)
        {
            if (gSoundFL == 1)
            {
                if (gVoiceRecFname != "") sc.SoundMp3_play(gVoiceRecFname);
            }
        }

        private void buttonSetumei_Click(object sender, System.EventArgs e)
        {
            // Auto is stopped and TopMost cleared before the modal Set01 dialog opens. The list is
            // reset too, so 表示 must be pressed again afterwards.
            if (checkBoxAuto.Checked) checkBoxAuto.Checked = false;
            if (TopMost) TopMost = false;

            sub_DispInit();
            Set01 Form1 = new Set01();
            Form1.ShowDialog();

            // Re-reads every setting, so values changed while the dialog was open take effect.
            sub_AfiRead();
        }

        private void labelMax_Click(object sender, System.EventArgs e)
        {
            GazouFormSaidaika();
        }

        private void labelMini_Click(object sender, System.EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void labelTojiru_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the PicMax dialog for the current photo, with Auto stopped and the extra values
        /// put by sub_AfiW_ToPicMax(1).
        /// </summary>
        private void GazouFormSaidaika()
        {
            if (pictureBoxPic.Visible)
            {
                if (checkBoxAuto.Checked) checkBoxAuto.Checked = false;
                sub_AfiW_ToPicMax(1);
                // Started before the modal ShowDialog; its ticks still run during the dialog and
                // carry out the commands it finds under "Mess" until "PicMaxClose" stops it.
                timer2.Enabled = true;
                PicMax PicMax1 = new PicMax();
                PicMax1.ShowDialog();
            }
            else
                sc.aMessage("画像が表示されていません。", "");
        }

        private void sub_GazouDisp()
        {
            Cursor = Cursors.WaitCursor;
            // Lets pending paint and input run, then pauses 100 ms with the wait cursor before the
            // next image loads.
            System.Windows.Forms.Application.DoEvents();
            sc.aSleep(100);
            Cursor = Cursors.Default;
            labelBairitu.Visible = false;
            labelPhotoNo.Text
                = gPhotoDispNo.ToString() + "/" + gPhotoMaxNo.ToString();

            string Gfname = gFolderName + gFileD[gPhotoDispNo - 1];
            // Captions and voice are resolved before the image loads, because sub_GazouKeisan ends
            // in sub_SoundWave, which may auto-play gVoiceRecFname for this image.
            sub_MessDisp(gFolderName, gFileD[gPhotoDispNo - 1]);
            sub_GetMemoWaveName(gFolderName, gFileD[gPhotoDispNo - 1]);
            if (sub_GazouKeisan(Gfname))
            {
                pictureBoxPic.Visible = true;
                gGFname = Gfname;
                sub_AfiW_ToPicMax(0);
            }
            else
            {
                string openExtension = "";
                openExtension = gFileD[gPhotoDispNo - 1].ToLower();
                openExtension = sc.aRightM(openExtension, 4);
                if (openExtension == ".avi" || openExtension == ".wmp")
                {
                    string day2 = "　　" + sc.aRightMinusTrimend(sc.FileDateGet(2,  Gfname), 3) + " ";
                    gFileInfo = gFileD[gPhotoDispNo - 1] + day2;

                    textBoxMess.Text = "ビデオファイル (" + gFileD[gPhotoDispNo - 1] + ")";
                }
                // When the image fails to load, gGFname is set only long enough for
                // sub_AfiW_ToPicMax to put the name, then cleared, and the picture is hidden.
                gGFname = Gfname;
                sub_AfiW_ToPicMax(0);
                pictureBoxPic.Visible = false;
                gGFname = "";
            }
        }

        /// <summary>
        /// Loads the file as a Bitmap, records "name  W×H  date" in gFileInfo and as the tooltip of
        /// the photo number, and fits the picture box using the Left/Top/Width/Height returned
        /// through ref by sg.GazSizeInFrame. Any exception, such as an unreadable image, returns
        /// false and leaves the previous picture in the box.
        /// </summary>
        private bool sub_GazouKeisan(string Fname)
        {
            System.Drawing.Bitmap bmp;
            try
            {
                bmp = new Bitmap(Fname);
                int Left = 0;
                int Top = 0;
                int Width = 0;
                int Height = 0;

                string gazInfo = "　　" + bmp.Width.ToString() + "×" + bmp.Height.ToString();
                string day2 = "　　" + sc.aRightMinusTrimend(sc.FileDateGet(2, Fname), 3) + " ";
                gFileInfo = gFileD[gPhotoDispNo - 1] + gazInfo + day2;
                toolTip1.SetToolTip(labelPhotoNo, " " + gFileInfo);

                sg.GazSizeInFrame(
                    panFrame1.Width, panFrame1.Height,
                    bmp.Width, bmp.Height,
                    ref Left, ref Top, ref Width, ref Height,
                    2, 1);

                pictureBoxPic.Width = Width;
                pictureBoxPic.Height = Height;
                pictureBoxPic.Left = Left;
                pictureBoxPic.Top = Top;
                if (pictureBoxPic.Image == null)
                { }
                else
                {
                    // The previous Bitmap is disposed before replacement; a Bitmap made from a
                    // file keeps that file open until disposed.
                    pictureBoxPic.Image.Dispose();
                    pictureBoxPic.Image = null;
                }
                pictureBoxPic.Image = bmp;
                bmp = null;
                // Each new image starts unzoomed.
                g_Bairitu = 1;
                sub_SoundWave();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private void sub_SoundWave()
        {
            if (gSoundFL == 1)
            {
                System.Windows.Forms.Application.DoEvents();
                // Any playing mp3 is stopped first, so a voice from the previous photo does not
                // overlap the next one.
                sc.SoundMp3_stop();
                if (gSoundS_FL == 1)
                    sc.SoundWav(gApliExeFolder + "Wav01.wav");
                if (gAutoVoiceFL == 1)
                {
                    buttonVoicePlay_Click(buttonVoicePlay, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// With gAutoByouSu = 5, the fifth tick advances one photo and resets the count.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            gByouCnt++;
            if (gByouCnt >= gAutoByouSu)
            {
                gPhotoDispNo++;
                if (gPhotoDispNo > gPhotoMaxNo)
                {
                    // Past the last photo, Endless wraps to 1. Otherwise Auto is unchecked, which
                    // stops this timer, and "AutoEnd" is put under "GFname".
                    if (checkBoxEndless.Checked)
                    {
                        gPhotoDispNo = 1;
                        sub_GazouDisp();
                    }
                    else
                    {
                        checkBoxAuto.Checked = false;
                        sc.aSend_Put(gSendFileNo, "GFname", "AutoEnd");
                    }
                }
                else
                {
                    sub_GazouDisp();
                }
                gByouCnt = 0;
            }
        }

        private void checkBoxAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxAuto.Checked)
            {
                if (gPhotoMaxNo == 0)
                {
                    sc.aBeep();
                    // Unchecking here runs this handler again with Checked false, which keeps
                    // timer1 off.
                    checkBoxAuto.Checked = false;
                }
                else
                {
                    gByouCnt = 0;
                    timer1.Enabled = true;
                }
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        private void pictureBoxPic_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mousePoint2 = new Point(e.X, e.Y);
            g_MovePicLeft = pictureBoxPic.Left;
            g_MovePicTop = pictureBoxPic.Top;
        }

        private void pictureBoxPic_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (gRenzokuDispFL == 1)
            {
                if (g_Bairitu > 1)
                {
                    if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                    {
                        // The box itself moves, so e.X stays relative to it. Left - mousePoint2.X
                        // + e.X keeps the grabbed pixel under the pointer.
                        pictureBoxPic.Location = new Point(
                            pictureBoxPic.Left - mousePoint2.X + e.X,
                            pictureBoxPic.Top - mousePoint2.Y + e.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Middle opens PicMax. Left and right presses that did not move the picture zoom in and
        /// out; a press that did move it counts as a drag.
        /// </summary>
        private void pictureBoxPic_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button.ToString() == "Middle")
            {
                GazouFormSaidaika();
                return;
            }
            if (e.Button.ToString() == "Left")
            {
                if (gArcSenyouModeFL == 1)
                {
                    // A final move on release also covers the case where gRenzokuDispFL = 0 and
                    // the picture did not follow the pointer. In this mode it moves even at factor
                    // 1.
                    pictureBoxPic.Location = new Point(
                        pictureBoxPic.Left - mousePoint2.X + e.X,
                        pictureBoxPic.Top - mousePoint2.Y + e.Y);
                }
                else
                {
                    if (g_Bairitu > 1)
                    {
                        pictureBoxPic.Location = new Point(
                            pictureBoxPic.Left - mousePoint2.X + e.X,
                            pictureBoxPic.Top - mousePoint2.Y + e.Y);
                    }
                }
            }
            // A changed position means a drag. Outside deletion mode, the picture is then kept
            // over the frame's centre. Worked example with a 421-wide frame and a 600-wide
            // picture: Left 300 is clamped to 210, and Left -500 (right edge at 100) becomes 210 -
            // 600 = -390.
            if (g_MovePicLeft == pictureBoxPic.Left
                && g_MovePicTop == pictureBoxPic.Top)
            {
            }
            else
            {
                if (gArcSenyouModeFL == 1)
                {
                }
                else
                {
                    if (pictureBoxPic.Left > panFrame1.Width / 2)
                        pictureBoxPic.Left = panFrame1.Width / 2;
                    if (pictureBoxPic.Left + pictureBoxPic.Width < panFrame1.Width / 2)
                        pictureBoxPic.Left = panFrame1.Width / 2 - pictureBoxPic.Width;
                    if (pictureBoxPic.Top > panFrame1.Height / 2)
                        pictureBoxPic.Top = panFrame1.Height / 2;
                    if (pictureBoxPic.Top + pictureBoxPic.Height < panFrame1.Height / 2)
                        pictureBoxPic.Top = panFrame1.Height / 2 - pictureBoxPic.Height;
                }
                return;
            }
            //拡大・縮小
            if (e.Button.ToString() == "Left")
            {
                // The float is compared to the whole-number maximum. With a maximum of 3, clicks
                // go 1, 1.2, 1.5, 2, 2.5, 3 and stop; with 5 they continue 3, 4, 5.
                if (g_Bairitu == gKakudaiRituMax) return;
                // The base geometry is captured only when leaving 1, so every factor scales the
                // fitted size rather than compounding.
                if (g_Bairitu == 1)
                {
                    g_KihonWidth = pictureBoxPic.Width;
                    g_KihonHeight = pictureBoxPic.Height;
                    g_KihonLeft = pictureBoxPic.Left;
                    g_KihonTop = pictureBoxPic.Top;
                }
                float MotoBairitu = g_Bairitu;
                if (1 <= g_Bairitu && g_Bairitu < 3)
                {
                    if (g_Bairitu == 1) g_Bairitu = 1.2f;
                    else
                        if (g_Bairitu == 1.2f) g_Bairitu = 1.5f;
                    else
                        g_Bairitu = g_Bairitu + 0.5f;
                }
                else g_Bairitu = g_Bairitu + 1;
                sub_SizeHenkou(MotoBairitu);
            }
            if (e.Button.ToString() == "Right")
            {
                if (g_Bairitu == 1) return;
                float MotoBairitu = g_Bairitu;
                // Steps back along the same ladder: 4 goes to 3, 3 to 2.5, 2 to 1.5, 1.5 to 1.2
                // and 1.2 to 1.
                if (1.2 <= g_Bairitu && g_Bairitu <= 3)
                {
                    if (g_Bairitu == 1.5f) g_Bairitu = 1.2f;
                    else
                        if (g_Bairitu == 1.2f) g_Bairitu = 1;
                    else
                        g_Bairitu = g_Bairitu - 0.5f;
                }
                else g_Bairitu = g_Bairitu - 1;
                sub_SizeHenkou(MotoBairitu);
            }
            return;
        }

        private void labelBairitu_Click(object sender, System.EventArgs e)
        {
            labelBairitu.Visible = false;
        }

        /// <summary>
        /// The box is hidden while its size and position change, so no intermediate state is drawn.
        /// </summary>
        private void sub_SizeHenkou(float MotoBairitu)
        {
            pictureBoxPic.Visible = false;
            pictureBoxPic.Width = (int)(g_KihonWidth * g_Bairitu);
            pictureBoxPic.Height = (int)(g_KihonHeight * g_Bairitu);
            if (g_Bairitu == 1)
            {
                pictureBoxPic.Left = g_KihonLeft;
                pictureBoxPic.Top = g_KihonTop;
                labelBairitu.Visible = false;
            }
            else
            {
                // Shifts the picture so the clicked point stays under the pointer. Clicking at
                // X=100 while going from 1 to 1.2 gives 120 - 100 = 20, so Left moves 20 px left.
                int hikuNum = (int)(mousePoint2.X * g_Bairitu / MotoBairitu) - mousePoint2.X;
                pictureBoxPic.Left = pictureBoxPic.Left - hikuNum;
                hikuNum = (int)(mousePoint2.Y * g_Bairitu / MotoBairitu) - mousePoint2.Y;
                pictureBoxPic.Top = pictureBoxPic.Top - hikuNum;
                // 1.2 displays as "×120%", and the label sits 26 px above the frame's bottom edge.
                int iBairitu = (int)(g_Bairitu * 100.0f);
                labelBairitu.Text = "×" + iBairitu.ToString() + "%";
                labelBairitu.Top = panFrame1.Height - 26;
                labelBairitu.Left = 4;
                labelBairitu.Visible = true;
            }
            pictureBoxPic.Visible = true;
        }

        /// <summary>
        /// Puts the current file name, its "n/m" number, whether a voice file exists ("1" or "0"),
        /// the caption and the file info under gSendFileNo. With StartFL = 1 it also puts the
        /// slideshow text, such as "Auto5秒 (Endless)", the settings flags, and an empty "Mess", so
        /// no stale command is acted on.
        /// </summary>
        private void sub_AfiW_ToPicMax(int StartFL)
        {
            sc.aSend_Put(gSendFileNo, "GFname", gGFname);
            sc.aSend_Put(gSendFileNo, "GFNo", labelPhotoNo.Text);
            string MessOnVoice = "";
            if (gVoiceRecFname == "") MessOnVoice = "0";
            else MessOnVoice = "1";
            sc.aSend_Put(gSendFileNo, "Voice", MessOnVoice);

            sc.aSend_Put(gSendFileNo, "Comm", textBoxMess.Text);

            sc.aSend_Put(gSendFileNo, "Finfo", gFileInfo);
            if (StartFL == 1)
            {
                string AutoData = "Auto" + gAutoByouSu.ToString() + "秒";
                if (checkBoxEndless.Checked) AutoData = AutoData + " (Endless)";
                sc.aSend_Put(gSendFileNo, "AutoD", AutoData);
                sc.aSend_Put(gSendFileNo, "Mess", "");
                sc.aSend_Put(gSendFileNo, "Sound", gSoundFL.ToString());
                sc.aSend_Put(gSendFileNo, "Ddate", gDispDateFL.ToString());
                sc.aSend_Put(gSendFileNo, "Renzoku", gRenzokuDispFL.ToString());
                sc.aSend_Put(gSendFileNo, "Kakudai%", gKakudaiRituMax2.ToString());
            }
        }

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // "Mess" is cleared right after reading, so each command is carried out once even
            // though the timer polls every 200 ms.
            string Gf = sc.aSend_Get(gSendFileNo, "Mess");
            sc.aSend_Put(gSendFileNo, "Mess", "");

            switch (Gf)
            {
                case "L-Left":
                    sub_RLbutton(Gf);
                    return;
                case "L-Right":
                    sub_RLbutton(Gf);
                    return;
                case "L-Middle":
                    sub_RLbutton(Gf);
                    return;
                case "R-Left":
                    sub_RLbutton(Gf);
                    return;
                case "R-Right":
                    sub_RLbutton(Gf);
                    return;
                case "R-Middle":
                    sub_RLbutton(Gf);
                    return;
                case "Auto-On":
                    checkBoxAuto.Checked = true;
                    return;
                case "Auto-Off":
                    checkBoxAuto.Checked = false;
                    return;
                case "PicMaxClose":
                    timer2.Enabled = false;
                    if (checkBoxAuto.Checked)
                        checkBoxAuto.Checked = false;
                    return;
                case "B-Left":
                    sub_BookMarkButton(Gf);
                    return;
                case "B-Right":
                    sub_BookMarkButton(Gf);
                    return;
                case "B-Middle":
                    sub_BookMarkButton(Gf);
                    return;
                case "Play":
                    if (gSoundFL == 1)
                    {
                        if (gVoiceRecFname != "") buttonVoicePlay_Click(buttonVoicePlay, EventArgs.Empty);
                    }
                    return;
                default:
                    return;
            }
        }

        private void panFrame1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only file-system drops are accepted; other data leaves the effect at None.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.All;
        }

        private void panFrame1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
            // Only the first of several dropped paths is used.
            string FileFolderName = files[0];
            sub_DragDrop(FileFolderName);
        }

        private void pictureBoxPic_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void pictureBoxPic_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
            string FileFolderName = files[0];
            sub_DragDrop(FileFolderName);
        }

        private void sub_DragDrop(string Data1)
        {
            // TopMost is dropped so the possible message box is not hidden, then restored from the
            // "TopMost" value (default "Off") at the end.
            if (TopMost) TopMost = false;
            if (sc.FileFolderAriCheck(Data1))
            {
                // The folder always ends with a separator, because file names are appended to it
                // directly.
                Data1 = sc.FileFolderEndYenAddDel(Data1, 1);
                // The folder is stored under "Folder" and then listed at once through
                // buttonHyouji's click handler.
                gFolderName = Data1;
                sc.aAfiSet(gArcInfoFolder, "MainInfo.Afi", 10);
                sc.aAfiWriteM("Folder", gFolderName);
                toolTip1.SetToolTip(buttonHyouji, gFolderName);
                sub_DispInit();
                buttonHyouji.PerformClick();
                buttonHyouji.Focus();
            }
            else
            {
                string mess = Data1 + "\u3000は、セットできません。\r\r";
                mess += "フォルダを指定して下さい。ファイルは、指定できません。" + "\r\r";
                mess += "または、フォルダが存在しません。";
                sc.aMessage(mess, "");
            }
            sc.aAfiSet(gArcInfoFolder, "MainInfo.Afi", 10);
            Data1 = sc.aAfiReadM("TopMost", "Off", 0);
            if (Data1 == "On") TopMost = true;
        }

        private void sub_AfiRead()
        {
            string str;
            int num;
            sc.aAfiSet(gArcInfoFolder, "MainInfo.Afi", 10);
            string CD3 = sc.aLeftM(gApliExeFolder, 3);
            gFolderName = sc.aAfiReadM("Folder", "w" + CD3, 0);
            toolTip1.SetToolTip(buttonHyouji, gFolderName);
            // FormColor picks the background of the shaped window: 2..7 use pictureBox2..7, and
            // anything else uses pictureBox1. The minimize and maximize labels use the image of
            // label_IconImage4 for 4 and 5, and of label_IconImage1 otherwise.
            num = sc.aAfiReadN("FormColor", "w1", 2);
            if (gGRformModeFL == 1)
            {
                switch (num)
                {
                    case 2:
                        BackgroundImage = pictureBox2.Image;
                        break;
                    case 3:
                        BackgroundImage = pictureBox3.Image;
                        break;
                    case 4:
                        BackgroundImage = pictureBox4.Image;
                        break;
                    case 5:
                        BackgroundImage = pictureBox5.Image;
                        break;
                    case 6:
                        BackgroundImage = pictureBox6.Image;
                        break;
                    case 7:
                        BackgroundImage = pictureBox7.Image;
                        break;
                    default:
                        BackgroundImage = pictureBox1.Image;
                        break;
                }
            }
            switch (num)
            {
                case 4:
                    labelMini.Image = label_IconImage4.Image;
                    break;
                case 5:
                    labelMini.Image = label_IconImage4.Image;
                    break;
                default:
                    labelMini.Image = label_IconImage1.Image;
                    break;
            }
            labelMax.Image = labelMini.Image;
            str = sc.aAfiReadM("TopMost", "wOn", 0);
            if (str == "On")
                TopMost = true;
            else
                TopMost = false;
            str = sc.aAfiReadM("Sound", "wOn", 0);
            if (str == "On")
            {
                gSoundFL = 1;
                toolTip1.SetToolTip(buttonVoicePlay, "");
            }
            else
            {
                gSoundFL = 0;
                toolTip1.SetToolTip(buttonVoicePlay, "サウンドOff");
            }
            str = sc.aAfiReadM("SoundS", "wOn", 0);
            if (str == "On") gSoundS_FL = 1; else gSoundS_FL = 0;
            str = sc.aAfiReadM("AutoVoice", "wOff", 0);
            if (str == "On") gAutoVoiceFL = 1; else gAutoVoiceFL = 0;

            str = sc.aAfiReadM("AutoSec", "w5", 5);
            gAutoByouSu = sc.aCnvToInt32(str);
            // Any value outside 2..999, for example 1, falls back to 5 seconds.
            if (gAutoByouSu < 2 || gAutoByouSu > 999) gAutoByouSu = 5;
            toolTip1.SetToolTip(checkBoxAuto,
                "Auto" + gAutoByouSu.ToString() + "秒");

            str = sc.aAfiReadM("MessEdit", "wOff", 5);
            if (str == "On")
            {
                gMessHensyuFL = 1;
                textBoxMess.BackColor = Color.White;
            }
            else
            {
                gMessHensyuFL = 0;
                textBoxMess.BackColor = Color.LightBlue;
            }
            str = sc.aAfiReadM("MessOn", "wOn", 5);
            if (str == "On")
                gMessOnFL = 1;
            else
            {
                gMessOnFL = 0;
                // With captions off and editing off, the box takes the frame colour.
                if (gMessHensyuFL == 0)
                    textBoxMess.BackColor = panFrame1.BackColor;
            }
            str = sc.aAfiReadM("MessAT", "wOn", 5);
            if (str == "On")
                gMessAllTimeFL = 1;
            else
                gMessAllTimeFL = 0;

            num = sc.aAfiReadN("Opacity", "w100", 0);
            if (num < 20) num = 20;
            if (num > 100) num = 100;
            gOpacitySet = num;

            str = sc.aAfiReadM("DispDate", "wOn", 5);
            if (str == "On") gDispDateFL = 1; else gDispDateFL = 0;

            str = sc.aAfiReadM("Renzoku", "wOn", 5);
            if (str == "On") gRenzokuDispFL = 1; else gRenzokuDispFL = 0;

            num = sc.aAfiReadN("Kakudai%", "w500", 5);
            if (num < 200) num = 200;
            if (num > 800) num = 800;
            // Integer division rounds down: 250 gives 2. The range is clamped to 200..800 first,
            // so the factor is 2..8.
            gKakudaiRituMax = num / 100;

            num = sc.aAfiReadN("Kakudai2%", "w300", 5);
            if (num < 200) num = 200;
            if (num > 800) num = 800;
            gKakudaiRituMax2 = num / 100;

            // Relayouts the caption row for the new flags and forgets the loaded caption, so the
            // next display does not save it.
            sub_MessBoxOff();
            sub_MessMemClr();
        }

        /// <summary>
        /// Empties the list and the picture without rereading the folder. Wav00.wav plays only when
        /// sound is already on.
        /// </summary>
        private void sub_DispInit()
        {
            labelPhotoNo.Text = "/";
            toolTip1.SetToolTip(labelPhotoNo, "");
            textBoxJyanpu.Text = "1";
            gPhotoDispNo = 0;
            gPhotoMaxNo = 0;
            // The Bitmap is disposed so its file is no longer held open.
            if (pictureBoxPic.Image != null) pictureBoxPic.Image.Dispose();
            pictureBoxPic.Image = null;
            pictureBoxPic.Visible = false;
            sub_MessBoxOff();
            buttonVoicePlay.Enabled = false;
            if (gSoundFL == 1)
                sc.SoundWav(gApliExeFolder + "Wav00.wav");
            labelBairitu.Visible = false;
        }


        private void labelPhotoNo_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // DoDragDrop does not return until the drag ends, so the bookmark handling below runs
            // after that.
            if (pictureBoxPic.Image != null)
                labelPhotoNo.DoDragDrop(pictureBoxPic.Image, DragDropEffects.All);

            if (gBookMarkFL == 0)
            {
                // Left resets the counter and right raises it. Right, right, right, then middle
                // turns bookmark mode on; a fourth right before the middle press does not, and the
                // middle press resets the counter either way.
                if (e.Button.ToString() == "Left") gKirikaeFL = 0;
                if (e.Button.ToString() == "Right") gKirikaeFL++;
                if (e.Button.ToString() == "Middle")
                {
                    if (gKirikaeFL == 3)
                    {
                        labelPhotoNo.ForeColor = Color.Yellow;
                        gBookMarkFL = 1;

                        // Loads the list stored under "PageNo" with gFolderName as the folder.
                        // Pieces are taken from aMojiBunkatu until the first empty one, and the
                        // label shows how many were loaded.
                        sc.aAfiSet(gFolderName, "MainInfo.Afi", 10);
                        string afiData = sc.aAfiReadM("PageNo", "", 0);
                        string Bunkatu = "";
                        for (int i = 0; i <= 199; i++)
                            GazNo[i] = 0;
                        int iNum = 0;
                        for (int i = 0; i <= 199; i++)
                        {
                            Bunkatu = sc.aMojiBunkatu(1 + i, afiData, ",");
                            if (Bunkatu == "") break;
                            GazNo[i] = sc.aCnvToInt32(Bunkatu);
                            iNum++;
                        }
                        labelPhotoNo.Text = iNum.ToString();
                    }
                    gKirikaeFL = 0;
                }
                return;
            }
            else
            {
                // In bookmark mode, the three buttons on the number label send the B- commands
                // instead.
                if (gPhotoMaxNo > 0)
                {
                    switch (e.Button.ToString())
                    {
                        case "Left":
                            sub_BookMarkButton("B-Left");
                            break;
                        case "Right":
                            sub_BookMarkButton("B-Right");
                            break;
                        case "Middle":
                            sub_BookMarkButton("B-Middle");
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void sub_BookMarkDisp(int DispNo)
        {
            if (DispNo < 1)
            { sc.aBeep(); return; }
            if (DispNo > gPhotoMaxNo)
            { sc.aBeep(); return; }
            gPhotoDispNo = DispNo;
            sub_GazouDisp();
        }

        private void sub_BookMarkShyokika()
        {
            labelPhotoNo.ForeColor = Color.Lime;
            gBookMarkFL = 0;
            gKirikaeFL = 0;
        }

        private void sub_BookMarkButton(string Data1)
        {
            // Only acts in bookmark mode.
            if (gBookMarkFL != 1) return;
            int i2, Ari, iNum;
            string sGaz;
            switch (Data1)
            {
                case "B-Left":
                    // Scanning down from the top slot finds the nearest bookmark below the current
                    // photo, as long as the array is sorted.
                    for (i2 = 199; i2 >= 0; i2--)
                    {
                        if (GazNo[i2] > 0)
                        {
                            if (GazNo[i2] < gPhotoDispNo)
                            {
                                sub_BookMarkDisp(GazNo[i2]);
                                break;
                            }
                        }
                    }
                    break;
                case "B-Right":
                    for (i2 = 0; i2 <= 199; i2++)
                    {
                        if (GazNo[i2] > gPhotoDispNo)
                        {
                            sub_BookMarkDisp(GazNo[i2]);
                            break;
                        }
                    }
                    break;
                case "B-Middle":
                    // Middle toggles the current photo: an existing entry is zeroed (with a beep),
                    // and otherwise the photo takes the first free slot. A full array of 200 only
                    // beeps. Each change is re-sorted so free zeros stay in front.
                    Ari = 0;
                    for (i2 = 0; i2 <= 199; i2++)
                    {
                        if (GazNo[i2] == gPhotoDispNo)
                        {
                            GazNo[i2] = 0;
                            System.Array.Sort(GazNo);
                            Ari = 1;
                            sc.aBeep();
                            break;
                        }
                    }
                    if (Ari == 0)
                    {
                        iNum = 0;
                        for (i2 = 0; i2 <= 199; i2++)
                        {
                            if (GazNo[i2] == 0)
                            {
                                GazNo[i2] = gPhotoDispNo;
                                System.Array.Sort(GazNo);
                                iNum = 1;
                                Cursor = Cursors.WaitCursor;
                                sc.aSleep(500);
                                Cursor = Cursors.Default;
                                break;
                            }
                        }
                        if (iNum == 0)
                            sc.aBeep();
                    }
                    // Writes the non-zero entries in ascending order, for example "3,12", back
                    // under "PageNo" with gFolderName as the folder.
                    sGaz = "";
                    for (i2 = 0; i2 <= 199; i2++)
                    {
                        if (GazNo[i2] > 0)
                        {
                            if (sGaz == "")
                                sGaz = sGaz + GazNo[i2].ToString();
                            else
                                sGaz = sGaz + "," + GazNo[i2].ToString();
                        }
                    }
                    sc.aAfiSet(gFolderName, "MainInfo.Afi", 10);
                    sc.aAfiWriteM("PageNo", sGaz);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// First saves an edited caption of the previous image, then loads the caption of FileName.
        /// </summary>
        private void sub_MessDisp(string Folder, string FileName)
        {
            if (gMessHensyuFL == 1)
            {
                if (sc.FileFolderAriCheck(Folder + @"txt\") == false)
                    sc.FileFolderMake(Folder + @"txt\");
                // Only a changed caption is saved, and only when a caption path is known (at least
                // 8 characters). The old file is deleted and the trimmed text is written; an
                // emptied caption leaves no file.
                if (gMessTxtBack != textBoxMess.Text)
                {
                    if (sc.aLenM(gMessFname) >= 8)
                    {
                        sc.FileDelete(gMessFname);
                        string textBoxMessData = textBoxMess.Text.Trim();
                        if (textBoxMessData != "")
                            sf.DbNewWrite(textBoxMessData, 0, gMessFname);
                    }
                }
            }
            gMessFname = "";
            gMessTxtBack = "";
            int i4 = sc.aLenM(FileName);
            if (i4 >= 5)
            {
                // Needs a dot four characters from the end. "IMG_01.jpg" maps to Folder +
                // "txt\IMG_01.txt".
                if (sc.aMidM(FileName, i4 - 4 + 1, 1) == ".")
                {
                    string gfn = sc.aLeftM(FileName, i4 - 4) + ".txt";
                    string txtFileName = Folder + @"txt\" + gfn;
                    gMessFname = txtFileName;
                    if (sc.FileAriCheck(txtFileName))
                    {
                        int iLineNo = 0;
                        string sData = "";
                        sData = sf.FileLineRead(ref iLineNo, txtFileName);
                        if (gMessHensyuFL == 0)
                        {
                            // With captions off and editing off, the text is cleared and the row
                            // is left as it was.
                            if (gMessOnFL == 0)
                            {
                                textBoxMess.Text = "";
                                gMessTxtBack = "";
                                return;
                            }
                        }
                        if (sc.aLenM(sData) < 1)
                        { }
                        else
                        {
                            sub_MessBoxOn();
                            textBoxMess.Text = sData.Trim();
                            gMessTxtBack = textBoxMess.Text;
                            return;
                        }
                    }
                }
            }
            // Reached when there is no caption file or its first line is empty.
            sub_MessBoxOff();
        }

        private void sub_MessBoxOn()
        {
            textBoxMess.Text = "";
            textBoxMess.Visible = true;
            if (gGRformModeFL == 1)
            {
                // In the shaped window, 297 + 28 = 325 is the caption box's top, so the frame ends
                // where the row begins. sub_MessBoxOff's 316 covers the row.
                panFrame1.Height = 297;
            }
            else
            {
                panFrame1.Height = this.Height - 88;
            }
        }

        private void sub_MessBoxOff()
        {
            // Editing or always-on mode keeps the row shown, with its text cleared by
            // sub_MessBoxOn.
            if (gMessHensyuFL == 1 || gMessAllTimeFL == 1)
            {
                sub_MessBoxOn();
                return;
            }
            if (gGRformModeFL == 1)
            {
                panFrame1.Height = 316;
            }
            else
            {
                panFrame1.Height = this.Height - 88 + 19;
            }
            textBoxMess.Visible = false;
            textBoxMess.Text = "";
        }

        private void sub_MessMemClr()
        {
            gMessFname = "";
            gMessTxtBack = "";
            textBoxMess.Text = "";
        }

        private void textBoxMess_TextChanged(object sender, System.EventArgs e)
        {
            // Modified is true only for user typing, so text set by code is not checked here.
            if (textBoxMess.Modified == true)
            {
                string wBuf = textBoxMess.Text;
                if (sc.TextMaxByteRetDel(ref wBuf, 50) == true)
                {
                    textBoxMess.Text = wBuf;
                    // 100 is the box's MaxLength, so the caret lands at the end of the shortened
                    // text.
                    textBoxMess.SelectionStart = 100;
                }
            }
        }

        private void sub_GetMemoWaveName(string Folder, string FileName)
        {

            gVoiceRecFname = "";
            int i4 = sc.aLenM(FileName);
            string txtFileName;
            if (i4 >= 5)
            {
                if (sc.aMidM(FileName, i4 - 4 + 1, 1) == ".")
                {
                    txtFileName = Folder + sc.aLeftM(FileName, i4 - 4);
                    // The .mp3 check comes second, so it wins when both a .wav and an .mp3 exist.
                    if (sc.FileAriCheck(txtFileName + ".wav"))
                        gVoiceRecFname = txtFileName + ".wav";
                    if (sc.FileAriCheck(txtFileName + ".mp3"))
                        gVoiceRecFname = txtFileName + ".mp3";
                }
            }
            if (gVoiceRecFname == "")
                buttonVoicePlay.Enabled = false;
            else
                buttonVoicePlay.Enabled = true;
        }

        private void buttonHyouji_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string Data1 = e.KeyCode.ToString();
            sub_KeyDown(Data1);
        }

        private void buttonLeft_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string Data1 = e.KeyCode.ToString();
            sub_KeyDown(Data1);
        }

        private void buttonRight_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string Data1 = e.KeyCode.ToString();
            sub_KeyDown(Data1);
        }

        private void buttonVoicePlay_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string Data1 = e.KeyCode.ToString();
            sub_KeyDown(Data1);
        }

        private void buttonJyanpu_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string Data1 = e.KeyCode.ToString();
            sub_KeyDown(Data1);
        }

        /// <summary>
        /// The keys mirror a numeric keypad on both the number row and the keypad. 7, 4 and 1 go to
        /// the first photo, back 5 and back 1; 9, 6 and 3 go to the last, forward 5 and forward 1.
        /// 5 opens PicMax and Delete removes the file.
        /// </summary>
        private void sub_KeyDown(string KeyData)
        {
            if (KeyData == "NumPad7" || KeyData == "D7") sub_buttonLeft("L-Middle");
            if (KeyData == "NumPad4" || KeyData == "D4") sub_buttonLeft("L-Right");
            if (KeyData == "NumPad1" || KeyData == "D1") sub_buttonLeft("L-Left");
            if (KeyData == "NumPad9" || KeyData == "D9") sub_buttonRight("R-Middle");
            if (KeyData == "NumPad6" || KeyData == "D6") sub_buttonRight("R-Right");
            if (KeyData == "NumPad3" || KeyData == "D3") sub_buttonRight("R-Left");
            if (KeyData == "NumPad5" || KeyData == "D5") GazouFormSaidaika();
            if (KeyData == "Delete") sub_GfileDelete();
        }

        private void labelFileDel_Click(object sender, System.EventArgs e)
        {
        }

        private void sub_GfileDelete()
        {
            if (gArcSenyouModeFL < 1) return;
            if (gPhotoDispNo < 1) return;
            // Deletion is available only in that mode and while a photo is current. The user must
            // confirm it.
            string FileName = gFolderName + gFileD[gPhotoDispNo - 1];
            if (sc.FileAriCheck(FileName))
            {
                if (sc.aMessageYesNo("画像ファイルを削除してもよろしいですか？", ""))
                {
                    // The shown Bitmap is released before deleting, because it keeps the file
                    // open; a failed delete beeps.
                    if (pictureBoxPic.Image != null) pictureBoxPic.Image.Dispose();
                    pictureBoxPic.Image = null;
                    pictureBoxPic.Visible = false;
                    sc.aSleep(200);
                    if (sc.FileDelete(FileName) == false) sc.aBeep();
                }
                else
                { }
            }
            else
            { }
        }

        private void Photo01_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (gArcSenyouModeFL < 1) return;
            // A right click toggles between the saved bounds and the area returned by
            // GetDisplaySize_AllArea. Width is maxWidth - minLeft: minLeft -1280 with maxWidth
            // 1920 gives 3200.
            if (e.Button.ToString() == "Right")
            {
                if (gFormWidth == 0)
                {
                    int minLeft = 0;
                    int minTop = 0;
                    int maxWidth = 0;
                    int maxHeight = 0;
                    if (sc.GetDisplaySize_AllArea(ref minLeft, ref minTop, ref maxWidth, ref maxHeight))
                    {
                        gFormLeft = this.Left;
                        gFormTop = this.Top;
                        gFormWidth = this.Width;
                        gFormHeight = this.Height;
                        Left = minLeft;
                        Top = minTop;
                        Width = maxWidth - minLeft;
                        Height = maxHeight - minTop;
                    }
                }
                else
                {
                    Left = gFormLeft;
                    Top = gFormTop;
                    Width = gFormWidth;
                    Height = gFormHeight;
                    gFormWidth = 0;
                }
                return;
            }
        }

        private void sub_OpacityOn()
        {
            // At 100% there is nothing to fade, so the timer is not started.
            if (gOpacitySet == 100) return;
            // Starting at -3 means the first three 100 ms ticks change nothing. The fade then runs
            // for 20 steps.
            gOpacityCnt = -3;
            timer3.Interval = 100;
            timer3.Enabled = true;
        }

        private void sub_OpacityOff()
        {
            // The form is redrawn before it is made fully opaque again.
            this.Refresh();
            Opacity = 1;
            timer3.Enabled = false;
        }

        private void timer3_Tick(object sender, System.EventArgs e)
        {
            gOpacityCnt++;
            if (gOpacityCnt < 1) return;
            // Linear fade. With gOpacitySet 50, step 1 gives (100 - 2.5)/100 = 0.975 and step 20
            // gives 0.5, where the timer stops.
            Opacity = (100.0 - (100 - gOpacitySet) / 20.0 * gOpacityCnt) / 100.0;
            if (gOpacityCnt >= 20)
            {
                Opacity = gOpacitySet / 100.0;
                timer3.Enabled = false;
            }
        }
    }
}
