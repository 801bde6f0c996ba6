namespace Jalvelin.MUI
{
    /// <summary>
    /// Asks for the name of a new custom scan list.
    /// </summary>
    public class NewCustomScan : NameDialog
    {
        public NewCustomScan() : base("New Custom Scan List")
        {
        }

        public string CustomScanName
        {
            get { return EnteredName; }
        }
    }
}
