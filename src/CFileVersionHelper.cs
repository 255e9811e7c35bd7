/*
 * Matches running processes against version patterns of the form "path[internalName,min-max]",
 * with several patterns joined by ';'. Parse splits one pattern into a full name, an internal name
 * and min and max version strings, and CreateList keeps one helper for each entry that parses. A
 * helper built from a Process holds the real file name, internal name and file version, with the
 * version in the min slot. Compare(other) treats this as the pattern and other as the real file.
 * It checks path, name and internal name ignoring case, then each of the first four dotted version
 * components against its bounds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace P6LibDLL
{
    public partial class CFileVersionHelper
    {
        /// <summary>
        /// The pattern text this helper was built from; for a process helper it is the text
        /// ToString produces.
        /// </summary>
        private string Signature;
        private string m_FullName = null;
        private string m_InternalName = null;
        private string m_MinVersion = null;
        private string m_MaxVersion = null;
        /// <summary>
        /// False when Parse rejected the signature; CreateList keeps only helpers where this is
        /// true.
        /// </summary>
        public bool ParsedOk = false;

        /// <summary>
        /// Upper-bound test with v1 as the bound. It is true when v1 is "*" or "?" or is not a
        /// number at all; otherwise v2 must parse too and be at most v1, so ("5","3") is true and
        /// ("5","x") is false.
        /// </summary>
        private bool _VGT(string v1, string v2)
        {
            int M1 = 0;
            int M2 = 0;
            bool ret = false;
            if (v1 == "*") return true;
            if (v1 == "?") return true;
            if (int.TryParse(v1, out M1))
            {
                if (!int.TryParse(v2, out M2)) return false;
                if (M1 >= M2)
                    ret = true;
                else
                    ret = false;
            }
            else
                ret = true;
            return ret;
        }
        /// <summary>
        /// Lower-bound mirror of _VGT: wildcards and non-numeric bounds pass, otherwise v2 must
        /// parse and be at least v1.
        /// </summary>
        private bool _VLT(string v1, string v2)
        {
            int M1 = 0;
            int M2 = 0;
            bool ret = false;
            if (v1 == "*") return true;
            if (v1 == "?") return true;
            if (int.TryParse(v1, out M1))
            {
                if (!int.TryParse(v2, out M2)) return false;
                if (M1 <= M2)
                    ret = true;
                else
                    ret = false;
            }
            else
                ret = true;
            return ret;
        }
        /// <summary>
        /// Component idx of a dotted version, or "?" when there are too few parts or the part is
        /// empty. For example "1.2" gives "1", "2", "?", "?" for idx 0 to 3, and an empty version
        /// gives "?" for every idx.
        /// </summary>
        private string GetVersionStr(string str, int idx)
        {
            string[] parts = str.Split(new char[] { '.' });
            string ret = "";
            if (idx < parts.Length)
                ret = parts[idx];
            if (string.IsNullOrEmpty(ret)) return "?";
            return ret;
        }

        public CFileVersionHelper(string fileName, string internalName, string MinVer, string MaxVer)
        {
            // An empty internalName yields "[,1.0-2.0]", which Parse reads as no internal name. An
            // empty MaxVer yields "1.0-", whose blank max makes Compare fall back to the min
            // bounds.
            Signature = string.Format("{0}[{1},{2}-{3}]", fileName, internalName, MinVer, MaxVer);
            ParsedOk = this.Parse(Signature);
        }

        public CFileVersionHelper(string signature)
        {
            Signature = signature;
            ParsedOk = this.Parse(signature);
        }

        /// <summary>
        /// The actual file of a running process, read from its main module. The file version is
        /// kept in MinVersion, where Compare reads the actual version.
        /// </summary>
        public CFileVersionHelper(Process p)
        {
            FileVersionInfo info = p.MainModule.FileVersionInfo;
            m_FullName = info.FileName;
            m_InternalName = info.InternalName;
            m_MinVersion = info.FileVersion;
            // Built from the fields just read, so it holds the file name without its directory.
            Signature = this.ToString();
            ParsedOk = true;
        }

        /// <summary>
        /// Reads "path[internalName,min-max]", where the bracket part, "internalName," and "-max"
        /// may each be left out. False for a blank entry or a '[' with no closing ']'.
        /// </summary>
        private bool Parse(string signature)
        {
            if (string.IsNullOrWhiteSpace(signature)) return false;
            string s = signature.Trim();
            int i = s.IndexOf('[');
            if (i < 0)
            {
                m_FullName = s;
                return true;
            }
            // ']' is searched for only from the '[' onward, and anything after it is ignored.
            int j = s.IndexOf(']', i);
            if (j < 0) return false;
            m_FullName = s.Substring(0, i);
            string range = s.Substring(i + 1, j - i - 1);
            // Only the first ',' and then the first '-' split the range, so "Int,1.0-2.0" gives
            // internal "Int", min "1.0" and max "2.0", while a range of "1.0" sets only the min.
            i = range.IndexOf(',');
            if (i >= 0)
            {
                m_InternalName = range.Substring(0, i);
                range = range.Substring(i + 1);
            }
            i = range.IndexOf('-');
            if (i >= 0)
            {
                m_MaxVersion = range.Substring(i + 1);
                range = range.Substring(0, i);
            }
            m_MinVersion = range;
            return true;
        }

        private static bool ProcessIsAlive(Process p)
        {
            if (p == null) return false;
            try
            {
                return !p.HasExited;
            }
            catch (InvalidOperationException)
            {
                // No process is associated with this Process object.
                return false;
            }
        }

        public static CFileVersionHelper[] CreateList(string StrList)
        {
            List<CFileVersionHelper> helpers = new List<CFileVersionHelper>();
            // Each ';' entry is parsed and trimmed on its own, so "a.exe; b.exe[1.0]" gives two
            // helpers. Blank entries, such as the one after a trailing ';', fail Parse and are
            // dropped.
            foreach (string s in StrList.Split(new char[] { ';' }))
            {
                CFileVersionHelper helper = new CFileVersionHelper(s);
                if (helper.ParsedOk)
                    helpers.Add(helper);
            }
            return helpers.ToArray();
        }

        public bool Compare(CFileVersionHelper other)
        {
            int i;
            string minBound, actualMin, maxBound, actual;

            // A pattern given as a bare file name has an empty directory, so this check is skipped
            // and the pattern matches that name in any folder.
            if (!string.IsNullOrEmpty(this.FilePath))
            {
                if (string.Compare(this.FilePath, other.FilePath, true) != 0)
                    return false;
            }

            if (!string.IsNullOrEmpty(this.FileName))
            {
                if (string.Compare(this.FileName, other.FileName, true) != 0)
                    return false;
            }

            if (!string.IsNullOrEmpty(this.InternalName))
            {
                if (string.Compare(this.InternalName, other.InternalName, true) != 0)
                    return false;
            }
            
            // Lower bounds: each of the first four components is checked on its own against the
            // same component of the real version.
            for (i = 0; i < 4; i++)
            {
                minBound = this.GetMinVersionsString(i);
                actualMin = other.GetMinVersionsString(i);
                if (!_VLT(minBound, actualMin))
                {
                    return false;
                }
            }
            for (i = 0; i < 4; i++)
            {
                maxBound = this.GetMaxVersionsString(i);
                if (maxBound == "?")
                    maxBound = this.GetMinVersionsString(i);


                // The real version is read from other's min slot, which is where the Process
                // constructor stores it.
                actual = other.GetMinVersionsString(i);
                if (!_VGT(maxBound, actual))
                {

                    return false;
                }
            }

            return true;

        }

        public static bool Compare(string StrList, Process p)
        {
            // A dead or unattached process never matches, so its main module is read only while it
            // is alive.
            if (!ProcessIsAlive(p))
                return false;

            CFileVersionHelper[] patterns = CreateList(StrList);
            CFileVersionHelper actual = new CFileVersionHelper(p);

            if (patterns == null)
                return false;
            // Returns true on the first matching pattern; an empty list gives false.
            foreach (CFileVersionHelper pattern in patterns)
            {
                if (pattern.Compare(actual))
                    return true;
            }

            return false;

        }

        public override string ToString()
        {
            string range = "[";
            if (!string.IsNullOrEmpty(m_InternalName))
                range = range + m_InternalName + ",";
            if (!string.IsNullOrEmpty(MinVersion))
                range = range + MinVersion;
            if (!string.IsNullOrEmpty(MaxVersion))
                range = range + "-" + MaxVersion;
            range = range + "]";
            // A length above 2 means something was written between the brackets; otherwise only
            // the file name is returned.
            if (range.Length > 2)
                return FileName + range;
            else
                return FileName;
        }



        public string GetMinVersionsString(int idx)
        {
            return GetVersionStr(this.MinVersion, idx);
        }
        public string GetMaxVersionsString(int idx)
        {
            return GetVersionStr(this.MaxVersion, idx);
        }



        public string FileNameAndPath
        {
            get { return m_FullName; }
        }

        public string FilePath
        {
            // Empty for a bare file name, which Compare uses to skip the directory check.
            get { return Path.GetDirectoryName(m_FullName); }
        }

        public string FileName
        {
            get { return Path.GetFileName(m_FullName); }
        }
        public string InternalName
        {
            // Null becomes "" here and in the next two properties, so Compare and GetVersionStr
            // get strings to work on.
            get { if (string.IsNullOrEmpty(m_InternalName)) return ""; else return m_InternalName; }
        }
        public string MinVersion
        {
            get { if (string.IsNullOrEmpty(m_MinVersion)) return ""; else return m_MinVersion; }
        }
        public string MaxVersion
        {
            get { if (string.IsNullOrEmpty(m_MaxVersion)) return ""; else return m_MaxVersion; }
        }

    }
}
