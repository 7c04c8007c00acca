// Stand-in for the DevExpress WinForms suite (not served by any registry): a point with fractional
// coordinates, where report controls are placed.
namespace DevExpress.Utils
{
    public readonly struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }
        public float Y { get; }
    }
}
