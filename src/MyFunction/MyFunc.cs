/*
 * Groups static helpers: splitting and counting substrings, repeating text, opening a file
 * directly or through a given program, reading and writing line lists as Shift_JIS, choosing the
 * smaller of two floats, and pausing and resuming a control's painting through the Win32
 * WM_SETREDRAW message. None of the helpers keeps state between calls.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

namespace MyFunction
{
    //=========================================================
    // MyFunc Class
    //=========================================================
    class MyFunc
    {
        // コントロールを再描画／停止する
        const int WM_SETREDRAW = 11;
        /// <summary>
        /// The user32 SendMessage import used by the two control update methods; HandleRef keeps
        /// the control alive during the call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        //--------------------------------------------------------
        // カンマ区切りデータの取得
        //--------------------------------------------------------
        // Data テキスト
        // No    データ番号
        //--------------------------------------------------------
        static public string GetCommaData(string DataText, string Code, int No)
        {
            string data = DataText;
            int code_len = Code.Length;
            int pos;

            // Each pass drops everything up to and including the next delimiter, so after No
            // passes data starts at field No counted from 0; fewer delimiters than No returns "".
            for (int i = 0; i < No; ++i)
            {
                pos = data.IndexOf(Code);
                if (pos == -1) return "";
                data = data.Substring(pos + code_len);
            }

            // データ取得
            pos = data.IndexOf(Code);
            // Example: "a,b,c" with "," and No 1 becomes "b,c" and then "b"; the last field has no
            // delimiter after it and is returned whole, so No 2 gives "c".
            if (pos > -1) data = data.Substring(0, pos);

            return data;
        }

        //--------------------------------------------------------
        // 文字(列)のカウント
        //--------------------------------------------------------
        // Text    対象文字列(ex:"soso/fuge/huga")
        // Word    対象単語(ex:"/")
        // <返送値> 文字の数(ex:2)
        //--------------------------------------------------------
        static public int CountChar(string Text, string Word)
        {
            int count = 0;
            // Counts non-overlapping matches, since each search resumes after the previous match:
            // "aaa" with "aa" gives 1.
            while (Text.IndexOf(Word) >= 0)
            {
                ++count;
                Text = Text.Substring(Text.IndexOf(Word) + Word.Length);
            }
            return count;
        }

        //---------------------------------------------------------
        // 左から文字列カウント
        //---------------------------------------------------------
        // Text    対象文字列(ex:"**soso")
        // Word    検索文字列(ex:"*"))
        // <返送値> 文字の数(ex:2)
        //---------------------------------------------------------
        static public int StrCountLeft(string Text, string Word)
        {
            int count = 0;
            // Only counts repeats touching the start: "**so*" with "*" gives 2, and text not
            // starting with Word gives 0.
            while (Text.IndexOf(Word) == 0)
            {
                ++count;
                Text = Text.Substring(Word.Length);
            }
            return count;
        }

        //-----------------------------------------------------
        // 文字列をコード数分、リピートする
        //-----------------------------------------------------
        // Count    繰り返し数
        // Code     文字列コード
        // <返送値> 文字列
        //-----------------------------------------------------
        static public string RepeatText(int Count, string Code)
        {
            string sRet = "";
            // A Count of zero or less leaves the loop unrun and returns "".
            for (int i = 0; i < Count; ++i)
            {
                sRet += Code;
            }
            return sRet;
        }

        //-----------------------------------------------------
        // ファイルを実行する
        //-----------------------------------------------------
        // url      実行するファイルのパス
        // ExecProg プログラム
        //-----------------------------------------------------
        static public void FileExecute(string url, string ExecProg, bool Quotes)
        {
            // フルパスチェック
            if (url.IndexOf(":\\") > -1)
            {
                // A url containing ":\" counts as a full path; a non-empty program opens it,
                // otherwise Process.Start hands the path to the shell's associated application.
                if ((ExecProg != null) && (ExecProg != ""))
                {
                    // Quotes wraps the path in double quotes so a path with spaces reaches the
                    // program as one argument.
                    if (Quotes == true)
                        Process.Start(ExecProg, "\"" + url + "\"");
                    else
                        Process.Start(ExecProg, url);
                }
                else
                {
                    Process.Start(url);
                }
            }
            else
            {
                // フルパスでパスが指定されていなければ、プログラムがフルパスの場合のみプログラムで開く
                if ((ExecProg != null) && (ExecProg.IndexOf(":\\") > -1))
                {
                    // For a relative url the program is used only when its own path contains ":\";
                    // an empty or relative program falls through to opening the url by itself.
                    if (Quotes == true)
                        Process.Start(ExecProg, "\"" + url + "\"");
                    else
                        Process.Start(ExecProg, url);
                }
                else
                {
                    Process.Start(url);
                }
            }
        }

        //-----------------------------------------------------
        // ファイルを読み込む
        //-----------------------------------------------------
        // Strings    stringsオブジェクトを渡す
        // FilePath   ファイルパス
        //-----------------------------------------------------
        static public void ReadFromFile(ref System.Collections.Generic.List<String> Strings, string FilePath)
        {
            // The whole file is read at once and split into lines without their line endings.
            string[] lines = File.ReadAllLines(FilePath, System.Text.Encoding.GetEncoding("Shift_JIS"));
            // A new list replaces the caller's reference through ref, so the caller's variable
            // points to it while the old list object is left unchanged.
            Strings = new List<string>(lines);
        }

        //-----------------------------------------------------
        // ファイルを保存する
        //-----------------------------------------------------
        // Strings    stringsオブジェクトを渡す
        // FilePath   ファイルパス
        //-----------------------------------------------------
        static public void SaveToFile(System.Collections.Generic.List<String> Strings, string FilePath)
        {
            var enc = System.Text.Encoding.GetEncoding("Shift_JIS");
            File.WriteAllLines(FilePath, Strings.ToArray(), enc);
        }
        
        //-----------------------------------------------------
        // 引数のデータが最小のものを返す
        //-----------------------------------------------------
        // val1, val2     比べる数字
        // <返送値> float型
        //-----------------------------------------------------
        static public float FloatMin(float val1, float val2)
        {
            // 最低値を返す
            if (val1 < val2) return val1;
            else return val2;
        }

        //-----------------------------------------------------
        // コントロールの描画を再開／停止する
        //-----------------------------------------------------
        static public void BeginControlUpdate(Control control)
        {
            // wParam 0 stops repainting; reading control.Handle creates the window handle if
            // needed. Pair each call with EndControlUpdate or the control stays unpainted.
            SendMessage(new HandleRef(control, control.Handle), WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        //-----------------------------------------------------
        // コントロールの描画を再開／停止する
        //-----------------------------------------------------
        static public void EndControlUpdate(Control control)
        {
            SendMessage(new HandleRef(control, control.Handle), WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            // Needed because changes made while redrawing was off were never painted; it queues a
            // repaint of the whole control.
            control.Invalidate(); //Redraw
        }
    }
}
