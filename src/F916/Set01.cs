/*
 * A settings dialog that, on load, reads six text values and ten on/off values from MainInfo.Afi
 * in the Info folder for F916, and writes them all back on OK. Keys, defaults and controls line up
 * by index across gTextKey, gTextDef and gTextBox, and likewise across the three on/off arrays. A
 * setting must therefore be added or moved in every partner array together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace F916
{
    /// <summary>
    /// 設定 (MainInfo.Afi)
    /// </summary>
    public class Set01 : System.Windows.Forms.Form
    {
        Com1.zClasSc sc = new Com1.zClasSc();

        string gArcInfoFolder = "";
        TextBox[] gTextBox;
        // Photo01 の既定値と同じ
        string[] gTextKey = { "Folder", "FormColor", "AutoSec", "Opacity", "Kakudai%", "Kakudai2%" };
        string[] gTextDef = { "", "w1", "w5", "w100", "w500", "w300" };
        CheckBox[] gOnOffBox;
        string[] gOnOffKey = { "TopMost", "Sound", "SoundS", "AutoVoice", "MessEdit", "MessOn", "MessAT", "DispDate", "Renzoku", "GRmode" };
        /// <summary>
        /// The last default lacks the w prefix, so GRmode is shown checked but is not written to
        /// the file until OK.
        /// </summary>
        string[] gOnOffDef = { "wOn", "wOn", "wOn", "wOff", "wOff", "wOn", "wOn", "wOn", "wOn", "On" };

        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.TextBox textBoxFolder;
        private System.Windows.Forms.Label labelFormColor;
        private System.Windows.Forms.TextBox textBoxFormColor;
        private System.Windows.Forms.Label labelAutoSec;
        private System.Windows.Forms.TextBox textBoxAutoSec;
        private System.Windows.Forms.Label labelOpacity;
        private System.Windows.Forms.TextBox textBoxOpacity;
        private System.Windows.Forms.Label labelKakudai;
        private System.Windows.Forms.TextBox textBoxKakudai;
        private System.Windows.Forms.Label labelKakudai2;
        private System.Windows.Forms.TextBox textBoxKakudai2;
        private System.Windows.Forms.CheckBox checkBoxTopMost;
        private System.Windows.Forms.CheckBox checkBoxSound;
        private System.Windows.Forms.CheckBox checkBoxSoundS;
        private System.Windows.Forms.CheckBox checkBoxAutoVoice;
        private System.Windows.Forms.CheckBox checkBoxMessEdit;
        private System.Windows.Forms.CheckBox checkBoxMessOn;
        private System.Windows.Forms.CheckBox checkBoxMessAT;
        private System.Windows.Forms.CheckBox checkBoxDispDate;
        private System.Windows.Forms.CheckBox checkBoxRenzoku;
        private System.Windows.Forms.CheckBox checkBoxGRmode;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public Set01()
        {
            InitializeComponent();
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.labelFolder = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.labelFormColor = new System.Windows.Forms.Label();
            this.textBoxFormColor = new System.Windows.Forms.TextBox();
            this.labelAutoSec = new System.Windows.Forms.Label();
            this.textBoxAutoSec = new System.Windows.Forms.TextBox();
            this.labelOpacity = new System.Windows.Forms.Label();
            this.textBoxOpacity = new System.Windows.Forms.TextBox();
            this.labelKakudai = new System.Windows.Forms.Label();
            this.textBoxKakudai = new System.Windows.Forms.TextBox();
            this.labelKakudai2 = new System.Windows.Forms.Label();
            this.textBoxKakudai2 = new System.Windows.Forms.TextBox();
            this.checkBoxTopMost = new System.Windows.Forms.CheckBox();
            this.checkBoxSound = new System.Windows.Forms.CheckBox();
            this.checkBoxSoundS = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoVoice = new System.Windows.Forms.CheckBox();
            this.checkBoxMessEdit = new System.Windows.Forms.CheckBox();
            this.checkBoxMessOn = new System.Windows.Forms.CheckBox();
            this.checkBoxMessAT = new System.Windows.Forms.CheckBox();
            this.checkBoxDispDate = new System.Windows.Forms.CheckBox();
            this.checkBoxRenzoku = new System.Windows.Forms.CheckBox();
            this.checkBoxGRmode = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFolder
            // 
            this.labelFolder.Location = new System.Drawing.Point(12, 15);
            this.labelFolder.Size = new System.Drawing.Size(90, 16);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.TabIndex = 0;
            this.labelFolder.Text = "フォルダ";
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.Location = new System.Drawing.Point(104, 12);
            this.textBoxFolder.Size = new System.Drawing.Size(260, 19);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.TabIndex = 1;
            // 
            // labelFormColor
            // 
            this.labelFormColor.Location = new System.Drawing.Point(12, 39);
            this.labelFormColor.Size = new System.Drawing.Size(250, 16);
            this.labelFormColor.Name = "labelFormColor";
            this.labelFormColor.TabIndex = 2;
            this.labelFormColor.Text = "フォーム色 (1～7)";
            // 
            // textBoxFormColor
            // 
            this.textBoxFormColor.Location = new System.Drawing.Point(324, 36);
            this.textBoxFormColor.Size = new System.Drawing.Size(40, 19);
            this.textBoxFormColor.Name = "textBoxFormColor";
            this.textBoxFormColor.TabIndex = 3;
            // 
            // labelAutoSec
            // 
            this.labelAutoSec.Location = new System.Drawing.Point(12, 63);
            this.labelAutoSec.Size = new System.Drawing.Size(250, 16);
            this.labelAutoSec.Name = "labelAutoSec";
            this.labelAutoSec.TabIndex = 4;
            this.labelAutoSec.Text = "Auto 秒 (2～999)";
            // 
            // textBoxAutoSec
            // 
            this.textBoxAutoSec.Location = new System.Drawing.Point(324, 60);
            this.textBoxAutoSec.Size = new System.Drawing.Size(40, 19);
            this.textBoxAutoSec.Name = "textBoxAutoSec";
            this.textBoxAutoSec.TabIndex = 5;
            // 
            // labelOpacity
            // 
            this.labelOpacity.Location = new System.Drawing.Point(12, 87);
            this.labelOpacity.Size = new System.Drawing.Size(250, 16);
            this.labelOpacity.Name = "labelOpacity";
            this.labelOpacity.TabIndex = 6;
            this.labelOpacity.Text = "非アクティブ時の不透明度 % (20～100)";
            // 
            // textBoxOpacity
            // 
            this.textBoxOpacity.Location = new System.Drawing.Point(324, 84);
            this.textBoxOpacity.Size = new System.Drawing.Size(40, 19);
            this.textBoxOpacity.Name = "textBoxOpacity";
            this.textBoxOpacity.TabIndex = 7;
            // 
            // labelKakudai
            // 
            this.labelKakudai.Location = new System.Drawing.Point(12, 111);
            this.labelKakudai.Size = new System.Drawing.Size(250, 16);
            this.labelKakudai.Name = "labelKakudai";
            this.labelKakudai.TabIndex = 8;
            this.labelKakudai.Text = "拡大率 % (200～800)";
            // 
            // textBoxKakudai
            // 
            this.textBoxKakudai.Location = new System.Drawing.Point(324, 108);
            this.textBoxKakudai.Size = new System.Drawing.Size(40, 19);
            this.textBoxKakudai.Name = "textBoxKakudai";
            this.textBoxKakudai.TabIndex = 9;
            // 
            // labelKakudai2
            // 
            this.labelKakudai2.Location = new System.Drawing.Point(12, 135);
            this.labelKakudai2.Size = new System.Drawing.Size(250, 16);
            this.labelKakudai2.Name = "labelKakudai2";
            this.labelKakudai2.TabIndex = 10;
            this.labelKakudai2.Text = "最大化画面の拡大率 % (200～800)";
            // 
            // textBoxKakudai2
            // 
            this.textBoxKakudai2.Location = new System.Drawing.Point(324, 132);
            this.textBoxKakudai2.Size = new System.Drawing.Size(40, 19);
            this.textBoxKakudai2.Name = "textBoxKakudai2";
            this.textBoxKakudai2.TabIndex = 11;
            // 
            // checkBoxTopMost
            // 
            this.checkBoxTopMost.Location = new System.Drawing.Point(12, 156);
            this.checkBoxTopMost.Name = "checkBoxTopMost";
            this.checkBoxTopMost.Size = new System.Drawing.Size(185, 20);
            this.checkBoxTopMost.TabIndex = 12;
            this.checkBoxTopMost.Text = "最前面に表示";
            // 
            // checkBoxSound
            // 
            this.checkBoxSound.Location = new System.Drawing.Point(200, 156);
            this.checkBoxSound.Name = "checkBoxSound";
            this.checkBoxSound.Size = new System.Drawing.Size(185, 20);
            this.checkBoxSound.TabIndex = 13;
            this.checkBoxSound.Text = "サウンド";
            // 
            // checkBoxSoundS
            // 
            this.checkBoxSoundS.Location = new System.Drawing.Point(12, 178);
            this.checkBoxSoundS.Name = "checkBoxSoundS";
            this.checkBoxSoundS.Size = new System.Drawing.Size(185, 20);
            this.checkBoxSoundS.TabIndex = 14;
            this.checkBoxSoundS.Text = "効果音";
            // 
            // checkBoxAutoVoice
            // 
            this.checkBoxAutoVoice.Location = new System.Drawing.Point(200, 178);
            this.checkBoxAutoVoice.Name = "checkBoxAutoVoice";
            this.checkBoxAutoVoice.Size = new System.Drawing.Size(185, 20);
            this.checkBoxAutoVoice.TabIndex = 15;
            this.checkBoxAutoVoice.Text = "音声メモを自動再生";
            // 
            // checkBoxMessEdit
            // 
            this.checkBoxMessEdit.Location = new System.Drawing.Point(12, 200);
            this.checkBoxMessEdit.Name = "checkBoxMessEdit";
            this.checkBoxMessEdit.Size = new System.Drawing.Size(185, 20);
            this.checkBoxMessEdit.TabIndex = 16;
            this.checkBoxMessEdit.Text = "メッセージを編集";
            // 
            // checkBoxMessOn
            // 
            this.checkBoxMessOn.Location = new System.Drawing.Point(200, 200);
            this.checkBoxMessOn.Name = "checkBoxMessOn";
            this.checkBoxMessOn.Size = new System.Drawing.Size(185, 20);
            this.checkBoxMessOn.TabIndex = 17;
            this.checkBoxMessOn.Text = "メッセージを表示";
            // 
            // checkBoxMessAT
            // 
            this.checkBoxMessAT.Location = new System.Drawing.Point(12, 222);
            this.checkBoxMessAT.Name = "checkBoxMessAT";
            this.checkBoxMessAT.Size = new System.Drawing.Size(185, 20);
            this.checkBoxMessAT.TabIndex = 18;
            this.checkBoxMessAT.Text = "メッセージ欄を常に表示";
            // 
            // checkBoxDispDate
            // 
            this.checkBoxDispDate.Location = new System.Drawing.Point(200, 222);
            this.checkBoxDispDate.Name = "checkBoxDispDate";
            this.checkBoxDispDate.Size = new System.Drawing.Size(185, 20);
            this.checkBoxDispDate.TabIndex = 19;
            this.checkBoxDispDate.Text = "最大化画面に日付を表示";
            // 
            // checkBoxRenzoku
            // 
            this.checkBoxRenzoku.Location = new System.Drawing.Point(12, 244);
            this.checkBoxRenzoku.Name = "checkBoxRenzoku";
            this.checkBoxRenzoku.Size = new System.Drawing.Size(185, 20);
            this.checkBoxRenzoku.TabIndex = 20;
            this.checkBoxRenzoku.Text = "ドラッグで連続移動";
            // 
            // checkBoxGRmode
            // 
            this.checkBoxGRmode.Location = new System.Drawing.Point(200, 244);
            this.checkBoxGRmode.Name = "checkBoxGRmode";
            this.checkBoxGRmode.Size = new System.Drawing.Size(185, 20);
            this.checkBoxGRmode.TabIndex = 21;
            this.checkBoxGRmode.Text = "丸形フォーム (次回起動時)";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(200, 280);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.TabIndex = 22;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(285, 280);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.TabIndex = 23;
            this.buttonCancel.Text = "Cancel";
            // 
            // Set01
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(380, 316);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.labelFolder,
                this.textBoxFolder,
                this.labelFormColor,
                this.textBoxFormColor,
                this.labelAutoSec,
                this.textBoxAutoSec,
                this.labelOpacity,
                this.textBoxOpacity,
                this.labelKakudai,
                this.textBoxKakudai,
                this.labelKakudai2,
                this.textBoxKakudai2,
                this.checkBoxTopMost,
                this.checkBoxSound,
                this.checkBoxSoundS,
                this.checkBoxAutoVoice,
                this.checkBoxMessEdit,
                this.checkBoxMessOn,
                this.checkBoxMessAT,
                this.checkBoxDispDate,
                this.checkBoxRenzoku,
                this.checkBoxGRmode,
                this.buttonOK,
                this.buttonCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Set01";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.Set01_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void Set01_Load(object sender, System.EventArgs e)
        {
            // These arrays are built on Load because the controls exist only after
            // InitializeComponent, and their order must match the key arrays.
            gTextBox = new TextBox[] { textBoxFolder, textBoxFormColor, textBoxAutoSec, textBoxOpacity, textBoxKakudai, textBoxKakudai2 };
            gOnOffBox = new CheckBox[] { checkBoxTopMost, checkBoxSound, checkBoxSoundS, checkBoxAutoVoice, checkBoxMessEdit, checkBoxMessOn, checkBoxMessAT, checkBoxDispDate, checkBoxRenzoku, checkBoxGRmode };
            // The Folder default is the first three characters of the program folder, so
            // C:\Apps\F916\ gives C:\. It is marked w so it is saved when missing.
            gTextDef[0] = "w" + sc.aLeftM(sc.GetApliExeFolderPath(), 3);
            gArcInfoFolder = sc.GetArcFolder_Info("F916");
            sc.aAfiSet(gArcInfoFolder, "MainInfo.Afi", 10);
            for (int i = 0; i < gTextBox.Length; i++)
                gTextBox[i].Text = sc.aAfiReadM(gTextKey[i], gTextDef[i], 0);
            for (int i = 0; i < gOnOffBox.Length; i++)
                gOnOffBox[i].Checked = sc.aAfiReadM(gOnOffKey[i], gOnOffDef[i], 0) == "On";
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // A trailing separator is added before saving, so an empty entry is saved as a lone
            // separator.
            textBoxFolder.Text = sc.FileFolderEndYenAddDel(textBoxFolder.Text, 1);
            sc.aAfiSet(gArcInfoFolder, "MainInfo.Afi", 10);
            for (int i = 0; i < gTextBox.Length; i++)
                sc.aAfiWriteM(gTextKey[i], gTextBox[i].Text.Trim());
            for (int i = 0; i < gOnOffBox.Length; i++)
                sc.aAfiWriteM(gOnOffKey[i], gOnOffBox[i].Checked ? "On" : "Off");
            // Cancel closes the dialog through DialogResult without writing anything.
            Close();
        }
    }
}
