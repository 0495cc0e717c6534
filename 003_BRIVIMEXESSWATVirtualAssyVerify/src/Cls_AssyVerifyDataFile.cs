/*
 * Writes and reads the verification settings as a Shift-JIS text file with three bracketed
 * sections: step texts, component entries and image output settings. func_SaveFile writes the
 * sections in that order with a blank line after each of the first two, and func_LoadFile reads
 * them back in any order, appending to the lists passed in. Loaded component entries have a null
 * comp, so their hidden flag is false. Each method returns false on any exception instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.VirtualAssyVerify.Properties;
using SWNETAPI = SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify
{
    public class Cls_AssyVerifyDataFile
    {
        /// <summary>
        /// フィルを作成
        /// </summary>
        /// <param name="filePath">フィルパス</param>
        /// <returns>true=正常, false=異常</returns>
        public Boolean func_CreateFile(string filePath)
        {
            Boolean blRet = true;   // 処理結果
            // File.Create makes an empty file or truncates an existing one; the stream is closed
            // at once, so only creation is checked.
            FileStream fs = null;

            // ファイル作成
            try
            {
                // ファイル作成
                fs = File.Create(filePath);
            }
            catch
            {
                blRet = false;
            }
            finally
            {
                // ファイルを閉じる
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return blRet;
        }

        /// <summary>
        /// ファイルを保存
        /// </summary>
        /// <param name="filePath">保存ファイルパス</param>
        /// <param name="procData">工程チェックリスト</param>
        /// <param name="compData">コンポーネントリスト</param>
        /// <param name="imgPath">画像保存先</param>
        /// <param name="imgIdx">画像保存形式</param>
        /// <returns>true=正常, false=異常</returns>
        public Boolean func_SaveFile(string filePath,
                                     List<string> procData,
                                     List<Cls_AssyVerifyData.Cls_CompData> compData,
                                     string imgPath, int imgIdx)
        {
            // Overwrites any existing file; on an exception the file may be left partly written
            // and false is returned.
            Boolean blRet = true;   // 処理結果
            StreamWriter swText = null;
            string key = "";

            try
            {
                // SJISで作成
                swText = new System.IO.StreamWriter(filePath, false, Encoding.GetEncoding("shift_jis"));

                // タイトロー
                key = "[" + Resources.STR_KEY_PNAME + "]";
                // Section header is the resource key in square brackets; func_LoadFile recognises
                // the same bracketed keys after trimming.
                swText.WriteLine(key);

                // 工程内容
                for (int i = 0; i < procData.Count; i++)
                {
                    // Step texts are written as given; loading trims every line and skips empty
                    // ones, so an empty step or surrounding spaces do not come back.
                    swText.WriteLine(procData[i]);
                }
                // Blank separator lines are skipped when loading.
                swText.WriteLine("");

                // データ一式
                key = "[" + Resources.STR_KEY_SETDATA + "]";
                swText.WriteLine(key);

                // コンポーネント内容
                for (int i = 0; i < compData.Count; i++)
                {
                    // Writes one line per entry as level,path,step, e.g. "2,Top/Sub-1/Part-1,3". A
                    // comma inside a path stays, because loading takes the path from between the
                    // first and the last comma.
                    key = compData[i].level.ToString() + ","
                        + compData[i].name + ","
                        + compData[i].procNo.ToString();
                    swText.WriteLine(key);
                }
                swText.WriteLine("");

                // 画像出力
                key = "[" + Resources.STR_KEY_IMGOUT + "]";
                swText.WriteLine(key);

                // Image settings are written as the output path prefix followed by the path, then
                // the format prefix followed by the index.
                key = Resources.STR_VAL_OUTPATH + imgPath;
                swText.WriteLine(key);

                key = Resources.STR_VAL_FORMAT + imgIdx.ToString();
                swText.WriteLine(key);
            }
            catch
            {
                blRet = false;
            }
            finally
            {
                // ファイルを閉じる
                if (swText != null)
                {
                    swText.Close();
                }
            }
            return blRet;
        }

        /// <summary>
        /// ファイルを読込
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="procData">工程チェックリスト</param>
        /// <param name="compData">コンポーネントリスト</param>
        /// <param name="imgPath">画像保存先</param>
        /// <param name="imgIdx">画像保存形式</param>
        /// <returns>true=正常, false=異常</returns>
        public Boolean func_LoadFile(string filePath,
                                     ref List<string> procData,
                                     ref List<Cls_AssyVerifyData.Cls_CompData> compData,
                                     ref string imgPath, ref int imgIdx)
        {
            Boolean blRet = true;   // 処理結果
            StreamReader srText = null;

            // One flag per header seen; the load reports false unless all three headers appear,
            // even when every line parsed.
            bool[] flags = new bool[3] { false, false, false};

            try
            {
                // SJIS読込
                srText = new System.IO.StreamReader(filePath, Encoding.GetEncoding("shift_jis"));

                // 見出しキー
                string key_pname = "[" + Resources.STR_KEY_PNAME + "]";
                string key_setdata = "[" + Resources.STR_KEY_SETDATA + "]";
                string key_imgout = "[" + Resources.STR_KEY_IMGOUT + "]";

                // Section for the following lines: -1 before any header, where lines are ignored,
                // 1 steps, 2 components, 3 image output. A repeated header switches back and keeps
                // appending.
                int lineKey = -1;       // Keyの次数

                string readLine = "";

                // Reads to the end of the stream; each line is trimmed and blank lines never
                // change the section.
                while (srText.Peek() != -1)
                {
                    // 1行読込
                    readLine = srText.ReadLine();
                    readLine = readLine.Trim();
                    if (readLine == "")
                    {
                        continue;
                    }

                    // 工程内容Key
                    if (readLine.Equals(key_pname))
                    {
                        flags[0] = true;
                        lineKey = 1;
                    }
                    // データ一式Key
                    else if (readLine.Equals(key_setdata))
                    {
                        flags[1] = true;
                        lineKey = 2;
                    }
                    // 画像出力
                    else if (readLine.Equals(key_imgout))
                    {
                        flags[2] = true;
                        lineKey = 3;
                    }
                    // 読込
                    else if(lineKey == 1)
                    {
                        // 工程内容
                        procData.Add(readLine);
                    }
                    else if (lineKey == 2)
                    {
                        // コンポーネント内容
                        string[] cols = readLine.Split(',');
                        // Any line with fewer than three fields or a non-numeric number aborts the
                        // whole load with false. Entries read before it stay in compData. The path
                        // is everything between the first and the last field, commas included.
                        if (cols.Count() < 3)
                        {
                            throw (new Exception());
                        }
                        Cls_AssyVerifyData.Cls_CompData comp = new Cls_AssyVerifyData.Cls_CompData(int.Parse(cols[0]), string.Join(",", cols, 1, cols.Length - 2), int.Parse(cols[cols.Length - 1]), null);
                        // Appends; the lists passed in are not cleared, so the caller decides
                        // whether to start empty.
                        compData.Add(comp);
                    }
                    else if(lineKey == 3)
                    {
                        string cur = Resources.STR_VAL_OUTPATH;
                        // Compares the start of the line with the output path prefix, and a
                        // matching line's rest becomes the path; a line shorter than the prefix
                        // throws from Substring and fails the load.
                        string test = readLine.Substring(0, cur.Length);

                        // 画像出力
                        if (cur.Equals(test))
                        {
                            // 出力パス
                            imgPath = readLine.Substring(cur.Length);
                        }
                        else
                        {
                            // Otherwise checks the format prefix the same way and parses the rest
                            // as the format index; a line matching neither prefix is ignored.
                            cur = Resources.STR_VAL_FORMAT;
                            test = readLine.Substring(0, cur.Length);
                            if (cur.Equals(test))
                            {
                                // 出力形式
                                imgIdx = int.Parse(readLine.Substring(cur.Length));
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as a missing file, a short image line or a non-numeric
                // number, returns false; items read before the failure stay in the lists and in
                // imgPath or imgIdx.
                blRet = false;
            }
            finally
            {
                // ファイルを閉じる
                if (srText != null)
                {
                    srText.Close();
                }
            }

            if (!flags[0] || !flags[1] || !flags[2])
            {
                blRet = false;
            }

            return blRet;
        }
    }
}
