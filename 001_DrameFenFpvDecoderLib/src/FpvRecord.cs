/*
 * Sorts raw framed records from a flight log into NAZA_M or UBX record kinds by their leading
 * bytes. It then routes their payloads into a GPS decoder, a compass decoder and a pressure
 * sensor, which turn them into position, speed, heading, temperature and relative height. An
 * FpvRecord is built for each record with a shared UBloxAggregator that keeps the latest of four
 * UBX navigation messages, and a UBX record carries data only once all four share the same leading
 * payload bytes. DispatchRecord feeds the decoders and sets static availability flags shared by
 * every FpvRecord, so ResetFlags belongs before a new pass and DatasetComplete after dispatching.
 * The pressure sensor needs its calibration record before its readings, and the GPS decoder keeps
 * origin, previous-fix and maximum values across calls.
 */
using System;
using System.Collections.Generic;

namespace DrameFen.FpvDecoderLib
{
    public class FpvRecord
    {
        public enum RecordType { UNKNOWN, GpsRecord, CompassRecord, PressureRecord, PressureInitRecord, GpsLL, GpsStat, GpsSol, GpsVel};
        /// <summary>
        /// Both recType and gpsType stay UNKNOWN unless the constructor recognises the header, and
        /// Valid needs both to be known.
        /// </summary>
        protected FpvRecord.RecordType recType = RecordType.UNKNOWN;
        protected FpvFile.GpsTypes gpsType = FpvFile.GpsTypes.UNKNOWN;
        public FpvFile.GpsTypes GpsType { get { return gpsType; } }
        public FpvRecord.RecordType RecType { get { return recType; } }

        /// <summary>
        /// These flags are static, so they are shared by every record of a pass; DispatchRecord
        /// sets them and ResetFlags clears them.
        /// </summary>
        protected static bool flagGpsAvail;
        protected static bool flagCompassAvail;
        protected static bool flagBaroInitAvail;
        protected static bool flagBaroDataAvail;

        /// <summary>
        /// The compass flag starts true when hasCompass is false, so DatasetComplete does not wait
        /// for a compass record that will never arrive.
        /// </summary>
        public static void ResetFlags(bool hasCompass)
        {
            flagGpsAvail = false;
            flagCompassAvail = !hasCompass;
            flagBaroInitAvail = false;
            flagBaroDataAvail = false;
        }

        /// <summary>
        /// True only once a GPS fix, a compass reading (or none expected), a calibration block and
        /// a pressure reading have each been dispatched since the last ResetFlags.
        /// </summary>
        public static bool DatasetComplete() { return flagGpsAvail & flagCompassAvail & flagBaroInitAvail & flagBaroDataAvail; }

        /// <summary>
        /// At least 6 bytes are needed because GetRawData strips a 4-byte header and 2 trailing
        /// bytes; for UBX, recordData is non-null only if the aggregator was complete when the
        /// record was built.
        /// </summary>
        public bool Valid { get { return recordData != null && recordData.Count >= 6 && gpsType!=FpvFile.GpsTypes.UNKNOWN && recType!=RecordType.UNKNOWN; } }

        protected List<byte> recordData = new List<byte>();

        /// <summary>
        /// The record kind comes from bytes 2 and 3, and for UBX navigation also from length bytes
        /// 4 and 5; for example, a frame starting 55 AA 10 3A is a NAZA_M GpsRecord. A record too
        /// short to index throws, and the catch turns it into an invalid record.
        /// </summary>
        public FpvRecord(List<byte> record, UBloxAggregator aggregator)
        {
            gpsType = FpvFile.GpsTypes.UNKNOWN;
            recType = RecordType.UNKNOWN;
            recordData = null;

            try
            {

                if (record[0] == 0x55 && record[1] == 0xaa) //NAZA_M
                {
                    if (record[2] == 16 && record[3] == 58)
                    {
                        gpsType = FpvFile.GpsTypes.NAZA_M;
                        recType = RecordType.GpsRecord;
                    }
                    else if (record[2] == 133 && record[3] == 22)
                    {
                        gpsType = FpvFile.GpsTypes.NAZA_M;
                        recType = RecordType.PressureInitRecord;
                    }
                    else if (record[2] == 134 && record[3] == 5)
                    {
                        gpsType = FpvFile.GpsTypes.NAZA_M;
                        recType = RecordType.PressureRecord;
                    }
                    else if (record[2] == 32 && record[3] == 6)
                    {
                        gpsType = FpvFile.GpsTypes.NAZA_M;
                        recType = RecordType.CompassRecord;
                    }
                }
                else if (record[0] == 0xb5 && record[1] == 0x62) //UBX
                {
                    if (record[2] == 0x01 && record[3] == 0x02 && record[4] == 28 && record[5] == 0)
                    {
                        gpsType = FpvFile.GpsTypes.UBX;
                        recType = RecordType.GpsLL;
                    }
                    else if (record[2] == 0x01 && record[3] == 0x03 && record[4] == 16 && record[5] == 0)
                    {
                        gpsType = FpvFile.GpsTypes.UBX;
                        recType = RecordType.GpsStat;
                    }
                    else if (record[2] == 0x01 && record[3] == 0x06 && record[4] == 52 && record[5] == 0)
                    {
                        gpsType = FpvFile.GpsTypes.UBX;
                        recType = RecordType.GpsSol;
                    }
                    else if (record[2] == 0x01 && record[3] == 0x12 && record[4] == 36 && record[5] == 0)
                    {
                        gpsType = FpvFile.GpsTypes.UBX;
                        recType = RecordType.GpsVel;
                    }
                    else if (record[2] == 133 && record[3] == 22)
                    {
                        gpsType = FpvFile.GpsTypes.UBX;
                        recType = RecordType.PressureInitRecord;
                    }
                    else if (record[2] == 134 && record[3] == 5)
                    {
                        gpsType = FpvFile.GpsTypes.UBX;
                        recType = RecordType.PressureRecord;
                    }
                }

                // NAZA_M records keep their bytes directly. UBX navigation frames are first stored
                // in the shared aggregator, and this record keeps its bytes only if the set is now
                // complete. UBX pressure records never change the aggregator, so they keep data
                // only when it is already complete.
                if (recType != RecordType.UNKNOWN)
                {
                    if (gpsType == FpvFile.GpsTypes.NAZA_M)
                    {
                        recordData = record;
                    }
                    else
                    {
                        if (recType == RecordType.GpsLL) aggregator.NavPOSLLH = record;
                        else if(recType == RecordType.GpsStat) aggregator.NavSTATUS = record;
                        else if(recType == RecordType.GpsSol) aggregator.NavSOL = record;
                        else if(recType == RecordType.GpsVel) aggregator.NavVELNED = record;

                        if (aggregator.IsComplete()) recordData = record;
                    }
                }
            }
            catch
            {
                // An index error from a short record lands here; clearing gpsType makes Valid
                // false even if recType was already set.
                recordData = null;
                gpsType = FpvFile.GpsTypes.UNKNOWN;
            }
        }

        /// <summary>
        /// Returns the stored bytes, or null for an unrecognised, short or not yet complete record.
        /// </summary>
        public List<byte> GetRecord()
        {
            return recordData;
        }

        /// <summary>
        /// Drops the 4 header bytes and the last 2 bytes; for example, a 64-byte NAZA_M GPS record
        /// (length byte 58) yields the 58 bytes that GpsDecoder.SetValues requires. Returns null
        /// when the record is not Valid.
        /// </summary>
        public byte[] GetRawData()
        {
            byte[] rc = null;

            if (Valid)
            {
                UInt16 len = (UInt16)(recordData.Count - 6);
                int start = 4; /* remove record type and start byte, and length*/

                rc = new byte[len];

                for (int i = 0; i < len; i++) rc[i] = recordData[i + start];
            }
            return rc;
        }

        /// <summary>
        /// Returns true when this record updated the GPS decoder. In the NAZA_M branch a decoder's
        /// length check throws to the caller, while the UBX pressure branches catch it and only
        /// leave the flag unset.
        /// </summary>
        public bool DispatchRecord(GpsDecoder gps, CompassDecoder cd, PressureSensor ps, UBloxAggregator aggregator)
        {
            /* return true if gps is complete */

            if (Valid)
            {
                if (GpsType == FpvFile.GpsTypes.NAZA_M)
                {
                    if (recType == RecordType.GpsRecord)
                    {
                        gps.SetValues(GetRawData());
                        flagGpsAvail = true;
                        return true;
                    }
                    else if (recType == RecordType.CompassRecord)
                    {
                        cd.SetValues(GetRawData());
                        flagCompassAvail = true;
                    }
                    else if (recType == RecordType.PressureInitRecord)
                    {
                        ps.SetEEPROM(GetRawData());
                        flagBaroInitAvail = true;
                    }
                    else if (recType == RecordType.PressureRecord)
                    {
                        ps.SetUncorrectedValues(GetRawData());
                        flagBaroDataAvail = true;
                    }
                }
                else if (GpsType == FpvFile.GpsTypes.UBX)
                {
                    // UBX navigation records get here only when Valid, which for them means the
                    // aggregator held a matching set at construction. The heading comes from the
                    // velocity frame, so the compass flag is set as well.
                    if (recType == RecordType.GpsLL || recType == RecordType.GpsStat || recType == RecordType.GpsSol || recType == RecordType.GpsVel && aggregator.IsComplete())
                    {
                        gps.SetValues(aggregator.NavPOSLLH, aggregator.NavSTATUS, aggregator.NavSOL, aggregator.NavVELNED);
                        cd.SetValues(aggregator.NavVELNED);
                        flagGpsAvail = true;
                        flagCompassAvail = true;
                        return true;
                    }
                    else if (recType == RecordType.PressureInitRecord)
                    {
                        try
                        {
                            ps.SetEEPROM(GetRawData());
                            flagBaroInitAvail = true;
                        }
                        catch (Exception) { }
                    }
                    else if (recType == RecordType.PressureRecord)
                    {
                        try
                        {
                            ps.SetUncorrectedValues(GetRawData());
                            flagBaroDataAvail = true;
                        }
                        catch (Exception) { }
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Holds the latest full frame of each of four UBX navigation messages; each new frame replaces
    /// the previous one of its kind.
    /// </summary>
    public class UBloxAggregator
    {
        public List<byte> NavPOSLLH { get; set; }
        public List<byte> NavSTATUS { get; set; }
        public List<byte> NavSOL { get; set; }
        public List<byte> NavVELNED { get; set; }

        /// <summary>
        /// Complete when all four frames are present and frame bytes 6 to 9 (payload bytes 0 to 3,
        /// after the 6-byte header) are equal in every one of them. A frame shorter than 10 bytes
        /// throws and counts as incomplete.
        /// </summary>
        public bool IsComplete()
        {
            try
            {
                if (NavPOSLLH == null || NavSTATUS == null || NavSOL == null || NavVELNED == null) return false;
                else
                {
                    for (int i = 0; i < 4; i++)
                        if (NavPOSLLH[6 + i] != NavSTATUS[6 + i]) return false;
                        else if (NavPOSLLH[6 + i] != NavSOL[6 + i]) return false;
                        else if (NavPOSLLH[6 + i] != NavVELNED[6 + i]) return false;
                    return true;
                }
            }
            catch { return false; }
        }
    }

    /// <summary>
    /// Decodes GPS fixes and keeps running figures. Fields prefixed o hold the origin fix, fields
    /// prefixed p the previous fix used for travelDistance, and fields prefixed m the maxima.
    /// Origin, maxima and totals are rebuilt on every accepted fix until decoderReady turns true.
    /// </summary>
    public class GpsDecoder
    {
        protected DateTime timeStamp = DateTime.Now;
        protected DateTime oTimeStamp = DateTime.Now;
        protected bool decoderReady;

        protected double longitude;
        protected double latitude;
        protected double oLongitude;
        protected double oLatitude;
        protected double pLongitude;
        protected double pLatitude;
        protected double distance;
        protected bool oldDataAvailable;
        protected double altitude;
        protected double oAltitude;
        /// <summary>
        /// Maxima start far below any real value, so the first accepted fix replaces them.
        /// </summary>
        protected double maltitude = -1000000;
        protected double speed;
        protected double mspeed = -1000000;
        protected double ascent;
        protected double mascent = -1000000;
        protected double mdistance = -1000000;
        protected int sats;
        protected UInt64 milliSeconds;
        protected UInt16 oSequence;
        protected UInt16 sequence;
        protected double travelDistance;

        public DateTime TimeStamp { get { return timeStamp; } }
        public double Longitude { get { return longitude; } }
        public double Latitude { get { return latitude; } }
        public double Distance { get { return distance; } }
        public double Altitude { get { return altitude; } }
        public double Ascent { get { return ascent; } }
        public double Speed { get { return speed; } }
        public int NumberOfSats { get { return sats; } }
        public UInt64 MilliSeconds { get { return milliSeconds; } set { milliSeconds = value; } }

        public double MaxDistance { get { return mdistance; } }
        public double MaxAltitude { get { return maltitude; } }
        public double MaxAscent { get { return mascent; } }
        public double MaxSpeed { get { return mspeed; } }
        public bool DecoderReady { get { return decoderReady; } }
        public double TravelDistance { get { return travelDistance; } }

        /// <summary>
        /// Fixes with fewer satellites than this still update position and speed, but not distance,
        /// ascent, maxima or (on the NAZA_M path) elapsed time.
        /// </summary>
        public int MinimumSats { get; set; }

        public GpsDecoder()
        {
            MinimumSats = 6;
        }

        /// <summary>
        /// Expects the 58-byte NAZA_M GPS payload from FpvRecord.GetRawData; Decrypt works in
        /// place, so the caller's array is changed.
        /// </summary>
        public void SetValues(byte[] rawData)
        {
            if (rawData == null || rawData.Length != 58) throw new Exception("Invalid GPS values, array of 6 bytes expected!");

            rawData = Decrypt(rawData);

            // The first four bytes form a little-endian packed date and time. From the low end
            // come 6 bits of seconds, 6 of minutes, 4 of hours, 5 of day, 4 of month, and the rest
            // is the year counted from 2000; for example, low 12 bits of 990 give 15 minutes and
            // 30 seconds.
            UInt64 rc = rawData[0] + ((UInt64)rawData[1] << 8) + ((UInt64)rawData[2] << 16) + ((UInt64)rawData[3] << 24);

            UInt64 s = rc & 0x3F;
            rc = rc >> 6;
            UInt64 m = rc & 0x3F;
            rc = rc >> 6;
            UInt64 h = rc & 0x0F;
            rc = rc >> 4;
            UInt64 d = rc & 0x1F;
            rc = rc >> 5;
            UInt64 mo = rc & 0x0F;
            rc = rc >> 4;
            UInt64 y = rc;

            // Hours above 7 move the day on by one. If the result is out of range, the DateTime
            // constructor throws and the current time is used instead.
            if (h > 7) d++;

            try 
            {
                timeStamp = new DateTime((int)y + 2000, (int)mo, (int)d, (int)h, (int)m, (int)s);
            }
            catch
            {
                timeStamp = DateTime.Now;
            }

            // Longitude, latitude and altitude are signed little-endian values; longitude and
            // latitude are scaled by 10^-7 and altitude by 1/1000.
            int offset = 4;

            rc = rawData[offset] + ((UInt64)rawData[offset + 1] << 8) + ((UInt64)rawData[offset + 2] << 16) + ((UInt64)rawData[offset + 3] << 24);
            longitude = ((int)rc) / (Math.Pow(10, 7));
            offset += 4;

            rc = rawData[offset] + ((UInt64)rawData[offset + 1] << 8) + ((UInt64)rawData[offset + 2] << 16) + ((UInt64)rawData[offset + 3] << 24);
            latitude = ((int)rc) / (Math.Pow(10, 7));
            offset += 4;

            rc = (UInt64)(rawData[offset] + (rawData[offset + 1] << 8) + (rawData[offset + 2] << 16) + (rawData[offset + 3] << 24));
            altitude = ((int)rc) / 1000.0;
            // Skips 12 more bytes after altitude, so the north speed starts at payload byte 28 and
            // the east speed at byte 32.
            offset += 16;

            UInt32 spd_n = (UInt32)(rawData[offset] + (rawData[offset + 1] << 8) + (rawData[offset + 2] << 16) + (rawData[offset + 3] << 24));
            double speed_n = ((int)spd_n) / 100.0;
            offset += 4;
            UInt32 spd_e = (UInt32)(rawData[offset] + (rawData[offset + 1] << 8) + (rawData[offset + 2] << 16) + (rawData[offset + 3] << 24));
            double speed_e = ((int)spd_e) / 100.0;
            // Horizontal speed from the north and east components: raw 300 and 400 give 3.00 and
            // 4.00, a magnitude of 5.00, and times 3.6 gives 18.
            speed = Math.Sqrt(speed_n*speed_n + speed_e*speed_e) * 3.6;

            // Decrypt leaves byte 48 unmasked, so the satellite count is read as stored; bytes 56
            // and 57 are unmasked as well.
            sats = rawData[48];

            sequence = (UInt16)(rawData[56] + (rawData[57] << 8));

            // The first call of this decoder's life seeds the origin and previous values, so the
            // first distance and ascent are zero.
            if (!oldDataAvailable)
            {
                oLongitude = longitude;
                oLatitude = latitude;
                oAltitude = altitude;
                pLongitude = longitude;
                pLatitude = latitude;
                oSequence = sequence;
                oTimeStamp = timeStamp;
                oldDataAvailable = true;
            }

            if (sats >= MinimumSats)
            {
                distance = Generic.getDistanceFromLatLonInKm(latitude, longitude, oLatitude, oLongitude);
                travelDistance += Generic.getDistanceFromLatLonInKm(latitude, longitude, pLatitude, pLongitude);
                pLongitude = longitude;
                pLatitude = latitude;
                ascent = altitude - oAltitude;
                // UInt16 subtraction wraps, so a counter going from 65534 to 1 gives 3 steps; at
                // 250 ms per step that adds 750 ms.
                UInt16 diff = (UInt16)(sequence - oSequence);
                milliSeconds += diff * 250UL;
                oSequence = sequence;

                if (altitude > maltitude) maltitude = altitude;
                if (speed > mspeed) mspeed = speed;
                if (ascent > mascent) mascent = ascent;
                if (distance > mdistance) mdistance = distance;

                // Until the decoder is ready, each accepted fix becomes the new origin and resets
                // maxima and totals. Readiness comes when the timestamp's second differs from the
                // previous fix's, and the reset still runs on that call.
                if (!decoderReady)
                {
                    if ((timeStamp.Second != oTimeStamp.Second) && (sats > 0)) decoderReady = true;

                    oTimeStamp = timeStamp;
                    oLongitude = longitude;
                    oLatitude = latitude;
                    oAltitude = altitude;
                    pLongitude = longitude;
                    pLatitude = latitude;
                    oSequence = sequence;
                    oTimeStamp = timeStamp;

                    maltitude = altitude;
                    mspeed = speed;
                    ascent = mascent = 0;
                    travelDistance = 0;
                    distance = mdistance = 0;
                }
            }
        }

        /// <summary>
        /// Takes the four full UBX frames, each a 6-byte header, the payload and 2 trailing bytes
        /// (36 = 6 + 28 + 2 for the position frame). Any exception while decoding is swallowed and
        /// leaves the fields partly updated.
        /// </summary>
        public void SetValues(List<byte> llh, List<byte> stat, List<byte> sol, List<byte> velned)
        {
            if (llh == null || llh.Count != 36) throw new Exception("Invalid gps values, arrays of 34,22,58 and 42 bytes expected!");
            if (stat == null || stat.Count != 24) throw new Exception("Invalid gps values, arrays of 34,22,58 and 42 bytes expected!");
            if (sol == null || sol.Count != 60) throw new Exception("Invalid gps values, arrays of 34,22,58 and 42 bytes expected!");
            if (velned == null || velned.Count != 44) throw new Exception("Invalid gps values, arrays of 34,22,58 and 42 bytes expected!");

            try
            {
                UInt32 hold;
                int offset = 6;

                hold = (UInt32)(sol[offset] + (sol[offset + 1] << 8) + (sol[offset + 2] << 16) + (sol[offset + 3] << 24));
                UInt32 t_millis = hold;
                hold = (UInt32)(sol[offset + 8] + (sol[offset + 9] << 8));
                UInt32 week = hold;

                // Time is the GPS week counted from the GPS epoch plus the value of the first four
                // payload bytes taken as milliseconds; week 1 with 1000 gives 7 days and 1 second
                // after the epoch.
                DateTime origin = new DateTime(1980, 1, 6, 0, 0, 0);
                DateTime weekStart = origin.AddDays(week * 7);
                timeStamp = weekStart.AddSeconds(t_millis / 1000.0);

                // Frame byte 53 is payload byte 47 of the solution frame.
                sats = sol[53];

                offset = 18;
                hold = (UInt32)(stat[offset] + (stat[offset + 1] << 8) + (stat[offset + 2] << 16) + (stat[offset + 3] << 24));
                // Frame byte 18 is payload byte 12 of the status frame; it is divided by 10 and
                // cut to 16 bits, so 12345 gives 1234.
                sequence = (UInt16)((hold / 10) & 0xFFFF);

                offset = 10;
                hold = (UInt32)(llh[offset] + (llh[offset + 1] << 8) + (llh[offset + 2] << 16) + (llh[offset + 3] << 24));
                longitude = ((Int32)hold) * Math.Pow(10, -7);
                offset += 4;
                hold = (UInt32)(llh[offset] + (llh[offset + 1] << 8) + (llh[offset + 2] << 16) + (llh[offset + 3] << 24));
                latitude = ((Int32)hold) * Math.Pow(10, -7);
                // After latitude, offset 18 is skipped and offset 22 is read, so altitude comes
                // from the field the comments label hmsl, divided by 1000.
                offset += 4; //height
                offset += 4; //hmsl
                hold = (UInt32)(llh[offset] + (llh[offset + 1] << 8) + (llh[offset + 2] << 16) + (llh[offset + 3] << 24));
                altitude = ((Int32)hold) / 1000.0;

                offset = 10;
                UInt32 spd_n = (UInt32)(velned[offset] + (velned[offset + 1] << 8) + (velned[offset + 2] << 16) + (velned[offset + 3] << 24));
                double speed_n = ((int)spd_n) / 100.0;
                offset += 4;
                UInt32 spd_e = (UInt32)(velned[offset] + (velned[offset + 1] << 8) + (velned[offset + 2] << 16) + (velned[offset + 3] << 24));
                double speed_e = ((int)spd_e) / 100.0;
                speed = Math.Sqrt(speed_n * speed_n + speed_e * speed_e) * 3.6;

                if (!oldDataAvailable)
                {
                    oLongitude = longitude;
                    oLatitude = latitude;
                    oAltitude = altitude;
                    pLongitude = longitude;
                    pLatitude = latitude;
                    oSequence = sequence;
                    oTimeStamp = timeStamp;
                    oldDataAvailable = true;
                }

                // Unlike the NAZA_M path, elapsed time here is recomputed as the span from the
                // origin timestamp, not accumulated.
                milliSeconds = (UInt64)(timeStamp-oTimeStamp).TotalMilliseconds;
 
                if (sats >= MinimumSats)
                {
                    distance = Generic.getDistanceFromLatLonInKm(latitude, longitude, oLatitude, oLongitude);
                    travelDistance += Generic.getDistanceFromLatLonInKm(latitude, longitude, pLatitude, pLongitude);
                    pLongitude = longitude;
                    pLatitude = latitude;
                    ascent = altitude - oAltitude;
                    oSequence = sequence;

                    if (altitude > maltitude) maltitude = altitude;
                    if (speed > mspeed) mspeed = speed;
                    if (ascent > mascent) mascent = ascent;
                    if (distance > mdistance) mdistance = distance;

                    if (!decoderReady)
                    {
                        if ((timeStamp.Second != oTimeStamp.Second) && (sats > 0)) decoderReady = true;

                        oTimeStamp = timeStamp;
                        oLongitude = longitude;
                        oLatitude = latitude;
                        oAltitude = altitude;
                        pLongitude = longitude;
                        pLatitude = latitude;
                        oSequence = sequence;
                        oTimeStamp = timeStamp;

                        maltitude = altitude;
                        mspeed = speed;
                        ascent = mascent = 0;
                        travelDistance = 0;
                        distance = mdistance = 0;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// XORs bytes 0 to 54 in place with the value of byte 55, skipping byte 48; bytes 55 to 57
        /// stay as they are.
        /// </summary>
        protected byte[] Decrypt(byte[] rawData)
        {
            byte xorByte = rawData[55];

            for (int i = 0; i < rawData.Length; i++)
                if (i < 55 && i != 48) rawData[i] = (byte)(rawData[i] ^ xorByte);

            return rawData;
        }
    }

    /// <summary>
    /// Turns a calibration block and raw readings into a temperature, a pressure P and a height
    /// relative to the first pressure computed. T is kept in tenths, and Temperature divides it by
    /// 10. SetEEPROM must run before SetUncorrectedValues.
    /// </summary>
    public class PressureSensor
    {
        protected short AC1;
        protected short AC2;
        protected short AC3;
        protected UInt16 AC4;
        protected UInt16 AC5;
        protected UInt16 AC6;

        protected short B1;
        protected short B2;

        protected short MB;
        protected short MC;
        protected short MD;

        protected int oss;

        protected Int64 T;
        protected UInt64 P;
        protected UInt64 oP;

        public int OversamplingSetting
        {
            get { return oss; }
            // Values wrap into 0 to 3 and negatives become 0, so 5 gives 1.
            set { oss = (value >= 0) ? value % 4 : 0; }
        }

        public float Temperature { get { return T / 10.0f; } }
        public UInt64 Pressure { get { return P; } }
        /// <summary>
        /// Height comes from the drop below the reference pressure oP: oP 101325 and P 101225 give
        /// 100 × 8.43 / 100 = 8.43.
        /// </summary>
        public double Height { get { return (((double)oP - (double)P) * 8.43) / 100.0; } }

        /// <summary>
        /// Reads eleven big-endian 16-bit calibration words from 22 bytes; AC4 to AC6 are unsigned
        /// and the other eight are signed.
        /// </summary>
        public void SetEEPROM(byte[] eepromValues)
        {
            if (eepromValues == null || eepromValues.Length != 22) throw new Exception("Invalid EEPROM values, array of 22 bytes expected!");

            AC1 = (short)((eepromValues[0] * 256) + eepromValues[1]);
            AC2 = (short)((eepromValues[2] * 256) + eepromValues[3]);
            AC3 = (short)((eepromValues[4] * 256) + eepromValues[5]);
            AC4 = (UInt16)((eepromValues[6] * 256) + eepromValues[7]);
            AC5 = (UInt16)((eepromValues[8] * 256) + eepromValues[9]);
            AC6 = (UInt16)((eepromValues[10] * 256) + eepromValues[11]);
            B1 = (short)((eepromValues[12] * 256) + eepromValues[13]);
            B2 = (short)((eepromValues[14] * 256) + eepromValues[15]);
            MB = (short)((eepromValues[16] * 256) + eepromValues[17]);
            MC = (short)((eepromValues[18] * 256) + eepromValues[19]);
            MD = (short)((eepromValues[20] * 256) + eepromValues[21]);
        }

        public void SetUncorrectedValues(byte[] readings)
        {
            if (readings == null || readings.Length != 5) throw new Exception("Invalid uncorrected values, array of 5 bytes expected!");

            try
            {
                // UT is a big-endian 16-bit reading. UP is a 24-bit value shifted right by 8 -
                // oss, so with oss 0 only the top 16 bits remain.
                Int64 UT = (Int64)((readings[0] << 8) + (readings[1]));
                Int64 UP = (Int64)(((readings[2] << 16) + (readings[3] << 8) + readings[4]) >> (8 - oss));

                // B5 from the temperature reading yields T, and B6 = B5 - 4000 then drives the
                // pressure steps. Before calibration, X1 + MD is zero, the division throws, and
                // the catch sets T and P to 0.
                Int64 X1 = (Int64)(((UT - AC6) * AC5) / 32768);
                Int64 X2 = (Int64)((MC << 11) / (X1 + MD));
                Int64 B5 = (Int64)(X1 + X2);

                T = (Int64)((B5 + 8) / 16);

                Int64 B6 = B5 - 4000;

                X1 = (Int64)((B2 * (B6 * B6)) >> 12) >> 11;
                X2 = (Int64)((AC2 * B6) >> 11);
                Int64 X3 = X1 + X2;
                Int64 B3 = (Int64)(((((Int64)AC1 * 4 + X3) << oss) + 2) / 4);

                X1 = (Int64)((AC3 * B6) >> 13);
                X2 = (Int64)((B1 * ((B6 * B6) >> 12)) >> 16);
                X3 = (Int64)((X1 + X2 + 2) >> 2);

                UInt64 B4 = (UInt64)((AC4 * (UInt64)(X3 + 32768)) >> 15);
                UInt64 B7 = (UInt64)((UInt64)(UP - B3) * (UInt64)(50000 >> oss));

                // A smaller B7 is doubled before the division by B4; a larger one is divided first
                // and then doubled.
                if (B7 < 0x80000000)
                {
                    P = (B7 * 2) / B4;
                }
                else
                {
                    P = (B7 / B4) * 2;
                }

                // A final correction built from P is added to P after a shift right by 4.
                X1 = (Int64)((P >> 8) * (P >> 8));
                X1 = (Int64)((X1 * 3038) >> 16);
                X2 = (Int64)((-7357 * (Int64)P) >> 16);

                P = (UInt64)(P + (UInt64)((X1 + X2 + 3791) >> 4));

                // The first nonzero pressure becomes the reference oP for Height and is never
                // replaced.
                if (oP == 0) oP = P;
            }
            catch
            {
                T = 0;
                P = 0;
            }
        }
    }

    /// <summary>
    /// Gives a heading in one of two ways: from raw magnetometer axes (NAZA_M), centred by the
    /// running minimum and maximum of each axis, or directly from a UBX velocity frame.
    /// </summary>
    public class CompassDecoder
    {
        protected short iXAngle;
        protected short iYAngle;
        protected short iZAngle;
        protected int magXMin;
        protected int magXMax;
        protected int magYMin;
        protected int magYMax;
        protected double headingNc;

        public int XAngle { get { return iXAngle; } }
        public int YAngle { get { return iYAngle; } }
        public int ZAngle { get { return iZAngle; } }
        public double Heading { get { return headingNc; } }

        public void Infos()
        {
        }

        /// <summary>
        /// Expects the 6-byte NAZA_M compass payload, which is unmasked in place.
        /// </summary>
        public void SetValues(byte[] rawData)
        {
            if (rawData == null || rawData.Length != 6) throw new Exception("Invalid Compass values, array of 6 bytes expected!");

            rawData = Decrypt(rawData);

            iXAngle = (short)(rawData[0] + (rawData[1] * 256));
            iYAngle = (short)(rawData[2] + (rawData[3] * 256));
            iZAngle = (short)(rawData[4] + (rawData[5] * 256));

            // The minimum and maximum fields start at 0, so each tracked range always includes
            // zero.
            if (iXAngle > magXMax) magXMax = iXAngle;
            if (iXAngle < magXMin) magXMin = iXAngle;
            if (iYAngle > magYMax) magYMax = iYAngle;
            if (iYAngle < magYMin) magYMin = iYAngle;

            // Subtracts each axis's midpoint (integer division), takes atan2(y, x), converts it to
            // degrees, negates it, then maps it into 0 to 360; centred x 0 and y 10 give -90,
            // which becomes 270.
            headingNc = -(Math.Atan2(iYAngle - ((magYMax + magYMin) / 2), iXAngle - ((magXMax + magXMin) / 2)) * 180) / Math.PI;
            if (headingNc < 0) headingNc = 360 + headingNc;
        }

        /// <summary>
        /// Reads frame bytes 30 to 33 (payload bytes 24 to 27) as a signed little-endian value
        /// scaled by 10^-5, so 9000000 gives 90.
        /// </summary>
        public void SetValues(List<byte> rawData)
        {
            if (rawData == null || rawData.Count != 44) throw new Exception("Invalid Compass values, array of 42 bytes expected!");

            try
            {
                UInt32 t1 = (UInt32) rawData[33];
                t1 = t1 * 256 + (UInt32)rawData[32];
                t1 = t1 * 256 + (UInt32)rawData[31];
                t1 = t1 * 256 + (UInt32)rawData[30];
                headingNc = ((Int32)t1) * Math.Pow(10, -5);
            }
            catch { }
        }

        /// <summary>
        /// Builds a one-byte key from the bits of byte 4 and XORs it into bytes 0 to 3 and 5. Byte
        /// 4 is left as it is because the key is derived from it, so the Z axis's low byte is used
        /// unchanged.
        /// </summary>
        protected byte[] Decrypt(byte[] rawData)
        {
            byte xorSeed = 0;

            xorSeed = (byte)((rawData[4] & 0x01) ^ ((rawData[4] & 0x10) >> 4));
            xorSeed |= (byte)((rawData[4] & 0x02) ^ ((rawData[4] & 0x20) >> 4));
            xorSeed |= (byte)((rawData[4] & 0x04) ^ ((rawData[4] & 0x40) >> 4));
            xorSeed |= (byte)((rawData[4] & 0x08) ^ ((rawData[4] & 0x80) >> 4) ^ ((rawData[4] & 0x01) << 3));
            xorSeed |= (byte)((rawData[4] & 0x02) << 3);
            xorSeed |= (byte)((rawData[4] & 0x04) << 3);
            xorSeed |= (byte)((rawData[4] & 0x08) << 3);
            xorSeed |= (byte)(((rawData[4] & 0x01) ^ ((rawData[4] & 0x10) >> 4)) << 7);

            for (int i = 0; i < 6; i++) if (i != 4) rawData[i] = (byte)(rawData[i] ^ xorSeed);

            return rawData;
        }
    }
}
