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
    /// <summary>A provider's name, shown in the list, is its class name without "Provider".</summary>
    public abstract class GMapProvider
    {
        public string Name { get { return GetType().Name.Replace("Provider", ""); } }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Gives each provider class its one Instance.</summary>
    public abstract class GMapProvider<T> : GMapProvider where T : GMapProvider<T>, new()
    {
        public static readonly T Instance = new T();
    }

    public class GoogleHybridMapProvider : GMapProvider<GoogleHybridMapProvider> { }
    public class GoogleSatelliteMapProvider : GMapProvider<GoogleSatelliteMapProvider> { }
    public class GoogleMapProvider : GMapProvider<GoogleMapProvider> { }
    public class BingMapProvider : GMapProvider<BingMapProvider> { }
    public class BingSatelliteMapProvider : GMapProvider<BingSatelliteMapProvider> { }
    public class OpenStreetMapProvider : GMapProvider<OpenStreetMapProvider> { }
    public class OpenStreetMapQuestSatteliteProvider : GMapProvider<OpenStreetMapQuestSatteliteProvider> { }
    public class OviSatelliteMapProvider : GMapProvider<OviSatelliteMapProvider> { }
    public class OviHybridMapProvider : GMapProvider<OviHybridMapProvider> { }
}
