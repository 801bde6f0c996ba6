/*
 * Reads the header of a compressed code file through a ManagedCodeHeader and exposes its tag,
 * dependencies, CRC data, comment and version, plus the code bytes that follow the header.
 * InitCodeHeader loads the header once and caches it. Most accessors call it again with the stored
 * path while the header is still null. GetCompressedCodeSize, ReadCompressedCode and
 * GetHeaderCodeVer do not, so InitCodeHeader must have succeeded before they are called.
 * DoVerifyCodeHeader also needs an already loaded header, and it reuses the file size recorded at
 * load time.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using CodeHeaderWrapper;

namespace CodeLoaderDll
{
    /// <summary>
    /// Managed copy of one header dependency record, filled field by field in
    /// GetHeaderDependencyInfo; rev holds the source byte cast to char.
    /// </summary>
    public struct detailedDepInfo
    {
        public UInt16 type;
        public byte maj;
        public byte min;
        public char rev;
        public byte bld;
        public bool rel;

        /// <summary>
        /// Builds release flag, major, revision character, then minor, e.g. rel true, maj 2, rev
        /// 'B', min 3 gives "R2B3"; with rel false and bld 4 it gives "P2B3.4".
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmpSB = new StringBuilder();
            tmpSB.Append(rel ? "R" : "P");
            tmpSB.Append(maj);
            tmpSB.Append(rev);
            tmpSB.Append(min);

            if (bld > 0)
            {
                tmpSB.Append(".");
                tmpSB.Append(bld);
            }

            return tmpSB.ToString();
        }
    }

    public class CodeFileHandler
    {
        private string codeFilePath;
        /// <summary>
        /// Stays null until InitCodeHeader succeeds; every lazy accessor treats null as "not loaded
        /// yet".
        /// </summary>
        private ManagedCodeHeader header;
        private UInt16 hdrSize;
        /// <summary>
        /// File length taken at load time and later passed to DoVerifyHeader, even if the file has
        /// changed since.
        /// </summary>
        private Int64 fSize;
        CrcChecker crcChecker;

        public bool InitCodeHeader(string codePath)
        {
            // Once a header is loaded, later calls return true without using codePath, so a
            // different path is ignored.
            if (header != null)
            {
                return true;
            }

            // Only the empty string is rejected here; a null path reaches FileInfo, which throws
            // ArgumentNullException to the caller, including the lazy accessors when no path was
            // ever stored.
            if (codePath == string.Empty)
            {
                return false;
            }

            codeFilePath = codePath;

            FileInfo fInfo = new FileInfo(codePath);
            if (!fInfo.Exists)
            {
                return false;
            }

            fSize = fInfo.Length;
            header = new ManagedCodeHeader();

            hdrSize = header.ExtractHdrFromCompressedCodeFile(codePath, (uint)fSize);
            return true;
        }

        public bool ValidateCode(byte expectedTag)
        {
            // If the first load failed, retry with the stored path; a false result becomes this
            // method's false.
            if (header == null)
                if (!InitCodeHeader(codeFilePath))
                    return false;

            byte t = header.GetHeaderTag();
            return (t == expectedTag);
        }

        public byte GetHeader()
        {
            if (header == null)
                if (!InitCodeHeader(codeFilePath))
                    return 0;

            return header.GetHeaderTag();
        }

        public int GetNumHeaderDependencies()
        {
            if (header == null)
                if (!InitCodeHeader(codeFilePath))
                    return 0;

            return header.GetNumHeaderDependencies();
        }

        public List<detailedDepInfo> GetHeaderDependencyInfo()
        {
            if (header == null)
                if (!InitCodeHeader(codeFilePath))
                    return null;

            int numDeps = header.GetNumHeaderDependencies();
            // Zero dependencies yields null rather than an empty list, so callers must check for
            // null.
            if (numDeps == 0)
            {
                return null;
            }

            List<detailedDepInfo> tmpList = new List<detailedDepInfo>();

            detailedDependencyInfo tmpDependency;
            detailedDepInfo finalDep;
            // finalDep is a struct, so each Add stores a copy and reusing the variable is
            // harmless; all six fields are set on every pass.
            for (int i = 0; i < numDeps; i++)
            {
                tmpDependency = header.GetHeaderDependencyAt(i);
                finalDep.type = tmpDependency._type;
                finalDep.maj = tmpDependency._maj;
                finalDep.min = tmpDependency._min;
                finalDep.rev = (char)tmpDependency._rev;
                finalDep.rel = tmpDependency._release;
                finalDep.bld = tmpDependency._bld;
                tmpList.Add(finalDep);
            }

            return tmpList;
        }

        public byte GetHeaderCrcLocation()
        {
            if (header == null)
                if (!InitCodeHeader(codeFilePath))
                    return 0;

            return header.GetHeaderCrcLocation();
        }

        public uint GetHeaderCrcValue()
        {
            if (header == null)
                if (!InitCodeHeader(codeFilePath))
                    return 0;

            return header.ExtractCrcFromHeader();
        }

        public string GetHeaderCommentStr()
        {
            if (header == null)
                if (!InitCodeHeader(codeFilePath))
                    return null;

            string commentStr = header.GetHeaderCommentField();

            return commentStr;
        }

        /// <summary>
        /// Needs only the stored path, not the header; the creation time is formatted with the
        /// current culture's general date/time pattern.
        /// </summary>
        public string GetFileTimeStr()
        {
            if (codeFilePath == null)
                return null;

            FileInfo fileDetails = new FileInfo(codeFilePath);

            if (!fileDetails.Exists)
                return null;

            return fileDetails.CreationTime.ToString("G");
        }

        /// <summary>
        /// Requires a loaded header. Example: a 10,000-byte file with a 256-byte header gives
        /// 9,744.
        /// </summary>
        public Int64 GetCompressedCodeSize()
        {
            FileInfo fileDetails = new FileInfo(codeFilePath);

            if (!fileDetails.Exists)
                return 0;

            UInt16 hSize = header.GetHeaderTotalSize();
            return (fileDetails.Length) - hSize;
        }

        /// <summary>
        /// Positions the stream at the end of the header and reads the remaining bytes into a
        /// buffer sized by GetCompressedCodeSize.
        /// </summary>
        public byte[] ReadCompressedCode()
        {
            int size = (int)(GetCompressedCodeSize());
            byte[] tmpBuff = new byte[size];

            FileStream cFile = File.OpenRead(codeFilePath);
            cFile.Position = header.GetHeaderTotalSize();
            cFile.Read(tmpBuff, 0, size);
            cFile.Close();

            return tmpBuff;
        }

        public string GetHeaderCodeVer()
        {
            return header.GetHeaderCodeVer();
        }

        /// <summary>
        /// Does not load the header itself and returns false if none is loaded; existence is
        /// checked on codePath, but the size passed is the one recorded for the loaded file.
        /// </summary>
        public bool DoVerifyCodeHeader(string codePath, byte expectedTag)
        {
            bool retVal = false;

            if (header == null)
            {
                return retVal;
            }

            FileInfo fInfo = new FileInfo(codePath);
            if (!fInfo.Exists)
            {
                return retVal;
            }

            retVal = header.DoVerifyHeader(codePath, (uint)fSize, expectedTag);

            return retVal;
        }
    }
}
