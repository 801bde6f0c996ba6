/*
 * Stands for the single loopback port, giving the base class the LOOPBACK type and reporting that
 * name from ToString.
 */
using XgDriverIf;

namespace XgDriverIf
{
    /// <summary>
    /// The loopback port
    /// </summary>
    public class XgLoopbackPort : XgPort
    {
        public XgLoopbackPort()
            : base(XgPortType.LOOPBACK)
        {
        }

        public override string ToString()
        {
            return "LOOPBACK";
        }
    }
}
