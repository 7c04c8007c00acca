/*
 * Builds the rows of a stage-status grid, where each row holds a localized stage name and two
 * status icons. RunProjectModel creates one row per stage in a fixed order. It keeps every row
 * both in a list for binding and in a dictionary keyed by stage, so SetCorrectness and SetExecuted
 * change the row object the list already holds.
 */
namespace gardelio.RunProjectWizard
{
    public class StageRepresentingForGridControl
    {
        #region Fields & Properties

        public string StageName { get; set; }
        public System.Drawing.Image Correctness { get; set; }
        public System.Drawing.Image Executed { get; set; }

        #endregion

        public StageRepresentingForGridControl() { }

        /// <summary>
        /// The stage name is resolved through StageToString, so this constructor throws
        /// ArgumentException for any stage outside its ten mapped values.
        /// </summary>
        public StageRepresentingForGridControl(Stage Stage ,ResultOfStage correct, ResultOfStage executed)
        {
            this.StageName = StageToString(Stage);
            this.Correctness = GetImage(correct);
            this.Executed = GetImage(executed);
        }

        private string StageToString(Stage stage)
        {
            // The lookup table is rebuilt on each call and maps every stage to its localized
            // resource text.
            var dict = new System.Collections.Generic.Dictionary<Stage, string>()
            {
                {Stage.Emailing, Properties.Resources.RunProject_SendingEmail},
                {Stage.Exporting, Properties.Resources.RunProject_ExprotResults},
                {Stage.Importing, Properties.Resources.RunProject_ImportSources},
                {Stage.Indexing, Properties.Resources.RunProject_PreparingForMatching},
                {Stage.Matching, Properties.Resources.RunProject_Matching},
                {Stage.Overwriting, Properties.Resources.RunProject_MergeSurvivorship},
                {Stage.Preview, Properties.Resources.RunProject_PrepareFinalResults},
                {Stage.Processing, Properties.Resources.RunProject_ProcessMatchingResults},
                {Stage.Profiling, Properties.Resources.RunProject_Profiling},
                {Stage.Standardization, Properties.Resources.RunProject_Standardization}
            };
            if (dict.ContainsKey(stage))
                return dict[stage];
            throw new System.ArgumentException(Properties.Resources.RunProject_UnknownStage);
        }

        /// <summary>
        /// Static so that RunProjectModel can convert a result to an icon when updating an existing
        /// row, without creating a new one.
        /// </summary>
        public static System.Drawing.Image GetImage(ResultOfStage smth)
        {
            switch (smth)
            {
                case ResultOfStage.None:
                    return Properties.Resources.empty;
                case ResultOfStage.Ok:
                    return Properties.Resources.select;
                case ResultOfStage.Fail:
                    return Properties.Resources.stop;
                case ResultOfStage.Warning:
                    return Properties.Resources.alert_yellow;
                default:
                    // Any value outside the four listed cases shows the same blank image as None.
                    return Properties.Resources.empty;
            }
        }

    }

    public class RunProjectModel
    {
        public System.Collections.Generic.List<StageRepresentingForGridControl> Stages { get; private set; }
        /// <summary>
        /// Holds the same row instances as Stages, so a change made through this dictionary shows
        /// up in the list.
        /// </summary>
        private System.Collections.Generic.Dictionary<Stage, StageRepresentingForGridControl> dict = new System.Collections.Generic.Dictionary<Stage, StageRepresentingForGridControl>();
        public RunProjectModel()
        {
            // This array sets the grid's row order, and each stage may appear only once, since
            // dict.Add throws on a duplicate key.
            var stages = new[] { Stage.Importing, Stage.Standardization, Stage.Indexing, Stage.Matching, Stage.Processing, Stage.Overwriting,
            Stage.Preview, Stage.Profiling, Stage.Exporting, Stage.Emailing};
            this.Stages = new System.Collections.Generic.List<StageRepresentingForGridControl>();
            foreach (var stage in stages)
            {
                var rep = new StageRepresentingForGridControl(stage, ResultOfStage.None, ResultOfStage.None);
                dict.Add(stage, rep);
                this.Stages.Add(rep);
            }
        }

        public void SetCorrectness(Stage stage, ResultOfStage correctness)
        {
            // The dictionary indexer throws KeyNotFoundException for a stage the constructor never
            // added. Only the image on the row is replaced; the row itself stays in place.
            dict[stage].Correctness = StageRepresentingForGridControl.GetImage(correctness);
        }

        public void SetExecuted(Stage stage, ResultOfStage executed)
        {
            dict[stage].Executed = StageRepresentingForGridControl.GetImage(executed);
        }
    }
}
