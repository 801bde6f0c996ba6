/*
 * Keeps one shared set of radio calibration data and moves it between memory, binary files and
 * byte buffers. The data is made up of global settings, eight Type A band records, battery values
 * and one Type B band record. The public save and read methods for each layout write or check a
 * header of ushort sizes at offset 0. Separate block methods then each reopen the file, seek to a
 * fixed offset worked out from marshalled sizes, and write or read fields one at a time in the
 * little-endian order of BinaryWriter and BinaryReader. The nested ToByteArray and FromByteArray
 * methods instead byte-swap every 16- and 32-bit field, so on a little-endian host their buffers
 * are big-endian and do not match the file format. The static numberOfBands is state they share:
 * decoding the global block sets it, and the Type A band decoder uses it as its loop count, so the
 * global buffer must be decoded first.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jalvelin.MDO
{
    /// <summary>
    /// Only one instance exists, reached through Singleton(). The constructor is private, so every
    /// caller edits the same four data objects. The file offsets used below (8, 16 and 720 for Type
    /// A) all come from the marshalled sizes of these particular members, so changing any nested
    /// layout moves every later block in the file.
    /// </summary>
    public class OMAPCalData
    {
        // multiples
        public const Int16 ByteLength = 1;
        /// <summary>
        /// Byte counts used as both the copy length and the offset step in every
        /// ToByteArray/FromByteArray. A UInt16 field moves the offset by Int16Length (2), a uint
        /// frequency limit by Int32Length (4), and each of the two one-byte attenuation fields in
        /// the Type B record by ByteLength (1).
        /// </summary>
        public const Int16 Int16Length = 2;
        public const Int16 Int32Length = 4;
        // 2 * 2
        private const Int16 arrayLengthAPCCal = 2;
        private const Int16 arrayLengthRSSICal = 2;
        // 2 * 2
        private const Int16 arrayLengthNoiseSquelch = 2;
        // 16 * 2
        private const Int16 arrayLengthBandName = 16;
        // 2 * 2
        private const Int16 versionAndSizeLength =  4; 
        /// <summary>
        /// Built by the static field initializer before any static member is used. Because it comes
        /// before numberOfBands in text order, and numberOfBands has no initializer of its own, the
        /// value 1 that the constructor stores in numberOfBands is still there when type
        /// initialization ends.
        /// </summary>
        private static OMAPCalData instance = new OMAPCalData();

        // save some members as public for now. Should consolidate capability to get/set in the classes themselves.
        public global_cal_class globalCalData;
        /// <summary>
        /// Holds eight fixed band slots. The Type A file save and read cover all eight slots,
        /// whatever numberOfBands holds; only the byte-buffer decoder and SizeFromRadio follow the
        /// shared count.
        /// </summary>
        public band_cal_class_TypeA bandCalDataTypeA;
        public battery_cal_class batteryCalData;
        /// <summary>
        /// Static, so the whole program shares one count. The global_cal_class constructor resets
        /// it to 0 and global_cal_class.FromByteArray sets it from the decoded number_of_bands.
        /// band_cal_class_TypeA.FromByteArray and SizeFromRadio read it, so constructing any
        /// global_cal_class clears the count they depend on.
        /// </summary>
        public static ushort numberOfBands;
        /// <summary>
        /// Holds a single Type B band record rather than an array. The Type B file and buffer
        /// formats each carry that one struct, and battery values for this layout live inside the
        /// struct instead of in a separate block.
        /// </summary>
        public band_cal_class_TypeB bandCalDataTypeB;
        public FileOrRadioData fileOrRadioData;
        /// <summary>
        /// Written as the first ushort of a Type A file header. ReadTypeADataFromFile reads that
        /// slot only to move past it; it neither compares nor stores the value.
        /// </summary>
        private ushort typeAVersion;
        private ushort typeBVersion;
        /// <summary>
        /// Builds all four data holders. The global_cal_class constructor sets numberOfBands to 0
        /// as a side effect, so the assignment of 1 has to come after it. Putting numberOfBands = 1
        /// before the global object is built would leave the shared count at 0 once construction
        /// ends.
        /// </summary>
        private OMAPCalData()
        {
            this.globalCalData = new global_cal_class();
            this.bandCalDataTypeA = new band_cal_class_TypeA();
            this.batteryCalData = new battery_cal_class();
            this.bandCalDataTypeB = new band_cal_class_TypeB();
            numberOfBands = 1;
            this.fileOrRadioData = FileOrRadioData.None;
        }

        public static OMAPCalData Singleton()
        {
            return instance;
        }

        /// <summary>
        /// Writes a Type A file in four passes, each with its own stream. This method writes the
        /// 8-byte header: typeAVersion and then the global, band and battery sizes as ushorts,
        /// which are 8, 704 and 24 for the layouts in this file. The global, band and battery
        /// blocks follow at their fixed offsets. Any exception, such as a bad path or a locked
        /// file, shows a message box and is swallowed, so the caller gets no sign of failure.
        /// </summary>
        public void SaveTypeADataToFile(string fileName)
        {
            // The three block writers run inside this try as well. If one of them fails after the
            // header is written, the file keeps the new header alongside older or missing block
            // bytes.
            try
            {
                string messageBoxCaption = "Calibration Data Save";
                // OpenOrCreate keeps an existing file's length and contents. Only the bytes
                // written below are replaced, and any bytes past them stay as they were.
                FileMode fileMode = FileMode.OpenOrCreate;
                using (var fileStream = new FileStream(fileName, fileMode))
                {
                    using (var fileWriter = new BinaryWriter(fileStream))
                    {
                        // Header layout: version at byte 0, global size at 2, band size at 4 and
                        // battery size at 6. The first data block therefore starts at byte 8.
                        fileWriter.Seek(0, SeekOrigin.Begin);
                        fileWriter.Write(this.typeAVersion);
                        // Cast to UInt16 because each header slot is a ushort. Marshal.SizeOf on
                        // the four-word global class gives 8.
                        UInt16 dataSize = (UInt16)(Marshal.SizeOf(this.globalCalData));
                        fileWriter.Write(dataSize);
                        // Covers all eight band slots (88 × 8 = 704), not numberOfBands × 88. The
                        // reader expects this full-array size.
                        dataSize = this.bandCalDataTypeA.Size();
                        fileWriter.Write(dataSize);
                        dataSize = (UInt16)(Marshal.SizeOf(this.batteryCalData));
                        fileWriter.Write(dataSize);
                        fileWriter.Close();
                    }
                }
                // Each block writer opens the file again, so the header stream must already be
                // disposed, which the using block does. Calling header, global, band and battery
                // in this order means that on a new file each block's seek lands exactly at the
                // end of what has been written so far.
                this.SaveGlobalCalDataToFile(fileName); 
                this.SaveTypeABandCalDataToFile(fileName);
                this.SaveBatteryCalDataToFile(fileName);
            }
            catch(Exception)
            {
                MessageBox.Show("Exception in saving Type A data to file.");
            }
        }
        
        /// <summary>
        /// Returns true only when the three sizes in the header equal the current marshalled sizes
        /// and all three blocks then load without an exception. Each mismatch shows its own message
        /// box, so one stale file can raise up to three dialogs before the method returns false. A
        /// missing file, or one shorter than the 8-byte header, throws inside the try and ends in a
        /// message box and false.
        /// </summary>
        public bool ReadTypeADataFromFile(string fileName)
        {
            bool isOKSize = true;
            bool retval = true;
            try
            {
                string messageBoxCaption = "Calibration Data Read Failed";
                FileMode fileMode = FileMode.Open;
                { // restrict the scope of fs
                    // The header reader is disposed before the block readers open the file again,
                    // so at most one handle from this method is open at a time.
                    using (var fileStream = new FileStream(fileName, fileMode, FileAccess.Read))
                    {
                        using (var fileReader = new BinaryReader(fileStream))
                        {
                            fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
                            UInt16 versionNumber = fileReader.ReadUInt16(); // skip version number
                            UInt16 dataSize = fileReader.ReadUInt16();
                            // Compared against Marshal.SizeOf rather than a stored constant. For
                            // global_cal_class's four UInt16 fields this is 8, so a file whose
                            // second header word is not 8 is rejected.
                            if (dataSize != Marshal.SizeOf(this.globalCalData))
                            {
                                string errorMessage = String.Format("Size of the global data in file is {0}. This is not the current size which is {1}", dataSize, Marshal.SizeOf(this.globalCalData));
                                MessageBox.Show(errorMessage, messageBoxCaption);
                                isOKSize = false;
                            }
                            dataSize = fileReader.ReadUInt16();
                            // The expected value is 88 bytes per band × 8 = 704. The 88 is made of
                            // 4 bytes of revision and align words, 16 of frequency ranges, 12 of
                            // IQ, 8 each of APC and RSSI pairs, 4 of squelch, 2 of pad, 2 of id
                            // and 32 of name.
                            if (dataSize != this.bandCalDataTypeA.Size())
                            {
                                string errorMessage = String.Format("Size of the band data in file is {0}. This is not the current size which is {1}", dataSize, this.bandCalDataTypeA.Size());
                                MessageBox.Show(errorMessage, messageBoxCaption);
                                isOKSize = false;
                            }
                            dataSize = fileReader.ReadUInt16();
                            // Battery data is twelve 16-bit words, so the expected size is 24.
                            if (dataSize != Marshal.SizeOf(this.batteryCalData))
                            {
                                string errorMessage = String.Format("Size of the battery data in file is {0}. This is not the current size which is {1}", dataSize, Marshal.SizeOf(this.batteryCalData));
                                MessageBox.Show(errorMessage, messageBoxCaption);
                                isOKSize = false;
                            }
                            fileReader.Close();
                        }
                    }
                }
                // Blocks are read only when all three sizes match. On a mismatch globalCalData,
                // the band array and batteryCalData are left exactly as they were.
                if (isOKSize)
                {
                    // Loaded in file order. If a later block throws, for example when a truncated
                    // file ends inside the band data, the blocks already read stay applied, so a
                    // false result does not mean nothing changed.
                    this.ReadGlobalCalDataFromFile(fileName);
                    this.ReadTypeABandCalDataFromFile(fileName);
                    this.ReadBatteryCalDataFromFile(fileName);
                }
                else
                {
                    retval = false; 
                }
            }
            catch(Exception)
            {
                // The same handler covers open failures, truncated files and decode failures; the
                // dialog text does not say which block was involved.
                retval = false;
                MessageBox.Show("Exception in reading Type A data from file.");
            }
            return retval;
        }

        /// <summary>
        /// Writes the four global UInt16 fields at offset 8, right after the header, giving bytes
        /// 8–15. Both the Type A and the Type B save use it, so the global block sits at 8 in both
        /// layouts. It has no try of its own; exceptions reach the public caller's catch.
        /// </summary>
        void SaveGlobalCalDataToFile(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                using (var fileWriter = new BinaryWriter(fileStream))
                {
                    // The hard-coded 8 equals the Type A header length (four ushorts). Changing
                    // the header size means changing this offset and the matching 8 in every other
                    // block writer and reader.
                    UInt16 seek = 8;
                    fileWriter.Seek(seek, SeekOrigin.Begin);
                    // BinaryWriter writes little-endian whatever the host, so file words are
                    // little-endian. The ToByteArray buffers swap to big-endian on a little-endian
                    // host, so the two formats cannot be mixed.
                    fileWriter.Write(this.globalCalData.structure_revision_level);
                    fileWriter.Write(this.globalCalData.number_of_bands);
                    fileWriter.Write(this.globalCalData.afc);
                    fileWriter.Write(this.globalCalData.passed_factory_test);
                    fileWriter.Close();
                    DebugDisplayGlobalData(globalCalData);
                }
            }
        }

        /// <summary>
        /// Mirrors SaveGlobalCalDataToFile and reads the same four ushorts from offset 8 into
        /// globalCalData. Unlike global_cal_class.FromByteArray it does not update the static
        /// numberOfBands, so after a file load that count keeps its earlier value even if
        /// number_of_bands changed.
        /// </summary>
        void ReadGlobalCalDataFromFile(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (var fileReader = new BinaryReader(fileStream))
                {
                    UInt16 seek = 8;
                    fileReader.BaseStream.Seek(seek, SeekOrigin.Begin);
                    // Field order has to match the save exactly: revision, band count, afc, then
                    // factory-test word.
                    this.globalCalData.structure_revision_level = fileReader.ReadUInt16();
                    this.globalCalData.number_of_bands = fileReader.ReadUInt16();
                    this.globalCalData.afc = fileReader.ReadUInt16();
                    this.globalCalData.passed_factory_test = fileReader.ReadUInt16();
                    fileReader.Close();
                    DebugDisplayGlobalData(globalCalData);
                }
            }
        }

        /// <summary>
        /// Writes all eight band records back to back from 8 + 8 = 16. Field order follows the
        /// struct, except that the APC and RSSI pairs are split into both power values followed by
        /// both DAC or ADC values. Each record comes to 88 bytes, the same as Marshal.SizeOf, so
        /// band i starts at 16 + 88·i; band 3, for example, starts at 280.
        /// </summary>
        void SaveTypeABandCalDataToFile(string fileName)
        {
            int band = 0;
            using (var fileStream = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                using (var fileWriter = new BinaryWriter(fileStream))
                {
                    UInt16 seek = 8;
                    // Convert.ToUInt16 throws OverflowException instead of wrapping if the global
                    // size ever exceeds 65535. That exception reaches the caller's catch.
                    seek += Convert.ToUInt16(Marshal.SizeOf(this.globalCalData));
                    fileWriter.Seek(seek, SeekOrigin.Begin);
                    
                    // Loop over each band and write each parameter
                    foreach(var pBandCalData in bandCalDataTypeA.bandCalArray)
                    {
                        // A copy of the struct, but its arrays are the same array objects held in
                        // bandCalArray, so reading through the copy sees the stored values.
                        band_cal_struct_TypeA bandCalData = pBandCalData;
                        fileWriter.Write(bandCalData.structure_revision_level);
                        fileWriter.Write(bandCalData.reserved_align_32);
                        fileWriter.Write(bandCalData.tx_freq_range.min);
                        fileWriter.Write(bandCalData.tx_freq_range.max);
                        fileWriter.Write(bandCalData.rx_freq_range.min);
                        fileWriter.Write(bandCalData.rx_freq_range.max);
                        // Six signed IQ words in struct order: ioff, qoff, ia, qa, iv, qv.
                        fileWriter.Write(bandCalData.iq_cal.ioff);
                        fileWriter.Write(bandCalData.iq_cal.qoff);
                        fileWriter.Write(bandCalData.iq_cal.ia);
                        fileWriter.Write(bandCalData.iq_cal.qa);
                        fileWriter.Write(bandCalData.iq_cal.iv);
                        fileWriter.Write(bandCalData.iq_cal.qv);
                        // Both tx_power values go first, and the next loop writes both dac_value
                        // entries. ReadTypeABandCalDataFromFile reads in this same split order.
                        // ToByteArray uses a different order (index 1 before index 0, pair by
                        // pair), so file records and byte buffers are not interchangeable.
                        for(int i = 0; i < bandCalData.apc_cal.Length; i++)
                        {
                            fileWriter.Write(bandCalData.apc_cal[i].tx_power_in_dbm_x_10);                                    
                        }
                        for(int i = 0; i < bandCalData.apc_cal.Length; i++)
                        {
                            fileWriter.Write(bandCalData.apc_cal[i].dac_value);                                    
                        }
                        // The RSSI pairs are split the same way: both signed power values, then
                        // both signed ADC values.
                        for(int i = 0; i < bandCalData.rssi_cal.Length; i++)
                        {
                            fileWriter.Write(bandCalData.rssi_cal[i].rx_power_in_dbm_x_10);                                    
                        }
                        for(int i = 0; i < bandCalData.rssi_cal.Length; i++)
                        {
                            fileWriter.Write(bandCalData.rssi_cal[i].adc_value);                                    
                        }
                        // Two threshold words, written in index order.
                        for(int i = 0; i < bandCalData.noise_squelch_threshold.Length; i++)
                        {
                            fileWriter.Write(bandCalData.noise_squelch_threshold[i]);                                    
                        }
                        // pad_16bits is written as stored so each record stays exactly 88 bytes.
                        // Leaving it out would shift every later band by 2 bytes and make the
                        // record stride disagree with Size().
                        fileWriter.Write(bandCalData.pad_16bits);
                        fileWriter.Write(bandCalData.band_id);
                        // band_name is short[16], so this writes 16 two-byte values (32 bytes)
                        // through the short overload of Write.
                        foreach(var byteBandName in bandCalData.band_name)
                        {
                            fileWriter.Write(byteBandName);
                        }
                        band++;
                        DebugDisplayTypeABandData(bandCalData);
                    }
                    fileWriter.Close();
                }
            }
        }

        /// <summary>
        /// Reads exactly MaxNumberOfBands() = 8 records from offset 16 in the order the save wrote
        /// them. IQ, RSSI and band name use signed reads and the other fields unsigned reads,
        /// matching the field types. A file shorter than 16 + 704 bytes throws EndOfStreamException
        /// partway through, leaving the earlier bands updated.
        /// </summary>
        void ReadTypeABandCalDataFromFile(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (var fileReader = new BinaryReader(fileStream))
                {
                    // An int here, while the writers use UInt16; both give 16 for this layout.
                    int seek = 8;
                    seek += Marshal.SizeOf(this.globalCalData);
                    // Seeks the underlying stream directly. No bytes have been read through
                    // fileReader yet, so the first ReadUInt16 starts at offset 16.
                    fileStream.Seek(seek, SeekOrigin.Begin);

                    // need to deal with arrays of aggregates. Can't seem to deal with this nicely.
                    for (int i = 0; i < this.bandCalDataTypeA.MaxNumberOfBands(); i++)
                    {
                        // Read all parameters for each band
                        band_cal_struct_TypeA bandCalData = this.bandCalDataTypeA.bandCalArray[i];
                        // bandCalData is a struct copy. Its array fields (apc_cal, rssi_cal,
                        // noise_squelch_threshold, band_name) point to the same arrays as
                        // bandCalArray[i], so their elements change there at once. Scalar fields
                        // reach the array only through the write-back at the end of the loop body.
                        bandCalData.structure_revision_level = fileReader.ReadUInt16();
                        bandCalData.reserved_align_32 = fileReader.ReadUInt16();
                        // Frequency limits are 32-bit, matching the Write(uint) calls in the save.
                        bandCalData.tx_freq_range.min = fileReader.ReadUInt32();
                        bandCalData.tx_freq_range.max = fileReader.ReadUInt32();
                        bandCalData.rx_freq_range.min = fileReader.ReadUInt32();
                        bandCalData.rx_freq_range.max = fileReader.ReadUInt32();
                        bandCalData.iq_cal.ioff = fileReader.ReadInt16();
                        bandCalData.iq_cal.qoff = fileReader.ReadInt16();
                        bandCalData.iq_cal.ia = fileReader.ReadInt16();
                        bandCalData.iq_cal.qa = fileReader.ReadInt16();
                        bandCalData.iq_cal.iv = fileReader.ReadInt16();
                        bandCalData.iq_cal.qv = fileReader.ReadInt16();
                        for (int j = 0; j < bandCalData.apc_cal.Length; j++)
                        {
                            bandCalData.apc_cal[j].tx_power_in_dbm_x_10 = fileReader.ReadUInt16();
                        }
                        for (int j = 0; j < bandCalData.apc_cal.Length; j++)
                        {
                            bandCalData.apc_cal[j].dac_value = fileReader.ReadUInt16();
                        }
                        for (int j = 0; j < bandCalData.rssi_cal.Length; j++)
                        {
                            bandCalData.rssi_cal[j].rx_power_in_dbm_x_10 = fileReader.ReadInt16();
                        }
                        for (int j = 0; j < bandCalData.rssi_cal.Length; j++)
                        {
                            bandCalData.rssi_cal[j].adc_value = fileReader.ReadInt16();
                        }
                        for (int j = 0; j < bandCalData.noise_squelch_threshold.Length; j++)
                        {
                            bandCalData.noise_squelch_threshold[j] = fileReader.ReadUInt16();
                        }
                        bandCalData.pad_16bits = fileReader.ReadUInt16();
                        bandCalData.band_id = fileReader.ReadUInt16();
                        // Read as signed shorts to fit short[]; the bit patterns are the same as
                        // those written.
                        for (int j = 0; j < bandCalData.band_name.Length; j++)
                        {
                            bandCalData.band_name[j] = fileReader.ReadInt16();
                        }
                        // A required write-back. Without it every scalar read above (revision,
                        // frequencies, IQ, pad, band_id) would be lost, while the array contents
                        // would still have changed.
                        this.bandCalDataTypeA.bandCalArray[i] = bandCalData;
                        DebugDisplayTypeABandData(bandCalData);
                    }
                    fileReader.Close();
                }
            }
        }
        /// <summary>
        /// Writes the twelve battery words at 8 + 8 + 704 = 720, directly after the eight band
        /// records, for 24 bytes, so a freshly written Type A file ends at byte 744. The offset
        /// depends on bandCalDataTypeA.Size(), so any change to the band layout moves this block.
        /// </summary>
        void SaveBatteryCalDataToFile(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                using (var fileWriter = new BinaryWriter(fileStream))
                {
                    // Computed in UInt16. The Type A values 8, 8 and 704 sum to 720, well inside
                    // range.
                    UInt16 seek = 8;
                    seek += Convert.ToUInt16(Marshal.SizeOf(this.globalCalData));
                    seek += this.bandCalDataTypeA.Size();
                    fileWriter.Seek(seek, SeekOrigin.Begin);
                    // manually write everything out.
                    
                    fileWriter.Write(this.batteryCalData.structure_revision_level);
                    fileWriter.Write(this.batteryCalData.reserved_align_32);
                    fileWriter.Write(this.batteryCalData.battery_voltage_cal_1);
                    fileWriter.Write(this.batteryCalData.battery_voltage_cal_2);
                    fileWriter.Write(this.batteryCalData.spare_1);
                    fileWriter.Write(this.batteryCalData.spare_2);
                    fileWriter.Write(this.batteryCalData.spare_3);
                    fileWriter.Write(this.batteryCalData.spare_4);
                    fileWriter.Write(this.batteryCalData.spare_5);
                    fileWriter.Write(this.batteryCalData.spare_6);
                    fileWriter.Write(this.batteryCalData.spare_7);
                    fileWriter.Write(this.batteryCalData.spare_8);
                    fileWriter.Close();
                    DebugDisplayBatteryData(batteryCalData);
                }
            }
        }

        /// <summary>
        /// Reads the twelve words back from offset 720. The first two are unsigned and the voltage
        /// and spare words signed (ReadInt16), matching the battery_cal_class field types.
        /// </summary>
        void ReadBatteryCalDataFromFile(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (var fileReader = new BinaryReader(fileStream))
                {
                    UInt16 seek = 8;
                    seek += Convert.ToUInt16(Marshal.SizeOf(this.globalCalData));
                    seek += this.bandCalDataTypeA.Size();
                    fileStream.Seek(seek, SeekOrigin.Begin);
                    // Order must match SaveBatteryCalDataToFile word for word.
                    this.batteryCalData.structure_revision_level = fileReader.ReadUInt16();
                    this.batteryCalData.reserved_align_32 = fileReader.ReadUInt16();
                    this.batteryCalData.battery_voltage_cal_1 = fileReader.ReadInt16();
                    this.batteryCalData.battery_voltage_cal_2 = fileReader.ReadInt16();
                    this.batteryCalData.spare_1 = fileReader.ReadInt16();
                    this.batteryCalData.spare_2 = fileReader.ReadInt16();
                    this.batteryCalData.spare_3 = fileReader.ReadInt16();
                    this.batteryCalData.spare_4 = fileReader.ReadInt16();
                    this.batteryCalData.spare_5 = fileReader.ReadInt16();
                    this.batteryCalData.spare_6 = fileReader.ReadInt16();
                    this.batteryCalData.spare_7 = fileReader.ReadInt16();
                    this.batteryCalData.spare_8 = fileReader.ReadInt16();
                    fileReader.Close();
                    DebugDisplayBatteryData(batteryCalData);
                }
            }
        }
        
        /// <summary>
        /// Writes a Type B file. The header at 0 holds typeBVersion and two sizes: global first,
        /// then the Type B band struct. The shared global block goes at 8 and the single Type B
        /// record at 16. There is no battery block. Exceptions end in a message box, and nothing is
        /// returned.
        /// </summary>
        public void SaveTypeBDataToFile(string fileName)
        {
            try
            {
                string messageBoxCaption = "Calibration Data Save";
                FileMode fileMode = FileMode.OpenOrCreate;
                using (var fileStream = new FileStream(fileName, fileMode))
                {
                    using (var fileWriter = new BinaryWriter(fileStream))
                    {
                        fileWriter.Seek(0, SeekOrigin.Begin);
                        // Type B header: version at 0, global size at 2, band record size at 4.
                        fileWriter.Write(this.typeBVersion);
                        UInt16 dataSize = (UInt16)(Marshal.SizeOf(this.globalCalData));
                        fileWriter.Write(dataSize);
                        // The marshalled Type B record size, 728 bytes, compared with 704 for the
                        // eight Type A records.
                        dataSize = this.bandCalDataTypeB.Size();
                        fileWriter.Write(dataSize);
                        fileWriter.Close();
                    }
                }
                // Uses the same global writer as Type A, so the global block lands at offset 8
                // here as well.
                this.SaveGlobalCalDataToFile(fileName); 
                this.SaveTypeBBandCalDataToFile(fileName);
            }
            catch(Exception)
            {
                MessageBox.Show("Exception in saving Type B data to file.");
            }
        }
        
        /// <summary>
        /// Follows the Type A reader's pattern with two size checks. The global size must be 8 and
        /// the band size must equal Marshal.SizeOf of the Type B struct. On a match it loads the
        /// global data from offset 8 and the record from 16. On a mismatch nothing is loaded and
        /// false is returned; an exception also shows a dialog and returns false.
        /// </summary>
        public bool ReadTypeBDataFromFile(string fileName)
        {
            bool isOKSize = true;
            bool retval = true;
            try
            {
                string messageBoxCaption = "Calibration Data Read Failed";
                FileMode fileMode = FileMode.Open;
                { // restrict the scope of fs
                    using (var fileStream = new FileStream(fileName, fileMode, FileAccess.Read))
                    {
                        using (var fileReader = new BinaryReader(fileStream))
                        {
                            fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
                            UInt16 versionNumber = fileReader.ReadUInt16(); // skip version number
                            UInt16 dataSize = fileReader.ReadUInt16();
                            // Same global check as Type A; the header word at offset 2 must be 8.
                            if (dataSize != Marshal.SizeOf(this.globalCalData))
                            {
                                string errorMessage = String.Format("Size of the global data in file is {0}. This is not the current size which is {1}", dataSize, Marshal.SizeOf(this.globalCalData));
                                MessageBox.Show(errorMessage, messageBoxCaption);
                                isOKSize = false;
                            }
                            dataSize = fileReader.ReadUInt16();
                            // Checks the word at offset 4, which must be 728.
                            if (dataSize != this.bandCalDataTypeB.Size())
                            {
                                string errorMessage = String.Format("Size of the band data in file is {0}. This is not the current size which is {1}", dataSize, this.bandCalDataTypeB.Size());
                                MessageBox.Show(errorMessage, messageBoxCaption);
                                isOKSize = false;
                            }
                            fileReader.Close();
                        }
                    }
                }
                // Both sizes must match before anything in memory is touched.
                if (isOKSize)
                {
                    this.ReadGlobalCalDataFromFile(fileName);
                    this.ReadTypeBBandCalDataFromFile(fileName);
                }
                else
                {
                    retval = false; 
                }
            }
            catch(Exception)
            {
                retval = false;
                MessageBox.Show("Exception in reading Type B data from file.");
            }
            return retval;
        }

        /// <summary>
        /// Writes every field of the single Type B record at offset 16 in declaration order, the
        /// order the reader and ToByteArray also use. Loop counts come from the arrays allocated in
        /// band_cal_class_TypeB's constructor. If those lengths differ from the SizeConst values,
        /// the written record length no longer equals the size stored in the header.
        /// </summary>
        void SaveTypeBBandCalDataToFile(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                using (var fileWriter = new BinaryWriter(fileStream))
                {
                    // The record starts at 8 + 8 = 16, the same offset as the first Type A band.
                    UInt16 seek = 8;
                    seek += Convert.ToUInt16(Marshal.SizeOf(this.globalCalData));
                    fileWriter.Seek(seek, SeekOrigin.Begin);
                    // A struct copy used only for reading. Its arrays are the stored arrays, so no
                    // write-back is needed.
                    band_cal_struct_TypeB bandCalStructTypeB = this.bandCalDataTypeB.bandCalStructTypeB;
                    fileWriter.Write(bandCalStructTypeB.structure_revision_level);
                    fileWriter.Write(bandCalStructTypeB.pad_16bits_1);
                    fileWriter.Write(bandCalStructTypeB.tx_freq_range.min);
                    fileWriter.Write(bandCalStructTypeB.tx_freq_range.max);
                    fileWriter.Write(bandCalStructTypeB.rx_freq_range.min);
                    fileWriter.Write(bandCalStructTypeB.rx_freq_range.max);
                    // Four tables of six words each, in the order ecp_tx_driver_cal,
                    // OTP_tx_driver_cal, ecp_tx_HPA_cal, OTP_tx_HPA_cal.
                    for(int i = 0; i < bandCalStructTypeB.ecp_tx_driver_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.ecp_tx_driver_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.OTP_tx_driver_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.OTP_tx_driver_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.ecp_tx_HPA_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.ecp_tx_HPA_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.OTP_tx_HPA_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.OTP_tx_HPA_cal[i]);
                    }
                    // Each apc_cal_struct_TypeB block is the watts word followed by 20 control
                    // words and 20 sense words: 41 words, or 82 bytes, per power level. The low,
                    // mid and high levels follow one another.
                    fileWriter.Write(bandCalStructTypeB.low_power_tx_cal.watts);
                    for(int i = 0; i < bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.low_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.low_power_tx_cal.txpwr_sense[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.mid_power_tx_cal.watts);
                    for(int i = 0; i < bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.mid_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.mid_power_tx_cal.txpwr_sense[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.high_power_tx_cal.watts);
                    for(int i = 0; i < bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.high_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.high_power_tx_cal.txpwr_sense[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.max_power_watts);
                    // rx_AGC_control_cal is a single word; the band-pass table after it has three.
                    fileWriter.Write(bandCalStructTypeB.rx_AGC_control_cal);
                    for(int i = 0; i < bandCalStructTypeB.rx_BPF_control_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.rx_BPF_control_cal[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.vco_cont);
                    for(int i = 0; i < bandCalStructTypeB.omap_osc_data.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.omap_osc_data[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.ADCPGA_tx_audio_att_int);
                    fileWriter.Write(bandCalStructTypeB.ADCPGA_tx_audio_att_ext);
                    // Each RSSI level is one signed power word followed by five unsigned ADC
                    // words, 12 bytes, in strong, medium, weak order.
                    fileWriter.Write(bandCalStructTypeB.rssi_strong_cal.rx_power_in_dbm_x_10);
                    for(int i = 0; i < bandCalStructTypeB.rssi_strong_cal.adc_value.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.rssi_strong_cal.adc_value[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.rssi_medium_cal.rx_power_in_dbm_x_10);
                    for(int i = 0; i < bandCalStructTypeB.rssi_medium_cal.adc_value.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.rssi_medium_cal.adc_value[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.rssi_weak_cal.rx_power_in_dbm_x_10);
                    for(int i = 0; i < bandCalStructTypeB.rssi_weak_cal.adc_value.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.rssi_weak_cal.adc_value[i]);
                    }
                    // Each squelch set writes its open table, then its close table, in the order
                    // wideband, narrowband, C4FM. The xnb set comes much later, after the IQ sets.
                    for(int i = 0; i < bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[i]);
                    }
                    // Two six-word TCG tables; after them, scalars and 20-word analog tables
                    // alternate, and that order must be kept exactly.
                    for(int i = 0; i < bandCalStructTypeB.ECP_wideband_TCG_dev.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.ECP_wideband_TCG_dev[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.ECP_narrowband_TCG_dev.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.ECP_narrowband_TCG_dev[i]);
                    }
                    // This scalar sits between the TCG tables and the wideband analog table.
                    fileWriter.Write(bandCalStructTypeB.ECP_DCG_dev_Scalar);
                    for(int i = 0; i < bandCalStructTypeB.ECP_wideband_analog_dev.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.ECP_wideband_analog_dev[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.ECP_wideband_data_dev_scalar);
                    for(int i = 0; i < bandCalStructTypeB.ECP_narrowband_analog_dev.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.ECP_narrowband_analog_dev[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.ECP_narrowband_4800_data_dev_scalar);
                    fileWriter.Write(bandCalStructTypeB.ECP_narrowband_9600_data_dev_Scalar);
                    fileWriter.Write(bandCalStructTypeB.ECP_C4FM_data_dev_scalar);
                    fileWriter.Write(bandCalStructTypeB.OTP_M4FM_data_dev_scalar);
                    fileWriter.Write(bandCalStructTypeB.regulatory_options);
                    fileWriter.Write(bandCalStructTypeB.pad_16bits_2);
                    fileWriter.Write(bandCalStructTypeB.band_id);
                    // 16 two-byte name values, 32 bytes.
                    for(int i = 0; i < bandCalStructTypeB.band_name.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.band_name[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.reserve_for_speaker_gain_ctrl);
                    fileWriter.Write(bandCalStructTypeB.reserve_for_microphone_gain_ctrl);
                    fileWriter.Write(bandCalStructTypeB.modulation_scalar1);
                    fileWriter.Write(bandCalStructTypeB.modulation_scalar2);
                    fileWriter.Write(bandCalStructTypeB.iq_cm_adj_level);
                    // Four IQ sets of six signed words each, 48 bytes, written set by set rather
                    // than field by field across sets.
                    for (int i = 0; i < bandCalStructTypeB.iq_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.iq_cal[i].ioff);
                        fileWriter.Write(bandCalStructTypeB.iq_cal[i].qoff);
                        fileWriter.Write(bandCalStructTypeB.iq_cal[i].ia);
                        fileWriter.Write(bandCalStructTypeB.iq_cal[i].qa);
                        fileWriter.Write(bandCalStructTypeB.iq_cal[i].iv);
                        fileWriter.Write(bandCalStructTypeB.iq_cal[i].qv);
                    }
                    fileWriter.Write(bandCalStructTypeB.low_power_watts_700);
                    fileWriter.Write(bandCalStructTypeB.modulation_scalar1_non_800_norm);
                    fileWriter.Write(bandCalStructTypeB.modulation_scalar2_non_800_norm);
                    for(int i = 0; i < bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[i]);
                    }
                    for(int i = 0; i < bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[i]);
                    }
                    fileWriter.Write(bandCalStructTypeB.battery_voltage_cal_1);
                    fileWriter.Write(bandCalStructTypeB.battery_voltage_cal_2);
                    fileWriter.Write(bandCalStructTypeB.adcpga_tx_audio_att_rear);
                    fileWriter.Write(bandCalStructTypeB.tx_drv_idq_control);
                    fileWriter.Write(bandCalStructTypeB.tx_final_idq_control_1);
                    fileWriter.Write(bandCalStructTypeB.tx_final_idq_control_2);
                    // Two single bytes through Write(byte), one byte each. Together they keep
                    // lsm_afc_offset on an even offset (686).
                    fileWriter.Write(bandCalStructTypeB.tr_switch_attenuation_dbm);
                    fileWriter.Write(bandCalStructTypeB.tr_switch_attenuation_dbm_padding);
                    fileWriter.Write(bandCalStructTypeB.lsm_afc_offset);
                    
                    // Twenty spare words end the record at byte 728 of the record, or 744 in the
                    // file.
                    for(int i = 0; i < bandCalStructTypeB.spare_words.Length; i++)
                    {
                        fileWriter.Write(bandCalStructTypeB.spare_words[i]);
                    }
                    fileWriter.Close();
                    DebugDisplayTypeBBandData(bandCalStructTypeB);
                }
            }
        }

        /// <summary>
        /// Reads the record from offset 16 in exactly the order SaveTypeBBandCalDataToFile writes
        /// it, so any reordering on one side must be copied to the other. It works on a struct copy
        /// whose arrays are shared with bandCalStructTypeB: array contents change as they are read,
        /// and scalars are stored by the assignment at the end.
        /// </summary>
        void ReadTypeBBandCalDataFromFile(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (var fileReader = new BinaryReader(fileStream))
                {
                    int seek = 8;
                    seek += Marshal.SizeOf(this.globalCalData);
                    // 8 + 8 = 16, the same start the writer uses.
                    fileStream.Seek(seek, SeekOrigin.Begin);
                    // Read all parameters for each band
                    band_cal_struct_TypeB bandCalData = this.bandCalDataTypeB.bandCalStructTypeB;
                    bandCalData.structure_revision_level = fileReader.ReadUInt16();
                    bandCalData.pad_16bits_1 = fileReader.ReadUInt16();
                    bandCalData.tx_freq_range.min = fileReader.ReadUInt32();
                    bandCalData.tx_freq_range.max = fileReader.ReadUInt32();
                    bandCalData.rx_freq_range.min = fileReader.ReadUInt32();
                    bandCalData.rx_freq_range.max = fileReader.ReadUInt32();
                    for(int i = 0; i < bandCalData.ecp_tx_driver_cal.Length; i++)
                    {
                        bandCalData.ecp_tx_driver_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.OTP_tx_driver_cal.Length; i++)
                    {
                        bandCalData.OTP_tx_driver_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.ecp_tx_HPA_cal.Length; i++)
                    {
                        bandCalData.ecp_tx_HPA_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.OTP_tx_HPA_cal.Length; i++)
                    {
                        bandCalData.OTP_tx_HPA_cal[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.low_power_tx_cal.watts = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.low_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        bandCalData.low_power_tx_cal.txpwr_ctrl[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.low_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        bandCalData.low_power_tx_cal.txpwr_sense[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.mid_power_tx_cal.watts = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.mid_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        bandCalData.mid_power_tx_cal.txpwr_ctrl[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.mid_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        bandCalData.mid_power_tx_cal.txpwr_sense[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.high_power_tx_cal.watts = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.high_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        bandCalData.high_power_tx_cal.txpwr_ctrl[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.high_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        bandCalData.high_power_tx_cal.txpwr_sense[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.max_power_watts = fileReader.ReadUInt16();
                    bandCalData.rx_AGC_control_cal = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.rx_BPF_control_cal.Length; i++)
                    {
                        bandCalData.rx_BPF_control_cal[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.vco_cont = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.omap_osc_data.Length; i++)
                    {
                        bandCalData.omap_osc_data[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.ADCPGA_tx_audio_att_int = fileReader.ReadUInt16();
                    bandCalData.ADCPGA_tx_audio_att_ext = fileReader.ReadUInt16();
                    // Power words are signed (ReadInt16) and ADC words unsigned, matching
                    // rssi_cal_struct_TypeB.
                    bandCalData.rssi_strong_cal.rx_power_in_dbm_x_10 = fileReader.ReadInt16();
                    for(int i = 0; i < bandCalData.rssi_strong_cal.adc_value.Length; i++)
                    {
                        bandCalData.rssi_strong_cal.adc_value[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.rssi_medium_cal.rx_power_in_dbm_x_10 = fileReader.ReadInt16();
                    for(int i = 0; i < bandCalData.rssi_medium_cal.adc_value.Length; i++)
                    {
                        bandCalData.rssi_medium_cal.adc_value[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.rssi_weak_cal.rx_power_in_dbm_x_10 = fileReader.ReadInt16();
                    for(int i = 0; i < bandCalData.rssi_weak_cal.adc_value.Length; i++)
                    {
                        bandCalData.rssi_weak_cal.adc_value[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.wideband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        bandCalData.wideband_squelch_cal.open_squelch_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.wideband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        bandCalData.wideband_squelch_cal.close_squelch_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.narrowband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        bandCalData.narrowband_squelch_cal.open_squelch_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.narrowband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        bandCalData.narrowband_squelch_cal.close_squelch_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.C4FM_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        bandCalData.C4FM_squelch_cal.open_squelch_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.C4FM_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        bandCalData.C4FM_squelch_cal.close_squelch_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.ECP_wideband_TCG_dev.Length; i++)
                    {
                        bandCalData.ECP_wideband_TCG_dev[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.ECP_narrowband_TCG_dev.Length; i++)
                    {
                        bandCalData.ECP_narrowband_TCG_dev[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.ECP_DCG_dev_Scalar = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.ECP_wideband_analog_dev.Length; i++)
                    {
                        bandCalData.ECP_wideband_analog_dev[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.ECP_wideband_data_dev_scalar = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.ECP_narrowband_analog_dev.Length; i++)
                    {
                        bandCalData.ECP_narrowband_analog_dev[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.ECP_narrowband_4800_data_dev_scalar = fileReader.ReadUInt16();
                    bandCalData.ECP_narrowband_9600_data_dev_Scalar = fileReader.ReadUInt16();
                    bandCalData.ECP_C4FM_data_dev_scalar = fileReader.ReadUInt16();
                    bandCalData.OTP_M4FM_data_dev_scalar = fileReader.ReadUInt16();
                    bandCalData.regulatory_options = fileReader.ReadUInt16();
                    bandCalData.pad_16bits_2 = fileReader.ReadUInt16();
                    bandCalData.band_id = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.band_name.Length; i++)
                    {
                        bandCalData.band_name[i] = fileReader.ReadInt16();
                    }
                    bandCalData.reserve_for_speaker_gain_ctrl = fileReader.ReadUInt16();
                    bandCalData.reserve_for_microphone_gain_ctrl = fileReader.ReadUInt16();
                    bandCalData.modulation_scalar1 = fileReader.ReadUInt16();
                    bandCalData.modulation_scalar2 = fileReader.ReadUInt16();
                    bandCalData.iq_cm_adj_level = fileReader.ReadUInt16();
                    // Four sets, six signed words each, read set by set to match the writer.
                    for (int i = 0; i < bandCalData.iq_cal.Length; i++)
                    {
                        bandCalData.iq_cal[i].ioff = fileReader.ReadInt16();
                        bandCalData.iq_cal[i].qoff = fileReader.ReadInt16();
                        bandCalData.iq_cal[i].ia = fileReader.ReadInt16();
                        bandCalData.iq_cal[i].qa = fileReader.ReadInt16();
                        bandCalData.iq_cal[i].iv = fileReader.ReadInt16();
                        bandCalData.iq_cal[i].qv = fileReader.ReadInt16();

                    }
                    bandCalData.low_power_watts_700 = fileReader.ReadUInt16();
                    bandCalData.modulation_scalar1_non_800_norm = fileReader.ReadUInt16();
                    bandCalData.modulation_scalar2_non_800_norm = fileReader.ReadUInt16();
                    for(int i = 0; i < bandCalData.xnb_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        bandCalData.xnb_squelch_cal.open_squelch_cal[i] = fileReader.ReadUInt16();
                    }
                    for(int i = 0; i < bandCalData.xnb_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        bandCalData.xnb_squelch_cal.close_squelch_cal[i] = fileReader.ReadUInt16();
                    }
                    bandCalData.battery_voltage_cal_1 = fileReader.ReadUInt16();
                    bandCalData.battery_voltage_cal_2 = fileReader.ReadUInt16();
                    bandCalData.adcpga_tx_audio_att_rear = fileReader.ReadUInt16();
                    bandCalData.tx_drv_idq_control = fileReader.ReadUInt16();
                    bandCalData.tx_final_idq_control_1 = fileReader.ReadUInt16();
                    bandCalData.tx_final_idq_control_2 = fileReader.ReadUInt16();
                    // Two ReadByte calls to match the two Write(byte) calls. Reading these as one
                    // UInt16 would use up the same 2 bytes but set neither field.
                    bandCalData.tr_switch_attenuation_dbm = fileReader.ReadByte();
                    bandCalData.tr_switch_attenuation_dbm_padding = fileReader.ReadByte();
                    // Signed, matching the Int16 field.
                    bandCalData.lsm_afc_offset = fileReader.ReadInt16();

                    for(int i = 0; i < bandCalData.spare_words.Length; i++)
                    {
                        bandCalData.spare_words[i] = fileReader.ReadUInt16();
                    }
                    // Write-back of the copy. Leaving it out would drop every scalar read above,
                    // while the arrays would still hold new values.
                    this.bandCalDataTypeB.bandCalStructTypeB = bandCalData;
                    fileReader.Close();
                    DebugDisplayTypeBBandData(bandCalData);
                }
            }
        }

        void DebugDisplayGlobalData(global_cal_class classGlobal)
        {
        }
        void DebugDisplayTypeABandData(band_cal_struct_TypeA structTypeA)
        {
            byte[] temp = new byte[32];
            Buffer.BlockCopy(structTypeA.band_name, 0, temp, 0, temp.Count<byte>());
        }

        void DebugDisplayBatteryData(battery_cal_class classbattery)
        {
        }
        void DebugDisplayTypeBBandData(band_cal_struct_TypeB structTypeB)
        {
            byte[] temp = new byte[32];
            Buffer.BlockCopy(structTypeB.band_name, 0, temp, 0, temp.Count<byte>());
        }

        /// <summary>
        /// Sequential layout of four UInt16 fields, so Marshal.SizeOf gives 8 with no padding. That
        /// 8 is the global size stored in both file headers and the length of this block's byte
        /// buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class global_cal_class
        {
            public UInt16 structure_revision_level;
            public UInt16 number_of_bands;
            public UInt16 afc;
            public UInt16 passed_factory_test;

            /// <summary>
            /// Besides zeroing its own fields, it writes 0 into the static
            /// OMAPCalData.numberOfBands, so constructing one anywhere resets the shared band
            /// count. OMAPCalData's constructor sets the count back to 1 afterwards.
            /// passed_factory_test keeps the default 0 of a new object.
            /// </summary>
            public global_cal_class()
            {
                this.structure_revision_level = 0;
                this.number_of_bands = 0;
                OMAPCalData.numberOfBands = 0;
                this.afc = 0;
            }

            /// <summary>
            /// Builds an 8-byte buffer with each field in big-endian order on a little-endian host.
            /// For example, number_of_bands = 3 gives bytes 0x00 0x03 at offsets 2–3. On an
            /// exception it shows a message box and returns whatever was filled.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] buf = null;
                try
                {
                    // Sized from the marshalled layout. A new field would grow the buffer, but its
                    // bytes stay zero unless a matching copy step is added below.
                    int size = Marshal.SizeOf(this);
                    buf = new byte[size];

                    int offset = 0;
                    // BitConverter.GetBytes uses host byte order; the Reverse that follows turns
                    // each little-endian word big-endian in place inside buf.
                    Buffer.BlockCopy(BitConverter.GetBytes(structure_revision_level), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(number_of_bands), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(afc), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(passed_factory_test), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;                  
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in converting global data to byte array.");
                }
                return buf; ;
            }
            /// <summary>
            /// Copies Size() = 8 bytes from unmanaged memory at ptr, so ptr must point to at least
            /// 8 readable bytes, then swaps and decodes each word. It also stores number_of_bands
            /// in the static numberOfBands, which band_cal_class_TypeA.FromByteArray uses as its
            /// loop count, so call this before decoding Type A bands.
            /// </summary>
            public bool FromByteArray(IntPtr ptr)
            {
                bool retval = true;
                try
                {
                    byte[] buf = new byte[this.Size()];
                    Marshal.Copy(ptr, buf, 0, this.Size());
                    int offset = 0;

                    // The swap happens in the local copy, so the source memory at ptr is left as
                    // it was.
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.structure_revision_level = BitConverter.ToUInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.number_of_bands = BitConverter.ToUInt16(buf, offset);
                    offset += Int16Length;
                    // This must run before the band decode. A value of 3 makes the band decoder
                    // fill only bandCalArray[0..2]. A value above 8 makes it index past the array
                    // and return false.
                    OMAPCalData.numberOfBands = this.number_of_bands;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.afc = BitConverter.ToUInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.passed_factory_test = BitConverter.ToUInt16(buf, offset);
                    offset += Int16Length;               
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in getting global data from byte array");
                    retval = false;
                }

                return retval;
            }

            /// <summary>
            /// Gives the same value the file code gets from Marshal.SizeOf(globalCalData): 8.
            /// </summary>
            public UInt16 Size()
            {
                UInt16 size = (UInt16)Marshal.SizeOf(this);
                return size;
            }
        } // global_cal_class

        /// <summary>
        /// Values run FileA = 0, FileB = 1, RadioA = 2, RadioB = 3, None = 4. OMAPCalData's
        /// constructor starts fileOrRadioData at None.
        /// </summary>
        public enum FileOrRadioData
        {
            FileA = 0,
            FileB,
            RadioA,
            RadioB,
            None
        }
        
        /// <summary>
        /// One band's Type A calibration record, 88 bytes when marshalled. The ByValArray SizeConst
        /// values fix the array lengths for Marshal.SizeOf, but the managed arrays must still be
        /// allocated separately before any serializer uses them; band_cal_class_TypeA's constructor
        /// does that. The uint frequency fields give the struct 4-byte alignment, and 88 is already
        /// a multiple of 4, so no tail padding is added.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct band_cal_struct_TypeA
        {
            public UInt16 structure_revision_level;
            public UInt16 reserved_align_32;
            public freq_range_struct tx_freq_range;
            public freq_range_struct rx_freq_range;

            public iq_cal_struct iq_cal; // 12 bytes
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public apc_cal_struct[] apc_cal;   // 2 * 4 = 8 bytes
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public rssi_cal_struct[] rssi_cal; // 2 * 4 = 8 bytes
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] noise_squelch_threshold; // word_16 array size 2 2 * 2 = 4bytes
            public UInt16 pad_16bits; // 2 bytes // pad to remember alignment
            
            // bands_selected struct
            public UInt16 band_id;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public short[] band_name;
            /// <summary>
            /// Reinterprets the 16 shorts as 32 raw bytes in host order and decodes them as UTF-8.
            /// Zero bytes are not trimmed, so a stored "Band 1" yields those 6 characters followed
            /// by 26 '\0' characters. It throws if band_name was never allocated.
            /// </summary>
            public string Band_Name
            {
                get
                {
                    byte[] outArr = new byte[(band_name.Length * 2)];
                    Buffer.BlockCopy(band_name, 0, outArr, 0, outArr.Length);
                    return Encoding.UTF8.GetString(outArr);
                }
            }

            /// <summary>
            /// Packs the record into an 88-byte buffer, big-endian on a little-endian host, in
            /// struct order. The exception is the APC and RSSI pairs, which are emitted index 1
            /// first, then index 0. FromByteArray reads them back in that same order, so a round
            /// trip keeps each pair at its original index. On an exception, such as a null array,
            /// it shows a message box and returns the buffer as filled so far.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] buf = null;
                try
                {
                    // Marshal.SizeOf(this) is 88, and the steps below write exactly 88 bytes.
                    int size = Marshal.SizeOf(this);
                    buf = new byte[size];

                    int offset = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes(structure_revision_level), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(reserved_align_32), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    // uint frequency limits take four bytes and a four-byte reverse.
                    Buffer.BlockCopy(BitConverter.GetBytes(tx_freq_range.min), 0, buf, offset, Int32Length);
                    Array.Reverse(buf, offset, Int32Length); // little to big
                    offset += Int32Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(tx_freq_range.max), 0, buf, offset, Int32Length);
                    Array.Reverse(buf, offset, Int32Length); // little to big
                    offset += Int32Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rx_freq_range.min), 0, buf, offset, Int32Length);
                    Array.Reverse(buf, offset, Int32Length); // little to big
                    offset += Int32Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rx_freq_range.max), 0, buf, offset, Int32Length);
                    Array.Reverse(buf, offset, Int32Length); // little to big
                    offset += Int32Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.ioff), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.qoff), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.ia), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.qa), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.iv), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.qv), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    // Index 1 goes out before index 0. FromByteArray also reads [1] before [0], so
                    // the two must change together.
                    Buffer.BlockCopy(BitConverter.GetBytes(apc_cal[1].tx_power_in_dbm_x_10), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(apc_cal[1].dac_value), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(apc_cal[0].tx_power_in_dbm_x_10), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(apc_cal[0].dac_value), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_cal[1].rx_power_in_dbm_x_10), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_cal[1].adc_value), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_cal[0].rx_power_in_dbm_x_10), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_cal[0].adc_value), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    // noise_squelch_threshold goes out in index order, unlike the APC and RSSI
                    // pairs.
                    for (int i = 0; i < noise_squelch_threshold.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(noise_squelch_threshold[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    // The pad word is serialized like data so band_id and the name keep their
                    // offsets (52, 54 and 56 onward).
                    Buffer.BlockCopy(BitConverter.GetBytes(pad_16bits), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(band_id), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;
                    // Each short is swapped like any other word, so name bytes appear pairwise
                    // swapped compared with memory. "Ba" is held as the short 0x6142 and goes out
                    // as 0x61 0x42.
                    for (int i = 0; i < band_name.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(band_name[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in converting Type A band data struct to byte array.");
                }
                return buf;
            }

            /// <summary>
            /// Decodes an 88-byte big-endian record in ToByteArray's order. It reverses bytes in
            /// place in arr, so the caller's buffer is left in host order afterwards, and decoding
            /// the same buffer twice gives swapped values. apc_cal, rssi_cal,
            /// noise_squelch_threshold and band_name must already be allocated (lengths 2, 2, 2,
            /// 16) and arr must hold at least 88 bytes; there is no try here.
            /// </summary>
            public void FromByteArray(byte[] arr)
            {
                
                int offset = 0;
                // The in-place reverse turns each big-endian word into host order before
                // BitConverter reads it.
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.structure_revision_level = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.reserved_align_32 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int32Length); // little to big
                this.tx_freq_range.min = BitConverter.ToUInt32(arr, offset);
                offset += Int32Length;

                Array.Reverse(arr, offset, Int32Length); // little to big
                this.tx_freq_range.max = BitConverter.ToUInt32(arr, offset);
                offset += Int32Length;

                Array.Reverse(arr, offset, Int32Length); // little to big
                this.rx_freq_range.min = BitConverter.ToUInt32(arr, offset);
                offset += Int32Length;

                Array.Reverse(arr, offset, Int32Length); // little to big
                this.rx_freq_range.max = BitConverter.ToUInt32(arr, offset);
                offset += Int32Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.iq_cal.ioff = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.iq_cal.qoff = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.iq_cal.ia = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.iq_cal.qa = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.iq_cal.iv = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.iq_cal.qv = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                // [1] is read first, matching ToByteArray.
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.apc_cal[1].tx_power_in_dbm_x_10 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.apc_cal[1].dac_value = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.apc_cal[0].tx_power_in_dbm_x_10 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.apc_cal[0].dac_value = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.rssi_cal[1].rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.rssi_cal[1].adc_value = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.rssi_cal[0].rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.rssi_cal[0].adc_value = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < noise_squelch_threshold.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.noise_squelch_threshold[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.pad_16bits = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.band_id = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < band_name.Length; i++)
                {
                    // After the swap the two bytes are in host order, and BlockCopy puts them at
                    // byte offset i*2 of band_name, restoring the short exactly as ToByteArray
                    // read it.
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    // MDA has these as bytes. May need to convert 16bit to 8 bit on FWConfigs side. 
                    Buffer.BlockCopy(arr, offset, this.band_name, i * Int16Length, Int16Length);
                    offset += Int16Length;
                }
            }
        }

        /// <summary>
        /// Owns the fixed array of eight Type A band records and handles them as one block. Size()
        /// is the full 8 × 88 = 704 bytes used by files and whole buffers, while FromByteArray and
        /// SizeFromRadio work with only the first numberOfBands records.
        /// </summary>
        public class band_cal_class_TypeA
        {
            // processors version 8 does (BpFH) from, where B is bands, p is pad, F is fix size
            // the struct version will not meet F alignment, so the file will have to be aligned 
            private const UInt16 maxNumberOfBands = 8; // This needs to be considered when code is added for P25 only device.
            /// <summary>
            /// An array of structs. Code that edits bandCalArray[i] through a local copy must
            /// assign it back, although the arrays inside are shared with such copies.
            /// </summary>
            public band_cal_struct_TypeA[] bandCalArray;
            /// <summary>
            /// Allocates each record's arrays before InitializeBand runs, because a new struct
            /// array holds null array fields and InitializeBand loops over their lengths. The
            /// lengths 2, 2, 2 and 16 must equal the SizeConst values so the serializers produce
            /// the 88 bytes Size() promises.
            /// </summary>
            public band_cal_class_TypeA()
            {
                this.bandCalArray = new band_cal_struct_TypeA[maxNumberOfBands];
                for (int i = 0; i < this.bandCalArray.Count(); i++)
                {
                    // This three lines is necessary to handle arrays inside an array
                    this.bandCalArray[i].apc_cal = new apc_cal_struct[2];
                    this.bandCalArray[i].noise_squelch_threshold = new UInt16[2];
                    this.bandCalArray[i].rssi_cal = new rssi_cal_struct[2];
                    this.bandCalArray[i].band_name = new short[arrayLengthBandName];
                    InitializeBand(i);
                }
            }

            /// <summary>
            /// Zeroes the frequencies, IQ, APC, RSSI, squelch and name of slot i and sets its
            /// band_id. structure_revision_level, reserved_align_32 and pad_16bits are not touched.
            /// i must be in 0–7 or the array index throws.
            /// </summary>
            public void InitializeBand(int i)
            {
                this.bandCalArray[i].tx_freq_range.min = 0;
                this.bandCalArray[i].tx_freq_range.max = 0;
                this.bandCalArray[i].rx_freq_range.min = 0;
                this.bandCalArray[i].rx_freq_range.max = 0;
                this.bandCalArray[i].iq_cal.ioff = 0;
                this.bandCalArray[i].iq_cal.ia = 0;
                this.bandCalArray[i].iq_cal.iv = 0;
                this.bandCalArray[i].iq_cal.qoff = 0;
                this.bandCalArray[i].iq_cal.qa = 0;
                this.bandCalArray[i].iq_cal.qv = 0;
                for (int j = 0; j < this.bandCalArray[i].apc_cal.Length; j++)
                {
                    this.bandCalArray[i].apc_cal[j].tx_power_in_dbm_x_10 = 0;
                    this.bandCalArray[i].apc_cal[j].dac_value = 0;
                }
                for (int j = 0; j < this.bandCalArray[i].rssi_cal.Length; j++)
                {
                    this.bandCalArray[i].rssi_cal[j].rx_power_in_dbm_x_10 = 0;
                    this.bandCalArray[i].rssi_cal[j].adc_value = 0;
                }
                for (int j = 0; j < this.bandCalArray[i].noise_squelch_threshold.Length; j++)
                {
                    this.bandCalArray[i].noise_squelch_threshold[j] = 0;
                }
                // The id is the slot index, so the eight default records carry ids 0 through 7.
                this.bandCalArray[i].band_id = (UInt16)i;
                for (int j = 0; j < this.bandCalArray[i].band_name.Length; j++)
                {
                    this.bandCalArray[i].band_name[j] = 0;
                }
            }

            /// <summary>
            /// Concatenates all eight band records into a 704-byte buffer, record i at byte i × 88,
            /// whatever numberOfBands holds. Any exception shows a message box and returns the
            /// buffer as filled so far.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] buf = null;
                try
                {
                    buf = new byte[this.Size()];
                    for (int i = 0; i < maxNumberOfBands; i++)
                    {
                        // The record size is taken from element 0; every element has the same
                        // struct type, so it is 88 for all of them.
                        int size = Marshal.SizeOf(bandCalArray[0]);
                        Buffer.BlockCopy(this.bandCalArray[i].ToByteArray(), 0, buf, (i * size), size);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in converting Type A band data class to byte array.");
                }
                return buf;
            }
            /// <summary>
            /// Copies the full Size() = 704 bytes from ptr, so the source must hold that many, then
            /// decodes only the first numberOfBands records. Slots past that count keep their old
            /// values. If numberOfBands exceeds 8 the loop indexes past the array; the exception is
            /// caught, a message box is shown and false returned, with the earlier bands already
            /// decoded.
            /// </summary>
            public bool FromByteArray(IntPtr ptr)
            {
                bool retval = true;
                try
                {
                    byte[] buf = new byte[this.Size()];
                    Marshal.Copy(ptr, buf, 0, this.Size());
                    // Uses the shared static count, so global_cal_class.FromByteArray should
                    // already have set it from the same buffer set.
                    for (int i = 0; i < numberOfBands; i++)
                    {
                        int size = Marshal.SizeOf(bandCalArray[0]);
                        byte[] tempArr = new byte[size];
                        // Slice i starts at i × 88; the third band (i = 2), for example, comes
                        // from bytes 176–263.
                        Buffer.BlockCopy(buf, i * size, tempArr, 0, size);
                        // The slice is a temporary copy, so the decoder's in-place swapping does
                        // not alter buf. Calling the method through the array indexer works on the
                        // element itself, not a copy, so the decoded values stay in bandCalArray.
                        this.bandCalArray[i].FromByteArray(tempArr);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting Type A band data class from byte array.");
                    retval = false;
                }
                return retval;
            }

            /// <summary>
            /// Always the eight-slot size, 88 × 8 = 704, independent of numberOfBands. The file
            /// header check and the battery offset depend on it.
            /// </summary>
            public UInt16 Size()
            {
                UInt16 size = 0;
                size = (ushort)(Marshal.SizeOf(bandCalArray[0]) * maxNumberOfBands);
                return size;
            }

            /// <summary>
            /// Byte count for numberOfBands records; 3 bands gives 264. The product is cast to
            /// ushort, so a count above 744 wraps (745 × 88 = 65560).
            /// </summary>
            public UInt16 SizeFromRadio()
            {
                UInt16 size = 0;
                size = (ushort)(Marshal.SizeOf(bandCalArray[0]) * numberOfBands);
                return size;
            }

            /// <summary>
            /// Exposes the constant 8 for the file reader's loop.
            /// </summary>
            public UInt16 MaxNumberOfBands()
            {
                return maxNumberOfBands;
            }
        } // band_cal_class_TypeA

        /// <summary>
        /// Twelve 16-bit words in sequential layout, 24 bytes marshalled. It is the third block of
        /// a Type A file and also has its own big-endian buffer form.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class battery_cal_class
        {
            public UInt16 structure_revision_level;
            public UInt16 reserved_align_32;
            public Int16 battery_voltage_cal_1;
            public Int16 battery_voltage_cal_2;
            public Int16 spare_1;
            public Int16 spare_2;
            public Int16 spare_3;
            public Int16 spare_4;
            public Int16 spare_5;
            public Int16 spare_6;
            public Int16 spare_7;
            public Int16 spare_8;
            /// <summary>
            /// Only the two voltage fields are set here; every other field keeps the default 0 of a
            /// new object.
            /// </summary>
            public battery_cal_class()
            {
                this.battery_voltage_cal_1 = 0;
                this.battery_voltage_cal_2 = 0;
            }

            /// <summary>
            /// Produces a 24-byte buffer, fields in declaration order, two bytes each, swapped to
            /// big-endian on a little-endian host. On an exception it shows a message box and
            /// returns the partial buffer.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] buf = null;
                try
                {
                    int size = Marshal.SizeOf(this);
                    buf = new byte[size];

                    int offset = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes(structure_revision_level), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(reserved_align_32), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(battery_voltage_cal_1), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(battery_voltage_cal_2), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(spare_1), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(spare_2), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(spare_3), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(spare_4), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(spare_5), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(spare_6), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(spare_7), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(spare_8), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting byte array from battery data.");
                }
                return buf;
            }

            /// <summary>
            /// Copies Marshal.SizeOf(this) = 24 bytes from ptr into a local buffer, so ptr must
            /// cover 24 bytes, then swaps and decodes each word. Fields decoded before a failing
            /// step stay updated, and the method returns false after a message box.
            /// </summary>
            public bool FromByteArray(IntPtr ptr)
            {
                bool retval = true;
                try
                {
                    byte[] buf = new byte[Marshal.SizeOf(this)];
                    Marshal.Copy(ptr, buf, 0, Marshal.SizeOf(this));

                    int offset = 0;
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.structure_revision_level = BitConverter.ToUInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.reserved_align_32 = BitConverter.ToUInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.battery_voltage_cal_1 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.battery_voltage_cal_2 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.spare_1 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.spare_2 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.spare_3 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.spare_4 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.spare_5 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.spare_6 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.spare_7 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;

                    Array.Reverse(buf, offset, Int16Length); // little to big
                    this.spare_8 = BitConverter.ToInt16(buf, offset);
                    offset += Int16Length;
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting battery data from byte array.");
                    retval = false;
                }
                return retval;
            }

            public UInt16 Size()
            {
                UInt16 size = (UInt16)Marshal.SizeOf(this);
                return size;
            }
        } // class battery_cal_class


        /// <summary>
        /// One Type B band record. Every field is 16-bit except the uint frequency limits and the
        /// two single bytes, and the declaration order is the order used by the file writer and
        /// reader and by ToByteArray and FromByteArray. The declared sizes add up to 728 bytes with
        /// no padding. Every array field must be allocated with its SizeConst length before use;
        /// band_cal_class_TypeB's constructor does this.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct band_cal_struct_TypeB
        {
            public UInt16 structure_revision_level;
            public UInt16 pad_16bits_1;
            public freq_range_struct tx_freq_range;
            public freq_range_struct rx_freq_range;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public UInt16[] ecp_tx_driver_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public UInt16[] OTP_tx_driver_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public UInt16[] ecp_tx_HPA_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public UInt16[] OTP_tx_HPA_cal;

            public apc_cal_struct_TypeB low_power_tx_cal;
            public apc_cal_struct_TypeB mid_power_tx_cal;
            public apc_cal_struct_TypeB high_power_tx_cal;

            public UInt16 max_power_watts;
            public UInt16 rx_AGC_control_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public UInt16[] rx_BPF_control_cal;
            public UInt16 vco_cont;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public UInt16[] omap_osc_data;
            
            public UInt16 ADCPGA_tx_audio_att_int;
            public UInt16 ADCPGA_tx_audio_att_ext;
            public rssi_cal_struct_TypeB rssi_strong_cal;
            public rssi_cal_struct_TypeB rssi_medium_cal;
            public rssi_cal_struct_TypeB rssi_weak_cal;
            public squelch_cal_struct wideband_squelch_cal;
            public squelch_cal_struct narrowband_squelch_cal;
            public squelch_cal_struct C4FM_squelch_cal;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public UInt16[] ECP_wideband_TCG_dev;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public UInt16[] ECP_narrowband_TCG_dev;
            
            public UInt16 ECP_DCG_dev_Scalar;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public UInt16[] ECP_wideband_analog_dev;
            public UInt16 ECP_wideband_data_dev_scalar;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public UInt16[] ECP_narrowband_analog_dev;
            public UInt16 ECP_narrowband_4800_data_dev_scalar;
            public UInt16 ECP_narrowband_9600_data_dev_Scalar;
            public UInt16 ECP_C4FM_data_dev_scalar;
            public UInt16 OTP_M4FM_data_dev_scalar;
            
            public UInt16 regulatory_options;
            public UInt16 pad_16bits_2;
            
            // bands_selected struct
            public UInt16 band_id;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public short[] band_name;
            
            public UInt16 reserve_for_speaker_gain_ctrl;
            public UInt16 reserve_for_microphone_gain_ctrl;
            public UInt16 modulation_scalar1;
            public UInt16 modulation_scalar2;
            public UInt16 iq_cm_adj_level;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public iq_cal_struct[] iq_cal;
            public UInt16 low_power_watts_700;
            public UInt16 modulation_scalar1_non_800_norm;
            public UInt16 modulation_scalar2_non_800_norm;
            
            public squelch_cal_struct xnb_squelch_cal;
            
            public UInt16 battery_voltage_cal_1;
            public UInt16 battery_voltage_cal_2;
            
            public UInt16 adcpga_tx_audio_att_rear;
            public UInt16 tx_drv_idq_control;
            public UInt16 tx_final_idq_control_1;
            public UInt16 tx_final_idq_control_2;
            /// <summary>
            /// The only one-byte fields. The serializers handle each on its own without swapping,
            /// and together they fill bytes 684–685 of the record.
            /// </summary>
            public byte   tr_switch_attenuation_dbm;
            public byte   tr_switch_attenuation_dbm_padding;
            public Int16   lsm_afc_offset;
            
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public UInt16[] spare_words;

            /// <summary>
            /// Fills a 728-byte buffer in declaration order, swapping every 16- and 32-bit value to
            /// big-endian on a little-endian host and copying the two byte fields as they are. On
            /// an exception, such as a null array, it shows a message box and returns the partly
            /// filled buffer.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] buf = null;
                try
                {
                    // 728 bytes, the same value as band_cal_class_TypeB.Size().
                    int size = Marshal.SizeOf(this);
                    buf = new byte[size];

                    int offset = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes(structure_revision_level), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(pad_16bits_1), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(tx_freq_range.min), 0, buf, offset, Int32Length);
                    Array.Reverse(buf, offset, Int32Length); // little to big
                    offset += Int32Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(tx_freq_range.max), 0, buf, offset, Int32Length);
                    Array.Reverse(buf, offset, Int32Length); // little to big
                    offset += Int32Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rx_freq_range.min), 0, buf, offset, Int32Length);
                    Array.Reverse(buf, offset, Int32Length); // little to big
                    offset += Int32Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rx_freq_range.max), 0, buf, offset, Int32Length);
                    Array.Reverse(buf, offset, Int32Length); // little to big
                    offset += Int32Length;

                    // Loop counts come from the allocated arrays. An array longer than its
                    // SizeConst pushes the copy past the end of buf and throws; a shorter one
                    // leaves zeros at the end.
                    for (int i = 0; i < ecp_tx_driver_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ecp_tx_driver_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < OTP_tx_driver_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(OTP_tx_driver_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < ecp_tx_HPA_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ecp_tx_HPA_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < OTP_tx_HPA_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(OTP_tx_HPA_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    // The watts word comes first, then the 20 control and 20 sense words for this
                    // power level.
                    Buffer.BlockCopy(BitConverter.GetBytes(low_power_tx_cal.watts), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;
                    for (int i = 0; i < low_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(low_power_tx_cal.txpwr_ctrl[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < low_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(low_power_tx_cal.txpwr_sense[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(mid_power_tx_cal.watts), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;
                    for (int i = 0; i < mid_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(mid_power_tx_cal.txpwr_ctrl[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < mid_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(mid_power_tx_cal.txpwr_sense[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(high_power_tx_cal.watts), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;
                    for (int i = 0; i < high_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(high_power_tx_cal.txpwr_ctrl[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < high_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(high_power_tx_cal.txpwr_sense[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(max_power_watts), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rx_AGC_control_cal), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    for (int i = 0; i < rx_BPF_control_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(rx_BPF_control_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(vco_cont), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    for (int i = 0; i < omap_osc_data.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(omap_osc_data[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(ADCPGA_tx_audio_att_int), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(ADCPGA_tx_audio_att_ext), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_strong_cal.rx_power_in_dbm_x_10), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;
                    for (int i = 0; i < rssi_strong_cal.adc_value.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(rssi_strong_cal.adc_value[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_medium_cal.rx_power_in_dbm_x_10), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;
                    for (int i = 0; i < rssi_medium_cal.adc_value.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(rssi_medium_cal.adc_value[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_weak_cal.rx_power_in_dbm_x_10), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;
                    
                    for (int i = 0; i < rssi_weak_cal.adc_value.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(rssi_weak_cal.adc_value[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < wideband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(wideband_squelch_cal.open_squelch_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < wideband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(wideband_squelch_cal.close_squelch_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < narrowband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(narrowband_squelch_cal.open_squelch_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < narrowband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(narrowband_squelch_cal.close_squelch_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < C4FM_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(C4FM_squelch_cal.open_squelch_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < C4FM_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(C4FM_squelch_cal.close_squelch_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < ECP_wideband_TCG_dev.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ECP_wideband_TCG_dev[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < ECP_narrowband_TCG_dev.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ECP_narrowband_TCG_dev[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_DCG_dev_Scalar), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    for (int i = 0; i < ECP_wideband_analog_dev.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ECP_wideband_analog_dev[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_wideband_data_dev_scalar), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    for (int i = 0; i < ECP_narrowband_analog_dev.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ECP_narrowband_analog_dev[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_narrowband_4800_data_dev_scalar), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_narrowband_9600_data_dev_Scalar), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_C4FM_data_dev_scalar), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(OTP_M4FM_data_dev_scalar), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(regulatory_options), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(pad_16bits_2), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(band_id), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    for (int i = 0; i < band_name.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(band_name[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(reserve_for_speaker_gain_ctrl), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(reserve_for_microphone_gain_ctrl), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(modulation_scalar1), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(modulation_scalar2), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cm_adj_level), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    // Four IQ sets, each written ioff, qoff, ia, qa, iv, qv before the next set
                    // starts.
                    for (int i = 0; i < iq_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].ioff), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].qoff), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].ia), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].qa), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].iv), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].qv), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(low_power_watts_700), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(modulation_scalar1_non_800_norm), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(modulation_scalar2_non_800_norm), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    for (int i = 0; i < xnb_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(xnb_squelch_cal.open_squelch_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    for (int i = 0; i < xnb_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(xnb_squelch_cal.close_squelch_cal[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(battery_voltage_cal_1), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(battery_voltage_cal_2), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(adcpga_tx_audio_att_rear), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(tx_drv_idq_control), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(tx_final_idq_control_1), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    Buffer.BlockCopy(BitConverter.GetBytes(tx_final_idq_control_2), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    // GetBytes of the widened value gives two bytes, low byte first on a
                    // little-endian host. Copying only ByteLength = 1 takes that low byte, which
                    // is the original byte value; 12, for example, becomes 0x0C.
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)tr_switch_attenuation_dbm), 0, buf, offset, ByteLength);
                    offset += ByteLength;

                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)tr_switch_attenuation_dbm_padding), 0, buf, offset, ByteLength);
                    offset += ByteLength;

                    // After the two single bytes, the offset is even again for this signed word.
                    Buffer.BlockCopy(BitConverter.GetBytes(lsm_afc_offset), 0, buf, offset, Int16Length);
                    Array.Reverse(buf, offset, Int16Length); // little to big
                    offset += Int16Length;

                    for (int i = 0; i < spare_words.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(spare_words[i]), 0, buf, offset, Int16Length);
                        Array.Reverse(buf, offset, Int16Length); // little to big
                        offset += Int16Length;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting byte array from Type B band data struct.");
                }
                return buf;
            }

            /// <summary>
            /// Decodes a 728-byte big-endian record in the order ToByteArray writes it, swapping
            /// each value in place inside arr. The caller's buffer is changed, and decoding it a
            /// second time would give swapped values. There is no exception handling here;
            /// band_cal_class_TypeB.FromByteArray catches failures.
            /// </summary>
            public void FromByteArray(byte[] arr)
            {
                int offset = 0;
                // A buffer shorter than a pending Reverse range makes Array.Reverse throw
                // ArgumentException, leaving the fields before it decoded.
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.structure_revision_level = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.pad_16bits_1 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int32Length); // little to big
                this.tx_freq_range.min = BitConverter.ToUInt32(arr, offset);
                offset += Int32Length;

                Array.Reverse(arr, offset, Int32Length); // little to big
                this.tx_freq_range.max = BitConverter.ToUInt32(arr, offset);
                offset += Int32Length;

                Array.Reverse(arr, offset, Int32Length); // little to big
                this.rx_freq_range.min = BitConverter.ToUInt32(arr, offset);
                offset += Int32Length;

                Array.Reverse(arr, offset, Int32Length); // little to big
                this.rx_freq_range.max = BitConverter.ToUInt32(arr, offset);
                offset += Int32Length;

                for (int i = 0; i < ecp_tx_driver_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.ecp_tx_driver_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < OTP_tx_driver_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.OTP_tx_driver_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < ecp_tx_HPA_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.ecp_tx_HPA_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < OTP_tx_HPA_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.OTP_tx_HPA_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.low_power_tx_cal.watts = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < low_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.low_power_tx_cal.txpwr_ctrl[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < low_power_tx_cal.txpwr_sense.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.low_power_tx_cal.txpwr_sense[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.mid_power_tx_cal.watts = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < mid_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.mid_power_tx_cal.txpwr_ctrl[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < mid_power_tx_cal.txpwr_sense.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.mid_power_tx_cal.txpwr_sense[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.high_power_tx_cal.watts = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < high_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.high_power_tx_cal.txpwr_ctrl[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < high_power_tx_cal.txpwr_sense.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.high_power_tx_cal.txpwr_sense[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.max_power_watts = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.rx_AGC_control_cal = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < rx_BPF_control_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.rx_BPF_control_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.vco_cont = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < omap_osc_data.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.omap_osc_data[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.ADCPGA_tx_audio_att_int = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.ADCPGA_tx_audio_att_ext = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.rssi_strong_cal.rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < rssi_strong_cal.adc_value.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.rssi_strong_cal.adc_value[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.rssi_medium_cal.rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < rssi_medium_cal.adc_value.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.rssi_medium_cal.adc_value[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.rssi_weak_cal.rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < rssi_weak_cal.adc_value.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.rssi_weak_cal.adc_value[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < wideband_squelch_cal.open_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.wideband_squelch_cal.open_squelch_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < wideband_squelch_cal.close_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.wideband_squelch_cal.close_squelch_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < narrowband_squelch_cal.open_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.narrowband_squelch_cal.open_squelch_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < narrowband_squelch_cal.close_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.narrowband_squelch_cal.close_squelch_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < C4FM_squelch_cal.open_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.C4FM_squelch_cal.open_squelch_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < C4FM_squelch_cal.close_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.C4FM_squelch_cal.close_squelch_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < ECP_wideband_TCG_dev.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.ECP_wideband_TCG_dev[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < ECP_narrowband_TCG_dev.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.ECP_narrowband_TCG_dev[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.ECP_DCG_dev_Scalar = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < ECP_wideband_analog_dev.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.ECP_wideband_analog_dev[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.ECP_wideband_data_dev_scalar = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < ECP_narrowband_analog_dev.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.ECP_narrowband_analog_dev[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.ECP_narrowband_4800_data_dev_scalar = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.ECP_narrowband_9600_data_dev_Scalar = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.ECP_C4FM_data_dev_scalar = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.OTP_M4FM_data_dev_scalar = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.regulatory_options = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.pad_16bits_2 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.band_id = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < band_name.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    // MDA has these as bytes. May need to convert 16bit to 8 bit on FWConfigs side. 
                    Buffer.BlockCopy(arr, offset, this.band_name, i * Int16Length, Int16Length);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.reserve_for_speaker_gain_ctrl = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.reserve_for_microphone_gain_ctrl = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.modulation_scalar1 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.modulation_scalar2 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.iq_cm_adj_level = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < iq_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.iq_cal[i].ioff = BitConverter.ToInt16(arr, offset);
                    offset += Int16Length;

                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.iq_cal[i].qoff = BitConverter.ToInt16(arr, offset);
                    offset += Int16Length;

                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.iq_cal[i].ia = BitConverter.ToInt16(arr, offset);
                    offset += Int16Length;

                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.iq_cal[i].qa = BitConverter.ToInt16(arr, offset);
                    offset += Int16Length;

                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.iq_cal[i].iv = BitConverter.ToInt16(arr, offset);
                    offset += Int16Length;

                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.iq_cal[i].qv = BitConverter.ToInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.low_power_watts_700 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.modulation_scalar1_non_800_norm = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.modulation_scalar2_non_800_norm = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                for (int i = 0; i < xnb_squelch_cal.open_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.xnb_squelch_cal.open_squelch_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                for (int i = 0; i < xnb_squelch_cal.close_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.xnb_squelch_cal.close_squelch_cal[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.battery_voltage_cal_1 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.battery_voltage_cal_2 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.adcpga_tx_audio_att_rear = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.tx_drv_idq_control = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.tx_final_idq_control_1 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                Array.Reverse(arr, offset, Int16Length); // little to big
                this.tx_final_idq_control_2 = BitConverter.ToUInt16(arr, offset);
                offset += Int16Length;

                // Single bytes need no swap and are read directly.
                this.tr_switch_attenuation_dbm = arr[offset];
                offset += ByteLength;

                this.tr_switch_attenuation_dbm_padding = arr[offset];
                offset += ByteLength;

                // The signed lsm_afc_offset follows the two bytes, at record offset 686.
                Array.Reverse(arr, offset, Int16Length); // little to big
                this.lsm_afc_offset = BitConverter.ToInt16(arr, offset);
                offset += Int16Length;


                for (int i = 0; i < spare_words.Length; i++)
                {
                    Array.Reverse(arr, offset, Int16Length); // little to big
                    this.spare_words[i] = BitConverter.ToUInt16(arr, offset);
                    offset += Int16Length;
                }
            }
        }//struct band_cal_struct_TypeB

        /// <summary>
        /// Wraps the one Type B record, allocates all its arrays, sets its defaults and passes
        /// byte-buffer conversion on to the struct. Size() is the marshalled struct size, 728
        /// bytes, which the Type B header check and FromByteArray rely on.
        /// </summary>
        public class band_cal_class_TypeB
        {
            // processors version 9 does (BpFH) from, where B is bands, p is pad, F is fix size
            // the struct version will not meet F alignment, so the file will have to be aligned 
            public band_cal_struct_TypeB bandCalStructTypeB;
            /// <summary>
            /// The array lengths here copy the SizeConst attributes (6, 20, 3, 4, 5, 16, 4 and 20
            /// in their places). The serializers iterate .Length, so a mismatch would change the
            /// written record length without changing Size(). After allocation every field ends up
            /// zero except the defaults set for the strong-level ADC values, band_id and band_name.
            /// </summary>
            public band_cal_class_TypeB()
            {
                // A new struct has zero scalars and null arrays, so every array is allocated right
                // after this line.
                this.bandCalStructTypeB = new band_cal_struct_TypeB();
                this.bandCalStructTypeB.ecp_tx_driver_cal = new UInt16[6];
                this.bandCalStructTypeB.OTP_tx_driver_cal = new UInt16[6];
                this.bandCalStructTypeB.ecp_tx_HPA_cal = new UInt16[6];
                this.bandCalStructTypeB.OTP_tx_HPA_cal = new UInt16[6];
                this.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl = new UInt16[20];
                this.bandCalStructTypeB.low_power_tx_cal.txpwr_sense = new UInt16[20];
                this.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl = new UInt16[20];
                this.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense = new UInt16[20];
                this.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl = new UInt16[20];
                this.bandCalStructTypeB.high_power_tx_cal.txpwr_sense = new UInt16[20];
                this.bandCalStructTypeB.rx_BPF_control_cal = new UInt16[3];
                this.bandCalStructTypeB.omap_osc_data = new UInt16[4];
                this.bandCalStructTypeB.rssi_strong_cal.adc_value = new UInt16[5];
                this.bandCalStructTypeB.rssi_medium_cal.adc_value = new UInt16[5];
                this.bandCalStructTypeB.rssi_weak_cal.adc_value = new UInt16[5];
                this.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal = new UInt16[5];
                this.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal = new UInt16[5];
                this.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal = new UInt16[5];
                this.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal = new UInt16[5];
                this.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal = new UInt16[5];
                this.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal = new UInt16[5];
                this.bandCalStructTypeB.ECP_wideband_TCG_dev = new UInt16[6];
                this.bandCalStructTypeB.ECP_narrowband_TCG_dev = new UInt16[6];
                this.bandCalStructTypeB.ECP_wideband_analog_dev = new UInt16[20];
                this.bandCalStructTypeB.ECP_narrowband_analog_dev = new UInt16[20];
                this.bandCalStructTypeB.band_name = new short[arrayLengthBandName];
                this.bandCalStructTypeB.iq_cal = new iq_cal_struct[4];
                this.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal = new UInt16[5];
                this.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal = new UInt16[5];
                this.bandCalStructTypeB.spare_words = new UInt16[20];
                // The explicit zeroing from here on repeats the defaults of a new struct and new
                // arrays; only the later non-zero assignments change anything.
                this.bandCalStructTypeB.structure_revision_level = 0;
                this.bandCalStructTypeB.tx_freq_range.min = 0;
                this.bandCalStructTypeB.tx_freq_range.max = 0;
                this.bandCalStructTypeB.rx_freq_range.min = 0;
                this.bandCalStructTypeB.rx_freq_range.max = 0;
                int i;
                for (i = 0; i < this.bandCalStructTypeB.ecp_tx_driver_cal.Length; i++)
                {
                    this.bandCalStructTypeB.ecp_tx_driver_cal[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.OTP_tx_driver_cal.Length; i++)
                {
                    this.bandCalStructTypeB.OTP_tx_driver_cal[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.ecp_tx_HPA_cal.Length; i++)
                {
                    this.bandCalStructTypeB.ecp_tx_HPA_cal[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.OTP_tx_HPA_cal.Length; i++)
                {
                    this.bandCalStructTypeB.OTP_tx_HPA_cal[i] = 0;
                }
                this.bandCalStructTypeB.low_power_tx_cal.watts = 0;
                for (i = 0; i < this.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    this.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.low_power_tx_cal.txpwr_sense.Length; i++)
                {
                    this.bandCalStructTypeB.low_power_tx_cal.txpwr_sense[i] = 0;
                }
               
                this.bandCalStructTypeB.mid_power_tx_cal.watts = 0;
                for (i = 0; i < this.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    this.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense.Length; i++)
                {
                    this.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense[i] = 0;
                }
               
                this.bandCalStructTypeB.high_power_tx_cal.watts = 0;
                for (i = 0; i < this.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    this.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.high_power_tx_cal.txpwr_sense.Length; i++)
                {
                    this.bandCalStructTypeB.high_power_tx_cal.txpwr_sense[i] = 0;
                }
                   
                this.bandCalStructTypeB.max_power_watts = 0;
                this.bandCalStructTypeB.rx_AGC_control_cal = 0;
                for (i = 0; i < this.bandCalStructTypeB.rx_BPF_control_cal.Length; i++)
                {
                    this.bandCalStructTypeB.rx_BPF_control_cal[i] = 0;
                }
                this.bandCalStructTypeB.vco_cont = 0;
                for (i = 0; i < this.bandCalStructTypeB.omap_osc_data.Length; i++)
                {
                    this.bandCalStructTypeB.omap_osc_data[i] = 0;
                }
                this.bandCalStructTypeB.ADCPGA_tx_audio_att_int = 0;
                this.bandCalStructTypeB.ADCPGA_tx_audio_att_ext = 0;
                
                this.bandCalStructTypeB.rssi_strong_cal.rx_power_in_dbm_x_10 = 0;
                // The strong-level ADC entries default to 2, unlike the zero used for the medium
                // and weak levels.
                for (i = 0; i < this.bandCalStructTypeB.rssi_strong_cal.adc_value.Length; i++)
                {
                    this.bandCalStructTypeB.rssi_strong_cal.adc_value[i] = 2;
                }
                
                this.bandCalStructTypeB.rssi_medium_cal.rx_power_in_dbm_x_10 = 0;
                for (i = 0; i < this.bandCalStructTypeB.rssi_medium_cal.adc_value.Length; i++)
                {
                    this.bandCalStructTypeB.rssi_medium_cal.adc_value[i] = 0;
                }
               
                this.bandCalStructTypeB.rssi_weak_cal.rx_power_in_dbm_x_10 = 0;
                for (i = 0; i < this.bandCalStructTypeB.rssi_weak_cal.adc_value.Length; i++)
                {
                    this.bandCalStructTypeB.rssi_weak_cal.adc_value[i] = 0;
                }
               
                for (i = 0; i < this.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal.Length; i++)
                {
                    this.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal.Length; i++)
                {
                    this.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[i] = 0;
                }
                
                for (i = 0; i < this.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal.Length; i++)
                {
                    this.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal.Length; i++)
                {
                    this.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[i] = 0;
                }
               
                for (i = 0; i < this.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal.Length; i++)
                {
                    this.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal.Length; i++)
                {
                    this.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[i] = 0;
                }

                for (i = 0; i < this.bandCalStructTypeB.ECP_wideband_TCG_dev.Length; i++)
                {
                    this.bandCalStructTypeB.ECP_wideband_TCG_dev[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.ECP_narrowband_TCG_dev.Length; i++)
                {
                    this.bandCalStructTypeB.ECP_narrowband_TCG_dev[i] = 0;
                }
                this.bandCalStructTypeB.ECP_DCG_dev_Scalar = 0;

                for (i = 0; i < this.bandCalStructTypeB.ECP_wideband_analog_dev.Length; i++)
                {
                    this.bandCalStructTypeB.ECP_wideband_analog_dev[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.ECP_narrowband_analog_dev.Length; i++)
                {
                    this.bandCalStructTypeB.ECP_narrowband_analog_dev[i] = 0;
                }
                this.bandCalStructTypeB.ECP_wideband_data_dev_scalar = 0;
                this.bandCalStructTypeB.ECP_narrowband_4800_data_dev_scalar = 0;
                this.bandCalStructTypeB.ECP_narrowband_9600_data_dev_Scalar = 0;
                this.bandCalStructTypeB.ECP_C4FM_data_dev_scalar = 0;
                this.bandCalStructTypeB.OTP_M4FM_data_dev_scalar = 0;

                this.bandCalStructTypeB.regulatory_options = 0;
                this.bandCalStructTypeB.pad_16bits_2 = 0;
                // The default record is band id 1.
                this.bandCalStructTypeB.band_id = 1;
                // "Band 1" is 6 UTF-8 bytes, which fill the first three shorts of band_name and
                // leave the other 13 zero. Decoding the 32 bytes gives the text followed by NUL
                // characters.
                string tempS = string.Format("Band 1");
                byte[] bytes = Encoding.UTF8.GetBytes(tempS);
                // BlockCopy counts bytes, so a name of up to 32 UTF-8 bytes fits; a longer one
                // would throw ArgumentException here.
                Buffer.BlockCopy(bytes, 0, this.bandCalStructTypeB.band_name, 0, bytes.Count());
                this.bandCalStructTypeB.reserve_for_speaker_gain_ctrl = 0;
                this.bandCalStructTypeB.reserve_for_microphone_gain_ctrl = 0;
                this.bandCalStructTypeB.modulation_scalar1 = 0;
                this.bandCalStructTypeB.modulation_scalar2 = 0;
                this.bandCalStructTypeB.iq_cm_adj_level = 0;
                for (i = 0; i < this.bandCalStructTypeB.iq_cal.Length; i++)
                {
                    this.bandCalStructTypeB.iq_cal[i].ia = 0;
                    this.bandCalStructTypeB.iq_cal[i].ioff = 0;
                    this.bandCalStructTypeB.iq_cal[i].iv = 0;
                    this.bandCalStructTypeB.iq_cal[i].qa = 0;
                    this.bandCalStructTypeB.iq_cal[i].qoff = 0;
                    this.bandCalStructTypeB.iq_cal[i].qv = 0;
                }
                this.bandCalStructTypeB.low_power_watts_700 = 0;
                this.bandCalStructTypeB.modulation_scalar1_non_800_norm = 0;
                this.bandCalStructTypeB.modulation_scalar2_non_800_norm = 0;
                for (i = 0; i < this.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal.Length; i++)
                {
                    this.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[i] = 0;
                }
                for (i = 0; i < this.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal.Length; i++)
                {
                    this.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[i] = 0;
                }
                this.bandCalStructTypeB.battery_voltage_cal_1 = 0;
                this.bandCalStructTypeB.battery_voltage_cal_2 = 0;
                this.bandCalStructTypeB.adcpga_tx_audio_att_rear = 0;
                this.bandCalStructTypeB.tx_drv_idq_control = 0;
                this.bandCalStructTypeB.tx_final_idq_control_1 = 0;
                this.bandCalStructTypeB.tx_final_idq_control_2 = 0;
                this.bandCalStructTypeB.tr_switch_attenuation_dbm_padding = 0;
                this.bandCalStructTypeB.tr_switch_attenuation_dbm = 0;
                this.bandCalStructTypeB.tr_switch_attenuation_dbm_padding = 0;
                this.bandCalStructTypeB.lsm_afc_offset = 0;
                for (i = 0; i < this.bandCalStructTypeB.spare_words.Length; i++)
                {
                    this.bandCalStructTypeB.spare_words[i] = 0;
                }
            }

            /// <summary>
            /// Returns the 728-byte big-endian buffer straight from the struct, including its
            /// message-box handling.
            /// </summary>
            public byte[] ToByteArray()
            {
                return bandCalStructTypeB.ToByteArray();
            }

            /// <summary>
            /// Copies Size() = 728 bytes from ptr, so the source must cover at least that much,
            /// then decodes from that private copy. The struct decoder runs on the field itself,
            /// not a copy, so all fields update in place. Any failure shows a message box and
            /// returns false, possibly after part of the record was decoded.
            /// </summary>
            public bool FromByteArray(IntPtr ptr)
            {
                bool retval = true;
                try
                {
                    byte[] buf = new byte[this.Size()];
                    Marshal.Copy(ptr, buf, 0, this.Size());
                    this.bandCalStructTypeB.FromByteArray(buf);
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting Type B band data class from byte array.");
                    retval = false;
                }
                return retval;
            }

            /// <summary>
            /// Marshal.SizeOf of the record, 728; it does not depend on the arrays' actual lengths.
            /// </summary>
            public UInt16 Size()
            {
                UInt16 size = (UInt16)Marshal.SizeOf(this.bandCalStructTypeB);
                return size;
            }
        } // class band_cal_class_TypeB

        /// <summary>
        /// 4 bytes, a power word paired with a DAC word; each Type A band holds two of these.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct apc_cal_struct
        {
            // like a pair from an ORM. Connects a power with a DAC value. 
            public UInt16 tx_power_in_dbm_x_10;
            public UInt16 dac_value;
        }

        /// <summary>
        /// 82 bytes: one watts word plus 20 control and 20 sense words. Three of these take up 246
        /// bytes of a Type B record.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct apc_cal_struct_TypeB
        {
            public UInt16 watts;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public UInt16[] txpwr_ctrl;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public UInt16[] txpwr_sense;
        }

        /// <summary>
        /// Two uint limits, 8 bytes. They are the only 4-byte fields in these layouts and are
        /// serialized with Int32Length steps and ReadUInt32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct freq_range_struct
        {
            public uint min;
            public uint max;
        }

        /// <summary>
        /// Six signed words, 12 bytes; a Type A band has one, a Type B record an array of four.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct iq_cal_struct
        {
            public Int16 ioff;
            public Int16 qoff;
            public Int16 ia;
            public Int16 qa;
            public Int16 iv;
            public Int16 qv;
        }

        /// <summary>
        /// A signed power word and a signed ADC word, 4 bytes; each Type A band keeps two.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct rssi_cal_struct
        {
            public Int16 rx_power_in_dbm_x_10;
            public Int16 adc_value;
        }

        /// <summary>
        /// One signed power word and five unsigned ADC words, 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct rssi_cal_struct_TypeB
        {
            public Int16 rx_power_in_dbm_x_10;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public UInt16[] adc_value;
        }

        /// <summary>
        /// Five open and five close words, 20 bytes. A Type B record has four of these: wideband,
        /// narrowband, C4FM and xnb.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct squelch_cal_struct
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public UInt16[] open_squelch_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public UInt16[] close_squelch_cal;
        }
    } // OMAPCalData
} // namespace
