/*
 * Contract for objects that can be activated through one parameterless call.
 */
namespace gardelio
{
	public interface IActivatable
	{
		void Activate ();
	}
}
