/*
 * Keeps fixed-length records in one code-page-932 file: gHeadLen header bytes, then gRecLen-byte
 * records numbered from 1. Each record is a flag byte ('1' for live, anything else for free)
 * followed by its field bytes. DbDataSet must run first because every offset comes from the widths
 * it stores, and DbInit then writes a header-only file. RecPos and RecLive are the shared offset
 * and liveness tests.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
namespace Com1
{
	/// <summary>
	/// class レコードファイル・テキストファイル
	/// </summary>
	public class zClasSf
	{
		static Encoding	gSjis=Encoding.GetEncoding(932);
		//ファイル名
		string			gDbFname="";
		//項目幅 (10000以上は検索項目)
		int[]			gFildW=new int[0];
		int				gMaxRec=0;
		int				gHeadLen=0;
		int				gBlockRec=1;
		string			gVersion="";
		//1レコードのバイト数 (先頭は在籍フラグ)
		int				gRecLen=1;

		//---------------------------------------
		// コンストラクタ
		//---------------------------------------
		public zClasSf()
		 {
		 }

		//---------------------------------------
		// setting 項目幅は0で終わる
		//---------------------------------------
		public void DbDataSet(int[] fields, string file, int maxRec, int headLen, int blockRec, string version)
		 {
			int		n=0;
			while(n<fields.Length && fields[n]!=0) n++;
			gFildW=new int[n];
			gRecLen=1;
			for(int ix=0; ix<n; ix++)
			 {
				gFildW[ix]=fields[ix] % 10000;
				gRecLen=gRecLen+gFildW[ix];
			 }
			gDbFname=file;
			gMaxRec=maxRec;
			gHeadLen=headLen;
			gBlockRec=blockRec;
			gVersion=version;
		 }

		//---------------------------------------
		// 新しい空のファイル (ヘッダのみ)
		//---------------------------------------
		public void DbInit()
		 {
			string	Head=gVersion+","+gMaxRec.ToString()+","+gBlockRec.ToString()+","+string.Join(",", Array.ConvertAll(gFildW, w => w.ToString()));
			File.WriteAllBytes(gDbFname, gSjis.GetBytes(Head.PadRight(gHeadLen-2)+"\r\n"));
		 }

		//---------------------------------------
		// ロックして空きレコード番号を返す (無し・ロック不可は0以下)
		//---------------------------------------
		public int DbLan_GetNewRecNo(int fileNo, int mode, string lockFile)
		 {
			if(lockFile!="")
			 {
				bool	Lock=false;
				for(int ix=0; ix<20 & Lock==false; ix++)
				 {
					try
					 {
						// CreateNew throws when the lock file exists, so the file itself acts as
						// the lock. The loop makes 20 tries 50 ms apart, about a second in all,
						// before returning -1.
						new FileStream(lockFile, FileMode.CreateNew).Close();
						Lock=true;
					 }
					catch (IOException)
					 {
						Thread.Sleep(50);
					 }
				 }
				if(Lock==false) return -1;
			 }
			byte[]	Dt=File.ReadAllBytes(gDbFname);
			for(int RecNo=1; RecNo<=gMaxRec; RecNo++)
			 {
				// A free slot is returned with the lock still held, so the caller writes and then
				// calls DbLan_Unlock. The lock is released here only when no slot is free, and
				// slots past the file's end count as free.
				if(RecLive(Dt, RecNo)==false) return RecNo;
			 }
			DbLan_Unlock(fileNo, lockFile);
			return 0;
		 }

		public void DbLan_Unlock(int fileNo, string lockFile)
		 {
			if(lockFile!="") File.Delete(lockFile);
		 }

		//---------------------------------------
		// レコード書込み "1":書いた
		//---------------------------------------
		public string DbDataPut(int recNo, string[] data)
		 {
			if(recNo<1 | recNo>gMaxRec) return "0";
			byte[]	Rec=new byte[gRecLen];
			for(int ix=0; ix<Rec.Length; ix++) Rec[ix]=(byte)' ';
			Rec[0]=(byte)'1';
			int		Pos=1;
			for(int ix=0; ix<gFildW.Length; ix++)
			 {
				byte[]	Fd=gSjis.GetBytes(data[ix]==null ? "" : data[ix]);
				Array.Copy(Fd, 0, Rec, Pos, Math.Min(Fd.Length, gFildW[ix]));
				Pos=Pos+gFildW[ix];
			 }
			using(FileStream fs=new FileStream(gDbFname, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
			 {
				long	Need=RecPos(recNo)+gRecLen;
				if(fs.Length<Need)
				 {
					//ブロック単位で伸ばす
					int		Blocks=(recNo+gBlockRec-1)/gBlockRec;
					fs.SetLength(RecPos(Blocks*gBlockRec)+gRecLen);
				 }
				fs.Position=RecPos(recNo);
				fs.Write(Rec, 0, Rec.Length);
			 }
			return "1";
		 }

		//---------------------------------------
		// startRec以降で項目がkeyに等しい最初のレコード 無ければ0
		//---------------------------------------
		public int DbIndexGetRec(int field, string key, int startRec, int mode)
		 {
			byte[]	Dt=File.ReadAllBytes(gDbFname);
			int		Pos=1;
			for(int ix=0; ix<field; ix++) Pos=Pos+gFildW[ix];
			// field is 0-based. The field is compared to the key after TrimEnd, and the scan runs
			// to the last complete record in the file, not to gMaxRec.
			for(int RecNo=Math.Max(startRec, 1); RecPos(RecNo)+gRecLen<=Dt.Length; RecNo++)
			 {
				if(RecLive(Dt, RecNo) && gSjis.GetString(Dt, (int)RecPos(RecNo)+Pos, gFildW[field]).TrimEnd()==key)
				 {
					return RecNo;
				 }
			 }
			return 0;
		 }

		//---------------------------------------
		// 在籍数
		//---------------------------------------
		public int DbKensuCount()
		 {
			byte[]	Dt=File.ReadAllBytes(gDbFname);
			int		RetV=0;
			for(int RecNo=1; RecPos(RecNo)+gRecLen<=Dt.Length; RecNo++)
			 {
				if(RecLive(Dt, RecNo)) RetV++;
			 }
			return RetV;
		 }

		//---------------------------------------
		// レコード削除 (番号は空きに戻る)
		//---------------------------------------
		public void DbDataDeleat(int recNo)
		 {
			using(FileStream fs=new FileStream(gDbFname, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
			 {
				if(recNo<1 | RecPos(recNo)>=fs.Length) return;
				fs.Position=RecPos(recNo);
				fs.WriteByte((byte)' ');
			 }
		 }

		long RecPos(int recNo)
		 {
			// Example: with gHeadLen 64 and gRecLen 31, record 3 starts at 64 + 2 × 31 = 126.
			return gHeadLen+(long)(recNo-1)*gRecLen;
		 }

		bool RecLive(byte[] Dt, int recNo)
		 {
			long	Pos=RecPos(recNo);
			return Pos<Dt.Length && Dt[Pos]==(byte)'1';
		 }

		//---------------------------------------
		// テキストファイルを新しく書く
		//---------------------------------------
		public void DbNewWrite(string text, int mode, string file)
		 {
			File.WriteAllText(file, text, gSjis);
		 }

		//---------------------------------------
		// 次の1行を読む 終わりは ""
		//---------------------------------------
		public string FileLineRead(ref int lineNo, string file)
		 {
			// lineNo counts the lines already read, and the whole file is read again on each call.
			// The "" returned at the end is the same as a blank line.
			string[]	Lines=File.ReadAllLines(file, gSjis);
			if(lineNo>=Lines.Length) return "";
			lineNo++;
			return Lines[lineNo-1];
		 }
	 }
}
