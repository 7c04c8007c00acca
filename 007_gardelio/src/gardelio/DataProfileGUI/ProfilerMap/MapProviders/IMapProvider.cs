/*
 * Describes map sources for the profiler: each provider reports its map type, title, tooltip,
 * center point and starting zoom. Single-area providers add an area name, a name attribute and a
 * base layer, while multi-area providers hold a list of single-area ones.
 */
using System.Collections.Generic;
using DevExpress.XtraMap;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    public enum MapType
    {
        SingleArea,
        MultiArea
    }

    public interface IMapProvider
    {
        MapType MapType { get; }
        string Title { get; }
        string Tooltip { get; }
        GeoPoint CenterPoint { get; }
        double InitialZoomLevel { get; }
    }

    public interface IMonoMapProvider : IMapProvider
    {
        string AreaName { get; }
        string NameAttribute { get; }

        LayerBase BaseLayer { get; }
    }



    public interface IPolyMapProvider : IMapProvider
    {
        List<IMonoMapProvider> MonoMapProviders { get; }
    }
}
