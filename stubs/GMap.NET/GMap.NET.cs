// Stand-in for the GMap.NET core types that FpvHelper uses: a point, the access mode and the map providers.
// It fetches nothing; a provider is only a name to pick in the list.
namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    public enum AccessMode { ServerOnly, ServerAndCache, CacheOnly }

    public enum MouseWheelZoomType { MousePositionAndCenter, MousePositionWithoutCenter, ViewCenter }

    public class GMaps
    {
        public static readonly GMaps Instance = new GMaps();

        public AccessMode Mode { get; set; }
    }
}

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        public abstract string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class GoogleHybridMapProvider : GMapProvider
    {
        public static readonly GoogleHybridMapProvider Instance = new GoogleHybridMapProvider();
        public override string Name { get { return "GoogleHybridMap"; } }
    }

    public class GoogleSatelliteMapProvider : GMapProvider
    {
        public static readonly GoogleSatelliteMapProvider Instance = new GoogleSatelliteMapProvider();
        public override string Name { get { return "GoogleSatelliteMap"; } }
    }

    public class GoogleMapProvider : GMapProvider
    {
        public static readonly GoogleMapProvider Instance = new GoogleMapProvider();
        public override string Name { get { return "GoogleMap"; } }
    }

    public class BingMapProvider : GMapProvider
    {
        public static readonly BingMapProvider Instance = new BingMapProvider();
        public override string Name { get { return "BingMap"; } }
    }

    public class BingSatelliteMapProvider : GMapProvider
    {
        public static readonly BingSatelliteMapProvider Instance = new BingSatelliteMapProvider();
        public override string Name { get { return "BingSatelliteMap"; } }
    }

    public class OpenStreetMapProvider : GMapProvider
    {
        public static readonly OpenStreetMapProvider Instance = new OpenStreetMapProvider();
        public override string Name { get { return "OpenStreetMap"; } }
    }

    public class OpenStreetMapQuestSatteliteProvider : GMapProvider
    {
        public static readonly OpenStreetMapQuestSatteliteProvider Instance = new OpenStreetMapQuestSatteliteProvider();
        public override string Name { get { return "OpenStreetMapQuestSattelite"; } }
    }

    public class OviSatelliteMapProvider : GMapProvider
    {
        public static readonly OviSatelliteMapProvider Instance = new OviSatelliteMapProvider();
        public override string Name { get { return "OviSatelliteMap"; } }
    }

    public class OviHybridMapProvider : GMapProvider
    {
        public static readonly OviHybridMapProvider Instance = new OviHybridMapProvider();
        public override string Name { get { return "OviHybridMap"; } }
    }
}
