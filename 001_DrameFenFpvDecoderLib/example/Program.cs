/*
 * Opens the log named by the single argument and prints its GPS type, record counts and sensor
 * flags. It then dispatches every record and writes one CSV row each time DispatchRecord returns
 * true. The decoders and aggregator live across the whole loop, so each row joins the current fix
 * with whatever heading and pressure they hold at that moment.
 */
using System;
using System.Globalization;
using DrameFen.FpvDecoderLib;

namespace FpvDecoderExample
{
    // Reads a NAZA or UBX log through the decoder library and prints one line per GPS fix.
    // Usage: FpvDecoderExample.exe some.fpv
    static class Program
    {
        static int Main(string[] args)
        {
            // Any other argument count prints the usage line and exits with code 2; a full run
            // returns 0.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: FpvDecoderExample <file.fpv>");
                return 2;
            }

            FpvFile file = new FpvFile(args[0]);
            Console.WriteLine("GPS type: {0}, records: {1}, bad records: {2}", file.GpsType, file.ValidRecordCount, file.BadRecordCount);
            Console.WriteLine("GPS: {0}, compass: {1}, barometer: {2}", file.HasGprs, file.HasCompass, file.HasBarometer);

            GpsDecoder gps = new GpsDecoder();
            CompassDecoder compass = new CompassDecoder();
            PressureSensor pressure = new PressureSensor();
            UBloxAggregator aggregator = new UBloxAggregator();
            // The record flags are static, so they are cleared for this file before the first
            // dispatch.
            FpvRecord.ResetFlags(file.HasCompass);

            Console.WriteLine("utc,latitude,longitude,altitude(m),speed(kmh),satellites,heading,pressure(Pa),temperature(C)");
            FpvRecord record;
            while ((record = file.GetNextRecord(aggregator)) != null)
            {
                if (record.DispatchRecord(gps, compass, pressure, aggregator))
                {
                    // InvariantCulture keeps dots as the decimal separator, and "0." rounds the
                    // heading to whole units.
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss},{1:0.0000000},{2:0.0000000},{3:0.00},{4:0.0},{5},{6:0.},{7},{8:0.0}",
                        gps.TimeStamp, gps.Latitude, gps.Longitude, gps.Altitude, gps.Speed, gps.NumberOfSats, compass.Heading, pressure.Pressure, pressure.Temperature));
                }
            }
            return 0;
        }
    }
}
