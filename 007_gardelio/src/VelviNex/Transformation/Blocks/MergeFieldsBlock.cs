using System.Collections.Generic;
using System.Linq;
using gardelio.Data.DataTransformation;

namespace VelviNex.Transformation.Blocks
{
    /// <summary>A merged field of a diagram: the slots of the outputs it joins and its own slot.</summary>
    public class MergeFieldsBlock
    {
        private readonly MergeBlockSingleStorage _storage;
        private readonly List<int> _sourceSlots;

        public MergeFieldsBlock(MergeBlockSingleStorage storage, List<int> sourceSlots, int slot)
        {
            _storage = storage;
            _sourceSlots = sourceSlots;
            Slot = slot;
        }

        public int Slot { get; private set; }

        public void Process(object[] values)
        {
            values[Slot] = _storage.Merge(_sourceSlots.Select(s => values[s]));
        }
    }
}
