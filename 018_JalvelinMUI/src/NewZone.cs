namespace Jalvelin.MUI
{
    /// <summary>
    /// Asks for the name of a new zone.
    /// </summary>
    public class NewZone : NameDialog
    {
        public NewZone() : base("New Zone")
        {
        }

        public string ZoneName
        {
            get { return EnteredName; }
        }
    }
}
