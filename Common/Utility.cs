/*
 * Reads and writes key=value entries in UTF-8 ini files by scanning their lines, and tells whether
 * a path lies under a PDM vault view registered in HKLM. The reader returns the first matching key
 * in the named section. The writer changes an existing key in place, or else inserts it after the
 * section's last non-blank line, appending the section when it is missing, and then rewrites the
 * whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace BRIVIMEX.ES.SWAT.Common
{
    /// <summary>
    /// 共通ユーティリティ(iniファイル、PDMボルト判定)
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// iniファイルの値を取得する。ファイルまたはキーが無い場合は "Error" を返す。
        /// </summary>
        public static string GetIniFileString(string section, string key, string iniPath)
        {
            if (File.Exists(iniPath))
            {
                string current = null;
                foreach (string line in File.ReadAllLines(iniPath, Encoding.UTF8))
                {
                    string text = line.Trim();
                    if (text.StartsWith("[") && text.EndsWith("]"))
                    {
                        // Section and key names are trimmed and compared without regard to case,
                        // so "[ Main ]" matches the section "main".
                        current = text.Substring(1, text.Length - 2).Trim();
                    }
                    else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                    {
                        // pos > 0 skips lines with no '=' and lines that start with it; the value
                        // keeps any later '=' characters, e.g. "a=b=c" gives "b=c" for key a.
                        int pos = text.IndexOf('=');
                        if (pos > 0 && string.Equals(text.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        {
                            return text.Substring(pos + 1).Trim();
                        }
                    }
                }
            }
            return "Error";
        }

        /// <summary>
        /// iniファイルへ値を書き込む。ファイル・セクションが無ければ作成する。
        /// </summary>
        public static bool SetIniFileString(string section, string key, string value, string iniPath)
        {
            List<string> lines = File.Exists(iniPath) ? new List<string>(File.ReadAllLines(iniPath, Encoding.UTF8)) : new List<string>();
            string entry = key + "=" + value;
            int sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string text = lines[i].Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    // The next header after the target section ends the scan, so only the first
                    // section with that name is ever updated.
                    if (inSection)
                    {
                        break;
                    }
                    inSection = string.Equals(text.Substring(1, text.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        // Pointing just past the header is the fallback insert position when the
                        // section has no non-blank lines.
                        sectionEnd = i + 1;
                    }
                }
                else if (inSection)
                {
                    int pos = text.IndexOf('=');
                    if (pos > 0 && string.Equals(text.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        // The key keeps its original spelling, but the line's indentation and the
                        // spaces around '=' are dropped.
                        lines[i] = text.Substring(0, pos).Trim() + "=" + value;
                        File.WriteAllLines(iniPath, lines, Encoding.UTF8);
                        return true;
                    }
                    if (text.Length > 0)
                    {
                        // Tracking the last non-blank line puts a new key above blank lines that
                        // separate sections, e.g. if the last entry is at index 3, the new one
                        // goes in at 4.
                        sectionEnd = i + 1;
                    }
                }
            }
            if (sectionEnd < 0)
            {
                // A missing section is appended at the end of the file, with the key directly
                // beneath it.
                lines.Add("[" + section + "]");
                sectionEnd = lines.Count;
            }
            lines.Insert(sectionEnd, entry);
            File.WriteAllLines(iniPath, lines, Encoding.UTF8);
            // Returns true whenever it gets this far; write failures come out as exceptions from
            // File.WriteAllLines.
            return true;
        }

        /// <summary>
        /// PDMのボルトビュー配下のパスか判定する。
        /// ボルトビューはマシンに登録されたもの(レジストリの各ボルトの Location)で判定する。
        /// </summary>
        public static bool IsInVault(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            // Both paths end with exactly one separator, so C:\Vault2 is not taken to be inside
            // C:\Vault.
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (RegistryKey vaults = Registry.LocalMachine.OpenSubKey(VAULT_KEY))
            {
                if (vaults != null)
                {
                    foreach (string name in vaults.GetSubKeyNames())
                    {
                        using (RegistryKey vault = vaults.OpenSubKey(name))
                        {
                            // Vaults without a string Location value are skipped.
                            string location = vault.GetValue("Location") as string;
                            if (!string.IsNullOrEmpty(location))
                            {
                                location = Path.GetFullPath(location).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                if (full.StartsWith(location, StringComparison.OrdinalIgnoreCase))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 登録済みボルトビューの一覧があるレジストリキー
        /// </summary>
        private const string VAULT_KEY = @"SOFTWARE\SolidWorks\Applications\PDMWorks Enterprise\Databases";
    }
}
