/*
 * Runs one barcode read from the console and turns the outcome into an exit code: 1 if the reader
 * cannot start or nothing is read, each printed with the library's error code, and 0 after a
 * successful read.
 */
using System;
using Reader;

// Starts the reader, prints its versions and modules, reads one barcode and beeps.
class Program
{
    static int Main()
    {
        string netVersion = "", dllVersion = "", data = "";
        int codeType = 0;

        if (ReaderEngineAPI.InitReaderEx() == 0)
        {
            Console.WriteLine("InitReaderEx failed: " + ReaderEngineAPI.GetErrorCode());
            return 1;
        }
        ReaderEngineAPI.GetNETDLLVersion(ref netVersion);
        ReaderEngineAPI.GetDllVer(ref dllVersion);
        Console.WriteLine("wrapper " + netVersion + ", native " + dllVersion);
        Console.WriteLine("reader type " + ReaderEngineAPI.GetReaderType());

        // A 0 return means nothing was read, so the ref results are printed only after success.
        if (ReaderEngineAPI.ReadBarcodeData(ref codeType, ref data, 3000) == 0)
        {
            Console.WriteLine("no barcode read: " + ReaderEngineAPI.GetErrorCode());
            return 1;
        }
        Console.WriteLine("code type " + codeType + ": " + data);
        ReaderEngineAPI.Beeper(0, "");
        return 0;
    }
}
