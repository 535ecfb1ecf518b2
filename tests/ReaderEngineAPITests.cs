/*
 * Drives ReaderEngineAPI through plain files in the current folder: tests write "barcode", "tag",
 * "trigger" or "image" files to put a barcode, RFID tag, pressed trigger or picture in front of
 * the reader, and read the "log" file to see which beeper, vibrator and key calls were made. Most
 * calls return 1 on success or 0 on failure, after which GetErrorCode tells why. The ReaderFolder
 * base gives every test its own empty folder and a started reader, and removes the folder
 * afterwards.
 */
using System;
using System.Collections;
using System.IO;
using Reader;
using Xunit;

// ReaderEngineAPI keeps its error code in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reader.Tests
{
    /// <summary>
    /// Each test runs in a new current folder, where the stand-in looks for what is in front of the
    /// reader, on an initialised reader.
    /// </summary>
    public abstract class ReaderFolder : IDisposable
    {
        // the stand-in's failure codes
        protected const int ERR_NO_DATA = -2;
        protected const int ERR_BAD_ARG = -3;

        /// <summary>
        /// The field initializer runs before the constructor body, so this holds the folder from
        /// before the switch and Dispose can return to it.
        /// </summary>
        private readonly string home = Directory.GetCurrentDirectory();

        protected ReaderFolder()
        {
            // A new empty folder means no file from another test is in front of the reader.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            // Every test starts on a started reader, so calls such as SetActiveDevice work without
            // each test starting it.
            ReaderEngineAPI.InitReaderEx();
        }

        public void Dispose()
        {
            string folder = Directory.GetCurrentDirectory();
            // Moves out of the folder first so it is not in use while the recursive delete removes
            // it together with every file the test wrote.
            Directory.SetCurrentDirectory(home);
            Directory.Delete(folder, true);
        }
    }

    public class ReaderEngineAPITests : ReaderFolder
    {
        [Fact]
        public void Versions()
        {
            string net = "", dll = "", decoder = "";
            Assert.Equal(1, ReaderEngineAPI.GetNETDLLVersion(ref net));
            Assert.Equal("1.23", net);
            Assert.Equal(1, ReaderEngineAPI.GetDllVer(ref dll));
            Assert.Equal("ReaderDLL_CE stand-in 1.0", dll);
            // The barcode decoder reports the same string as the native library version.
            Assert.Equal(1, ReaderEngineAPI.GetDecoderVersion(ReaderEngineAPI.DC_READER_BC, ref decoder));
            Assert.Equal(dll, decoder);
        }

        [Fact]
        public void StartTheReader()
        {
            Assert.Equal(1, ReaderEngineAPI.InitReader());
            Assert.Equal(1, ReaderEngineAPI.InitReaderEx());
            // The reader type is a bit mask: each module present adds its ID_MOD flag, here the 2D
            // 4507 and RFID modules.
            Assert.Equal(ReaderEngineAPI.ID_MOD_2D_4507 | ReaderEngineAPI.ID_MOD_RFID, ReaderEngineAPI.GetReaderType());
        }

        [Fact]
        public void ActiveModule()
        {
            Assert.Equal(1, ReaderEngineAPI.SetActiveDevice(ReaderEngineAPI.DC_READER_RFID));
            Assert.Equal(ReaderEngineAPI.DC_READER_RFID, ReaderEngineAPI.GetActiveDevice());
            // ALL_DEVICE is not one module, so it is rejected with ERR_BAD_ARG and the RFID choice
            // stays active.
            Assert.Equal(0, ReaderEngineAPI.SetActiveDevice(ReaderEngineAPI.ALL_DEVICE));
            Assert.Equal(ERR_BAD_ARG, ReaderEngineAPI.GetErrorCode());
            Assert.Equal(ReaderEngineAPI.DC_READER_RFID, ReaderEngineAPI.GetActiveDevice());
            Assert.Equal(1, ReaderEngineAPI.SetActiveDevice(ReaderEngineAPI.DC_READER_BC));
        }

        [Fact]
        public void TriggerKeyState()
        {
            // An existing "trigger" file counts as pressed even when empty; without it the status
            // is 0 and no error is set.
            File.WriteAllText("trigger", "");
            Assert.Equal(1, ReaderEngineAPI.GetTriggerKeyStatus());
            File.Delete("trigger");
            Assert.Equal(0, ReaderEngineAPI.GetTriggerKeyStatus());
            Assert.Equal(0, ReaderEngineAPI.GetErrorCode());
        }

        [Fact]
        public void ReadBarcode()
        {
            int codeType = 0;
            string data = "";
            // With no "barcode" file the read fails with ERR_NO_DATA.
            Assert.Equal(0, ReaderEngineAPI.ReadBarcodeData(ref codeType, ref data, 1000));
            Assert.Equal(ERR_NO_DATA, ReaderEngineAPI.GetErrorCode());
            // The file holds the code type, a space and the data; the trailing newline is dropped,
            // so this gives type 11 and "4006381333931".
            File.WriteAllText("barcode", "11 4006381333931\n");
            Assert.Equal(1, ReaderEngineAPI.ReadBarcodeData(ref codeType, ref data, 1000));
            Assert.Equal(11, codeType);
            Assert.Equal("4006381333931", data);
        }

        [Fact]
        public void SoftScanResults()
        {
            string data = "";
            Assert.Equal(0, ReaderEngineAPI.GetDecodeData(ref data));
            Assert.Equal(ERR_NO_DATA, ReaderEngineAPI.GetErrorCode());
            // Before any decode the type reads 0.
            Assert.Equal(0, ReaderEngineAPI.GetDecodeType());
            // No newline is needed: "3 CODE-39" gives type 3 and data "CODE-39".
            File.WriteAllText("barcode", "3 CODE-39");
            Assert.Equal(1, ReaderEngineAPI.GetDecodeData(ref data));
            Assert.Equal("CODE-39", data);
            Assert.Equal(3, ReaderEngineAPI.GetDecodeType());
        }

        [Fact]
        public void RfidTagResults()
        {
            string uid = "", data = "";
            Assert.Equal(0, ReaderEngineAPI.GetDecodeRfidUID(ref uid));
            Assert.Equal(ERR_NO_DATA, ReaderEngineAPI.GetErrorCode());
            Assert.Equal(0, ReaderEngineAPI.GetDecodeRfidData(ref data));
            Assert.Equal(0, ReaderEngineAPI.GetDecodeTagType());
            // The first line holds the tag type and UID, the rest is the tag data: type 2, UID
            // "04A1B2C3", data "hello tag".
            File.WriteAllText("tag", "2 04A1B2C3\nhello tag");
            Assert.Equal(1, ReaderEngineAPI.GetDecodeRfidUID(ref uid));
            Assert.Equal("04A1B2C3", uid);
            Assert.Equal(1, ReaderEngineAPI.GetDecodeRfidData(ref data));
            Assert.Equal("hello tag", data);
            Assert.Equal(2, ReaderEngineAPI.GetDecodeTagType());
        }

        [Fact]
        public void RfidTagMemory()
        {
            string read = "";
            File.WriteAllText("tag", "2 04A1B2C3\n0123456789");
            // READ_UID returns the UID from the first line; the offset and length arguments are 0
            // here.
            Assert.Equal(1, ReaderEngineAPI.ReadRfidData(ReaderEngineAPI.READ_UID, ref read, 0, 0, 1000, "", 0));
            Assert.Equal("04A1B2C3", read);
            // Writes "abc" at position 2 over three characters, so the data "0123456789" becomes
            // "01abc56789".
            Assert.Equal(1, ReaderEngineAPI.WriteRfidData("abc", 2, 3, 0, 1000, 0, "", 0));
            // Reading five characters from position 1 of "01abc56789" gives "1abc5".
            Assert.Equal(1, ReaderEngineAPI.ReadRfidData(ReaderEngineAPI.READ_DATA, ref read, 1, 5, 1000, "", 0));
            Assert.Equal("1abc5", read);
            File.Delete("tag");
            // Without a "tag" file both reading and writing fail.
            Assert.Equal(0, ReaderEngineAPI.ReadRfidData(ReaderEngineAPI.READ_UID, ref read, 0, 0, 1000, "", 0));
            Assert.Equal(ERR_NO_DATA, ReaderEngineAPI.GetErrorCode());
            Assert.Equal(0, ReaderEngineAPI.WriteRfidData("abc", 2, 3, 0, 1000, 0, "", 0));
        }

        [Fact]
        public void ChangeMifareKey()
        {
            byte[] keyA = { 0xA0, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5 };
            byte[] keyB = { 0xB0, 0xB1, 0xB2, 0xB3, 0xB4, 0xB5 };
            byte[] access = { 0xFF, 0x07, 0x80, 0x69 };
            // The call is recorded as one log line, with the byte arrays as uppercase hex without
            // separators, in the order keyA, access, keyB.
            Assert.Equal(1, ReaderEngineAPI.ChangeMifareKey(1, 0, 0, 3, new byte[6], keyA, keyB, access));
            Assert.Equal("ChangeMifareKey sector=3 keyType=1 keyA=A0A1A2A3A4A5 access=FF078069 keyB=B0B1B2B3B4B5\n", File.ReadAllText("log"));
        }

        [Fact]
        public void BeepAndVibrate()
        {
            Assert.Equal(1, ReaderEngineAPI.Beeper(2, "/sounds/beep.wav"));
            Assert.Equal(1, ReaderEngineAPI.SetVibrator(1, 500));
            // Log lines are appended in call order, each ending in a newline.
            Assert.Equal("Beeper mode=2 path=/sounds/beep.wav\nSetVibrator mode=1 duration=500\n", File.ReadAllText("log"));
        }

        [Fact]
        public void ImageCapture()
        {
            byte[] image = { 0x42, 0x4D, 0, 1, 2, 0xFF };
            byte[] content = null;
            ArrayList captured = new ArrayList();
            int size = 0;
            // Without an "image" file the size is 0 with ERR_NO_DATA, and ReadImage fails and
            // leaves the list empty.
            Assert.Equal(0, ReaderEngineAPI.GetImageSize());
            Assert.Equal(ERR_NO_DATA, ReaderEngineAPI.GetErrorCode());
            Assert.Equal(0, ReaderEngineAPI.ReadImage(ref captured, ref size));
            Assert.Empty(captured);
            File.WriteAllBytes("image", image);
            Assert.Equal(image.Length, ReaderEngineAPI.GetImageSize());
            // A buffer size of 2 is smaller than the 6-byte image, so the call fails and content
            // stays null.
            Assert.Equal(0, ReaderEngineAPI.GetImageContent(ref content, 2));
            Assert.Null(content);
            Assert.Equal(1, ReaderEngineAPI.GetImageContent(ref content, image.Length));
            Assert.Equal(image, content);
            // ReadImage fills the ArrayList with boxed bytes, so it is turned back into a byte
            // array for the comparison.
            Assert.Equal(1, ReaderEngineAPI.ReadImage(ref captured, ref size));
            Assert.Equal(image, captured.ToArray(typeof(byte)));
        }

        [Fact]
        public void OutputRecord()
        {
            int codeType = 0;
            string data = "", record = "";
            // Each module keeps its own last record: the RFID read into data does not replace the
            // barcode record.
            File.WriteAllText("barcode", "1 BC-42");
            File.WriteAllText("tag", "2 UID-7\n");
            ReaderEngineAPI.ReadBarcodeData(ref codeType, ref data, 1000);
            ReaderEngineAPI.GetDecodeRfidUID(ref data);
            Assert.Equal(1, ReaderEngineAPI.GetOutputRecord(ReaderEngineAPI.DC_READER_BC, ref record));
            Assert.Equal("BC-42", record);
            Assert.Equal(1, ReaderEngineAPI.GetOutputRecord(ReaderEngineAPI.DC_READER_RFID, ref record));
            Assert.Equal("UID-7", record);
            // ALL_DEVICE names no single module, so there is no record to return.
            Assert.Equal(0, ReaderEngineAPI.GetOutputRecord(ReaderEngineAPI.ALL_DEVICE, ref record));
            Assert.Equal(ERR_BAD_ARG, ReaderEngineAPI.GetErrorCode());
        }

        [Fact]
        public void FailureReport()
        {
            string data = "";
            Assert.Equal(0, ReaderEngineAPI.GetDecodeData(ref data));
            Assert.Equal(ERR_NO_DATA, ReaderEngineAPI.GetErrorCode());
            // A successful call sets the error code back to 0, so an earlier failure does not
            // linger.
            Assert.Equal(1, ReaderEngineAPI.SetActiveDevice(ReaderEngineAPI.DC_READER_BC));
            Assert.Equal(0, ReaderEngineAPI.GetErrorCode());
        }
    }
}
