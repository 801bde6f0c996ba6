using System;
using USBIOCOMLib;
using TorteMex.FillLoaderEngine;

namespace VoiceAnnunciation
{
    public sealed partial class VoiceAnnunciationManagement
    {
        /// <summary>
        /// Starts discovery when the form is first shown: PnP notifications for the voice
        /// annunciation USB interface, then the COM ports and the USB radios.
        /// </summary>
        private void VoiceAnnunciationManagement_Shown(object sender, EventArgs e)
        {
            try
            {
                int pnpResult = 0;
                m_USBInterface = new USBIOInterface3Class();
                m_USBInterface.PnPAddNotification += new _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler(USBAddNotification);
                m_USBInterface.PnPRemoveNotification += new _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(USBRemovalNotification);
                m_USBInterface.EnablePnPNotification(VA_USB_GUID, out pnpResult);
            }
            catch (Exception)
            {
                Console.WriteLine("USB PnP Notification Failed!");
            }

            DiscoverAndLoadComPorts();
            DiscoverAndQueryUSBRadios();
        }

        /// <summary>
        /// Stops PnP notifications, releases every radio and removes the temp folder.
        /// </summary>
        private void Cleanup()
        {
            if (m_USBInterface != null)
            {
                int pnpResult = 0;
                m_USBInterface.DisablePnPNotification(VA_USB_GUID, out pnpResult);
            }

            foreach (RadioDetails ri in m_allRadios.Values)
            {
                USBTransport transport = ri.Transport as USBTransport;
                if (transport != null)
                {
                    transport.Unconfigure();
                }
                ri.Dispose();
            }
            m_allRadios.Clear();

            if (!string.IsNullOrEmpty(strTempFolder))
            {
                VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(strTempFolder);
            }
        }
    }
}
