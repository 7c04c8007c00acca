using System;
using System.Collections.Generic;
using System.Globalization;
using AccuZip;
using gardelio.AddressVerification;

namespace VelviNex.Transformation.Blocks
{
    /// <summary>
    /// The address verification of a diagram: it reads the outputs of the columns typed as address
    /// parts (the Cass types), verifies the address with the engine of the address data folder and
    /// writes the output parts the settings include into their slots. Without an engine (the
    /// folder could not be read) those outputs stay empty.
    /// </summary>
    public class CassBlock
    {
        private readonly AccuZipEngine _engine;
        private readonly Dictionary<TransformationTypes, int> _partSlots;
        private readonly List<KeyValuePair<CassOutputParts, int>> _outputSlots;

        /// <param name="engine">The engine of the address data folder; null when it could not be read.</param>
        /// <param name="partSlots">The slot of the output of each address part the source has.</param>
        /// <param name="outputSlots">The slot of each output part included, in order.</param>
        public CassBlock(AccuZipEngine engine, Dictionary<TransformationTypes, int> partSlots, List<KeyValuePair<CassOutputParts, int>> outputSlots)
        {
            _engine = engine;
            _partSlots = partSlots;
            _outputSlots = outputSlots;
        }

        public void Process(object[] values)
        {
            if (_engine == null)
            {
                return;
            }

            var result = _engine.Verify(Part(values, TransformationTypes.CassAddress), Part(values, TransformationTypes.CassAddress2),
                Part(values, TransformationTypes.CassCity), Part(values, TransformationTypes.CassState), Part(values, TransformationTypes.CassZip));
            foreach (var output in _outputSlots)
            {
                values[output.Value] = Output(result, output.Key);
            }
        }

        private string Part(object[] values, TransformationTypes part)
        {
            int slot;
            return _partSlots.TryGetValue(part, out slot) ? Convert.ToString(values[slot], CultureInfo.InvariantCulture) : null;
        }

        private static string Output(CassResult result, CassOutputParts part)
        {
            switch (part)
            {
                case CassOutputParts.Address: return result.Address;
                case CassOutputParts.Address2: return result.Address2;
                case CassOutputParts.City: return result.City;
                case CassOutputParts.State: return result.State;
                case CassOutputParts.Zip: return result.Zip;
                case CassOutputParts.Zip4: return result.Zip4;
                case CassOutputParts.MatchKey: return result.MatchKey;
                case CassOutputParts.ErrorCode: return result.ErrorCode;
                default: throw new ArgumentOutOfRangeException(nameof(part));
            }
        }
    }
}
