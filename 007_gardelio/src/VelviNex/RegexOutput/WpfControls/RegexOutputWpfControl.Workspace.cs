using VelviNex.RegexOutput.Dialogs;
using VelviNex.RegexOutput.Entities;
using VelviNex.RegexOutput.Enums;

namespace VelviNex.RegexOutput.WpfControls
{
    /// <summary>The drawn workspace as the output designer's workspace.</summary>
    public partial class RegexOutputWpfControl : IRegexOutputWorkspace
    {
        void IRegexOutputWorkspace.CreateItem(RegexpOutput trigger, AddToSide side)
        {
            CreateItem(trigger, side);
        }
    }
}
