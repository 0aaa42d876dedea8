/*
 * Holds an INI file in memory as a list of lines, read as Shift_JIS when constructed and written
 * back only when SaveToFile is called, so Write calls reach the disk only after a save. Each Write
 * method and GetValue scan the same way: find a line starting with "[Section]", then look for a
 * line starting with "Key=" until the next line starting with "[". Writes overwrite that line,
 * else insert the key right under the header, else append a new section at the end. Reads go
 * through GetValue and return the given default when the value is empty or missing; booleans are
 * kept as 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace IniFiles
{
	//*************************************************************
	// Iniファイルクラス
	//*************************************************************
	public class IniFile
	{
        //--------------------------------------
        // Constructor
        //--------------------------------------
        public IniFile(string INIPath)
		{
			// The path is kept for SaveToFile; a missing file is not an error and gives an empty
			// buffer, so the first save creates it.
			strPath = INIPath;
            if (System.IO.File.Exists(strPath) == true)
            {
                string[] lines = File.ReadAllLines(INIPath, System.Text.Encoding.GetEncoding("Shift_JIS"));
                this.Strings = new List<string>(lines);
            }
            else
            {
                this.Strings = new System.Collections.Generic.List<string>();
            }
		}
		
		//--------------------------------------
		// SaveToFile
		//--------------------------------------
        public void SaveToFile()
        { 
			var enc = System.Text.Encoding.GetEncoding("Shift_JIS");
			File.WriteAllLines(strPath, Strings.ToArray(), enc);
        }

        //--------------------------------------
        // セクションに整数値を書込み
        //--------------------------------------
        public void WriteInteger(string Section, string Key, int Value)
        {
            bool fg_write = false;
            int section_pos = -1;
            string work = "";

            for (int index = 0; index < Strings.Count; ++index)
            {
                work = Strings[index];
                if (work.IndexOf("[" + Section + "]") == 0)
                {
                    section_pos = index;
                }
                else
                {
                    if (section_pos > -1)
                    {
                        if (work.IndexOf("[") == 0) break;                       // 次のセクションに入ったら抜ける
                        // Testing for "Key=" rather than Key keeps a key such as "Top" from
                        // matching a line "TopMost=1"; the first match wins and later duplicates
                        // stay untouched.
                        if (work.IndexOf(Key + "=") == 0)
                        {
                            Strings[index] = Key + "=" + Value.ToString();       // 上書き
                            fg_write = true;
                            break;
                        }
                    }
                }                
            }

            // Example: with lines "[Win]" and "Top=5", WriteInteger("Win","Left",3) finds no Left
            // and inserts "Left=3" at index 1, giving "[Win]", "Left=3", "Top=5"; with no [Win]
            // line both lines are appended.
            if (fg_write == false)
            {
                if (section_pos > -1)
                {
                    Strings.Insert(section_pos + 1, Key + "=" + Value.ToString());       // 追加（保存すれば [セクション] から直下に挿入）
                }
                else
                {
                    Strings.Add("[" + Section + "]");
                    Strings.Add(Key + "=" + Value.ToString());       // 追加（保存すれば末尾に追加）
                }
            }
        }

        //--------------------------------------
        // セクションに文字列を書込み
        //--------------------------------------
        public void WriteString(string Section, string Key, string Value)
        {
            // Same scan and placement as WriteInteger, with Value stored as given; an empty Value
            // writes "Key=", which the Read methods treat as missing.
            bool fg_write = false;
            int section_pos = -1;
            string work = "";

            for (int index = 0; index < Strings.Count; ++index)
            {
                work = Strings[index];
                if (work.IndexOf("[" + Section + "]") == 0)
                {
                    section_pos = index;
                }
                else
                {
                    if (section_pos > -1)
                    {
                        if (work.IndexOf("[") == 0) break;                       // 次のセクションに入ったら抜ける
                        if (work.IndexOf(Key + "=") == 0)
                        {
                            Strings[index] = Key + "=" + Value;       // 上書き
                            fg_write = true;
                            break;
                        }
                    }
                }
            }

            if (fg_write == false)
            {
                if (section_pos > -1)
                {
                    Strings.Insert(section_pos + 1, Key + "=" + Value);       // 追加（保存すれば [セクション] から直下に挿入）
                }
                else
                {
                    Strings.Add("[" + Section + "]");
                    Strings.Add(Key + "=" + Value);       // 追加（保存すれば末尾に追加）
                }
            }
        }

        //--------------------------------------
        // セクションにブール値を書込み
        //--------------------------------------
        public void WriteBoolean(string Section, string Key, bool Value)
        {
            // Same as WriteInteger but stores true as 1 and false as 0 through Convert.ToInt32,
            // the form ReadBoolean expects.
            bool fg_write = false;
            int section_pos = -1;
            string work = "";

            for (int index = 0; index < Strings.Count; ++index)
            {
                work = Strings[index];
                if (work.IndexOf("[" + Section + "]") == 0)
                {
                    section_pos = index;
                }
                else
                {
                    if (section_pos > -1)
                    {
                        if (work.IndexOf("[") == 0) break;                       // 次のセクションに入ったら抜ける
                        if (work.IndexOf(Key + "=") == 0)
                        {
                            Strings[index] = Key + "=" + Convert.ToInt32(Value).ToString();       // 上書き
                            fg_write = true;
                            break;
                        }
                    }
                }
            }

            if (fg_write == false)
            {
                if (section_pos > -1)
                {
                    Strings.Insert(section_pos + 1, Key + "=" + Convert.ToInt32(Value).ToString());       // 追加（保存すれば [セクション] から直下に挿入）
                }
                else
                {
                    Strings.Add("[" + Section + "]");
                    Strings.Add(Key + "=" + Convert.ToInt32(Value).ToString());       // 追加（保存すれば末尾に追加）
                }
            }
        }

        //--------------------------------------
        // セクションから整数値を読込み
        //--------------------------------------
        public int ReadInteger(string Section, string Key, int Default)
        {
            // A missing key, missing section or empty value all give "" here and so Default; text
            // that is not a whole integer makes Convert.ToInt32 throw a FormatException.
            var sRet = this.GetValue(Section, Key);            
            if (sRet == "") return Default;
            else return Convert.ToInt32(sRet);
        }

        //--------------------------------------
        // セクションから文字列を読込み
        //--------------------------------------
        public string ReadString(string Section, string Key, string Default)
        {
            // An empty stored value cannot be told apart from a missing one, so Default is
            // returned for both.
            var sRet = this.GetValue(Section, Key);
            if (sRet == "") return Default;
            else return sRet;
        }

        //--------------------------------------
        // セクションからブール値を読込み
        //--------------------------------------
        public bool ReadBoolean(string Section, string Key, bool Default)
        {
            // The text is parsed as an integer first, so any nonzero number such as "2" reads as
            // true and "0" as false, while "True" would throw.
            var sRet = this.GetValue(Section, Key);
            if (sRet == "") return Default;
            else return Convert.ToBoolean(Convert.ToInt32(sRet));
        }

        //--------------------------------------
        // 値を取得（private）
        //--------------------------------------
        private string GetValue(string Section, string Key)
        {
            string work;
            string ret = "";
            int section_pos = -1;

            // Returns the text after the first "Key=" in the section, or "" when the section or
            // key is absent; an "=" inside the value stays part of it, so "Path=a=b" gives "a=b".
            for (int index = 0; index < Strings.Count; ++index)
            {
                work = Strings[index];
                if (work.IndexOf("[" + Section + "]") == 0)
                {
                    section_pos = index;
                }
                else
                {
                    if (section_pos > -1)
                    {
                        // A line starting with "[" after the header ends the section, so a key
                        // with the same name in a later section is never read.
                        if (work.IndexOf("[") == 0) break;                  // 次のセクションに入ったら抜ける
                        if (work.IndexOf(Key + "=") == 0)
                        {
                            ret = work;
                            ret = ret.Substring((Key + "=").Length);        // 値を取得
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        //--------------------------------------
        // Member
        //--------------------------------------
        string strPath;                         // INIファイルパス
        /// <summary>
        /// Each entry is one line of the file without its line ending; all reads and writes work on
        /// this list.
        /// </summary>
        private List<string> Strings;           // INIバッファ
    }
}
