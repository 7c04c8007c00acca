/*
 * Builds a DevExpress map base layer from a shapefile on disk, with subclasses supplying the file
 * path, the title and tooltip patterns, and the view settings. Each read of BaseLayer creates a
 * new layer and data adapter, so callers get a fresh object every time.
 */
using System;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraMap;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    #region ShpMapProvider

    // Base class for Shapefile(r) (SHP) data map providers.

    internal abstract class ShpMapProvider : IMapProvider
    {
        #region Static Members

        /// <summary>
        /// Static, so every subclass's layer gets the same fill colour.
        /// </summary>
        static Color s_baseColor = Color.Gainsboro;

        #endregion

        #region Protected Abstract, Virtual Properties

        /// <summary>
        /// Taken relative to the executing assembly in BaseLayer.
        /// </summary>
        protected abstract string _filePath { get; }
        protected abstract string _shapeTitlesPattern { get; }
        protected abstract string _toolTipPattern { get; }

        #endregion

        #region IMapProvider Members

        public virtual MapType MapType => MapType.SingleArea;

        public abstract string Title { get; }
        public abstract string Tooltip { get; }
        public virtual string NameAttribute => "STUSPS";
        public abstract GeoPoint CenterPoint { get; }
        public abstract double InitialZoomLevel { get; }

        // Creates a base map layer.

        // Returns: a base layer.

        public LayerBase BaseLayer
        {
            get
            {
                // URI of the assembly file itself, not of its folder.
                Uri assemblyLocation = new Uri(Assembly.GetExecutingAssembly().Location);

                VectorItemsLayer itemsLayer = new VectorItemsLayer();
                itemsLayer.ItemStyle.Fill = s_baseColor;
                itemsLayer.ItemStyle.Font = new Font("Tahoma", 10f);
                itemsLayer.ShapeTitlesPattern = _shapeTitlesPattern;

                ShapefileDataAdapter dataAdapter = new ShapefileDataAdapter();
                // Combining a base URI with a relative path replaces its last segment, so the file
                // is found beside the assembly; for example, bin/app.dll plus maps/us.shp gives
                // bin/maps/us.shp.
                dataAdapter.FileUri = new Uri(assemblyLocation, _filePath);

                itemsLayer.Data = dataAdapter;
                itemsLayer.ToolTipPattern = _toolTipPattern;
                return itemsLayer;
            }
        }

        #endregion
    }

    #endregion
}
