namespace Jalvelin.MUI
{
    /// <summary>
    /// Asks for a new name of a zone.
    /// </summary>
    public class RenameZone : NameDialog
    {
        public RenameZone() : base("Rename Zone")
        {
        }

        /// <summary>
        /// The zone name: the current one going in, the new one (without outer spaces) coming out.
        /// </summary>
        public string ZoneName
        {
            get { return EnteredName; }
            set { EnteredName = value; }
        }
    }
}
