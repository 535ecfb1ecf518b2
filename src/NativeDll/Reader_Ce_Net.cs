/*
 * Declares managed entry points into the native library ReaderDLL_CE.dll, grouped into four
 * classes that hold only static extern methods: one for general reader control and data retrieval,
 * and three for per-symbology and option settings of different engine groups. There is no managed
 * logic between the caller and the DLL, so each call goes straight through the interop marshaller
 * and its int return reaches the caller unchanged, with no check and no translation into
 * exceptions. Data comes back through caller-allocated byte arrays, which the marshaller pins and
 * passes as pointers, and through ref int parameters, which the DLL can both read and overwrite.
 * The three settings classes share one shape: an int rw passed by value first, then a fixed run of
 * ref ints bound purely by position.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeDll
{
	/// <summary>
	/// Gathers the general reader calls: start-up, trigger and device selection, fetching decoded
	/// barcode and RFID data, RFID reads and writes, beeper and vibrator, image capture and key
	/// changes. The class has no fields, so any state that links one call to the next is kept
	/// inside the DLL and not here.
	/// </summary>
	public class _ReaderEngineAPI
	{
		/// <summary>
		/// The DLL is loaded on the first call to any of these methods, not when the class is first
		/// touched; if the file or the named export is missing, that first call throws
		/// DllNotFoundException or EntryPointNotFoundException. CharSet.Auto changes no marshalling
		/// here because no parameter is a string, but with ExactSpelling = false the runtime may
		/// also look for a suffixed variant of the entry name. buf is pinned and its address
		/// passed, while bufSize is sent as given and never compared with buf.Length, so it must
		/// not exceed the real array length.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetDllVer(Byte[] buf, int bufSize);

		/// <summary>
		/// Takes no arguments, so whatever it sets up lives only inside the DLL; its int result is
		/// returned unchecked and callers decide what counts as success.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int InitReaderForNet();

		/// <summary>
		/// bEnable is a plain int, not a bool, so the caller supplies the exact value the DLL
		/// expects; no conversion from a managed bool happens on this side.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int SetTriggerKey(int bEnable);

		/// <summary>
		/// Same buffer pattern as GetDllVer: the caller owns lpBuf, the DLL writes into it in
		/// place, and nBufSize is the only bound it receives. A null lpBuf reaches the DLL as a
		/// null pointer.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetDecodeData(Byte[] lpBuf, int nBufSize);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int InitReaderEx();

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetReaderType();

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetTriggerKeyStatus();

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetActiveDevice();

		/// <summary>
		/// GetActiveDevice and SetActiveDevice both carry the device as a bare int, so a value read
		/// from one can be handed back to the other without conversion.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int SetActiveDevice(int target);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetDecodeRfidData(Byte[] buf, int bufSize);
		
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetDecodeTagType();

		/// <summary>
		/// Shares the array-plus-size shape of GetDecodeRfidData; the marshaller pins each array
		/// only for the length of one call, so each call must get a live buffer of its own rather
		/// than relying on an earlier pointer.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetDecodeRfidUID(Byte[] buf, int bufSize);
		
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int ResetReaderToDefault(int target);

		/// <summary>
		/// Three arrays cross here: szData, nWritten and loginKey. nWritten is an int[] rather than
		/// a ref int, so whatever the DLL stores through it lands in the caller's array element.
		/// nLen is a plain int and nothing on this side checks it against szData.Length.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int WriteRfidData(Byte[] szData, int nStart, int nLen, int[] nWritten, int nTimeout, int nMode, Byte[] loginKey, int loginKeyType);

		/// <summary>
		/// Unlike WriteRfidData, this takes a separate nBuffSize for szData as well as nStart and
		/// nLen, and has no output count parameter. The two orders differ, with nType first here
		/// and szData first there, so arguments must be lined up against each declaration rather
		/// than copied across.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int ReadRfidData(int nType, Byte[] szData, int nBuffSize, int nStart, int nLen, int nTimeout, Byte[] loginKey, int loginKeyType);

		/// <summary>
		/// codeType is ref, so the caller's variable is sent in and whatever the DLL stores is
		/// copied back when the call returns; it must be an assignable variable, not a constant.
		/// timeout goes by value.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int ReadBarcodeData(ref int codeType, Byte[] outBuf, int bufSize, int timeout);

		/// <summary>
		/// path is a Byte[] rather than a string, so CharSet.Auto does not apply to it; any
		/// encoding or terminator the DLL needs must already be in the bytes the caller builds.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Beeper(int mode, Byte[] path);

		/// <summary>
		/// mode and duration both go by value; nothing comes back through parameters, only the int
		/// return.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int SetVibrator(int mode, int duration);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetDecodeType();

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetImageSize();

		/// <summary>
		/// The marshaller never grows an array, so if buf is shorter than bufSize the DLL is given
		/// a bound larger than the memory it points at.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetImageContent(Byte[] buf, int bufSize);

		/// <summary>
		/// capturedImgSize is ref, so after the call it holds whatever the DLL wrote, separate from
		/// the int return and from bufSize, which stays unchanged on the caller's side.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int ReadImage(Byte[] buf, int bufSize, ref int capturedImgSize);

		/// <summary>
		/// Four byte arrays go in by pointer: loginKey, newKeyA, newKeyB and accessControl. No
		/// length is passed for any of them, so the DLL cannot learn their sizes from this call and
		/// a short array is not caught here.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int ChangeMifareKey(int loginKeyType, int useDefaultKey, int defaultKeyIndex, int targetSector, Byte[] loginKey, Byte[] newKeyA, Byte[] newKeyB, Byte[] accessControl);

		/// <summary>
		/// GetOutputRecord and GetDecoderVersion both put a target selector ahead of the usual
		/// array-plus-size pair.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetOutputRecord(int target, byte[] buf, int bufSize);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GetDecoderVersion(int target, byte[] buf, int bufSize);
    }

	/// <summary>
	/// Holds the settings calls whose exports end in _1D. Every method takes rw by value first and
	/// then only ref int parameters, each marshalled as a pointer to a 32-bit int, so the DLL can
	/// read the caller's values and write new ones into the same variables; what rw selects is
	/// decided by the DLL.
	/// </summary>
	public class _engine1D
	{
		/// <summary>
		/// Arguments bind by position only: the DLL never sees the managed parameter names, so
		/// swapping two ref ints compiles and runs but sends each value into the other's slot.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int UserPreferences_1D(int rw, ref int scanMode, ref int readRedundancy, ref int timeOut);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int CodaBar_1D(int rw, ref int enable, ref int startStopChar, ref int transmitStartStopChar);

		/// <summary>
		/// Industrial25_1D, Interleaved25_1D and Matrix25_1D share one signature, the same seven
		/// ref ints in the same order, so one set of variables can be passed to each in turn; any
		/// value the DLL writes back then replaces the previous call's.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Industrial25_1D(int rw, ref int enable, ref int checkDigitVerification, ref int transmitCheckDigit, ref int startStopPattern, ref int isMaxMinLengthFormat, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Interleaved25_1D(int rw, ref int enable, ref int checkDigitVerification, ref int transmitCheckDigit, ref int startStopPattern, ref int isMaxMinLengthFormat, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Matrix25_1D(int rw, ref int enable, ref int checkDigitVerification, ref int transmitCheckDigit, ref int startStopPattern, ref int isMaxMinLengthFormat, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code39_1D(int rw, ref int enable, ref int checkDigitVerification, ref int transmitCheckDigit, ref int fullASCII, ref int transmitStartStopChar);

		/// <summary>
		/// Code93_1D, Code128_1D, Isbt128_1D, NegativeBarcode_1D and Gtin_1D each take a single ref
		/// int after rw.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code93_1D(int rw, ref int enable);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code128_1D(int rw, ref int enable);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Isbt128_1D(int rw, ref int enable);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GS1_128_1D(int rw, ref int enable, ref int wantCodeId, ref int GS1_128FieldSeparator);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int I_F_Pharmacode_1D(int rw, ref int enable, ref int enableCIP39, ref int transmitCheckDigit, ref int transmitCIP39CheckDigit);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Msi_1D(int rw, ref int enable, ref int checkDigitVerification, ref int transmitCheckDigit, ref int isMaxMinLengthFormat, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int NegativeBarcode_1D(int rw, ref int enable);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Plessey_1D(int rw, ref int enable, ref int transmitCheckDigit, ref int convertToUKplessey);

		/// <summary>
		/// Nine ref ints in a row of the same type make a misplaced argument easy and silent; count
		/// positions against this declaration when calling it.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GS1_DataBar_1D(int rw, ref int enableGS1_DataBarLimited, ref int GS1_DataBarOmndirectionalAndExpanded, ref int transmitDataBarOmndirectionalCodeID, ref int transmitDataBarOmndirectionalApplicationID, ref int transmitDataBarOmndirectionalCheckDigit, ref int transmitGS1_DataBarLimitedCodeID, ref int transmitGS1_DataBarLimitedApplicationID, ref int transmitGS1_DataBarLimitedCheckDigit, ref int transmitGS1_DataBarExpandedCodeID);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Telepen_1D(int rw, ref int enable, ref int enableAIM);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Ean8_1D(int rw, ref int enable, ref int enableAddon2, ref int enableAddon5, ref int transmitCheckDigit, ref int convertToEAN13);

		/// <summary>
		/// convertToEAN13 also appears in Ean8_1D but at a different position, fifth there and
		/// seventh here, so the same variable must be placed differently in each call.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Ean13UpcA_1D(int rw, ref int enable, ref int enableAddon2, ref int enableAddon5, ref int enableISBN, ref int enableISSN, ref int transmitEan13CheckDigit, ref int convertToEAN13, ref int transmitUpcACheckDigit, ref int transmitSystemNumber);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Gtin_1D(int rw, ref int enable);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int UpcE_1D(int rw, ref int enable, ref int enableAddon2, ref int enableAddon5, ref int enableUpcE1, ref int convertToUpcA, ref int transmitCheckDigit, ref int transmitSystemNumber, ref int upcE1TripleCheck);
   }

	/// <summary>
	/// Same rw-then-ref-int shape as _engine1D but for exports ending in _2D, and options for a
	/// symbology present in both classes are not laid out alike. For example Interleaved2Of5_2D
	/// puts length1 and length2 right after enable, while Interleaved25_1D puts
	/// checkDigitVerification and transmitCheckDigit first, so an argument list built for one
	/// cannot be reused for the other.
	/// </summary>
	public class _engine2D
	{
		/// <summary>
		/// Fifteen ref ints. UPC_EAN_JAN_decodeSupplementals, UPC_EAN_JAN_supplementalsRedundancy,
		/// uccCouponExtendedCode and linearDecode also appear in EanJan_2D, so a caller holding one
		/// variable for each may pass it to both; if both calls write back, the later call's values
		/// are what remain.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Upc_2D(int rw, ref int enableUPC_A, ref int enableUPC_E, ref int enableUPC_E1, ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int transmitUPC_AcheckDigit, ref int transmitUPC_EcheckDigit, ref int transmitUPC_E1checkDigit, ref int preambleUPC_A, ref int preambleUPC_E, ref int preambleUPC_E1, ref int convertUPC_EtoA, ref int convertUPC_E1ToA, ref int uccCouponExtendedCode, ref int linearDecode);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int EanJan_2D(int rw, ref int enableEAN8_JAN8, ref int enableEAN13_JAN13, ref int enableBooklandEAN, ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int EAN8_JAN8_extend, ref int uccCouponExtendedCode, ref int linearDecode);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code39_2D(int rw, ref int enable, ref int trioptic, ref int code39ToCode32, ref int code32Prefix, ref int checkDigitVerification, ref int transmitCheckDigit, ref int fullASCII, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code128_2D(int rw, ref int enable, ref int uccEan128, ref int isbt128);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code93_2D(int rw, ref int enable, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code11_2D(int rw, ref int enable, ref int numberOfCheckDigits, ref int transmitCheckDigit, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Interleaved2Of5_2D(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int convertToEAN13);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Industrial2Of5_2D(int rw, ref int enable, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Codabar_2D(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Msi_2D(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int checkDigitAlgorithm);

		/// <summary>
		/// Eight ref ints, each its own slot; transmitUKcheckDigit sits between ukPostal and
		/// japanPostal while transmitUScheckDigit comes last, so the two check-digit settings are
		/// not next to each other.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int PostalCode_2D(int rw, ref int usPostnet, ref int usPlanet, ref int ukPostal, ref int transmitUKcheckDigit, ref int japanPostal, ref int australianPostal, ref int dutchPostal, ref int transmitUScheckDigit);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GS1_DataBar_2D(int rw, ref int enableDataBarOmndirectional, ref int enableGS1_DataBarLimited, ref int transmitGS1_DataBarExpanded, ref int convertToUPC_EAN);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Composite_2D(int rw, ref int cc_c, ref int cc_ab, ref int tlc39, ref int upcMode, ref int beepMode, ref int uccEAN128EmulationMode);
		
		/// <summary>
		/// Six ref ints here against twelve in the _4507 form, so the two cannot be called with one
		/// argument list.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Symbologies_2D(int rw, ref int pdf417, ref int microPDF417, ref int code128Emulation, ref int dataMatrix, ref int maxiCode, ref int qrCode);
		
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int SymbologySecurityLevel_2D(int rw, ref int redundancy, ref int securityLevel, ref int interCharGapSize);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int MacroPDF_2D(int rw, ref int macroPDFTransmit, ref int controlHeader, ref int escapeChar);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int MiscellaneousOption_2D(int rw, ref int transmitCodeIdChar, ref int sendNoReadMessage);

		/// <summary>
		/// Nineteen ref ints follow rw, the longest list in the file. The _4507 version drops
		/// imgFocus, which sits sixth here, so every later argument shifts up one place between the
		/// two.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int ImageOptions_2D(int rw, ref int enable, ref int enableWaitCursor, ref int decodingAutoexposure, ref int decodingIllumination, ref int decodeAimingPattern, ref int imgFocus, ref int ledIllumination, ref int imageAutoexposure, ref int imageIllumination, ref int gain, ref int exposureTime, ref int snapshotModeTimeout, ref int snapshotAimPattern, ref int imageResolution, ref int jpgImageOptions, ref int qualityValue, ref int jpgSizeValue, ref int imageFileFormat, ref int bitsPerPixel);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int UserPreferences_2D(int rw, ref int laserOnTime, ref int timeoutBetweenSameSymbol, ref int triggerMode);
    }

	/// <summary>
	/// Parallel to _engine2D, with every export name ending in _2D_4507, so each binds to a
	/// separate DLL function. Most signatures match their _2D counterparts, but Upc and EanJan lack
	/// the trailing linearDecode, Symbologies has twelve flags instead of six, ImageOptions lacks
	/// imgFocus, and Matrix2Of5 and Chinese2Of5 exist only here.
	/// </summary>
	public class _engine2D_4507
	{
		/// <summary>
		/// Fourteen ref ints, one fewer than Upc_2D; passing the same fifteen variables fails to
		/// compile, which catches that mismatch.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Upc_2D_4507(int rw, ref int enableUPC_A, ref int enableUPC_E, ref int enableUPC_E1, ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int transmitUPC_AcheckDigit, ref int transmitUPC_EcheckDigit, ref int transmitUPC_E1checkDigit, ref int preambleUPC_A, ref int preambleUPC_E, ref int preambleUPC_E1, ref int convertUPC_EtoA, ref int convertUPC_E1ToA, ref int uccCouponExtendedCode);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int EanJan_2D_4507(int rw, ref int enableEAN8_JAN8, ref int enableEAN13_JAN13, ref int enableBooklandEAN, ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int EAN8_JAN8_extend, ref int uccCouponExtendedCode);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code39_2D_4507(int rw, ref int enable, ref int trioptic, ref int code39ToCode32, ref int code32Prefix, ref int checkDigitVerification, ref int transmitCheckDigit, ref int fullASCII, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code128_2D_4507(int rw, ref int enable, ref int uccEan128, ref int isbt128);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code93_2D_4507(int rw, ref int enable, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Code11_2D_4507(int rw, ref int enable, ref int numberOfCheckDigits, ref int transmitCheckDigit, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Interleaved2Of5_2D_4507(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int convertToEAN13);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Industrial2Of5_2D_4507(int rw, ref int enable, ref int length1, ref int length2);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Codabar_2D_4507(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Msi_2D_4507(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int checkDigitAlgorithm);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int PostalCode_2D_4507(int rw, ref int usPostnet, ref int usPlanet, ref int ukPostal, ref int transmitUKcheckDigit, ref int japanPostal, ref int australianPostal, ref int dutchPostal, ref int transmitUScheckDigit);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int GS1_DataBar_2D_4507(int rw, ref int enableDataBarOmndirectional, ref int enableGS1_DataBarLimited, ref int transmitGS1_DataBarExpanded, ref int convertToUPC_EAN);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Composite_2D_4507(int rw, ref int cc_c, ref int cc_ab, ref int tlc39, ref int upcMode, ref int beepMode, ref int uccEAN128EmulationMode);
		
		/// <summary>
		/// Twelve flags against six in Symbologies_2D, with the new ones interleaved:
		/// dataMatrixInverse and decodeMirrorImage come before maxiCode, so maxiCode is seventh
		/// here but fifth in the _2D form, and qrCode eighth rather than sixth.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Symbologies_2D_4507(int rw, ref int pdf417, ref int microPDF417, ref int code128Emulation, ref int dataMatrix, ref int dataMatrixInverse, ref int decodeMirrorImage, ref int maxiCode, ref int qrCode, ref int qrCodeInverse, ref int microQR, ref int azTech, ref int azTechInverse);
		
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int SymbologySecurityLevel_2D_4507(int rw, ref int redundancy, ref int securityLevel, ref int interCharGapSize);

		/// <summary>
		/// Together with Chinese2Of5_2D_4507 below, this has no counterpart in _engine2D, so code
		/// that switches between the two engine classes needs a separate path for these two.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Matrix2Of5_2D_4507(int rw, ref int enable, ref int length1, ref int length2, ref int redundancy, ref int checkDigitVerification, ref int transmitCheckDigit);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int Chinese2Of5_2D_4507(int rw, ref int enable);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int MacroPDF_2D_4507(int rw, ref int macroPDFTransmit, ref int controlHeader, ref int escapeChar);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int MiscellaneousOption_2D_4507(int rw, ref int transmitCodeIdChar, ref int sendNoReadMessage);

		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int ImageOptions_2D_4507(int rw, ref int enable, ref int enableWaitCursor, ref int decodingAutoexposure, ref int decodingIllumination, ref int decodeAimingPattern, ref int ledIllumination, ref int imageAutoexposure, ref int imageIllumination, ref int gain, ref int exposureTime, ref int snapshotModeTimeout, ref int snapshotAimPattern, ref int imageResolution, ref int jpgImageOptions, ref int qualityValue, ref int jpgSizeValue, ref int imageFileFormat, ref int bitsPerPixel);

		/// <summary>
		/// Same three ref ints as UserPreferences_2D in the same order. UserPreferences_1D also
		/// takes three ref ints but for different settings, so the compiler will not flag 2D
		/// variables passed to it.
		/// </summary>
		[DllImport("ReaderDLL_CE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
		public static extern int UserPreferences_2D_4507(int rw, ref int laserOnTime, ref int timeoutBetweenSameSymbol, ref int triggerMode);
    }
}
