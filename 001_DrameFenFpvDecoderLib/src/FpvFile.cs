using System;
using System.Collections.Generic;
using System.IO;

namespace DrameFen.FpvDecoderLib
{
    public class FpvFile
    {
        //UTFPV:: Define and existing FPV file Gps types in current release
        public enum GpsTypes
        {
            UNKNOWN,
            NAZA_M,
            UBX
        };

        protected List<byte> fContent;
        protected List<byte[]> badRecords = new List<byte[]>();
        protected int badRecordCnt;
        protected int numRecords;
        protected int fIndex;                           //UTFPV:: The index position within the loaded FPV file
        protected bool hasGprs;
        protected bool hasCompass;
        protected bool hasBarometer1;
        protected bool hasBarometer2;
        protected FpvFile.GpsTypes gpsType;             //UTFPV:: Stored information of current gps
        protected bool preScanRunning = true;
        protected string fileName = "";                 //UTFPV:: Filename in string container

        //UTFPV:: getter info on gpy type
        public FpvFile.GpsTypes GpsType
        {
            get { return this.gpsType; }
        }

        //UTFPV:: Validity getter
        public bool IsValid
        {
            get { return numRecords > 0; }
        }

        //UTFPV:: returns the EOF boolean value of the particular file in this container
        public bool IsEOF
        {
            get
            {
                return fIndex >= fContent.Count;
            }
        }
        //UTFPV:: returns the number of non bad records available for this flight log
        public int ValidRecordCount
        {
            get { return numRecords; }
        }
        //UTFPV:: returns the number of bad records available for this flight log
        public int BadRecordCount
        {
            get { return badRecordCnt; }
        }
        //UTFPV:: clears the badrecord array and count in this class container
        public void ClearErrors()
        {
            badRecords = new List<byte[]>();
            badRecordCnt = 0;
        }
        public string FileName
        {
            get { return fileName; }
        }
        public List<byte[]> BadRecords
        {
            get { return badRecords; }
        }
        public bool HasGprs
        {
            get { return hasGprs; }
        }
        public bool HasCompass
        {
            get { return hasCompass; }
        }
        public bool HasBarometer
        {
            // Reports a barometer only when both kinds of barometer record were seen during the
            // pre scan.
            get { return hasBarometer1 && hasBarometer2; }
        }
        public FpvFile()
        {
            fContent = new List<byte>();
        }
        public FpvFile(string filename)
        {
            fContent = new List<byte>();
            ReadFile(filename);
        }
        public void Clear()
        {
            // fContent is left null here, so IsEOF and GetHeaderBytes throw until ReadFile assigns
            // new content.
            fContent = null;
            badRecords = new List<byte[]>();
            badRecordCnt = 0;
            numRecords = 0;
            hasGprs = hasCompass = hasBarometer1 = hasBarometer2 = false;
            fIndex = 0;
            preScanRunning = true;
        }
        //UTFPV:: Rewind all file data to the first record as stored in this container
        public void Rewind()
        {
            if (this.IsValid)
            {
                // Data records begin after the seven header bytes; a file that produced no valid
                // record is not rewound.
                fIndex = 7;
            }
        }
        //UTFPV:: Read local file contents and store information in FPV container
        public void ReadFile(string filename)
        {
            this.Clear();
            FileStream fplStream = null;
            List<Byte> buffer = new List<Byte>();
            int val;
            try
            {
                fplStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                while ((val = fplStream.ReadByte()) >= 0)
                {
                    buffer.Add((Byte)val);
                }
                fplStream.Close();//UTFPV:: Close Stream Buffer
            }
            catch
            {
                if (fplStream != null) fplStream.Close();
                buffer.Clear();
            }
            // Seven header bytes plus at least four data bytes are required; a file that could not
            // be opened or read to its end leaves the buffer empty and ends here.
            if (buffer.Count < 11) throw new Exception("FPV-ERROR: Invalid fpv file contents!");

            fIndex = 7;
            fContent = buffer;
            // The GPS type must be known before the pre scan, because GetNextRecord only accepts
            // headers for the detected type.
            this.DetermainGpsType();
            if (GpsType == GpsTypes.UNKNOWN) throw new Exception("FPV-ERROR: Unknown GPS-Type!");
            //UTFPV:: Pre scan through all records after file is loaded
            List<Byte> aRecord;
            while ((aRecord = this.GetNextRecord()) != null)
            {
                this.CheckRecord(aRecord);
            }
            preScanRunning = false;
            // The pre scan moves fIndex to the end of the file, so it has to be reset before
            // records are read again.
            this.Rewind();
            fileName = filename;
        }
        //UTFPV:: Byte[] of Header files (7-bytes) in length, in array boundaries, is returned to the calling funtion
        public Byte[] GetHeaderBytes()
        {
            if (fContent.Count < 11) throw new Exception("FPV-ERROR: No file read!");
            Byte[] retVal = new Byte[7];
            for (int i = 0; i < 7; i++)
            {
                retVal[i] = fContent[i];
            }
            return retVal;
        }
        //UTFPV:: Returns the next checksum-valid record, or null at the end of the file
        public List<Byte> GetNextRecord()
        {
            List<Byte> record = new List<Byte>();
            List<Byte> buffer = new List<Byte>();//UTFPV:: Bytes skipped before the next valid record
            int count = 0;
            try
            {
                while (fIndex < fContent.Count)
                {
                    // A NAZA record is 55 AA, an id byte, a one-byte payload length, the payload
                    // and a two-byte checksum, so a header with length 10 spans 16 bytes.
                    if (fIndex < fContent.Count - 1 && this.GpsType == GpsTypes.NAZA_M && fContent[fIndex] == 0x55 && fContent[fIndex + 1] == 0xAA)//UTFPV:: check record HEADER 55AA
                    {
                        record.Add(fContent[fIndex + (count++)]);//UTFPV:: '55'
                        record.Add(fContent[fIndex + (count++)]);//UTFPV:: 'AA'
                        if ((fIndex + (count)) < fContent.Count)
                        {
                            record.Add(fContent[fIndex + (count++)]);
                            if ((fIndex + (count)) < fContent.Count)
                            {
                                int length = fContent[fIndex + (count++)];
                                record.Add((Byte)length);
                                // A record may end exactly on the last byte of the file.
                                if ((fIndex + count + (int)(length + 2)) <= fContent.Count)
                                {
                                    for (int i = 0; i < length + 2; i++)//UTFPV:: Payload + 2 byte Checksum
                                    {
                                        record.Add(fContent[fIndex + (count++)]);
                                    }
                                    if (this.TestChecksum(record))
                                    {
                                        // A skipped run is counted as one bad record however many
                                        // bytes it holds, and only during the pre scan, so later
                                        // reads after Rewind do not count it again.
                                        if (buffer.Count > 0 && this.preScanRunning)
                                        {
                                            badRecordCnt++;
                                            badRecords.Add(buffer.ToArray());
                                        }
                                        buffer.Clear();
                                        fIndex += count;
                                        // Records are counted during the pre scan only.
                                        if (this.preScanRunning) numRecords++;
                                        return record;
                                    }
                                }
                            }
                        }
                    }
                    else if (fIndex < fContent.Count - 1 && this.GpsType == GpsTypes.UBX && fContent[fIndex] == 0xB5 && fContent[fIndex + 1] == 0x62)
                    {//UTFPV:: check record HEADER B562
                        record.Add(fContent[fIndex + (count++)]);//UTFPV:: B5
                        record.Add(fContent[fIndex + (count++)]);//UTFPV:: 62
                        if ((fIndex + (count + 1)) < fContent.Count)
                        {
                            // Masking with 0xFC folds class bytes 0x84 to 0x87 together; those
                            // records carry a one-byte length after the class and id bytes instead
                            // of the usual two-byte little-endian length.
                            if ((fContent[fIndex + (count)] & 0xFC) != 0x84) // not a general information class
                            {
                                record.Add(fContent[fIndex + (count++)]);
                                record.Add(fContent[fIndex + (count++)]);
                                if ((fIndex + (count + 1)) < fContent.Count)
                                {
                                    // Little-endian length, for example bytes 0x1C 0x00 give 28,
                                    // so the record spans 2 + 2 + 2 + 28 + 2 = 36 bytes.
                                    uint length = (UInt16)(fContent[fIndex + (count)] + fContent[fIndex + (count + 1)] * 256);
                                    record.Add(fContent[fIndex + (count++)]);
                                    record.Add(fContent[fIndex + (count++)]);
                                    if ((fIndex + (count)) + (int)(length + 2) <= fContent.Count)
                                    {
                                        for (int i = 0; i < (length + 2); i++)//UTFPV:: Payload + 2 byte Checksum
                                        {
                                            record.Add(fContent[fIndex + (count++)]);
                                        }
                                        if (this.TestChecksum(record))
                                        {
                                            if (buffer.Count > 0 && this.preScanRunning)
                                            {
                                                badRecordCnt++;
                                                badRecords.Add(buffer.ToArray());
                                            }
                                            buffer.Clear();
                                            fIndex += count;
                                            if (this.preScanRunning) numRecords++;
                                            return record;
                                        }
                                    }
                                }
                            }
                            else //UTFPV:: record started with B5 62 84 XX
                            {
                                record.Add(fContent[fIndex + (count++)]);
                                if ((fIndex + (count)) < fContent.Count)
                                {
                                    int length = fContent[fIndex + (count)];
                                    record.Add(fContent[fIndex + (count++)]);
                                    if ((fIndex + (count + length + 2)) <= fContent.Count)
                                    {
                                        for (int i = 0; i < (length + 2); i++)//UTFPV:: Payload + 2 byte Checksum
                                        {
                                            record.Add(fContent[fIndex + (count++)]);
                                        }
                                        if (this.TestChecksum(record))
                                        {
                                            if (buffer.Count > 0 && this.preScanRunning)
                                            {
                                                badRecordCnt++;
                                                badRecords.Add(buffer.ToArray());
                                            }
                                            buffer.Clear();
                                            fIndex += count;
                                            if (this.preScanRunning) numRecords++;
                                            return record;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // No valid record starts here, so this byte joins the skipped run and the scan
                    // moves forward by exactly one byte, letting a real header found inside a
                    // broken record still be picked up.
                    record.Clear();
                    count = 0;
                    buffer.Add(fContent[fIndex++]);
                }

                // Bytes left over at the end of the file with no valid record after them form one
                // last bad record.
                if (buffer.Count > 0 && this.preScanRunning)
                {
                    badRecordCnt++;
                    badRecords.Add(buffer.ToArray());
                }
                return null;
            }
            catch (Exception ex)
            {
                // Wrapping keeps the inner exception text in the message but gives callers only
                // the plain Exception type.
                throw new Exception("FPV-ERROR: Exception while decoding file - " + ex.ToString());
            }
        }
        public FpvRecord GetNextRecord(UBloxAggregator aggregator)
        {
            List<Byte> rec = this.GetNextRecord();
            if (rec == null) return null;
            return new FpvRecord(rec, aggregator);
        }
        public Byte[] GetRecordData(List<Byte> bytes)
        {
            Byte[] retVal = null;
            if (bytes != null && bytes.Count > 6)
            {
                // Drops the two sync bytes, two id bytes and the two checksum bytes; for NAZA
                // records the length byte is included in the result.
                retVal = new Byte[bytes.Count - 6];
                for (int i = 0; i < (bytes.Count - 6); i++)
                {
                    retVal[i] = bytes[i + 4];
                }
            }
            return retVal;
        }
        //UTFPV:: Test validity of chacksum calculations and process data as validated
        protected Boolean TestChecksum(List<Byte> record)
        {
            Boolean retVal = false;
            // A record of four bytes or fewer cannot hold sync, id and checksum, so it is
            // rejected.
            if (record.Count > 4)
            {
                Byte ckA = 0, ckB = 0;
                // Fletcher-style checksum over everything after the two sync bytes up to the
                // checksum itself, with both sums wrapping at 256.
                for (int i = 2; i < (record.Count - 2); i++)
                {
                    ckA = (Byte)(ckA + record[i]);
                    ckB = (Byte)(ckB + ckA);
                }
                if (record[record.Count - 2] == ckA && record[record.Count - 1] == ckB)
                { //UTFPV:: test calculated checksum against existing checksum in record
                    retVal = true;
                }
            }
            return retVal;
        }
        protected Boolean CheckRecord(List<Byte> record)
        {
            if (this.GpsType == GpsTypes.NAZA_M)
            {
                // Bytes 2 and 3 identify the record; records that match none of these pairs change
                // no flag.
                if (record[2] == 0x10 && record[3] == 0x3A)
                {
                    hasGprs = true;
                }
                else if (record[2] == 0x85 && record[3] == 0x16)
                {
                    hasBarometer1 = true;
                }
                else if (record[2] == 0x86 && record[3] == 0x5)
                {
                    hasBarometer2 = true;
                }
                else if (record[2] == 0x20 && record[3] == 0x06)
                {
                    hasCompass = true;
                }
            }
            else if (this.GpsType == GpsTypes.UBX)
            {
                if (record[2] == 0x01 && record[3] == 0x02)
                {
                    hasGprs = true;
                }
                else if (record[2] == 0x01 && record[3] == 0x12)
                {
                    hasCompass = true;
                }
                else if (record[2] == 0x85 && record[3] == 0x16)
                {
                    hasBarometer1 = true;
                }
                else if (record[2] == 0x86 && record[3] == 0x5)
                {
                    hasBarometer2 = true;
                }
            }
            return true;
        }
        protected void DetermainGpsType()
        {
            ulong naza = 0, ubx = 0;
            fIndex = 7; //UTFPV:: 7 indicates first data record
            // Counts every sync pair at any offset, including ones inside payloads; a tie,
            // including zero of each, leaves the type UNKNOWN.
            while (fIndex < (fContent.Count - 1))
            {
                if (fContent[fIndex] == 0x55 && fContent[fIndex + 1] == 0xAA) naza++;
                if (fContent[fIndex] == 0xB5 && fContent[fIndex + 1] == 0x62) ubx++;

                fIndex++;
            }
            fIndex = 7;
            gpsType = GpsTypes.UNKNOWN;
            if (naza > ubx) gpsType = GpsTypes.NAZA_M;
            else if (ubx > naza) gpsType = GpsTypes.UBX;
        }
    }
}
