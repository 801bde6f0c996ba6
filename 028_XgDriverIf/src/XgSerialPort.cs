using System;
using System.Linq;

namespace XgDriverIf
{
    /// <summary>
    /// Serial Port m_parameter object for serial Port/Driver pairs.
    /// </summary>
    public class XgSerialPort : XgPort
    {
        protected String name;

        public XgSerialPort()
            : base(XgPortType.SERIAL_PORT)
        {
            // Placeholder name. CompareTo treats it like an empty name.
            name = "<INVALID>";
        }

        public XgSerialPort(String portName)
            : base(XgPortType.SERIAL_PORT)
        {
            name = portName;
        }

        public String PortName
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Two serial ports should be compared based soley on port name.
        /// This is required to compare with generic lists of ports and
        /// find a specific serial port by name.
        /// </summary>
        public override Int32 CompareTo(object obj)
        {
            if (obj is XgSerialPort)
            {
                // A port with no COM number keeps 0xFF (255), so it sorts after any lower COM
                // number.
                int first = 0xFF;
                int compareFirst = 0xFF;

                XgSerialPort port = (XgSerialPort)obj;
                if (PortName != "" && PortName != "<INVALID>")
                {
                    if (PortName.Contains("COM"))
                    {
                        // The number is the rest of the name after COM, for example 12 for COM12.
                        // int.Parse throws if that text is not a whole number.
                        first = int.Parse(PortName.Substring(PortName.IndexOf("COM") + 3));
                    }
                }
                // The other name is not checked for <INVALID>, but that name has no COM and keeps
                // 0xFF anyway.
                if (port.PortName.Contains("COM"))
                {
                    compareFirst = int.Parse(port.PortName.Substring(port.PortName.IndexOf("COM") + 3));
                }

                if (first > compareFirst)
                {
                    return 1;
                }
                else if (first == compareFirst)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            // Objects that are not serial ports fall back to the base comparison.
            return base.CompareTo(obj);
        }

        /// <summary>
        /// Implements string representation of port. Return serial port name
        /// </summary>
        public override String ToString()
        {
            return name;
        }
    }
}
