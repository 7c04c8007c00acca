/*
 * Pairs a map layer with the name of the shape attribute that identifies its areas. Both values
 * are fixed at construction.
 */
using DevExpress.XtraMap;
using App = gardelio.App;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    public class BaseLayerInfo
    {
        public LayerBase BaseLayer { get; }
        public string NameAttribute { get; }

        public BaseLayerInfo(LayerBase baseLayer, string nameAttribute)
        {
            BaseLayer = baseLayer;
            NameAttribute = nameAttribute;
        }
    }
}
