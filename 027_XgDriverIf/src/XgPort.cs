using System;

namespace XgDriverIf
{
    /// <summary>
    /// The XgPortDriver "type"
    /// </summary>
    public enum XgPortType
    {
        XGPORT_BLUETOOTH,
        XGPORT_SERIAL,
        XGPORT_USB,
        XGPORT_ALL,
        XGPORT_LOOPBACK,
        XGPORT_INVALID,

        // Names used by the loopback, USB and serial ports for the same values
        LOOPBACK = XGPORT_LOOPBACK,
        USB = XGPORT_USB,
        SERIAL_PORT = XGPORT_SERIAL
    };

    /// <summary>
    /// Base class for a "Port" object.  For each transport driver that
    /// is implemented in the system (USB, Serial, Bluetooth, Loopback, etc),
    /// a corresponding Port object will be derived from this class.  This
    /// port object carries the information needed to "open" that port and
    /// to supply the XgPortDriver object the needed information to properly
    /// open the resource.
    /// </summary>
    public class XgPort : IComparable
    {
        private bool open = false;
        private XgPortType portType = XgPortType.XGPORT_INVALID;

        /// <summary>
        /// Only derived transport port classes create ports; the type is fixed for the object's
        /// lifetime.
        /// </summary>
        protected XgPort(XgPortType type)
        {
            portType = type;
        }

        public XgPortType PortType
        {
            get
            {
                return portType;
            }
        }

        public string PortTypeDesc
        {
            get
            {
                return XlatePortType(portType);
            }
        }

        /// <summary>
        /// Open is only a flag that callers set; nothing in this class changes it by itself.
        /// </summary>
        public bool Open
        {
            get
            {
                return open;
            }

            set
            {
                open = value;
            }
        }

        public bool InUse
        {
            get
            {
                return CheckInUse();
            }
        }

        /// <summary>
        /// Subclasses can override this to detect use by other processes; by default a port counts
        /// as in use only while Open is true.
        /// </summary>
        protected virtual bool CheckInUse()
        {
            return this.Open;
        }

        public virtual int CompareTo(Object obj)
        {
            if (obj is XgPort)
            {
                // Ordering is by ToString text alone, so ports of different types with the same
                // text compare as 0 even though Equals treats them as different.
                return string.Compare(this.ToString(), obj.ToString());
            }
            else
            {
                throw new ArgumentException("Object is not a XgPort");
            }
        }

        public override string ToString()
        {
            // Subclasses should override this, since equality, hashing and ordering all depend on
            // it; base ports all share this text.
            return "<UNKNOWN>";
        }

        public override bool Equals(Object a)
        {
            XgPort p = null;
            bool ret = false;

            if (a is XgPort)
            {
                p = (XgPort)a;

                // Equality needs both the same port type and the same ToString text.
                if ((p.PortType == this.PortType) && (p.ToString() == this.ToString()))
                {
                    ret = true;
                }
            }

            return ret;
        }

        public override int GetHashCode()
        {
            // The hash is the type number plus the sum of the character codes, so "AB" and "BA" of
            // the same type collide; this is still consistent with Equals.
            int val = (int)this.PortType;

            string s = this.ToString();

            for (int i = 0; i < s.Length; i++)
            {
                val += (int)s[i];
            }

            return val;
        }

        public static string XlatePortType(XgPortType type)
        {
            switch (type)
            {
                // Out-of-range values fall through to the same "<UNKNOWN>" text as XGPORT_INVALID.
                default:
                case XgPortType.XGPORT_INVALID:
                    break;

                case XgPortType.XGPORT_BLUETOOTH:
                    return "BLUETOOTH";

                case XgPortType.XGPORT_SERIAL:
                    return "SERIAL";

                case XgPortType.XGPORT_USB:
                    return "USB";

                case XgPortType.XGPORT_ALL:
                    return "ALL";

                case XgPortType.XGPORT_LOOPBACK:
                    return "LOOPBACK";
            }

            return "<UNKNOWN>";
        }
    }
}
