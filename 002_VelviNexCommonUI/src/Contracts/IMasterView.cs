/*
 * Host contract that views call back into to activate or enable other views by name, register UI
 * commands one at a time or in bulk, and show a status message with optional progress.
 */
using System.Collections.Generic;
using VelviNex.Common.UI.Commands;
using VelviNex.Common.UI.Enums;

namespace VelviNex.Common.UI.Contracts
{
    public interface IMasterView
    {
        void ActivateView(string viewName);
        void EnableView(string viewName, bool activate);
        void RegisterUICommands(IEnumerable<UICommand> commandList);
        void RegisterUICommand(UICommand command);
        void SetStateMessage(string message);

        void SetStateMessage(string message, int percentage, bool isMarqueeProgress);
    }
}
