/*
 * Holds shared helpers: clamped 1-based string slicing, Shift_JIS byte trimming, message boxes and
 * sounds, file and folder wrappers, key=value settings files, numbered exchange files and
 * screen-fit arithmetic. Two fields carry state between calls. gAfiFname is set by aAfiSet or
 * aAfiSet2 and used by every aAfiRead and aAfiWrite call. gSendFname is filled for a number by
 * aSend_Set_ArcTemp before aSend_Put, aSend_Get or aSend_Delete use it. Both kinds of file go
 * through AfiGet and AfiPut, which read the whole file as code page 932 lines.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace Com1
{
	/// <summary>
	/// class 共通
	/// </summary>
	public class zClasSc
	{
		[DllImport("winmm.dll")]
		static extern int mciSendString(string Command, StringBuilder ReturnString, int ReturnSize, IntPtr hwndCallback);

		/// <summary>
		/// Code page 932 (Shift_JIS) is the byte measure in TextMaxByteRetDel and the encoding of
		/// every Afi file read or written here.
		/// </summary>
		static Encoding	gSjis=Encoding.GetEncoding(932);
		static string	gYen=Path.DirectorySeparatorChar.ToString();
		//Afiファイル名
		string			gAfiFname="";
		//送受ファイル名
		Hashtable		gSendFname=new Hashtable();

		//---------------------------------------
		// コンストラクタ
		//---------------------------------------
		public zClasSc()
		 {
		 }

		//---------------------------------------
		//文字列 (1から数える)
		//---------------------------------------
		public int aLenM(string s)
		 {
			return s.Length;
		 }
		public string aLeftM(string s, int n)
		 {
			// Out-of-range counts are clamped rather than thrown: aLeftM("abc", 5) gives "abc" and
			// a negative n gives "".
			if(n<0) n=0;
			if(n>s.Length) n=s.Length;
			return s.Substring(0, n);
		 }
		public string aRightM(string s, int n)
		 {
			if(n<0) n=0;
			if(n>s.Length) n=s.Length;
			return s.Substring(s.Length-n);
		 }
		public string aMidM(string s, int start, int len)
		 {
			// start counts from 1, and a start outside the string gives "". len is cut to what
			// remains, so aMidM("abcde", 4, 10) takes 2 characters and returns "de".
			if(start<1 | start>s.Length) return "";
			if(len>s.Length-start+1) len=s.Length-start+1;
			if(len<0) len=0;
			return s.Substring(start-1, len);
		 }

		//---------------------------------------
		//右からn文字を除き、右の空白を取る
		//---------------------------------------
		public string aRightMinusTrimend(string s, int n)
		 {
			return aLeftM(s, s.Length-n).TrimEnd();
		 }

		//---------------------------------------
		//指定文字を削除
		//---------------------------------------
		public string aMojiDelSitei(string s, string del)
		 {
			return s.Replace(del, "");
		 }

		//---------------------------------------
		//n番目の区切り (1から) 無ければ ""
		//---------------------------------------
		public string aMojiBunkatu(int n, string s, string sep)
		 {
			string[]	sA=s.Split(new string[] {sep}, StringSplitOptions.None);
			if(n<1 | n>sA.Length) return "";
			return sA[n-1];
		 }

		//---------------------------------------
		//前ゼロ
		//---------------------------------------
		public string aLeftZeroInt(int value, int width)
		 {
			// PadLeft never shortens: 1234 at width 3 stays "1234", and -5 at width 4 becomes
			// "00-5".
			return value.ToString().PadLeft(width, '0');
		 }

		//---------------------------------------
		//数値に変換 (変換できなければ0)
		//---------------------------------------
		public int aCnvToInt32(string s)
		 {
			int		RetV=0;
			// TryParse sets RetV to 0 when parsing fails, so "12a", "" and null all give 0.
			int.TryParse(s, out RetV);
			return RetV;
		 }

		//---------------------------------------
		//バイト数(Shift_JIS)を超えた分を削る
		//---------------------------------------
		public bool TextMaxByteRetDel(ref string s, int maxBytes)
		 {
			// Returns false when the text already fits. Otherwise it drops one character at a time
			// from the end and recounts the bytes each time until the text fits. For example,
			// three double-byte characters (6 bytes) with maxBytes 5 lose one and end at 4 bytes.
			if(gSjis.GetByteCount(s)<=maxBytes) return false;
			while(gSjis.GetByteCount(s)>maxBytes)
			 {
				s=s.Substring(0, s.Length-1);
			 }
			return true;
		 }

		//---------------------------------------
		//メッセージ・待ち
		//---------------------------------------
		public void aBeep()
		 {
			System.Media.SystemSounds.Beep.Play();
		 }
		public void aMessage(string text, string title)
		 {
			MessageBox.Show(text, title, MessageBoxButtons.OK);
		 }
		public bool aMessageYesNo(string text, string title)
		 {
			return MessageBox.Show(text, title, MessageBoxButtons.YesNo)==DialogResult.Yes;
		 }
		public void aSleep(int ms)
		 {
			Thread.Sleep(ms);
		 }

		//---------------------------------------
		//サウンド
		//---------------------------------------
		public void SoundWav(string file)
		 {
			new System.Media.SoundPlayer(file).Play();
		 }
		public void SoundMp3_play(string file)
		 {
			// Closing first frees the zSoundMp3 alias so the open below can use it again. MCI
			// errors, such as stopping an alias that is not open, have no effect here because
			// every return code is discarded.
			SoundMp3_stop();
			mciSendString("open \""+file+"\" alias zSoundMp3", null, 0, IntPtr.Zero);
			mciSendString("play zSoundMp3", null, 0, IntPtr.Zero);
		 }
		public void SoundMp3_stop()
		 {
			mciSendString("stop zSoundMp3", null, 0, IntPtr.Zero);
			mciSendString("close zSoundMp3", null, 0, IntPtr.Zero);
		 }

		//---------------------------------------
		//ファイル・フォルダ
		//---------------------------------------
		public bool FileAriCheck(string f)
		 {
			return File.Exists(f);
		 }
		public bool FileFolderAriCheck(string d)
		 {
			return Directory.Exists(d);
		 }
		public void FileFolderMake(string d)
		 {
			Directory.CreateDirectory(d);
		 }
		public void FileFolderGotoDel(string d)
		 {
			Directory.Delete(d, true);
		 }
		//mode 1:区切りで終わらせる
		public string FileFolderEndYenAddDel(string d, int mode)
		 {
			// Only mode 1 changes anything. Either separator counts as already present, so C:/x/
			// is left alone while C:\x gains gYen.
			if(mode==1 & !d.EndsWith("\\") & !d.EndsWith("/")) d=d+gYen;
			return d;
		 }
		public bool FileReadOnlyCheck(string f)
		 {
			return (File.GetAttributes(f) & FileAttributes.ReadOnly)==FileAttributes.ReadOnly;
		 }
		//0:解除 1:設定
		public void FileReadOnlySet(string f, int mode)
		 {
			FileAttributes	fa=File.GetAttributes(f);
			if(mode==1) fa=fa | FileAttributes.ReadOnly;
			else fa=fa & ~FileAttributes.ReadOnly;
			File.SetAttributes(f, fa);
		 }
		public bool FileDelete(string f)
		 {
			try
			 {
				File.Delete(f);
				// File.Delete does not throw for a missing file, so this returns true when the
				// file was already gone; other failures are caught and give false.
				return !File.Exists(f);
			 }
			catch (Exception)
			 {
				return false;
			 }
		 }
		public bool FileCopy(string src, string dst)
		 {
			try
			 {
				File.Copy(src, dst, true);
				return true;
			 }
			catch (Exception)
			 {
				return false;
			 }
		 }
		//2:更新日時
		public string FileDateGet(int mode, string f)
		 {
			return File.GetLastWriteTime(f).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		 }

		//---------------------------------------
		// Afiファイル (key=value)
		//---------------------------------------
		public void aAfiSet(string folder, string fileName, int n)
		 {
			gAfiFname=FileFolderEndYenAddDel(folder, 1)+fileName;
		 }
		public void aAfiSet2(string fullPath, int n)
		 {
			gAfiFname=fullPath;
		 }
		//既定値が w で始まれば、無い時に書き込む
		public string aAfiReadM(string key, string def, int n)
		 {
			string	RetV=AfiGet(gAfiFname, key);
			if(RetV!=null) return RetV;
			// Example: with key AutoSec missing, def "w5" writes AutoSec=5 and returns "5", while
			// def "On" returns "On" and writes nothing. A default meant literally to start with w
			// loses that letter.
			if(def.StartsWith("w"))
			 {
				def=def.Substring(1);
				AfiPut(gAfiFname, key, def);
			 }
			return def;
		 }
		public int aAfiReadN(string key, string def, int n)
		 {
			return aCnvToInt32(aAfiReadM(key, def, n));
		 }
		public void aAfiWriteM(string key, string value)
		 {
			AfiPut(gAfiFname, key, value);
		 }
		public void aAfiWriteN(string key, int value)
		 {
			AfiPut(gAfiFname, key, value.ToString());
		 }

		string AfiGet(string file, string key)
		 {
			if(File.Exists(file)==false) return null;
			foreach(string line in File.ReadAllLines(file, gSjis))
			 {
				// The first matching line wins. Requiring "=" right after the key keeps "Kakudai"
				// from matching a "Kakudai%=" line, and everything after that "=" is the value.
				if(line.StartsWith(key+"=")) return line.Substring(key.Length+1);
			 }
			return null;
		 }

		void AfiPut(string file, string key, string value)
		 {
			// The whole file is read and rewritten. The first line for the key is replaced in
			// place, a new key is appended at the end, and all other lines keep their order.
			ArrayList	lines=new ArrayList();
			if(File.Exists(file)) lines.AddRange(File.ReadAllLines(file, gSjis));
			else Directory.CreateDirectory(Path.GetDirectoryName(file));
			int		ix=0;
			while(ix<lines.Count && ((string)lines[ix]).StartsWith(key+"=")==false) ix++;
			if(ix<lines.Count) lines[ix]=key+"="+value;
			else lines.Add(key+"="+value);
			File.WriteAllLines(file, (string[])lines.ToArray(typeof(string)), gSjis);
		 }

		//---------------------------------------
		// 送受ファイル (ウィンドウ間)
		//---------------------------------------
		public void aSend_Set_ArcTemp(int no, string appCode, string s)
		 {
			gSendFname[no]=GetArcFolder_Temp(appCode)+"Send"+no.ToString()+".Afi";
		 }
		public void aSend_Put(int no, string key, string value)
		 {
			AfiPut((string)gSendFname[no], key, value);
		 }
		public string aSend_Get(int no, string key)
		 {
			string	RetV=AfiGet((string)gSendFname[no], key);
			if(RetV==null) return "";
			return RetV;
		 }
		public void aSend_Delete(int no)
		 {
			FileDelete((string)gSendFname[no]);
		 }

		//---------------------------------------
		// プログラム・Arcフォルダ
		//---------------------------------------
		public string GetApliExeFolderPath()
		 {
			return FileFolderEndYenAddDel(AppDomain.CurrentDomain.BaseDirectory, 1);
		 }
		string GetArcFolder()
		 {
			// Points to the per-user roaming application data folder. This method does not create
			// the folder, but GetArcFolder_Info and GetArcFolder_Temp do, because CreateDirectory
			// makes every missing level.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Arc")+gYen;
		 }
		public string GetArcFolder_Info(string code)
		 {
			string	RetV=GetArcFolder()+"Info"+gYen+code+gYen;
			FileFolderMake(RetV);
			return RetV;
		 }
		public string GetArcFolder_Temp(string code)
		 {
			string	RetV=GetArcFolder()+"Temp"+gYen+code+gYen;
			FileFolderMake(RetV);
			return RetV;
		 }
		//Arc専用
		public bool GetArcSenyouCheck()
		 {
			return FileAriCheck(GetArcFolder()+"ArcSenyou.Afi");
		 }
		//オープン済みの印を削除
		public void FormOpenZumiCheck_Fdel(string code)
		 {
			string	Fname=GetArcFolder_Temp(code)+"FormOpenZumi.Afi";
			if(FileAriCheck(Fname)) FileDelete(Fname);
		 }

		//---------------------------------------
		// 画面
		//---------------------------------------
		//1:幅 2:高さ
		public int GetDisplaySize(int mode)
		 {
			Rectangle	r=Screen.PrimaryScreen.Bounds;
			if(mode==1) return r.Width;
			return r.Height;
		 }
		public bool GetDisplaySize_AllArea(ref int minLeft, ref int minTop, ref int maxRight, ref int maxBottom)
		 {
			Rectangle	r=Rectangle.Empty;
			foreach(Screen scr in Screen.AllScreens)
			 {
				// Starts from the first screen's bounds and unions the rest, so a monitor left of
				// or above the primary gives a negative minLeft or minTop. The method returns
				// false only when no screen was found.
				r=(r.IsEmpty ? scr.Bounds : Rectangle.Union(r, scr.Bounds));
			 }
			minLeft=r.Left;
			minTop=r.Top;
			maxRight=r.Right;
			maxBottom=r.Bottom;
			return !r.IsEmpty;
		 }
		public int GetFormCaptionHeight()
		 {
			return SystemInformation.CaptionHeight;
		 }
		//画面に収まる位置
		public int aForm_TopCheck(int dspHeight, int formHeight, int top, int minus)
		 {
			// The bottom is pulled in first, then top is kept at or above minus, so minus wins
			// when the form is taller than the display. Display 768 with form 300 and top 600
			// gives 468; form 900 gives -132, which is raised to minus.
			if(top+formHeight>dspHeight) top=dspHeight-formHeight;
			if(top<minus) top=minus;
			return top;
		 }
		public int aForm_LeftCheck(int dspWidth, int formWidth, int left, int minus)
		 {
			return aForm_TopCheck(dspWidth, formWidth, left, minus);
		 }
	 }
}
