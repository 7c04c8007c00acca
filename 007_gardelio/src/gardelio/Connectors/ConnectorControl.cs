using DevExpress.XtraEditors;

namespace gardelio.Connectors
{
    /// <summary>
    /// The panel of data source buttons; the source catalogue takes the buttons' images from its
    /// resources.
    /// </summary>
    public class ConnectorControl : XtraUserControl
    {
    }
}
