/*
 * Contract for objects that can be deactivated through one parameterless call.
 */
namespace gardelio
{
	public interface IDeactivatable
	{
		void Deactivate ();
	}
}
