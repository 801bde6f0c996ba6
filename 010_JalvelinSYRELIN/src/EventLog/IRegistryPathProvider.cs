namespace Jalvelin.SYRELIN.EventLog
{
	/// <summary>
	/// Used internally for registry access
	/// </summary>
	internal interface IRegistryPathProvider
	{
		/// <summary>
		/// EventViewerLog returns its log name here.
		/// </summary>
		string RegistryPath {get;}
	}
}
