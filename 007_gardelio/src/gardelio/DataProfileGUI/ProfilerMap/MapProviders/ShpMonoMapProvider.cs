/*
 * Base for map providers backed by one shapefile. Subclasses supply a file path, label and tooltip
 * patterns, and view settings. BaseLayer turns these into a DevExpress vector layer filled
 * Gainsboro with Tahoma 10 labels.
 */
using System;
using System.Drawing;
using DevExpress.XtraMap;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal abstract class ShpMonoMapProvider : IMonoMapProvider
    {
        private readonly Color BaseColor = Color.Gainsboro;

        protected abstract string _filePath { get; }
        protected abstract string _shapeTitlesPattern { get; }
        protected abstract string _toolTipPattern { get; }

        public abstract string AreaName { get; }

        public virtual MapType MapType
        {
            get { return MapType.SingleArea; }
        }

        public abstract string Title { get; }
        public abstract string Tooltip { get; }
        public abstract GeoPoint CenterPoint { get; }
        public abstract double InitialZoomLevel { get; }

        public LayerBase BaseLayer
        {
            get
            {
                // Each read builds a new layer and data adapter. The file path is resolved against
                // the executing assembly's location: a relative path lands in the assembly's
                // folder, and an absolute one is used as given.
                var applicationAssemblyPath = new Uri(System.Reflection.Assembly.GetExecutingAssembly().Location);
                var vectorLayer = new VectorItemsLayer
                {
                    ItemStyle =
                    {
                        Fill = BaseColor,
                        Font = new Font("Tahoma", 10)
                    },
                    ShapeTitlesPattern = _shapeTitlesPattern,
                    Data = new ShapefileDataAdapter
                    {
                        FileUri = new Uri(applicationAssemblyPath, _filePath)
                    },
                    ToolTipPattern = _toolTipPattern,
                    Name = Title
                };
                return vectorLayer;
            }
        }

        /// <summary>
        /// This getter-only auto-property is never set here, so it returns null unless a subclass
        /// overrides it.
        /// </summary>
        public virtual string NameAttribute { get; }
    }
}
