/*
 * Defines the release stages Alpha, Beta and Stable for the studio.
 */
namespace PrivaRia.Studio
{
	internal enum State
	{
		Alpha,
		Beta,
		Stable
	}
}
