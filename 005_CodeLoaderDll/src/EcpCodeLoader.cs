/*
 * Sets up a code loader fixed to the ECP code mode (value 15) in both constructors; any file and
 * port handling comes from the CodeLoader base class.
 */
using System.IO.Ports;
using System.Windows.Forms;
using Jalvelin.SYRELIN.EventLog;


namespace CodeLoaderDll
{
    public class EcpCodeLoader : CodeLoader
    {
        //Cosntructor - with no parameters
        public EcpCodeLoader()
        {
            m_codeMode = CodeMode.CODE_MODE_ECP;
        }

        //Constructor - with parameters
        public EcpCodeLoader(string port, string fileName)
            : base(port, fileName)
        {
            m_codeMode = CodeMode.CODE_MODE_ECP;
        }

    }
}
