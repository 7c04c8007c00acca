// Stand-in for the DevExpress WinForms suite (not served by any registry): a place on the earth
// given by latitude and longitude in degrees.
namespace DevExpress.XtraMap
{
    public class GeoPoint
    {
        public GeoPoint(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
