namespace UnityTranslatorWrapper
{
	/// <summary>
	/// Overrides a mission plan carries for programming; a plan starts with none.
	/// </summary>
	public class ManagedSyrelinOverrides
	{
	}
}
