using System;
using System.Collections;
using USBIOCOMLib;

namespace XgDriverIf
{
    /// <summary>
    /// Construction of the USB port factory.
    /// </summary>
    public partial class XgUsbPortFactory
    {
        /// <summary>
        /// Creates the enumerating driver handle, registers for device arrival and removal, and
        /// lists the devices present now.
        /// </summary>
        public XgUsbPortFactory()
            : base(XgPortType.XGPORT_USB)
        {
            int err;

            usbEnum = new USBIOInterface3Class();
            usbEnum.PnPAddNotification += new _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler(PnPAddNotification);
            usbEnum.PnPRemoveNotification += new _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(PnPRemoveNotification);
            usbEnum.EnablePnPNotification(XgUsbPort.XG_USB_GUID, out err);

            PnPAddNotification(usbEnum);
        }
    }
}
