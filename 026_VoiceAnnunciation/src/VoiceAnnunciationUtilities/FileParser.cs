using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// Reads and writes sectioned text files such as the .VAC audio configuration: "[SECTION]"
    /// lines, each followed by its "key=value" lines. Sections and keys keep their file order.
    /// A value runs from the first '=' to the end of the line, so it may itself hold '='.
    /// </summary>
    public class FileParser : IDisposable
    {
        private Dictionary<string, Dictionary<string, string>> m_sections = new Dictionary<string, Dictionary<string, string>>();

        public FileParser()
        {
        }

        public FileParser(string strPath)
        {
            Dictionary<string, string> current = null;
            foreach (string strRawLine in File.ReadAllLines(strPath))
            {
                string strLine = strRawLine.Trim();
                if (strLine.Length == 0)
                {
                    continue;
                }
                if (strLine.StartsWith("[") && strLine.EndsWith("]") && (strLine.IndexOf('=') < 0))
                {
                    string strSection = strLine.Substring(1, strLine.Length - 2);
                    if (!m_sections.TryGetValue(strSection, out current))
                    {
                        current = new Dictionary<string, string>();
                        m_sections.Add(strSection, current);
                    }
                    continue;
                }
                int iEquals = strLine.IndexOf('=');
                if ((current == null) || (iEquals < 0))
                {
                    continue;
                }
                current[strLine.Substring(0, iEquals)] = strLine.Substring(iEquals + 1);
            }
        }

        public Dictionary<string, Dictionary<string, string>> Sections
        {
            get { return m_sections; }
        }

        public void Save(string strPath)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in m_sections)
            {
                sb.Append("[").Append(section.Key).Append("]\r\n");
                foreach (KeyValuePair<string, string> entry in section.Value)
                {
                    sb.Append(entry.Key).Append("=").Append(entry.Value).Append("\r\n");
                }
            }
            File.WriteAllText(strPath, sb.ToString(), Encoding.ASCII);
        }

        /// <summary>
        /// Holds no open file; safe to call more than once.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
