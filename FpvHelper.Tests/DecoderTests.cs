/*
 * Checks the decoder library on logs built by TestLog: record counts, record bounds and error
 * messages for whole files, then field values decoded from single NAZA and UBX records. The
 * Dispatch helper wraps raw bytes in an FpvRecord built with the shared aggregator and sends it to
 * the test's decoders. Its result is true only when a record completes a fix. Record flags are
 * static, so dispatch tests reset them first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrameFen.FpvDecoderLib;
using Xunit;

namespace FpvHelper.Tests
{
    public class DecoderTests
    {
        [Fact]
        public void LoadsNazaLogAsForm1Does()
        {
            // The same 37 records and 0 errors appear in Form1's labels for this log.
            FpvFile file = new FpvFile(TestLog.Write(TestLog.Flight(12)));

            Assert.Equal(FpvFile.GpsTypes.NAZA_M, file.GpsType);
            Assert.Equal(37, file.ValidRecordCount);
            Assert.Equal(0, file.BadRecordCount);
            Assert.True(file.HasGprs && file.HasCompass && file.HasBarometer);
        }

        [Fact]
        public void RecordBoundsAtTheEndOfTheFile()
        {
            List<byte> log = TestLog.Flight(2);
            byte[] lastFix = TestLog.Gps(2, 48, 11, 500, 0, 0, 9, 8);
            // The appended fix ends the file with no bytes after it, so the last record read must
            // match it exactly; Flight(2) alone therefore holds 7 valid records.
            log.AddRange(lastFix);
            FpvFile file = new FpvFile(TestLog.Write(log));
            Assert.Equal(8, file.ValidRecordCount);
            Assert.Equal(0, file.BadRecordCount);
            List<byte> record = null, last = null;
            while ((record = file.GetNextRecord()) != null) last = record;
            Assert.Equal(lastFix, last);

            // Cutting the final byte leaves the last record incomplete: 8 valid becomes 7 valid
            // and 1 bad.
            log.RemoveAt(log.Count - 1);
            file = new FpvFile(TestLog.Write(log));
            Assert.Equal(7, file.ValidRecordCount);
            Assert.Equal(1, file.BadRecordCount);
        }

        [Fact]
        public void CountsStayTheSameAfterAnotherPassAndStartAgainWithTheNextFile()
        {
            List<byte> log = TestLog.Flight(3);
            // Five extra bytes at offset 35 count as exactly one bad record, and the 10 real
            // records still parse.
            log.InsertRange(35, new byte[] { 0x55, 0xAA, 0x10, 0x13, 0x37 });
            FpvFile file = new FpvFile(TestLog.Write(log));
            Assert.Equal(10, file.ValidRecordCount);
            Assert.Equal(1, file.BadRecordCount);

            // Rewind restarts reading, and reading twice leaves both counts unchanged, so the
            // counts come from loading, not from GetNextRecord.
            for (int pass = 0; pass < 2; pass++)
            {
                file.Rewind();
                int read = 0;
                while (file.GetNextRecord() != null) read++;
                Assert.Equal(10, read);
            }
            Assert.Equal(10, file.ValidRecordCount);
            Assert.Equal(1, file.BadRecordCount);

            // ReadFile on the same instance replaces everything: one GPS record gives 1 valid, 0
            // bad and no compass or barometer.
            file.ReadFile(TestLog.Write(TestLog.Header.Concat(TestLog.Gps(0, 48, 11, 500, 0, 0, 9, 0))));
            Assert.Equal(1, file.ValidRecordCount);
            Assert.Equal(0, file.BadRecordCount);
            Assert.False(file.HasCompass || file.HasBarometer);
        }

        [Fact]
        public void ChecksumAndTypeErrors()
        {
            List<byte> log = TestLog.Flight(2);
            // Flipping every bit of the last byte spoils that record, so Flight(2)'s 7 records
            // become 6 valid and 1 bad.
            log[log.Count - 1] ^= 0xFF;
            FpvFile file = new FpvFile(TestLog.Write(log));
            Assert.Equal(6, file.ValidRecordCount);
            Assert.Equal(1, file.BadRecordCount);

            // A 40-byte zero file fails on its GPS type, while a 10-byte file is rejected before
            // that check.
            Exception e = Assert.ThrowsAny<Exception>(() => new FpvFile(TestLog.Write(new byte[40])));
            Assert.Contains("Unknown GPS-Type", e.Message);
            e = Assert.ThrowsAny<Exception>(() => new FpvFile(TestLog.Write(new byte[10])));
            Assert.Contains("Invalid fpv file", e.Message);
        }

        // The decoders that one pass over a log feeds, new for each test.
        readonly GpsDecoder gps = new GpsDecoder();
        readonly CompassDecoder compass = new CompassDecoder();
        readonly PressureSensor pressure = new PressureSensor();
        readonly UBloxAggregator aggregator = new UBloxAggregator();

        /// <summary>
        /// Returns true only when this record completes a fix.
        /// </summary>
        bool Dispatch(IEnumerable<byte> record)
        {
            return new FpvRecord(record.ToList(), aggregator).DispatchRecord(gps, compass, pressure, aggregator);
        }

        [Fact]
        public void NazaRecordsDispatchFixHeadingPressureAndTemperature()
        {
            FpvRecord.ResetFlags(true);

            byte[][] records = { TestLog.Calibration(), TestLog.Barometer(0), TestLog.Compass(0, -100), TestLog.Gps(5, 48.5, -11.25, 520, 300, 400, 9, 0) };
            bool[] fixes = records.Select(Dispatch).ToArray();

            // Calibration, barometer and compass records only update state; the GPS record alone
            // completes the fix, and the set then counts as complete.
            Assert.Equal(new[] { false, false, false, true }, fixes);
            Assert.True(FpvRecord.DatasetComplete());
            Assert.Equal(48.5, gps.Latitude, 6);
            Assert.Equal(-11.25, gps.Longitude, 6);
            Assert.Equal(520, gps.Altitude, 3);
            // Components 300 and 400 give 500, and 18 km/h is 5 m/s, i.e. 500 hundredths of a
            // metre per second.
            Assert.Equal(18, gps.Speed, 6);
            Assert.Equal(9, gps.NumberOfSats);
            Assert.Equal(new DateTime(2024, 5, 17, 5, 30, 5), gps.TimeStamp);
            Assert.Equal(90, compass.Heading, 6);
            Assert.Equal(69964UL, pressure.Pressure);
            Assert.Equal(15.0f, pressure.Temperature);
        }

        /// <summary>
        /// Builds a UBX NAV (class 0x01) message: iTOW in bytes 0 to 3, other fields set by fill,
        /// the rest left zero.
        /// </summary>
        static List<byte> UbxNav(byte id, int length, uint timeOfWeek, Action<byte[]> fill)
        {
            byte[] payload = new byte[length];
            BitConverter.GetBytes(timeOfWeek).CopyTo(payload, 0);
            fill(payload);
            return TestLog.Ubx(0x01, id, payload).ToList();
        }

        [Fact]
        public void UbxFixOnlyWhenAllFourShareTheTimeOfWeek()
        {
            FpvRecord.ResetFlags(true);

            // iTOW is in milliseconds, so this is 123456 seconds into the GPS week.
            const uint tow = 123456000;
            // NAV-POSLLH: longitude at 4 and latitude at 8 in 1e-7 degrees (11.575, 48.137),
            // height above sea level at 16 in millimetres (520 m).
            List<byte> llh = UbxNav(0x02, 28, tow, p =>
            {
                BitConverter.GetBytes(115750000).CopyTo(p, 4);
                BitConverter.GetBytes(481370000).CopyTo(p, 8);
                BitConverter.GetBytes(520000).CopyTo(p, 16);
            });
            List<byte> status = UbxNav(0x03, 16, tow, p => { });
            // NAV-SOL: GPS week 2300 at offset 8 and 10 satellites at offset 47.
            List<byte> sol = UbxNav(0x06, 52, tow, p => { BitConverter.GetBytes((ushort)2300).CopyTo(p, 8); p[47] = 10; });
            // NAV-VELNED: north 300 and east 400 cm/s give 500 cm/s, which is 18 km/h; heading at
            // offset 24 in 1e-5 degrees gives 90.
            List<byte> velned = UbxNav(0x12, 36, tow, p =>
            {
                BitConverter.GetBytes(300).CopyTo(p, 4);
                BitConverter.GetBytes(400).CopyTo(p, 8);
                BitConverter.GetBytes(9000000).CopyTo(p, 24);
            });
            List<byte> staleVelned = UbxNav(0x12, 36, tow - 200, p => { });

            Assert.False(Dispatch(llh));
            Assert.False(Dispatch(status));
            Assert.False(Dispatch(sol));
            // A VELNED 200 ms older than the other three cannot complete the fix.
            Assert.False(Dispatch(staleVelned));
            Assert.True(Dispatch(velned));

            Assert.Equal(48.137, gps.Latitude, 6);
            Assert.Equal(11.575, gps.Longitude, 6);
            Assert.Equal(520, gps.Altitude, 3);
            Assert.Equal(18, gps.Speed, 6);
            Assert.Equal(10, gps.NumberOfSats);
            // GPS time starts at 1980-01-06; adding 2300 weeks and 123456 seconds gives the fix
            // time.
            Assert.Equal(new DateTime(1980, 1, 6).AddDays(2300 * 7).AddSeconds(123456), gps.TimeStamp);
            Assert.Equal(90, compass.Heading, 6);
        }
    }
}
