namespace Jalvelin.MUI
{
    /// <summary>
    /// Asks for a new name of an eData configuration.
    /// </summary>
    public class RenameEData : NameDialog
    {
        public RenameEData() : base("Rename eData Configuration")
        {
        }

        /// <summary>
        /// The configuration name: the current one going in, the new one (without outer spaces)
        /// coming out.
        /// </summary>
        public string EDataName
        {
            get { return EnteredName; }
            set { EnteredName = value; }
        }
    }
}
