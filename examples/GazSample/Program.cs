/*
 * Makes a blank 64 by 48 JPEG in a GazSample folder under the temp path, then calls a zClasSg
 * instance in this order: Gaz_Set and Gaz_Init, two rounds of Gaz_PutArd(7) whose returned number
 * is passed to Gaz_PutJpg and Gaz_PutTxt, a Gaz_GetList(7) loop that reads text and names back,
 * and Gaz_KensuCount before and after Gaz_Deleat_All(7).
 */
using System;
using System.Drawing;
using System.IO;

namespace GazSample
{
    // Com1 の画像ストアを使う例: 保存・一覧・読み出し・削除
    class Program
    {
        static void Main()
        {
            Com1.zClasSg sg = new Com1.zClasSg();
            string Folder = Path.Combine(Path.GetTempPath(), "GazSample");
            // CreateDirectory does nothing when the folder already exists, so a rerun reuses it.
            Directory.CreateDirectory(Folder);
            string Jpg = Path.Combine(Folder, "sample.jpg");
            new Bitmap(64, 48).Save(Jpg, System.Drawing.Imaging.ImageFormat.Jpeg);

            sg.Gaz_Set(Folder, 1000, 100, 1);
            sg.Gaz_Init();
            for (int i = 1; i <= 2; i++)
            {
                int GazRecNo = sg.Gaz_PutArd(7);
                sg.Gaz_PutJpg(GazRecNo, Jpg);
                sg.Gaz_PutTxt(GazRecNo, 7, "写真" + i, "memo " + i);
                Console.WriteLine("stored record " + GazRecNo + " under 7");
            }
            foreach (int GazRecNo in sg.Gaz_GetList(7))
            {
                string T1 = "", T2 = "";
                sg.Gaz_GetTxtData(GazRecNo, ref T1, ref T2);
                Console.WriteLine("listed " + GazRecNo + ": " + sg.Gaz_GetJpgName(GazRecNo) + " T1=" + T1 + " T2=" + T2);
            }
            Console.WriteLine("count " + sg.Gaz_KensuCount());
            sg.Gaz_Deleat_All(7);
            Console.WriteLine("deleted 7, count " + sg.Gaz_KensuCount());
        }
    }
}
