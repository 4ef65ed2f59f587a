/*
 * Keeps pictures and their text records in a folder tree numbered by record, alongside a
 * pictdb.ard file that is handed to sf. Gaz_Set must run first, because it fixes the data folder,
 * the Pic\ subfolder and the optional lock-file name that every other method builds on. Gaz_PutArd
 * gets a record number for a related number, and Gaz_PutJpg and Gaz_PutTxt then place a picture
 * copy and a key-value text file at paths from Gaz_GetPicFname. Gaz_GetList collects the records
 * of one related number, and Gaz_Deleat_All removes them through it. The rest computes fitted
 * sizes and saves bitmaps as JPEG at a chosen quality.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
namespace Com1
{
	/// <summary>
	/// class サムネ
	/// </summary>
	public class zClasSg
	{
		zClasSc			sc=new zClasSc();
		zClasSf			sf=new zClasSf();
		//フォルダ名
		string			gGazDataFolder="";
		//ヘッダファイルフォルダ名
		string			gGazArdFolder="";
		//ロックファイル名
		string			gLanLockFname="";
		//項目用配列
		int[]			gFildB=new int[5];
		/// <summary>
		/// Only element 1 is written in this class, set to KanrenNo through aLeftZeroInt with width
		/// 7 just before a record is written.
		/// </summary>
		string[]		gFildD=new string[5];

		//---------------------------------------
		// コンストラクタ
		//---------------------------------------
		public zClasSg()
		 {
		 }
		//---------------------------------------
		//文字列処理のバグチェック
		//---------------------------------------
		private string		sData1="";
		/// <summary>
		/// sData1 is read and written only through this property inside the class.
		/// </summary>
		public string		sg
		 {
			get
			 {
				return sData1;
			 }
			set
			 {
				sData1=value;
			 }
		 }
		//---------------------------------------
		//エラーメッセージ
		//---------------------------------------
		string			g_ErrSource="";
		string			g_ErrMessage="";
		/// <summary>
		/// Returns the source and message of the last exception caught by the PutJpg methods; both
		/// stay empty until then and are not cleared by later successful calls.
		/// </summary>
		public void		GetErrMessageSg(ref string ErrSource,ref string ErrMessage)
		 {
			ErrSource=g_ErrSource;
			ErrMessage=g_ErrMessage;
		 }

		//---------------------------------------
		// setting
		// UnLock 0_Lock 1
		//---------------------------------------
		public void Gaz_Set(string GazDataFolder, int MaxRec, int BlockRec, int UnLock0_Lock1)
		 {
			gGazDataFolder=sc.FileFolderEndYenAddDel(GazDataFolder,1);
			// Pictures for record numbers 1 to 1000000 also land under this same Pic\ folder (see
			// Gaz_GetPicFname), next to pictdb.ard.
			gGazArdFolder=gGazDataFolder+"Pic\\";

			gFildB[0]=10;
			gFildB[1]=10007;
			gFildB[2]=0;
			sf.DbDataSet(gFildB, gGazArdFolder+"pictdb.ard", MaxRec, 100, BlockRec, "GazVer001");

			// Any value other than 1 leaves the lock name empty for the DbLan calls.
			if(UnLock0_Lock1==1)
			 {
				gLanLockFname=gGazArdFolder+"pictdb.tmp";
			 }
			else
			 {
				gLanLockFname="";
			 }
		 }

		//---------------------------------------
		// すべてクリアする場合・初期化
		//---------------------------------------
		public void	Gaz_Init()
		 {
			// Deleting Pic\ also removes pictdb.ard and every picture and text file for records up
			// to 1000000, before the folder is recreated and DbInit runs.
			if(sc.FileFolderAriCheck(gGazArdFolder)==true)
			 {
				sc.FileFolderGotoDel(gGazArdFolder);
			 }
			sc.FileFolderMake(gGazArdFolder);

			sf.DbInit();
		 }

		//---------------------------------------
		// ARDにデータを記入
		//---------------------------------------
		public int Gaz_PutArd(int KanrenNo)
		 {
			gFildD[1]=sc.aLeftZeroInt(KanrenNo,7);
			int		GN=sf.DbLan_GetNewRecNo(1, 0, gLanLockFname);
			// A result of zero or less is returned unchanged, and in that case DbLan_Unlock is not
			// called.
			if(GN<=0)
			 {
				return GN;
			 }
			int		RetV=0;
			// Only the string "1" counts as a successful write; otherwise 0 is returned, but the
			// unlock below still runs.
			if(sf.DbDataPut(GN, gFildD)=="1")
			 {
				RetV=GN;
			 }
			else
			 {
				RetV=0;
			 }
			sf.DbLan_Unlock(1, gLanLockFname);

			return RetV;
		 }

		//---------------------------------------
		//ファイルコピー
		//---------------------------------------
		public bool Gaz_PutJpg(int GazRecNo, string GazMotoFname)
		 {
			string	GazFname=Gaz_GetPicFname(GazRecNo, 1);
			// An existing picture is made writable and deleted first, so the copy always goes to a
			// new file.
			if(sc.FileAriCheck(GazFname)==true)
			 {
				if(sc.FileReadOnlyCheck(GazFname)==true)
				 {
					sc.FileReadOnlySet(GazFname, 0);
				 }
				sc.FileDelete(GazFname);
			 }
			bool	RetV=sc.FileCopy(GazMotoFname, GazFname);
			return RetV;
		 }

		//---------------------------------------
		//テキスト書出し
		//---------------------------------------
		public void Gaz_PutTxt(int GazRecNo, int KanrenNo, string T1, string T2)
		 {
			string	DataFname=Gaz_GetPicFname(GazRecNo,3);
			// Unlike Gaz_PutJpg, the old text file is only made writable, not deleted, before the
			// three keys are written over it.
			if(sc.FileAriCheck(DataFname)==true)
			 {
				if(sc.FileReadOnlyCheck(DataFname)==true)
				 {
					sc.FileReadOnlySet(DataFname, 0);
				 }
			 }
			sc.aAfiSet2(DataFname,3);
			sc.aAfiWriteM("Re",KanrenNo.ToString());
			sc.aAfiWriteM("T1",T1);
			sc.aAfiWriteM("T2",T2);
		 }

		//---------------------------------------
		//リストを配列で返す
		//---------------------------------------
		public int[] Gaz_GetList(int KanrenNo)
		 {
			// Each search starts one past the last hit, so the hits come in rising order; for hits
			// at 5 and 9, searches start at 1, 6 and 10, and the result is {5, 9}. The list holds
			// at most 100 entries and is empty when nothing matches.
			int[]	GazRecNoA=new int[100];
			int		Jdata1=0;
			int		GazRecNo=0;
			int		StartN=1;
			string	Ss=sc.aLeftZeroInt(KanrenNo, 7);
			for(int j=1;j<=100;j++)
			 {
				GazRecNo=sf.DbIndexGetRec(1, Ss, StartN, 0);
				if(GazRecNo<=0)
				 {
					break;
				 }
				Jdata1=j;
				GazRecNoA[j-1]=GazRecNo;
				StartN=GazRecNo+1;
			 }
			int[]	GazRecNoB=new int[Jdata1];
			for(int j=1;j<=Jdata1;j++)
			 {
				GazRecNoB[j-1]=GazRecNoA[j-1];
			 }
			return GazRecNoB;
		 }

		//---------------------------------------
		//在籍数
		//---------------------------------------
		public int Gaz_KensuCount()
		 {
			int	RetV=sf.DbKensuCount();
			return RetV;
		 }

		//---------------------------------------
		//ファイルネーム
		//---------------------------------------
		public string Gaz_GetJpgName(int GazRecNo)
		 {
			string	FileName=Gaz_GetPicFname(GazRecNo, 1);
			return FileName;
		 }

		//---------------------------------------
		//ファイルネーム
		//---------------------------------------
		public string Gaz_GetTxtName(int GazRecNo)
		 {
			string	FileName=Gaz_GetPicFname(GazRecNo, 3);
			return FileName;
		 }

		//---------------------------------------
		//記事データを取り出す
		//---------------------------------------
		public void Gaz_GetTxtData(int GazRecNo, ref string T1, ref string T2)
		 {
			// Missing keys come back as the default "" that is passed here; the Re key is not
			// read.
			string	DataFname=Gaz_GetPicFname(GazRecNo,3);
			sc.aAfiSet2(DataFname,3);
			T1=sc.aAfiReadM("T1","",0);
			T2=sc.aAfiReadM("T2","",0);
		 }

		//---------------------------------------
		//当該レコードのデータ全部削除
		//---------------------------------------
		public void Gaz_Deleat_All(int KanrenNo)
		 {
			gFildD[1]=sc.aLeftZeroInt(KanrenNo,7);
			// Because the list is capped at 100, a single call deletes at most 100 records.
			int[]	GazRecNoA=Gaz_GetList(KanrenNo);
			for(int ix=1; ix<=GazRecNoA.Length; ix++)
			 {
				Gaz_Deleat_GazRec(GazRecNoA[ix-1]);
			 }
		 }

		//---------------------------------------
		//GazRecデータのファイル類を全部削除
		//---------------------------------------
		public void Gaz_Deleat_GazRec(int GazRecNo)
		 {
			//ARDレコード
			sf.DbDataDeleat(GazRecNo);

			//JPGファイル
			string	GazFname=Gaz_GetPicFname(GazRecNo, 1);
			// Each file is made writable before deletion, and a file that is missing is skipped;
			// the s.jpg name of pattern 2 is not touched here.
			if(sc.FileAriCheck(GazFname)==true)
			 {
				if(sc.FileReadOnlyCheck(GazFname)==true)
				 {
					sc.FileReadOnlySet(GazFname, 0);
				 }
				sc.FileDelete(GazFname);
			 }

			//テキストファイル
			string	DataFname=Gaz_GetPicFname(GazRecNo, 3);
			if(sc.FileAriCheck(DataFname)==true)
			 {
				if(sc.FileReadOnlyCheck(DataFname)==true)
				 {
					sc.FileReadOnlySet(DataFname, 0);
				 }
				sc.FileDelete(DataFname);
			 }
		 }

		//---------------------------------------
		//Picファイル名
		//---------------------------------------
		string Gaz_GetPicFname(int PicRecNo, int Pattern)
		 {
			// Record numbers outside 1 to 9999999 cause a beep and an empty name.
			if(PicRecNo<=0 | PicRecNo>9999999)
			 {
				sc.aBeep();
				return "";
			 }
			string	PicKaisou="";
			int		diP1;
			// For example, 1234 gives Pic\ and (1233/1000)=1, so PF with 1 at width 4, and 2500000
			// gives diP1=2 and diP2=2499; the PF number counts across every Pic level rather than
			// restarting.
			if(PicRecNo<=1000000)
			 {
				PicKaisou="Pic\\";
			 }
			else
			 {
				diP1=(PicRecNo-1)/1000000;
				PicKaisou="Pic"+sc.aLeftZeroInt(diP1,2)+"\\";
			 }
			int		diP2=(PicRecNo-1)/1000;
			string	PicFolder="PF"+sc.aLeftZeroInt(diP2, 4)+"\\";
			string	PicFolderName=gGazDataFolder+PicKaisou+PicFolder;
			// Even a name lookup such as Gaz_GetJpgName creates the folder when it is missing.
			if(sc.FileFolderAriCheck(PicFolderName)==false)
			 {
				sc.FileFolderMake(PicFolderName);
			 }
			string	FileName=sc.aLeftZeroInt(PicRecNo, 7);
			string	RetV="";
			// Pattern 1 gives the m.jpg name, 3 the d.pin name and 2 the s.jpg name; any other
			// value returns "".
			switch(Pattern)
			 {
				case 1:
	 				RetV=gGazDataFolder+PicKaisou+PicFolder+FileName+"m.jpg";
					break;
				case 2:
	 				RetV=gGazDataFolder+PicKaisou+PicFolder+FileName+"s.jpg";
					break;
				case 3:
	 				RetV=gGazDataFolder+PicKaisou+PicFolder+FileName+"d.pin";
					break;
			 }
			return RetV;
		 }

		//---------------------------------------
		//サムネイルのサイズを計算
		//---------------------------------------
		public void GazSizeInSamuneiru(int SamW, int SamH, ref int GazW, ref int GazH)
		 {
			// Fits the picture inside the thumbnail box and keeps its aspect ratio; for a 100×100
			// box and a 400×200 picture, the ratio of 2 exceeds 1, so the result is 100×50.
			float CheckHW1=(float)SamW/(float)SamH;
			float CheckHW2=(float)GazW/(float)GazH;
			if(CheckHW2>CheckHW1)
			 {
				GazW=SamW;
				GazH=(int)(SamW/CheckHW2);
			 }
			else
			 {
				GazW=(int)(SamH*CheckHW2);
				GazH=SamH;
			 }
		 }

		//---------------------------------------
		//マットフレームにぴったりに入れる
		//---------------------------------------
		public void GazSizeInFrame(int FrameW, int FrameH
			,int GazW, int GazH
			,ref int PicL, ref int PicT, ref int PicW, ref int PicH
			,int LTplus, int Margin)
		 {
			// For a 300×200 frame and a 100×100 picture, 0.667 is less than 1, so the picture is
			// 200×200 at L=50, T=0; with Margin 5 and LTplus 2 this becomes 190×190 at L=53, T=3,
			// still centred because each side gives up one Margin.
			float CheckHW1=(float)FrameH/(float)FrameW;
			float CheckHW2=(float)GazH/(float)GazW;
			if(CheckHW1<CheckHW2)
			 {
				PicH=FrameH;
				PicW=(int)(PicH/CheckHW2);
				PicL=(FrameW-PicW)/2;
				PicT=0;
			 }
			else
			 {
				PicW=FrameW;
				PicH=(int)(PicW*CheckHW2);
				PicL=0;
				PicT=(FrameH-PicH)/2;
			 }
			//---画像の余罫線
			PicW=PicW - Margin*2;
			PicH=PicH - Margin*2;
			//---画像の位置をLR・TBゼロ点前提で与える
			PicL=PicL - LTplus + Margin;
			PicT=PicT - LTplus + Margin;
		 }

		/// <summary>
		/// 圧縮率を指定して　Jpg保存する（ファイルからファイル）ファイルネームなのでJPGに変わる
		/// </summary>
		/// <param name="FolderFileName">元のファイルパス</param>
		/// <param name="Quality">クオリティを指定する</param>
		/// <param name="TempFolderFile">保存先のファイルパス</param>
		public bool PutJpg_FileToTempfile(string FolderFileName, int Quality, string TempFolderFile)
		 {
			try
			 {
				if(sc.FileAriCheck(TempFolderFile)==true)
				 {
					sc.FileReadOnlySet(TempFolderFile, 0);
					sc.FileDelete(TempFolderFile);
				 }
				// If the old target could not be removed, false is returned without opening the
				// source file.
				if(sc.FileAriCheck(TempFolderFile)==true)
				 {
					return false;
				 }

				// PutJpg_Bitmap changes the extension to the JPEG encoder's first one (.jpg), so
				// the file written can differ from TempFolderFile when that name has another
				// extension.
				Bitmap	myBitmap=new Bitmap(FolderFileName);
				//圧縮率を指定して保存する
				bool	RetV=PutJpg_Bitmap(TempFolderFile, Quality, myBitmap);
				myBitmap.Dispose();
				return RetV;
			 }
			catch (Exception ex)
			 {
				g_ErrSource=ex.Source;
				g_ErrMessage=ex.Message;
				return false;
			 }
		 }

		/// <summary>
		/// 圧縮率を指定して　Jpg保存する(ビットマップのデータがある時に)（ファイルからファイル）ファイルネームなのでJPGに変わる
		/// </summary>
		/// <param name="FolderFileName">ファイルパス</param>
		/// <param name="Quality">クオリティを指定する</param>
		/// <param name="myBitmap">保存するビットマップ</param>
		public bool PutJpg_Bitmap(string FolderFileName, int Quality, System.Drawing.Bitmap myBitmap)
		 {
			try
			 {
				//圧縮率を指定して保存する
				EncoderParameters myEncoderParameters; 
				myEncoderParameters=new EncoderParameters(1); 
				 
				EncoderParameter myEncoderParameter; 
				// Quality is passed through unchanged as a long; it is not clamped here.
				myEncoderParameter=new EncoderParameter(System.Drawing.Imaging.Encoder.Quality,(long)Quality); 
				myEncoderParameters.Param[0]=myEncoderParameter;

				ImageCodecInfo myImageCodecInfo;
				// If no JPEG encoder is found this is null, and reading FilenameExtension throws,
				// which the catch turns into false.
				myImageCodecInfo=GetEncoderInfo("image/jpeg"); 

				string		ef=myImageCodecInfo.FilenameExtension;
				string		ff0;
				ff0=ef.Split(';')[0];
				ff0=System.IO.Path.GetExtension(ff0).ToLower();
				string		ff1=System.IO.Path.ChangeExtension(FolderFileName, ff0);
				myBitmap.Save(ff1, myImageCodecInfo
					, myEncoderParameters);
				// On success the caller's bitmap is disposed, so the caller must not use it
				// afterwards; on failure it is left undisposed.
				myBitmap.Dispose();
				return true;
			 }
			catch (Exception ex)
			 {
				g_ErrSource=ex.Source;
				g_ErrMessage=ex.Message;
				return false;
			 }
		 }

		//Jpg用のImageCodecInfoオブジェクトを返す 
		private static ImageCodecInfo GetEncoderInfo(String mimeType) 
		 { 
			int j; 
			ImageCodecInfo[] encoders; 
			// The first encoder whose MimeType matches exactly is returned, and null if none
			// matches.
			encoders=ImageCodecInfo.GetImageEncoders(); 
			for(j=0;j<encoders.Length;++j) 
			 { 
				if(encoders[j].MimeType==mimeType) 
				 {
					return encoders[j]; 
				 }
			 } 
			return null; 
		 }
	 }
}
