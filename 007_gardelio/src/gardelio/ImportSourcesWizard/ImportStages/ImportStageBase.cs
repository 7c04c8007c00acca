using System.Drawing;

namespace gardelio.ImportSourcesWizard.ImportStages
{
    /// <summary>A row of the import wizard's stage list: what the stage does and how it went.</summary>
    public abstract class ImportStageBase
    {
        public int StageId { get; set; }

        public string StageName { get; set; }

        public ExecutionResult Result { get; set; }

        /// <summary>The stage's row in the stage grid.</summary>
        public int RowHandle { get; set; }

        public abstract Bitmap ResultIcon { get; }

        public abstract string ResultText { get; }
    }
}
