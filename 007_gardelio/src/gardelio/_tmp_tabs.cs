namespace gardelio.Matching.Controls { public class MatchingResultsControl : System.Windows.Forms.UserControl {} }
namespace gardelio.Matching.Forms { public class MatchDefinitionBuilderControl : System.Windows.Forms.UserControl {} }
