namespace DmeSchedulerServer
{
    public class AgentStringConstants
    {
        internal static string PipelineSuffix = StatusMessages.DecodeString(-113464325);

        public AgentStringConstants()
        {
        }

        /// <summary>
        /// Base text is decoded on every read; the suffix only once.
        /// </summary>
        public static string PipelineName => StatusMessages.DecodeString(-113464370) + AgentStringConstants.PipelineSuffix;
    }
}
