/*
 * A view that its host initializes with itself, asks for per-command flags, reloads, activates and
 * closes.
 */
using VelviNex.Common.UI.Enums;

namespace VelviNex.Common.UI.Contracts
{
	public interface IView
	{
		string Name { get; }

		void Initialize(IMasterView masterView);
		void RefreshCommandState(string commandName, out CommandFlag flag);

		void ReloadData();
		void Activated();

        void Closing();
    }
}
