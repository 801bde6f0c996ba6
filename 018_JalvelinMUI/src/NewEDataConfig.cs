namespace Jalvelin.MUI
{
    /// <summary>
    /// Asks for the name of a new eData configuration.
    /// </summary>
    public class NewEDataConfig : NameDialog
    {
        public NewEDataConfig() : base("New eData Configuration")
        {
        }

        public string EDataConfigName
        {
            get { return EnteredName; }
        }
    }
}
