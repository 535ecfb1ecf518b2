using System;
using System.Text;
using System.Collections;

namespace Reader
{
    /// <summary>
    /// Static wrapper over the native reader calls. Each method returns 1 or a positive value on
    /// success and 0 on failure, and keeps the native result in errCode for GetErrorCode. The
    /// shared static state makes concurrent calls from several threads overwrite each other's error
    /// code.
    /// </summary>
    public class ReaderEngineAPI
    {

        //----------------------------------------------------------
     
        // 連線的模組
        public const int ID_MOD_1D = 1;
        /// <summary>
        /// Module IDs are distinct bits, so a combined module set can be tested with bitwise AND.
        /// </summary>
        public const int ID_MOD_1D_ELR = 2;
        public const int ID_MOD_2D = 4;
        public const int ID_MOD_TI_RFID = 16;
        public const int ID_MOD_RFID = 32;
        public const int ID_MOD_2D_4507 = 64;
        public const int ID_MOD_1D_955 = 128;
        public const int ID_MOD_MP_RFID = 256;

        // active device
        public const int DC_READER_BC = 0x07;
        public const int DC_READER_RFID = 0x20;
        public const int ALL_DEVICE = 0xFF;

        // DataBuffer | CmdBuffer
        public const int CMD_MAXLEN = 1024;
        /// <summary>
        /// Wrappers allocate DATA_MAXLEN / 2, which is 2048 bytes, for decode and RFID buffers.
        /// Native results longer than that cannot be returned.
        /// </summary>
        public const int DATA_MAXLEN = 1024 * 4;


        // Read From Settings
        public const int READ_UID = 0x01;
        public const int READ_DATA = 0x02;
        // Read Parameter from Reader
        public const int READ_PARAM = 0x72;  // 114
        // Write Parameter to Reader
        public const int WRITE_PARAM = 0x77;  // 119

        /// <summary>
        /// Holds the last native failure code. Every wrapper resets it to 0 on entry, so read it
        /// right after the failing call.
        /// </summary>
        private static int errCode = 0;
        private static int result = 0;

        /// <summary>
        /// Returns 0 if the last call succeeded.
        /// </summary>
        public static int GetErrorCode()
        {
            return errCode;
        }
        /// <summary>
        /// Cuts the string at the first NUL character. Fixed-size native buffers are decoded whole,
        /// so without this the trailing zero padding stays in the string. If there is no NUL, the
        /// string is left unchanged.
        /// </summary>
        private static void getsubstring(ref string gstr)
        {
            int ind = 0;
            while(ind < gstr.Length){
                if (gstr.Substring(ind, 1) == "\0"){             
                    gstr = gstr.Substring(0, ind);
                    break;
                }
                else{
                    ind++;
                }
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetNETDLLVersion(ref string)
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : ref string dNetVer
        //  Note            : 
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/14	get C#.Net wrapper DLL version
        //****************************************/
        public static int GetNETDLLVersion(ref string dNetVer)
        {
            // A fixed constant; the native library is not queried.
            dNetVer = "1.23";
            return 1;
        }
        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetDllVer()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : ref string version 完整的字串
        //  Note            : 
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/10	get SDK Core DLL version
        //****************************************/
        public static int GetDllVer(ref string version) //4507
        {
            errCode = 0;
            result = 0;
            // A 30-byte buffer, so longer native version strings are truncated by the native side
            // or rejected.
            byte[] outBuf = new byte[30];

            result = NativeDll._ReaderEngineAPI.GetDllVer(outBuf, outBuf.Length);
            if (result == 1)
            {
                // Decodes all 30 bytes, then trims at the first NUL.
                version = Encoding.ASCII.GetString(outBuf, 0, outBuf.Length);
                getsubstring(ref version);
               

                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::InitReader()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        :
        //  Argument        : 8.14
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/10	初始化裝置，softscan用
        //****************************************/
        public static int InitReader() //8.14
        {
            errCode = 0;
            result = 0;

            // Only an exact return of 1 counts as success here.
            result = NativeDll._ReaderEngineAPI.InitReaderForNet();
            if (result == 1)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetDecodeData()
        //  Description	    : 
        //  Return type		: int - length
        //  Argument        : string 
        //  Argument        : single decode data
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/15	softscan用
        //****************************************/
        public static int GetDecodeData(ref string buf)
        {
            errCode = 0;
            result = 0;
            // Sized to 2048 bytes; result is the decoded length.
            byte[] tmpBuf = new byte[(DATA_MAXLEN / 2)];

            // decoddData transfer ASCII-code to string
            result = NativeDll._ReaderEngineAPI.GetDecodeData(tmpBuf, tmpBuf.Length);
            if (result > 0)
            {
                // Decodes the whole buffer, then keeps as many characters as result gives. If result
                // exceeded the buffer length, Substring would throw.
                buf = Encoding.ASCII.GetString(tmpBuf, 0, tmpBuf.Length).Substring(0, result);
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::InitReaderEx()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : 11.0
        //  Modification log: [Date]	[Notes]
        /*  1) 2014/8/8	IF support muti-module, 
                                    which is combination of 2D_4507 and RFID  
        */
        //                  power on device, init, switch scan key event listener
        //****************************************/
        public static int InitReaderEx() //11.0
        {
            errCode = 0;
            result = 0;

            result = NativeDll._ReaderEngineAPI.InitReaderEx();
            if (result == 1)
            {
                // The trigger key is enabled only after init succeeds. If that step fails, the
                // method returns 0 even though the reader is already initialised.
                result = NativeDll._ReaderEngineAPI.SetTriggerKey(1);
                if (result == 1)
                    return 1;
                else
                {
                    errCode = result;
                    return 0;
                }
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetReaderType()
        //  Description	    :  
        //  Return type		: int
        //  Argument        : 11.0 
        //  Modification log: [Date]	[Notes]
        //  1) 2014/8/8	IF support muti-module, which is combination of 2D_4507 and RFID 
        //****************************************/
        public static int GetReaderType() // 11.0
        {
            errCode = 0;
            result = 0;

            result = NativeDll._ReaderEngineAPI.GetReaderType();
            // A positive return is the reader type. Zero or negative becomes errCode and a return
            // of 0.
            if (result > 0)
                return result;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetTriggerKeyStatus()
        //  Description	    : Get Scan-Trigger Key Status
        //  Return type		: int (key status, 1 held; 0 not held or on failure)
        //  Argument        : 8.14
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/10	get device trigger status, softscan used
        //****************************************/
        public static int GetTriggerKeyStatus() //8.14
        {
            errCode = 0;
            result = 0;

            result = NativeDll._ReaderEngineAPI.GetTriggerKeyStatus();
            // A zero status also counts as success: the key state is returned, and GetErrorCode
            // stays 0.
            if (result >= 0)
                return result;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetActiveDevice()
        //  Description	    :  
        //  Return type		: int (Active Device ID)
        //  Argument        : 11.0
        //  Modification log: [Date]	[Notes]
        //  1) 2014/8/8	support muti-module, 
        //                          which is combination of 2D_4507 and RFID  
        //****************************************/
        public static int GetActiveDevice() //11.0
        {
            errCode = 0;
            result = 0;

            result = NativeDll._ReaderEngineAPI.GetActiveDevice();
            // Returns the device code, such as DC_READER_BC 7 or DC_READER_RFID 32.
            if (result > 0)
                return result;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::SetActiveDevice()
        //  Description	    :  
        //  Return type		: int 
        //  Argument        : 参考static定義值： int actDC
        //  Note            : DC_READER_BC = 7   DC_READER_RFID = 32
        //  Modification log: [Date]	[Notes]
        //  1)2015/9/10		support muti-module, 
        //                          which is combination of 2D_4507 and RFID  
        //****************************************/
        public static int SetActiveDevice(int actDC) //11.0
        {
            errCode = 0;
            result = 0;

            result = NativeDll._ReaderEngineAPI.SetActiveDevice(actDC);
            if (result == 1)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetDecodeRfidData()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : ref string buf, 44.8s
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/15	softscan用
        //****************************************/
        public static int GetDecodeRfidData(ref string buf)
        {
            errCode = 0;
            result = 0;
            byte[] tmpBuf = new byte[DATA_MAXLEN / 2];

            // decoddData transfer ASCII - code to string
            result = NativeDll._ReaderEngineAPI.GetDecodeRfidData(tmpBuf, tmpBuf.Length);
            // Zero bytes still counts as success, leaving buf empty once trimmed.
            if (result >= 0)
            {
                // Data after the first NUL is dropped by getsubstring, so binary tag data
                // containing zero bytes comes back truncated.
                buf = Encoding.ASCII.GetString(tmpBuf, 0, tmpBuf.Length);
                // Resize string
                getsubstring(ref buf);
               
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetDecodeTagType() 
        //  Description	    : 
        //  Return type		: int
        //  Argument        : 45.5 
        //  Modification log: [Date]	[Notes]
        //  1) 2015/7/3		softscan用
        //****************************************/
        public static int GetDecodeTagType() // 45.5
        {
            errCode = 0;
            result = 0;

            result = NativeDll._ReaderEngineAPI.GetDecodeTagType();
            if (result > 0)
                return result;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetDecodeRfidUID()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : ref string buf
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/15	softscan用
        //****************************************/
        public static int GetDecodeRfidUID(ref string buf) //44.8
        {
            errCode = 0;
            result = 0;
            // UID text must fit in 64 bytes.
            byte[] tmpBuf = new byte[64];

            // decoddData transfer ASCII - code to string
            result = NativeDll._ReaderEngineAPI.GetDecodeRfidUID(tmpBuf, tmpBuf.Length);
            if (result > 0)
            {
                buf = Encoding.ASCII.GetString(tmpBuf, 0, tmpBuf.Length);
                // Resize string
                getsubstring(ref buf);
               
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }
      
        //****************************************/
        //  Function Name	: ReaderEngineAPI::ResetReaderToDefault()
        //  Description	    :  
        //  Return type		: int
        //  Argument        : 11.0
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/14 	softscan settings used
        //****************************************/
        public static int ResetReaderToDefault(int readerType)  //11.0
        {
            errCode = 0;
            result = 0;
            result = NativeDll._ReaderEngineAPI.ResetReaderToDefault(readerType);
            if (result == 1)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::WriteRfidData()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : 4.8.c
        //  Modification log: [Date]	[Notes]
        //  1) 2015/7/8		softscan用
        //****************************************/
        public static int WriteRfidData(string data, int startByte, int writeLen, int writtenBytes, int timeout, int mode, string loginKey, int loginKeyType)
        {
            errCode = 0;
            result = 0;
            // Only element 0 is set. It carries writtenBytes in, and the value the native side
            // writes back is not returned to the caller.
            int[] outputVal = new int[(DATA_MAXLEN / 2)];

            outputVal[0] = writtenBytes;

            // The data uses the system default code page while the key uses ASCII. A null data or
            // loginKey throws in GetBytes before the native call.
            result = NativeDll._ReaderEngineAPI.WriteRfidData(System.Text.Encoding.Default.GetBytes(data), startByte, writeLen, outputVal, timeout, mode, System.Text.Encoding.ASCII.GetBytes(loginKey), loginKeyType);
            if (result == 1)
            {
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::ReadRfidData()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : 4.8.6
        //  Note            : 
        //  Modification log: [Date]	[Notes]
        //  1) 2015/7/14	softscan settings用
        //****************************************/
        public static int ReadRfidData(int type, ref string readData, int startByte, int readLen, int timeout, string loginKey, int loginKeyType) //4.8.6
        {
            errCode = 0;
            result = 0;
            byte[] tmpBuf = new byte[DATA_MAXLEN / 2];

            // decoddData transfer ASCII-code to string
            result = NativeDll._ReaderEngineAPI.ReadRfidData(type, tmpBuf, tmpBuf.Length, startByte, readLen, timeout, System.Text.Encoding.ASCII.GetBytes(loginKey), loginKeyType);
            if (result > 0)
            {
                // Keeps exactly result bytes using the default code page, unlike the ASCII barcode
                // path. No NUL trimming is done.
                readData = Encoding.Default.GetString(tmpBuf, 0, result);
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }


        //****************************************/
        //  Function Name	: ReaderEngineAPI::ReadBarcodeData()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : 4.8.5
        //  Modification log: [Date]	[Notes]
        //  1) 2014/8/8	IF support 2D scan engine 
        //****************************************/
        public static int ReadBarcodeData(ref int codeType, ref string outBuf, int timeout)  //4.8.5
        {
            errCode = 0;
            result = 0;
            byte[] tmpBuf = new byte[DATA_MAXLEN / 2];

            // decoddData transfer ASCII-code to string
            result = NativeDll._ReaderEngineAPI.ReadBarcodeData(ref codeType, tmpBuf, tmpBuf.Length, timeout);
            if (result > 0)
            {
                // Returns exactly result bytes as ASCII. Bytes above 127 become '?'.
                outBuf = Encoding.ASCII.GetString(tmpBuf, 0, result);
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::Beeper()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : 4.4.7
        //  Modification log: [Date]	[Notes]
        //  1) 2014/9/15	IF support BeepOption()  
        //****************************************/
        public static int Beeper(int mode, string path)  //4.4.7
        {
            errCode = 0;
            result = 0;

            // The path is ASCII-encoded with a terminating 0 appended. A null path throws.
            result = NativeDll._ReaderEngineAPI.Beeper(mode, Encoding.ASCII.GetBytes(path + "\0"));
            if (result == 1)
            {
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::SetVibrator()
        //  Description	    : 
        //  Return type		: int
        //  Argument        : 39.0
        //  Note            : int mode -> End(0)/start(1) vib
        //  Modification log: [Date]	[Notes]
        //  1) 2014/9/9		IF support setting vibrator mode 
        //****************************************/
        public static int SetVibrator(int mode, int duration) //39.0
        {
            errCode = 0;
            result = 0;

            result = NativeDll._ReaderEngineAPI.SetVibrator(mode, duration);
            if (result == 1)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetDecodeType()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : 42.5
        //  Note            : int type -> IDR_TYPE(8bits)
        //  Modification log: [Date]	[Notes]
        //  1) 2015/5/12	softscan, ID-NICC使用
        //****************************************/
        public static int GetDecodeType() //42.5
        {
            errCode = 0;
            result = 0;

            // Zero or negative is treated as failure.
            result = NativeDll._ReaderEngineAPI.GetDecodeType();
            if (result > 0)
                return result;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetImageSize()
        //  Description	    : 
        //  Return type		: int
        //  Argument        : 48.1
        //  Modification log: [Date]	[Notes]
        //  1) 2015/8/18	query image size in reader, used for IV
        //****************************************/
        public static int GetImageSize() //48.1
        {
            errCode = 0;
            result = 0;
            // The returned size is what the caller should pass as bufSize to GetImageContent.
            result = NativeDll._ReaderEngineAPI.GetImageSize();
            if (result > 0)
                return result;
            else
            {
                errCode = result;
                return 0;
            }
        }
        //****************************************
        // GetImageContent							*
        // 取得影像內容								* 
        // 參數：輸入字元陣列替換，回應用				*
        // 回應：0為異常結束，1為成功					*
        // input_1：需大於等於影像大小					*
        // outupt_1：影像的字元陣列，需char to int		*
        // 註：影像呼叫API的最後一個指令				*
        //****************************************/
        public static int GetImageContent(ref byte[] buf, int bufSize)
        {
            errCode = 0;
            result = 0;
            // bufSize must be at least the size from GetImageSize. On failure, buf keeps its old
            // reference.
            byte[] tmp = new byte[bufSize];

            result = NativeDll._ReaderEngineAPI.GetImageContent(tmp, tmp.Length);
            if (result == 1)
            {
                buf = tmp;
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::ReadImage()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : imageSize
        //  Modification log: [Date]	[Notes]
        //  1) 2015/12/28	Read image bytes from reader, used for IV
        //****************************************/
        public static int ReadImage(ref ArrayList buf, ref int capturedImgSize)
        {
            errCode = 0;
            result = 0;

            // Allocates a fixed 4 MB on every call. capturedImgSize must not exceed this, or the
            // copy loop below throws.
            byte[] tmp = new byte[4096 * 1024]; //64bytes - 4Mbytes
            result = NativeDll._ReaderEngineAPI.ReadImage(tmp, tmp.Length, ref capturedImgSize);
            if (result > 0)
            {
                // Appends to the caller's list without clearing it, so repeated calls accumulate
                // images. buf must not be null.
                for (int i = 0; i < capturedImgSize; i++)
                    buf.Add(tmp[i]);

                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::ChangeMifareKey()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        :
        //  Note            : int loginKeyType, // 使用哪一組key0/1  
        //                    int useDefaultKey, //使用自訂輸入KEY or 預設值
        //                    int defaultKeyIndex, // 預設Key值
        //                    int targetSector, // 變更keyA/B使用的Sector 0:block3, 1:block7…63:block255 
        //                    Byte[] loginKey, // 輸入CHAR[6]
        //                 Byte[] accessControl, 
        //                 )
        //  Modification log: [Date]	[Notes]
        //  1) 2015/12/28	used for RFID default password change
        //****************************************/
        public static int ChangeMifareKey(int loginKeyType,
                                    int useDefaultKey,
                                    int defaultKeyIndex,
                                    int targetSector,
                                    Byte[] loginKey,
                                    Byte[] newKeyA,
                                    Byte[] newKeyB,
                                    Byte[] accessControl
                                )
        {
            errCode = 0;
            result = 0;

            // The arrays pass straight through. Their lengths are not checked here, so each must
            // match what the native call expects, for example a 6-byte loginKey.
            result = NativeDll._ReaderEngineAPI.ChangeMifareKey(loginKeyType,
                                                                useDefaultKey,
                                                                defaultKeyIndex,
                                                                targetSector,
                                                                loginKey,
                                                                newKeyA,
                                                                newKeyB,
                                                                accessControl);

            if (result == 1)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetOutputRecord()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : ref string buf
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/10	get record channel printout
        //****************************************/
        public static int GetOutputRecord(int target, ref string buf)
        {
            errCode = 0;
            result = 0;
            byte[] tmpData = new byte[DATA_MAXLEN/2];

            result = NativeDll._ReaderEngineAPI.GetOutputRecord(target, tmpData, tmpData.Length);
            if (result > 0)
            {
                // Keeps exactly result bytes, up to 2048.
                buf = Encoding.ASCII.GetString(tmpData, 0, result);
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

        //****************************************/
        //  Function Name	: ReaderEngineAPI::GetDecoderVersion()
        //  Description	    : 
        //  Return type		: int 
        //  Argument        : 
        //  Note            : 
        //  Modification log: [Date]	[Notes]
        //  1) 2015/9/14	get c# softscan used
        //****************************************/
        public static int GetDecoderVersion(int target, ref string buf)
        {
            errCode = 0;
            result = 0;
            byte[] tmpData = new byte[64];

            result = NativeDll._ReaderEngineAPI.GetDecoderVersion(target, tmpData, tmpData.Length);
            if (result == 1)
            {
                // Decodes all 64 bytes, then trims at the first NUL.
                buf = Encoding.ASCII.GetString(tmpData, 0, tmpData.Length);
                getsubstring(ref buf);
                return 1;
            }
            else
            {
                errCode = result;
                return 0;
            }
        }

    }
}
