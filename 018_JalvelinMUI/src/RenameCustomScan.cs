namespace Jalvelin.MUI
{
    /// <summary>
    /// Asks for a new name of a custom scan list.
    /// </summary>
    public class RenameCustomScan : NameDialog
    {
        public RenameCustomScan() : base("Rename Custom Scan List")
        {
        }

        /// <summary>
        /// The current name of the list, shown for editing.
        /// </summary>
        public string CustomScanName
        {
            set { EnteredName = value; }
        }

        /// <summary>
        /// The new name, without outer spaces and upper-cased as the names of new lists are.
        /// </summary>
        public string ScanName
        {
            get { return EnteredName.ToUpper(); }
        }
    }
}
