/*
 * Computes the great-circle distance in kilometres between two points given in degrees, by the
 * haversine formula on a sphere of radius 6371 km, with deg2rad converting every angle first.
 */
using System;

namespace DrameFen.FpvDecoderLib
{
    public class Generic
    {
        public static double getDistanceFromLatLonInKm(double lat1, double lon1, double lat2, double lon2)
        {
            double R = 6371.0; // UTFPV:: Radius of the earth in km
            double dLat = deg2rad(lat2 - lat1);  // UTFPV:: deg2rad below
            double dLon = deg2rad(lon2 - lon1);
            double a =
              Math.Sin(dLat / 2.0) * Math.Sin(dLat / 2.0) +
              Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) *
              Math.Sin(dLon / 2.0) * Math.Sin(dLon / 2.0)
            ;
            // c is the central angle in radians; for two points 1 degree apart in latitude, c is
            // about 0.01745, giving about 111.2 km.
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1.0 - a));
            double d = R * c; // Distance in km
            return d;
        }

        public static double deg2rad(double deg)
        {
            // The constant is pi divided by 180, so 180 degrees becomes pi radians.
            return deg * 0.017453292519943295;
        }
    }
}
