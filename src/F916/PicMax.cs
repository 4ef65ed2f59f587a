/*
 * A full-screen, borderless, topmost form that shows one picture at a time. It gets the picture
 * name, counter, caption, date and display settings as keyed string values from sc.aSend_Get under
 * slot gSendFileNo, and it posts the user's navigation, auto, voice and close actions back as
 * "Mess" values through sc.aSend_Put. Load reads everything once with StartFL 1. A 200 ms timer
 * then rereads only the picture keys and redraws when the name changes. Zoom and pan of
 * pictureBox1 are handled locally: g_Bairitu holds the factor, and the g_Kihon fields hold the
 * base size and position it scales from.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace F916
{
	/// <summary>
	/// PicMax の概要の説明です。
	/// </summary> 
	public class PicMax : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button buttonTojiru;
		private System.Windows.Forms.Panel  panelButton;
		private System.Windows.Forms.Button buttonLeft;
		private System.Windows.Forms.Button buttonRight;
		private System.Windows.Forms.CheckBox checkBoxAuto;
		private System.Windows.Forms.Button buttonSize;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label labelPhotoNo;
		private System.Windows.Forms.Panel panFrame1;
		private System.Windows.Forms.Button buttonVoicePlay;
		private System.Windows.Forms.Label labelMess;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.Label labelBairitu;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Point of the last mouse-down inside pictureBox1, in picture coordinates; it is both the
		/// drag grab point and the fixed anchor for click zoom in sub_SizeHenkou.
		/// </summary>
		private System.Drawing.Point		  mousePoint2;

		Com1.zClasSc	sc = new Com1.zClasSc();
		Com1.zClasSg	sg = new Com1.zClasSg();

		//====== 共通項目
		string  gApliCodeName = "";
		
		/// <summary>
		/// Slot passed to every sc send call; it stays 0 until Load sets it.
		/// </summary>
		int		gSendFileNo = 0;

		//====== 管理用変数
		string gGFname = "";			//読み込んだ FullName
		/// <summary>
		/// Shown as-is in labelPhotoNo.
		/// </summary>
		string gGFNo   = "";			//表示No.		2/5など
		/// <summary>
		/// Kept so that re-expanding the button panel can restore the date label to its configured
		/// visibility.
		/// </summary>
		int gDispDateFL   = 0;			//0:日付を表示しない 1:表示する
		/// <summary>
		/// 1 lets a zoomed picture follow the mouse while dragging; 0 moves it only on mouse-up.
		/// </summary>
		int gRenzokuDispFL =  1;
		/// <summary>
		/// Clamped to 2..8 at load; click zoom stops when g_Bairitu equals it.
		/// </summary>
		int gKakudaiRituMax =  3;		//拡大率 Default 3倍

		//====== 倍率
		Single	g_Bairitu	= (Single)1.0;
		/// <summary>
		/// Size and position of pictureBox1 at 1x, captured on the first zoom-in step; every zoom
		/// level is computed from these, so returning to 1 restores them exactly.
		/// </summary>
		int		g_KihonWidth;
		int		g_KihonHeight;
		int		g_KihonLeft;
		int		g_KihonTop;
		/// <summary>
		/// Picture position at mouse-down, compared on mouse-up to tell a drag from a click.
		/// </summary>
		int		g_MovePicLeft = 0;
		int		g_MovePicTop  = 0;
		
		public PicMax()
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
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コードエディタで変更しないで
		/// ください。
		/// コンポーネントの構成
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PicMax));
			this.panFrame1 = new System.Windows.Forms.Panel();
			this.labelBairitu = new System.Windows.Forms.Label();
			this.labelDate = new System.Windows.Forms.Label();
			this.labelMess = new System.Windows.Forms.Label();
			this.panelButton = new System.Windows.Forms.Panel();
			this.buttonVoicePlay = new System.Windows.Forms.Button();
			this.labelPhotoNo = new System.Windows.Forms.Label();
			this.checkBoxAuto = new System.Windows.Forms.CheckBox();
			this.buttonRight = new System.Windows.Forms.Button();
			this.buttonLeft = new System.Windows.Forms.Button();
			this.buttonSize = new System.Windows.Forms.Button();
			this.buttonTojiru = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panFrame1.SuspendLayout();
			this.panelButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// panFrame1
			// 
			this.panFrame1.BackColor = System.Drawing.Color.Black;
			this.panFrame1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panFrame1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.labelBairitu,
																					this.labelDate,
																					this.labelMess,
																					this.panelButton,
																					this.pictureBox1});
			this.panFrame1.Location = new System.Drawing.Point(10, 12);
			this.panFrame1.Name = "panFrame1";
			this.panFrame1.Size = new System.Drawing.Size(466, 159);
			this.panFrame1.TabIndex = 0;
			this.panFrame1.TabStop = true;
			this.panFrame1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panFrame1_MouseUp);
			this.panFrame1.DoubleClick += new System.EventHandler(this.panFrame1_DoubleClick);
			// 
			// labelBairitu
			// 
			this.labelBairitu.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.labelBairitu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBairitu.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBairitu.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelBairitu.ForeColor = System.Drawing.Color.White;
			this.labelBairitu.Location = new System.Drawing.Point(10, 8);
			this.labelBairitu.Name = "labelBairitu";
			this.labelBairitu.Size = new System.Drawing.Size(68, 21);
			this.labelBairitu.TabIndex = 3;
			this.labelBairitu.Text = "×100%";
			this.labelBairitu.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.labelBairitu, "×100% へ戻す");
			this.labelBairitu.Visible = false;
			this.labelBairitu.Click += new System.EventHandler(this.labelBairitu_Click);
			// 
			// labelDate
			// 
			this.labelDate.BackColor = System.Drawing.Color.Gray;
			this.labelDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelDate.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelDate.ForeColor = System.Drawing.Color.White;
			this.labelDate.Location = new System.Drawing.Point(311, 96);
			this.labelDate.Name = "labelDate";
			this.labelDate.Size = new System.Drawing.Size(132, 22);
			this.labelDate.TabIndex = 2;
			this.labelDate.Text = "1997/12/11 12:00";
			this.labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelMess
			// 
			this.labelMess.BackColor = System.Drawing.Color.Gray;
			this.labelMess.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMess.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelMess.ForeColor = System.Drawing.Color.White;
			this.labelMess.Location = new System.Drawing.Point(13, 66);
			this.labelMess.Name = "labelMess";
			this.labelMess.Size = new System.Drawing.Size(430, 22);
			this.labelMess.TabIndex = 1;
			this.labelMess.Text = "Message";
			this.labelMess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelButton
			// 
			this.panelButton.BackColor = System.Drawing.Color.Gray;
			this.panelButton.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.buttonVoicePlay,
																					  this.labelPhotoNo,
																					  this.checkBoxAuto,
																					  this.buttonRight,
																					  this.buttonLeft,
																					  this.buttonSize,
																					  this.buttonTojiru});
			this.panelButton.Location = new System.Drawing.Point(14, 98);
			this.panelButton.Name = "panelButton";
			this.panelButton.Size = new System.Drawing.Size(226, 22);
			this.panelButton.TabIndex = 0;
			this.panelButton.TabStop = true;
			// 
			// buttonVoicePlay
			// 
			this.buttonVoicePlay.BackColor = System.Drawing.Color.Gray;
			this.buttonVoicePlay.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonVoicePlay.BackgroundImage")));
			this.buttonVoicePlay.Enabled = false;
			this.buttonVoicePlay.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonVoicePlay.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonVoicePlay.Image")));
			this.buttonVoicePlay.Location = new System.Drawing.Point(154, 0);
			this.buttonVoicePlay.Name = "buttonVoicePlay";
			this.buttonVoicePlay.Size = new System.Drawing.Size(29, 23);
			this.buttonVoicePlay.TabIndex = 11;
			this.buttonVoicePlay.TabStop = false;
			this.buttonVoicePlay.Click += new System.EventHandler(this.buttonVoicePlay_Click);
			this.buttonVoicePlay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonVoicePlay_KeyDown);
			// 
			// labelPhotoNo
			// 
			this.labelPhotoNo.BackColor = System.Drawing.Color.Black;
			this.labelPhotoNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelPhotoNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelPhotoNo.ForeColor = System.Drawing.Color.Lime;
			this.labelPhotoNo.Location = new System.Drawing.Point(51, 3);
			this.labelPhotoNo.Name = "labelPhotoNo";
			this.labelPhotoNo.Size = new System.Drawing.Size(75, 17);
			this.labelPhotoNo.TabIndex = 5;
			this.labelPhotoNo.Text = "99999/99999";
			this.labelPhotoNo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelPhotoNo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelPhotoNo_MouseDown);
			// 
			// checkBoxAuto
			// 
			this.checkBoxAuto.BackColor = System.Drawing.Color.Gray;
			this.checkBoxAuto.Location = new System.Drawing.Point(187, 5);
			this.checkBoxAuto.Name = "checkBoxAuto";
			this.checkBoxAuto.Size = new System.Drawing.Size(15, 15);
			this.checkBoxAuto.TabIndex = 3;
			this.checkBoxAuto.TabStop = false;
			this.toolTip1.SetToolTip(this.checkBoxAuto, "Auto");
			this.checkBoxAuto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBoxAuto_KeyDown);
			this.checkBoxAuto.CheckedChanged += new System.EventHandler(this.checkBoxAuto_CheckedChanged);
			// 
			// buttonRight
			// 
			this.buttonRight.BackColor = System.Drawing.Color.Gray;
			this.buttonRight.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonRight.BackgroundImage")));
			this.buttonRight.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonRight.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonRight.Image")));
			this.buttonRight.Location = new System.Drawing.Point(127, 0);
			this.buttonRight.Name = "buttonRight";
			this.buttonRight.Size = new System.Drawing.Size(28, 23);
			this.buttonRight.TabIndex = 2;
			this.buttonRight.TabStop = false;
			this.buttonRight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRight_KeyDown);
			this.buttonRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRight_MouseDown);
			// 
			// buttonLeft
			// 
			this.buttonLeft.BackColor = System.Drawing.Color.Gray;
			this.buttonLeft.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonLeft.BackgroundImage")));
			this.buttonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonLeft.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonLeft.Image")));
			this.buttonLeft.Location = new System.Drawing.Point(23, 0);
			this.buttonLeft.Name = "buttonLeft";
			this.buttonLeft.Size = new System.Drawing.Size(27, 23);
			this.buttonLeft.TabIndex = 1;
			this.buttonLeft.TabStop = false;
			this.buttonLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonLeft_KeyDown);
			this.buttonLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonLeft_MouseDown);
			// 
			// buttonSize
			// 
			this.buttonSize.BackColor = System.Drawing.Color.Gray;
			this.buttonSize.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonSize.BackgroundImage")));
			this.buttonSize.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonSize.Location = new System.Drawing.Point(2, 0);
			this.buttonSize.Name = "buttonSize";
			this.buttonSize.Size = new System.Drawing.Size(22, 23);
			this.buttonSize.TabIndex = 0;
			this.buttonSize.TabStop = false;
			this.buttonSize.Text = "←";
			this.toolTip1.SetToolTip(this.buttonSize, "パネルの拡大・縮小");
			this.buttonSize.Click += new System.EventHandler(this.buttonSize_Click);
			this.buttonSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSize_KeyDown);
			// 
			// buttonTojiru
			// 
			this.buttonTojiru.BackColor = System.Drawing.Color.Gray;
			this.buttonTojiru.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("buttonTojiru.BackgroundImage")));
			this.buttonTojiru.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonTojiru.Location = new System.Drawing.Point(204, 0);
			this.buttonTojiru.Name = "buttonTojiru";
			this.buttonTojiru.Size = new System.Drawing.Size(22, 23);
			this.buttonTojiru.TabIndex = 4;
			this.buttonTojiru.TabStop = false;
			this.buttonTojiru.Text = "－";
			this.toolTip1.SetToolTip(this.buttonTojiru, "元のサイズに戻る");
			this.buttonTojiru.Click += new System.EventHandler(this.buttonTojiru_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.pictureBox1.Location = new System.Drawing.Point(191, 14);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(46, 43);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// timer1
			// 
			this.timer1.Interval = 200;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// PicMax
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(483, 181);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panFrame1});
			this.Name = "PicMax";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PicMax";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PicMax_KeyDown);
			this.Load += new System.EventHandler(this.PicMax_Load);
			this.Closed += new System.EventHandler(this.PicMax_Closed);
			this.panFrame1.ResumeLayout(false);
			this.panelButton.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void PicMax_Load(object sender, System.EventArgs e)
		{
			//============================
			//=== 初期設定
			//============================
			gApliCodeName = "F916";

			// The slot must be set before the first sc send call, because every later call passes
			// it.
			gSendFileNo = 2;
			sc.aSend_Set_ArcTemp( gSendFileNo , gApliCodeName , "" );

			// Border removal and screen bounds come first, because every panel and label position
			// below is derived from this.Width and this.Height.
			FormBorderStyle = FormBorderStyle.None;
			this.WindowState = FormWindowState.Maximized;
			Bounds = Screen.PrimaryScreen.Bounds;

			//==== 画像の代りにマウスを変更
			this.pictureBox1.Cursor = new System.Windows.Forms.Cursor(
				this.GetType(), "Icon35.ico");

			//=== 画像用パネル
			panFrame1.Left = -5;
			// The frame overhangs each screen edge by 5 px, so its 3D border is off-screen; a
			// 1920x1080 screen gives a 1930x1090 frame at (-5,-5).
			panFrame1.Top  = -5;
			panFrame1.Width  = this.Width  + 10;
			panFrame1.Height = this.Height + 10;
			
			//==== 制御用パネル
			this.panelButton.Left = 1;
			// Bottom-aligned, 6 px above the frame's lower edge.
			this.panelButton.Top = panFrame1.Height - panelButton.Height - 6;

			//=== 画像Message表示用
			int Lx = (this.Width - this.labelMess.Width) / 2;
			// Centered, but never left of x=234, so it stays clear of the 226-wide button panel at
			// x=1; on a 1920-wide form, (1920-430)/2 gives 745.
			if (Lx <234) Lx = 234;

			labelMess.Visible = false;

			this.labelMess.Left = Lx;
			this.labelMess.Top = panelButton.Top;

			//==== 日付 表示
			int Ly = this.Width - this.labelDate.Width + 4;
			// Right-aligned with a 4 px overhang: 1920-132+4 gives 1792.
			labelDate.Left = Ly;
			labelDate.Top = panelButton.Top;

			// StartFL 1 also reads the one-time settings. sub_GazouDisp then runs so the counter
			// and picture state are set even when no new name was read.
			sub_AfiR_FromPhoto01( 1 );		//==== 画像パス/Titole/AutoButton/Voiceのパス
			sub_GazouDisp();

			// Polling starts only after the initial read and layout.
			timer1.Enabled = true;
		}

		private void PicMax_Closed(object sender, System.EventArgs e)
		{
			// Releases the displayed bitmap before posting "PicMaxClose".
			if (pictureBox1.Image != null)
			{
				pictureBox1.Image.Dispose();
				pictureBox1.Image = null;
			}	
			
			sc.aSend_Put( gSendFileNo, "Mess" , "PicMaxClose" );
		}

		#region イベント処理
		private void panFrame1_DoubleClick(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			Close();
		}

		private void buttonTojiru_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			Close();
		}

		private void buttonSize_Click(object sender, System.EventArgs e)
		{
			// The button's own text is the state: "←" means expanded. Collapsing to 23 px leaves
			// only buttonSize showing; expanding reshows the message only if it has text, and the
			// date only if gDispDateFL is 1.
			if (buttonSize.Text == "←")
			{
				buttonSize.Text = "→";
				panelButton.Width = 23;
				labelMess.Visible = false;
				labelDate.Visible = false;
			}
			else
			{
				buttonSize.Text = "←";
				panelButton.Width = 226;
				if ((labelMess.Text != ""))
				{
					labelMess.Visible = true;
				}
				if (gDispDateFL == 1)
				{
					labelDate.Visible = true;
				}
				else
				{
					labelDate.Visible = false;
				}
			}
		}

		private void buttonLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{	//右クリックにも対応
			string Data1;
			// Each mouse button is reported by its MouseButtons name, so a right click sends
			// "L-Right".
			Data1 = "L-" + e.Button.ToString ();
			sub_buttonLeft( Data1 );
		}

		private void buttonRight_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string Data1;
			Data1 = "R-" + e.Button.ToString ();
			sub_buttonRight( Data1 );
		}

		private void sub_buttonLeft( string Data1 )
		{
			// Posts the action, then shows a wait cursor for about 100 ms; DoEvents lets the
			// cursor change paint before the sleep.
			sc.aSend_Put( gSendFileNo, "Mess" , Data1 );

			this.Cursor = Cursors.WaitCursor;
			System.Windows.Forms.Application.DoEvents();
			sc.aSleep( 100 );
			this.Cursor = Cursors.Default;
		}

		private void sub_buttonRight( string Data1 )
		{
			// Same sequence as sub_buttonLeft; only the callers' "R-" prefix differs.
			sc.aSend_Put( gSendFileNo, "Mess" , Data1 );

			this.Cursor = Cursors.WaitCursor;
			System.Windows.Forms.Application.DoEvents();
			sc.aSleep( 100 );
			this.Cursor = Cursors.Default;
		}

		private void checkBoxAuto_CheckedChanged(object sender, System.EventArgs e)
		{	//自動送り
			string sendMess;
			// This also fires when sub_AfiR_FromPhoto01 unchecks a checked box on "AutoEnd", so
			// "Auto-Off" is posted then too.
			if (checkBoxAuto.Checked)
			{
				sendMess = "Auto-On";
			}
			else
			{
				sendMess = "Auto-Off";
			}
			sc.aSend_Put( gSendFileNo, "Mess" , sendMess );
		}

		private void labelPhotoNo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string Data1 = "";
			// Clicks on the counter are posted with a "B-" prefix plus the button name.
			Data1 = "B-" + e.Button.ToString ();
			sc.aSend_Put( gSendFileNo, "Mess" , Data1 );
		}

		private void buttonVoicePlay_Click(object sender, System.EventArgs e)
		{
			sc.aSend_Put( gSendFileNo, "Mess" , "Play" );
		}

		private void panFrame1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the middle button closes; other buttons on the frame are ignored.
			if (e.Button.ToString () == "Middle")
			{
				// マウスの中ボタン
				Close();
			}
		}
		#endregion 

		#region サブルーチン
		//=================
		//===  画像表示
		//=================
		private void sub_GazouDisp()
		{
			labelPhotoNo.Text = gGFNo ;
			// The zoom label is hidden on every redraw, because a successful load resets g_Bairitu
			// to 1.
			labelBairitu.Visible = false;

			if (sub_GazouKeisan( gGFname ))
			{
				pictureBox1.Visible = true;
			}
			else
			{
				pictureBox1.Visible = false;
			}
		}

		//======================
		//=== 倍率計算
		//======================
		private bool sub_GazouKeisan( string Fname )
		{
			//==========================
			//===   エラー対応
			//==========================
			try
			{
				//==========================
				//===   サイズ計算
				//==========================
				System.Drawing.Bitmap iniImage = new Bitmap( Fname );
				int Sx = 0;
				int Sy = 0;
				int Ex = 0;
				int Ey = 0;
				// Loads the file first, so a missing or unreadable name throws into the catch
				// before anything changes. Placement comes from sg.GazSizeInFrame: Sx and Sy
				// become the position, Ex and Ey the size.
				sg.GazSizeInFrame( panFrame1.Width , panFrame1.Height ,
					iniImage.Width , iniImage.Height,
					ref Sx , ref Sy , ref Ex , ref Ey, 1, 5 );

				//==========================
				//===   画象セット
				//==========================

				pictureBox1.Width  = Ex;
				pictureBox1.Height = Ey;
				pictureBox1.Left = Sx;
				pictureBox1.Top  = Sy;

				// The old bitmap is disposed only after the new one has loaded and been placed.
				if (pictureBox1.Image != null)
                {
					pictureBox1.Image.Dispose();
					pictureBox1.Image = null;
				}
				//画像を表示する
				pictureBox1.Image = iniImage;
				iniImage = null;
				// Returning to 1 makes the next zoom-in capture this picture's size as the new
				// base.
				g_Bairitu = 1;
				return true;
			}
			catch ( System.Exception )
            {
				//=== 画像を表示できない
				pictureBox1.Visible = false;
				// The previous image stays assigned but hidden; sub_GazouDisp also sees false.
				return false;
			}
		}
		
		//=========================
		//=== マウス操作 拡大・移動
		//=========================
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//mousePoint2()の役割:移動距離計算用
			mousePoint2 = new Point(e.X, e.Y);
			// Stored so mouse-up can tell whether the picture was dragged.
			g_MovePicLeft = pictureBox1.Left;
			g_MovePicTop  = pictureBox1.Top;
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (gRenzokuDispFL == 1)
			{
				if (g_Bairitu > 1)
				{
					if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
					{
						// e.X and e.Y are relative to the moving picture, so shifting by their
						// distance from the grab point keeps that point under the cursor. A grab
						// at (100,50) with the mouse now at (110,45) moves the picture +10,-5.
						pictureBox1.Location = new Point(pictureBox1.Left - mousePoint2.X + e.X, pictureBox1.Top - mousePoint2.Y + e.Y);
					}
				}
			}
		}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//=========================================================
			//=== マウスの左右ボタンで画像拡大/縮小
			//=========================================================
			if (e.Button.ToString () == "Middle")
            {
				// マウスの中ボタン
				Close();
			}
			else
			{
				//Left/Right
				//======================================
				//=== クリック移動
				//======================================
				if (e.Button.ToString() == "Left")
				{
					if (g_Bairitu > 1)
					{	//拡大時のみ
						// The drop applies the same offset again; when gRenzokuDispFL is 0, this
						// is the only move.
						pictureBox1.Location = new Point(pictureBox1.Left - mousePoint2.X + e.X, pictureBox1.Top - mousePoint2.Y + e.Y);
					}
				}

				// Any position change counts as a drag. The clamps keep the frame's center inside
				// the picture: the left edge is at most half the frame width and the right edge at
				// least that. For a 1930-wide frame, a left of 1200 becomes 965.
				if ((g_MovePicLeft != pictureBox1.Left) | (g_MovePicTop != pictureBox1.Top))
				{	//クリック移動
					if (pictureBox1.Left > panFrame1.Width / 2)
					{
						pictureBox1.Left = panFrame1.Width / 2;
					}
					if (pictureBox1.Left + pictureBox1.Width < panFrame1.Width / 2)
					{
						pictureBox1.Left = panFrame1.Width / 2 - pictureBox1.Width;
					}
					if (pictureBox1.Top > panFrame1.Height / 2)
					{
						pictureBox1.Top = panFrame1.Height / 2;
					}
					if (pictureBox1.Top + pictureBox1.Height < panFrame1.Height / 2)
					{
						pictureBox1.Top = panFrame1.Height / 2 - pictureBox1.Height;
					}
				}
				else
				{	//クリック拡大/縮小
					Single	MotoBairitu;
					if (e.Button.ToString() == "Left")
					{	//Mouse の写真拡大
						// Zoom-in steps are 1, 1.2, 1.5, 2, 2.5, 3, then +1 each. Every whole
						// number from 2 up is reached exactly, so the integer maximum always stops
						// the climb; a maximum of 3 stops after 3.
						if (g_Bairitu == gKakudaiRituMax) { return; }
						// The base is captured only at 1x, so later steps scale from the unzoomed
						// size instead of compounding.
						if (g_Bairitu == 1)
						{	//拡大・縮小の基本サイズ
							g_KihonWidth  = pictureBox1.Width;
							g_KihonHeight = pictureBox1.Height;
							g_KihonLeft   = pictureBox1.Left;
							g_KihonTop    = pictureBox1.Top;
						}
						MotoBairitu = g_Bairitu;
						if (g_Bairitu >= 1 & g_Bairitu < 3)
						{
							if (g_Bairitu == 1)
							{
								g_Bairitu = (Single) 1.2;
							}
							else if (g_Bairitu == (Single)1.2)
							{
								g_Bairitu = (Single) 1.5;
							}
							else
							{
								g_Bairitu += (Single) 0.5;
							}
						}
						else
						{
							g_Bairitu += 1;
						}
						sub_SizeHenkou( MotoBairitu );
					}
					if (e.Button.ToString() == "Right")
					{	//Mouse の写真縮小

						// Zoom-out mirrors the steps: above 3 it drops by 1, then 2.5, 2, 1.5,
						// 1.2, 1. At 1 it does nothing, so the picture never shrinks below its
						// fitted size.
						if (g_Bairitu == 1) { return; }
						MotoBairitu = g_Bairitu;
						if (g_Bairitu >= 1.2 & g_Bairitu <= 3)
						{
							if (g_Bairitu == (Single)1.5)
							{
								g_Bairitu = (Single) 1.2;
							}
							else if (g_Bairitu == (Single)1.2)
							{
								g_Bairitu = 1;
							}
							else
							{
								g_Bairitu -= (Single) 0.5;
							}
						}
						else
						{
							g_Bairitu -= 1;
						}
						sub_SizeHenkou( MotoBairitu );
					}
				}
			}
		}
		
		//================
		//=== 倍率を戻す
		//================
		private void labelBairitu_Click(object sender, System.EventArgs e)
		{
			// The zoom label is visible only above 1x, so the g_Kihon base has been captured
			// before this restore runs.
			g_Bairitu = 1;
			sub_SizeHenkou( g_Bairitu );
		}
		private void sub_SizeHenkou( Single MotoBairitu )
		{
			pictureBox1.Visible = false;
			// Size is always base × factor, truncated to whole pixels.
			pictureBox1.Width  = (int)(g_KihonWidth  * g_Bairitu);
			pictureBox1.Height = (int)(g_KihonHeight * g_Bairitu);
			
			if (g_Bairitu == 1)
            {
				//元に戻す
				pictureBox1.Left = g_KihonLeft;
				pictureBox1.Top  = g_KihonTop;
				labelBairitu.Visible = false;
			}
			else
			{
				//拡大/縮小
				int Sa = (int)(mousePoint2.X * g_Bairitu / MotoBairitu) - mousePoint2.X;
				pictureBox1.Left = pictureBox1.Left - Sa;
				Sa = (int)(mousePoint2.Y * g_Bairitu / MotoBairitu) - mousePoint2.Y;
				pictureBox1.Top = pictureBox1.Top - Sa;

				// 1.5 gives 150, shown as "×150%" 28 px above the button panel.
				int P1 = (int)(g_Bairitu * 100);
				labelBairitu.Top = panelButton.Top - 28;
				labelBairitu.Left = 8;
				labelBairitu.Text = "×" + P1.ToString() + "%";
				labelBairitu.Visible = true;
			}
			pictureBox1.Visible = true;
		}
		
		//============================================================
		//=== AutoSave/Voice/拡大率 送受ファイルから読み取り
		//============================================================
		private void sub_AfiR_FromPhoto01( int StartFL )
		{
			string Data1 = sc.aSend_Get(gSendFileNo, "GFname");
			string sWord;
			// Acts only on a non-empty name that differs from the last one, so an unchanged tick
			// does one read. "AutoEnd" is stored as the name so it is handled once; it unchecks
			// auto and leaves the picture.
			if ((gGFname != Data1) & (Data1 != ""))
			{	//画像表示
				if (Data1 == "AutoEnd")
				{
					gGFname = Data1;
					checkBoxAuto.Checked = false;
				}
				else
				{
					gGFNo   = sc.aSend_Get(gSendFileNo, "GFNo");
					gGFname = Data1;
					//==== 画像表示
					sub_GazouDisp();
				}
				//==== 音声有無
				Data1 = sc.aSend_Get(gSendFileNo, "Voice");
				// Voice, caption and Finfo are reread on every change, including "AutoEnd".
				if (Data1 == "1")
				{
					buttonVoicePlay.Enabled = true;
				}
				else
				{
					buttonVoicePlay.Enabled = false;
				}

				//==== メッセージ
				labelMess.Text = sc.aSend_Get(gSendFileNo, "Comm");
				if (labelMess.Text == "")
				{
					labelMess.Visible = false;
				}
				else
				{
					labelMess.Visible = true;
				}

				//==== 日付
				string Finfo = sc.aSend_Get(gSendFileNo, "Finfo");
				toolTip1.SetToolTip(labelPhotoNo, " " + Finfo);
				// The full Finfo goes into the counter's tooltip; the date label gets the trimmed
				// sc.aRightM(Finfo, 17).
				labelDate.Text = sc.aRightM(Finfo, 17).Trim();
			}

			// Each setting is cleared to "" right after it is read, so it is taken once per start.
			if (StartFL == 1)
			{
				sWord = sc.aSend_Get(gSendFileNo, "AutoD");
				toolTip1.SetToolTip(checkBoxAuto, sWord);
				sc.aSend_Put(gSendFileNo, "AutoD", "");

				sWord = sc.aSend_Get(gSendFileNo, "Sound");
				if (sWord == "1")
				{
					//サウンドOn
					toolTip1.SetToolTip(buttonVoicePlay, "");
				}
				else
				{
					//サウンドOff
					toolTip1.SetToolTip(buttonVoicePlay, "サウンドOff");
				}
				sc.aSend_Put(gSendFileNo, "Sound", "");

				sWord = sc.aSend_Get(gSendFileNo, "Ddate");
				if (sWord == "1")
				{	//日付表示
					labelDate.Visible = true;
					gDispDateFL = 1;
				}
				else
				{
					labelDate.Visible = false;
					gDispDateFL = 0;
				}
				sc.aSend_Put(gSendFileNo, "Ddate", "");
				sWord = sc.aSend_Get(gSendFileNo, "Renzoku");
				if (sWord == "1")
				{	//連続移動
					gRenzokuDispFL = 1;
				}
				else
				{
					gRenzokuDispFL = 0;
				}
				sc.aSend_Put( gSendFileNo, "Renzoku" , "" );
				//==== 拡大率 2～8
				sWord = sc.aSend_Get( gSendFileNo, "Kakudai%" );
				// Clamped to 2..8, so "1" becomes 2 and "10" becomes 8.
				gKakudaiRituMax = sc.aCnvToInt32( sWord );
				if (gKakudaiRituMax < 2) gKakudaiRituMax = 2;
				if (gKakudaiRituMax > 8) gKakudaiRituMax = 8;
				sc.aSend_Put( gSendFileNo, "Kakudai%" , "" );
			}
		}
		#endregion 

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// StartFL 0 rereads only the picture keys, not the one-time settings.
			sub_AfiR_FromPhoto01( 0 );
		}

		#region キーイベント

		private void buttonSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			sub_KeyDown(e.KeyCode.ToString());
		}

		private void PicMax_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			sub_KeyDown(e.KeyCode.ToString());
		}

		private void buttonLeft_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string Data1 = e.KeyCode.ToString();
			sub_KeyDown(Data1);
		}

		private void buttonRight_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string Data1 = e.KeyCode.ToString();
			sub_KeyDown(Data1);
		}

		private void buttonVoicePlay_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string Data1 = e.KeyCode.ToString();
			sub_KeyDown(Data1);
		}

		private void checkBoxAuto_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string Data1 = e.KeyCode.ToString();
			sub_KeyDown(Data1);
		}

		private void sub_KeyDown( string KeyData )
		{
			// Each focusable control's KeyDown routes here. Digits on the number row or keypad
			// mirror the mouse strings: 7, 4 and 1 send L-Middle, L-Right and L-Left; 9, 6 and 3
			// send the R- forms; 5 closes.
			if (KeyData == "NumPad7" | KeyData == "D7")
			{	//L-Move Middle
				sub_buttonLeft("L-Middle");
			}
			if (KeyData == "NumPad4" | KeyData == "D4")
			{	//L-Right
				sub_buttonLeft("L-Right");
			}
			if (KeyData == "NumPad1" | KeyData == "D1")
			{	//L-Left
				sub_buttonLeft("L-Left");
			}
			if (KeyData == "NumPad9" | KeyData == "D9")
			{	//R-Move Middle
				sub_buttonRight("R-Middle");
			}
			if (KeyData == "NumPad6" | KeyData == "D6")
			{	//R-Right
				sub_buttonRight("R-Right");
			}
			if (KeyData == "NumPad3" | KeyData == "D3")
			{	//R-Left
				sub_buttonRight("R-Left");
			}
			if (KeyData == "NumPad5" | KeyData == "D5")
			{	//Close
				Close();
			}
		}

		#endregion

	}
}
