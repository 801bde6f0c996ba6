using System;
namespace TORLELINComponent
{
    /// <summary>
    /// Creates the licence manager for the running application.
    /// </summary>
    public class TorlelinLicenseManagerFactory
    {
        public ITorlelinLicenseManager CreateLicenseManager()
        {
            return new TorlelinLicenseManager();
        }
    }
}
