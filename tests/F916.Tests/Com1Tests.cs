/*
 * Exercises the Com1 helper classes directly, without any form. Each test builds its own scratch
 * folder with NewDir and checks results through return values and the files left on disk. Covered
 * here are the zClasSg picture store and sizing, the zClasSf record file, and the zClasSc settings
 * file, exchange file, string and form-position helpers.
 */
using System;
using System.Drawing;
using System.IO;
using Com1;
using Xunit;
using static F916.Tests.Ui;

namespace F916.Tests
{
    public class Com1Tests
    {
        /// <summary>
        /// Writes a blank 64x48 JPEG named src.jpg into dir and returns its path.
        /// PutJpg_WritesJpegOrTellsWhy checks that 64 px width again after re-encoding.
        /// </summary>
        static string Jpg(string dir)
        {
            using (Bitmap b = new Bitmap(64, 48)) b.Save(dir + "src.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            return dir + "src.jpg";
        }

        [Fact]
        public void PictureStore_RoundTrip()
        {
            string dir = NewDir();
            string src = Jpg(dir);
            zClasSg sg = new zClasSg();
            sg.Gaz_Set(dir, 1000, 10, 1);
            sg.Gaz_Init();
            // Keys 7, 8, 7 are put in that order, so the list for 7 has to skip the record of key
            // 8 that lies between its two records.
            int a = sg.Gaz_PutArd(7);
            int other = sg.Gaz_PutArd(8);
            int b = sg.Gaz_PutArd(7);
            // Each record gets its own copy of the picture and two captions tagged with its record
            // number, so the read-back below can tell b apart from a.
            foreach (int r in new[] { a, other, b })
            {
                Assert.True(sg.Gaz_PutJpg(r, src));
                sg.Gaz_PutTxt(r, 7, "T1-" + r, "T2-" + r);
            }

            int[] list = sg.Gaz_GetList(7);
            Assert.Equal(new[] { a, b }, list);
            Assert.True(a < b);
            foreach (int r in list)
            {
                Assert.True(File.Exists(sg.Gaz_GetJpgName(r)));
                Assert.True(File.Exists(sg.Gaz_GetTxtName(r)));
            }
            string t1 = "", t2 = "";
            sg.Gaz_GetTxtData(b, ref t1, ref t2);
            Assert.Equal("T1-" + b, t1);
            Assert.Equal("T2-" + b, t2);
            // All three records are counted here, before the delete.
            Assert.Equal(3, sg.Gaz_KensuCount());

            string jpg = sg.Gaz_GetJpgName(a), txt = sg.Gaz_GetTxtName(a);
            // Removes both key-7 records and their picture and caption files. The key-8 record is
            // kept, so the count falls from 3 to 1.
            sg.Gaz_Deleat_All(7);
            Assert.Empty(sg.Gaz_GetList(7));
            Assert.False(File.Exists(jpg));
            Assert.False(File.Exists(txt));
            Assert.Equal(new[] { other }, sg.Gaz_GetList(8));
            Assert.Equal(1, sg.Gaz_KensuCount());
            // A key with no records gives an empty array rather than null.
            Assert.Empty(sg.Gaz_GetList(99));
        }

        /// <summary>
        /// Creates the record file t.ard in dir with room for maxRec records and opens it. The
        /// other arguments are passed as given.
        /// </summary>
        zClasSf NewDb(string dir, int maxRec)
        {
            zClasSf sf = new zClasSf();
            sf.DbDataSet(new[] { 10, 10007, 0 }, dir + "t.ard", maxRec, 100, 2, "GazVer001");
            sf.DbInit();
            return sf;
        }

        [Fact]
        public void RecordFile_FullStoreAndHeldLockGiveNoNumber()
        {
            string dir = NewDir();
            zClasSf sf = NewDb(dir, 2);
            // Fills both slots. DbDataPut returns "1" when the write succeeds, and a null first
            // field is accepted.
            for (int i = 0; i < 2; i++)
                Assert.Equal("1", sf.DbDataPut(sf.DbLan_GetNewRecNo(1, 0, ""), new string[] { null, "0000001" }));
            // When the store is full, asking for a new number gives 0 or less, and the lock file
            // t.tmp is not left behind.
            Assert.True(sf.DbLan_GetNewRecNo(1, 0, dir + "t.tmp") <= 0);
            Assert.False(File.Exists(dir + "t.tmp"));

            // Reopens the same t.ard with room for 10, so a failure from here on can only come
            // from the lock.
            sf = NewDb(dir, 10);
            File.WriteAllText(dir + "t.tmp", "");
            long before = new FileInfo(dir + "t.ard").Length;
            // Because t.tmp already exists, no number is given, t.ard does not grow, and the lock
            // file that someone else made stays in place.
            Assert.True(sf.DbLan_GetNewRecNo(1, 0, dir + "t.tmp") <= 0);
            Assert.Equal(before, new FileInfo(dir + "t.ard").Length);
            Assert.True(File.Exists(dir + "t.tmp"));
        }

        [Fact]
        public void RecordFile_DeletedNumberIsFreeAndSearchStartsAtStartRec()
        {
            zClasSf sf = NewDb(NewDir(), 10);
            for (int i = 1; i <= 3; i++)
            {
                // New numbers start at 1 and rise by one while nothing has been deleted.
                int n = sf.DbLan_GetNewRecNo(1, 0, "");
                Assert.Equal(i, n);
                sf.DbDataPut(n, new[] { "x", "0000005" });
            }
            // DbIndexGetRec returns the first record at or after the start number whose key
            // matches. Starting at 4, past the last record 3, gives 0.
            Assert.Equal(1, sf.DbIndexGetRec(1, "0000005", 1, 0));
            Assert.Equal(2, sf.DbIndexGetRec(1, "0000005", 2, 0));
            Assert.Equal(0, sf.DbIndexGetRec(1, "0000005", 4, 0));
            sf.DbDataDeleat(2);
            // Once record 2 is deleted, a search starting at 2 moves on to 3.
            Assert.Equal(3, sf.DbIndexGetRec(1, "0000005", 2, 0));
            Assert.Equal(2, sf.DbKensuCount());
            // The freed number 2 is the lowest free one, so it is handed out again.
            Assert.Equal(2, sf.DbLan_GetNewRecNo(1, 0, ""));
        }

        [Fact]
        public void PictureSizes_FitAsTheCommentsSay()
        {
            zClasSg sg = new zClasSg();
            int w = 800, h = 400;
            // 800x400 scaled to fit 160x120: the width ratio 160/800 = 0.2 is the tighter one, so
            // the result is 160x80.
            sg.GazSizeInSamuneiru(160, 120, ref w, ref h);
            Assert.Equal(new[] { 160, 80 }, new[] { w, h });
            int l = 0, t = 0;
            // A 200x400 picture in a 400x300 frame: the height ratio 300/400 = 0.75 gives 150x300.
            // It is centred across, left = (400-150)/2 = 125, with top 0.
            sg.GazSizeInFrame(400, 300, 200, 400, ref l, ref t, ref w, ref h, 0, 0);
            Assert.Equal(new[] { 125, 0, 150, 300 }, new[] { l, t, w, h });
        }

        [Fact]
        public void PutJpg_WritesJpegOrTellsWhy()
        {
            string dir = NewDir();
            zClasSg sg = new zClasSg();
            // Re-encodes src.jpg at quality 80 into out.jpg. The size is kept, so the width is
            // still 64.
            Assert.True(sg.PutJpg_FileToTempfile(Jpg(dir), 80, dir + "out.jpg"));
            using (Image i = Image.FromFile(dir + "out.jpg"))
                Assert.Equal(64, i.Width);

            // A missing source gives false, and the reason can then be read with GetErrMessageSg.
            Assert.False(sg.PutJpg_FileToTempfile(dir + "none.jpg", 80, dir + "out2.jpg"));
            string source = "", message = "";
            sg.GetErrMessageSg(ref source, ref message);
            Assert.NotEqual("", message);
        }

        [Fact]
        public void Afi_WDefaultIsWrittenOnce()
        {
            string dir = NewDir();
            zClasSc sc = new zClasSc();
            sc.aAfiSet(dir, "a.Afi", 0);
            // A default that begins with 'w' is returned without the 'w' and also written to the
            // file. The plain default "100" below is only returned, so the file holds a single
            // line.
            Assert.Equal("5", sc.aAfiReadM("AutoSec", "w5", 0));
            Assert.Equal(100, sc.aAfiReadN("Opacity", "100", 0));
            Assert.Equal(new[] { "AutoSec=5" }, File.ReadAllLines(dir + "a.Afi"));
            // Writing an existing key replaces its line rather than adding a second one.
            sc.aAfiWriteN("AutoSec", 9);
            Assert.Equal("9", sc.aAfiReadM("AutoSec", "w5", 0));
            Assert.Equal(new[] { "AutoSec=9" }, File.ReadAllLines(dir + "a.Afi"));
        }

        [Fact]
        public void Send_TwoInstancesShareTheExchangeFile()
        {
            Ui.NewArc();
            zClasSc a = new zClasSc(), b = new zClasSc();
            // Both instances use slot 2 and the name F916, so they read and write the same
            // Send2.Afi in the Arc Temp folder that NewArc has just made fresh.
            a.aSend_Set_ArcTemp(2, "F916", "");
            b.aSend_Set_ArcTemp(2, "F916", "");
            a.aSend_Put(2, "Mess", "R-Left");
            Assert.Equal("R-Left", b.aSend_Get(2, "Mess"));
            Assert.True(File.Exists(b.GetArcFolder_Temp("F916") + "Send2.Afi"));
            // Deleting the slot from one instance makes the other read "" for any key.
            b.aSend_Delete(2);
            Assert.Equal("", a.aSend_Get(2, "Mess"));
        }

        [Fact]
        public void Strings_FullWidthCutAndPieces()
        {
            zClasSc sc = new zClasSc();
            string s = "あいうえおかきくけこ";
            // Full-width characters count two bytes each, so a 7-byte limit keeps 3 characters (6
            // bytes). The return value is true because text was cut.
            Assert.True(sc.TextMaxByteRetDel(ref s, 7));
            Assert.Equal("あいう", s);
            // The 6 bytes already fit, so nothing is cut and the call returns false.
            Assert.False(sc.TextMaxByteRetDel(ref s, 6));
            // Pieces are numbered from 1, and asking for a piece past the last one gives "".
            Assert.Equal("3", sc.aMojiBunkatu(3, "1,2,3", ","));
            Assert.Equal("", sc.aMojiBunkatu(4, "1,2,3", ","));
            // Drops the last 3 characters, here ":05".
            Assert.Equal("2026/01/02 03:04", sc.aRightMinusTrimend("2026/01/02 03:04:05", 3));
        }

        [Fact]
        public void FormPosition_KeptOnTheDisplay()
        {
            zClasSc sc = new zClasSc();
            // Screen height 768, form height 430, minimum -36. A top already in range is kept;
            // 5000 is lowered to 768-430 = 338; -500 is raised to -36.
            Assert.Equal(100, sc.aForm_TopCheck(768, 430, 100, -36));
            Assert.Equal(338, sc.aForm_TopCheck(768, 430, 5000, -36));
            Assert.Equal(-36, sc.aForm_TopCheck(768, 430, -500, -36));
            // Screen width 1024 and 489: 900 is lowered to 1024-489 = 535, and -90 is raised to
            // the minimum -10.
            Assert.Equal(535, sc.aForm_LeftCheck(1024, 489, 900, -10));
            Assert.Equal(-10, sc.aForm_LeftCheck(1024, 489, -90, -10));
        }
    }
}
