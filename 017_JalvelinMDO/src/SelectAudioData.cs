/*
 * Pairs an audio file name with its index, both kept as strings. With no constructor setting them,
 * each stays null until assigned.
 */
using System;

namespace Jalvelin.MDO
{
    public class SelectAudioData
    {
        private string nIndex;
        private string strFileName;

        public string filename
        {
            get
            {
                return strFileName;
            }
            set
            {
                strFileName = value;
            }
        }
        public string Index
        {
            get
            {
                return this.nIndex;
            }
            set
            {
                this.nIndex = value;
            }
        }
    }
}
