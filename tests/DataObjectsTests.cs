/*
 * Tests the Jalvelin.MDO data objects with xUnit. Calibration data is saved to Type A and Type B
 * files and read back, an eData list is serialized and deserialized, a two-dimensional array goes
 * through CSV, and keys are added to the status and message tables. Each file test writes to its
 * own temp path, so runs don't share files.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Jalvelin.MDO;
using Xunit;

/// <summary>017's data objects: calibration files, eData files, CSV, statuses and messages.</summary>
public class DataObjectsTests
{
    /// <summary>
    /// The "N" format gives 32 hex digits with no dashes, so each call yields a fresh name with the
    /// given extension in the temp folder.
    /// </summary>
    static string TempFile(string ext)
    {
        return Path.Combine(Path.GetTempPath(), "mdo-" + Guid.NewGuid().ToString("N") + ext);
    }

    [Fact]
    public void CalibrationTypeAAndTypeBFilesSaveAndReadBack()
    {
        // The object comes from Singleton() rather than a constructor. So the fields asserted
        // after each read are first zeroed or reinitialized, and only the read can restore them.
        OMAPCalData cal = OMAPCalData.Singleton();
        string a = TempFile(".cal"), b = TempFile(".cal");
        cal.globalCalData.afc = 517;
        cal.batteryCalData.battery_voltage_cal_1 = -12;
        cal.bandCalDataTypeA.bandCalArray[3].tx_freq_range.max = 470000000;
        cal.bandCalDataTypeA.bandCalArray[3].apc_cal[1].dac_value = 999;
        cal.bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.min = 136000000;
        cal.bandCalDataTypeB.bandCalStructTypeB.omap_osc_data[2] = 4321;
        cal.SaveTypeADataToFile(a);
        cal.SaveTypeBDataToFile(b);
        // Pins the Type A file at 744 bytes, so any change to the saved layout shows up here.
        Assert.Equal(744, new FileInfo(a).Length);

        cal.globalCalData.afc = 0;
        cal.batteryCalData.battery_voltage_cal_1 = 0;
        // Band 3 is reinitialized so that its frequency and DAC values asserted below must come
        // back from the file.
        cal.bandCalDataTypeA.InitializeBand(3);
        Assert.True(cal.ReadTypeADataFromFile(a));
        Assert.Equal(517, cal.globalCalData.afc);
        Assert.Equal(-12, cal.batteryCalData.battery_voltage_cal_1);
        // The u suffix makes the expected value unsigned, so it matches the field's type in
        // Assert.Equal.
        Assert.Equal(470000000u, cal.bandCalDataTypeA.bandCalArray[3].tx_freq_range.max);
        Assert.Equal(999, cal.bandCalDataTypeA.bandCalArray[3].apc_cal[1].dac_value);

        // afc is zeroed again before the Type B read, so its 517 coming back shows that the Type B
        // file carries the global data as well.
        cal.globalCalData.afc = 0;
        cal.bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.min = 0;
        cal.bandCalDataTypeB.bandCalStructTypeB.omap_osc_data[2] = 0;
        Assert.True(cal.ReadTypeBDataFromFile(b));
        Assert.Equal(517, cal.globalCalData.afc);
        Assert.Equal(136000000u, cal.bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.min);
        Assert.Equal(4321, cal.bandCalDataTypeB.bandCalStructTypeB.omap_osc_data[2]);
    }

    [Fact]
    public void EDataFileSerializesAndReadsBack_CorruptFileGivesNull()
    {
        var list = new eDataConfigData.ObjectToSerialize();
        list.eDatas = new List<eDataConfigData.eData>
        {
            new eDataConfigData.eData { eDataConfigName = "CFG1", mnpVal = 1234567890123, gatewayVal = "GW", udpVal = 4005, slnVal = 3, deliveryMode = 1, encType = 0 }
        };
        string file = TempFile(".edt");
        var serializer = new eDataConfigData.Serializer();
        serializer.SerializeObject(file, list);

        eDataConfigData.eData back = serializer.DeSerializeObject(file).eDatas[0];
        Assert.Equal("CFG1", back.eDataConfigName);
        Assert.Equal(1234567890123, back.mnpVal);
        Assert.Equal("GW", back.gatewayVal);
        Assert.Equal(4005, back.udpVal);
        Assert.Equal(1, back.deliveryMode);

        File.WriteAllText(file, "not an eData file");
        // A file that is not in the serializer's format gives null rather than an exception.
        Assert.Null(serializer.DeSerializeObject(file));
    }

    [Fact]
    public void CsvExportAndImportRoundTrip_ShortRowsGetNullCells()
    {
        var data = new object[,] { { "Name", "Id", "Group" }, { "ONE", "1", "A" }, { "TWO", "2", "B" } };
        string file = TempFile(".csv");
        Utility.ExportToCSV(file, data);
        // The header row is written as plain comma-joined cells with no quoting.
        Assert.Equal("Name,Id,Group", File.ReadAllLines(file)[0]);

        Array back = Utility.ImportFromCSV(file);
        // Assert.Equal compares the arrays cell by cell and by shape, so the import must give back
        // the same 3 by 3 strings.
        Assert.Equal(data, back);

        // The second row has only two cells. The imported array still has a third column there,
        // and that cell is left null.
        File.WriteAllText(file, "a,b,c\n1,2\n");
        back = Utility.ImportFromCSV(file);
        Assert.Equal("2", back.GetValue(1, 1));
        Assert.Null(back.GetValue(1, 2));
    }

    [Fact]
    public void StatusesAndMessagesAreUpdatedUnderTheSameKeyAndRefuseAnIdClash()
    {
        var sm = new StatusAndMessageDataObject();
        var STATUS = StatusAndMessageDataObject.StatusMessageType.STATUS;
        var MESSAGE = StatusAndMessageDataObject.StatusMessageType.MESSAGE;

        Assert.True(sm.AddStatus(STATUS, 2, "EN ROUTE", 7));
        // The same key 2 with new text replaces the entry instead of adding one, so the set stays
        // at one item.
        Assert.True(sm.AddStatus(STATUS, 2, "ON SCENE", 7));
        Assert.Equal("ON SCENE", sm.GetStatusItem(STATUS, 2).alphaName);
        // A new key that reuses the 7 of the existing status is refused.
        Assert.False(sm.AddStatus(STATUS, 3, "CLASH", 7));
        Assert.Single(sm.GetStatusDataSet());

        Assert.True(sm.AddMessage(MESSAGE, 1, "CALL ME", 9));
        Assert.True(sm.AddMessage(MESSAGE, 1, "CALL BASE", 9));
        Assert.Equal("CALL BASE", sm.GetMessageItem(MESSAGE, 1).alphaName);
        // Removing by type and key leaves the message set empty.
        sm.RemoveMessage(MESSAGE, 1);
        Assert.Empty(sm.GetMessageDataSet());
    }
}
