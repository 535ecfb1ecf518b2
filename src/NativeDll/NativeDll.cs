/*
 * Declares P/Invoke entry points into ReaderDLL_CE.dll for barcode and RFID reader settings. No
 * managed logic runs here, so each method is a direct native call. Two engine classes hold one
 * call per symbology group, and _other holds notification, keyboard-output and RFID options. Every
 * call takes an int rw first and returns an int, and most settings are ref ints: the native code
 * gets their addresses, so it can read what the caller stored and write values back into the same
 * variables. The native side matches arguments by position, so the order and count of parameters
 * in each declaration must match what the library expects.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeDll
{
    /// <summary>
    /// Per-symbology settings calls for one 1D engine, all named with the _1DLR suffix;
    /// _engine1D_SE955 repeats the same parameter shapes under _1D_SE955 names.
    /// </summary>
    public class _LongAndExtraRange1D
    {
        /// <summary>
        /// Seven ref ints, in the same order as UserPreferences_1D_SE955, so caller code that fills
        /// these variables can target either engine by switching only the entry point.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int UserPreferences_1DLR(int rw
			, ref int laserOnTime
			, ref int scanAngle
			, ref int timeoutBetweenSameSymbol
			, ref int redundancyLabel
			, ref int bidirectionalRedundancy
			, ref int aimDuration
			, ref int triggerMode 
			);

        /// <summary>
        /// Fifteen ref ints. UPC_EAN_JAN_decodeSupplementals, UPC_EAN_JAN_supplementalsRedundancy,
        /// uccCouponExtendedCode and upcEanSecurityLevel also appear in EanJan_1DLR. Here they sit
        /// 4th, 5th, 14th and 15th; there they sit 4th, 5th, 7th and 8th. Copying arguments between
        /// the two calls by position would misalign them.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Upc_1DLR(int rw
			, ref int enableUPC_A
			, ref int enableUPC_E
			, ref int enableUPC_E1
			, ref int UPC_EAN_JAN_decodeSupplementals
			, ref int UPC_EAN_JAN_supplementalsRedundancy
			, ref int transmitUPC_AcheckDigit
			, ref int transmitUPC_EcheckDigit
			, ref int transmitUPC_E1checkDigit
			, ref int preambleUPC_A
			, ref int preambleUPC_E
			, ref int preambleUPC_E1
			, ref int convertUPC_EtoA
			, ref int convertUPC_E1ToA
			, ref int uccCouponExtendedCode
			, ref int upcEanSecurityLevel
			);

        /// <summary>
        /// Eight ref ints; EAN8_JAN8_extend sits sixth, between the shared supplemental pair and
        /// the shared coupon and security pair.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int EanJan_1DLR(int rw
			, ref int enableEAN8_JAN8
			, ref int enableEAN13_JAN13
			, ref int enableBooklandEAN
			, ref int UPC_EAN_JAN_decodeSupplementals
			, ref int UPC_EAN_JAN_supplementalsRedundancy
			, ref int EAN8_JAN8_extend
			, ref int uccCouponExtendedCode
			, ref int upcEanSecurityLevel
			);

        /// <summary>
        /// Unlike the other symbology calls, where length1 and length2 follow enable directly, here
        /// they are the last two of nine slots, after fullASCII.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Code39_1DLR(int rw
            , ref int enable
            , ref int trioptic
            , ref int code39ToCode32
            , ref int code32Prefix
            , ref int checkDigitVerification
            , ref int transmitCheckDigit
            , ref int fullASCII
            , ref int length1
            , ref int length2
            );

        /// <summary>
        /// Smallest symbology shape: enable followed by length1 and length2.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Code93_1DLR(int rw
			, ref int enable 
			, ref int length1
			, ref int length2 
			);


        /// <summary>
        /// The first five slots match Msi_1DLR in order; only the sixth, convertToEAN13, differs.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Interleaved2Of5_1DLR(int rw
			, ref int enable 
			, ref int length1
			, ref int length2
			, ref int checkDigitVerification
			, ref int transmitCheckDigit
			, ref int convertToEAN13 
			);

        /// <summary>
        /// Same three-slot shape as Code93_1DLR.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Industrial2Of5_1DLR(int rw
			, ref int enable 
			, ref int length1
			, ref int length2 
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Codabar_1DLR(int rw
			, ref int enable 
			, ref int length1
			, ref int length2
			, ref int clsiEditing 
			, ref int notisEditing 
			);

        /// <summary>
        /// Matches Interleaved2Of5_1DLR slot for slot except the last, checkDigitAlgorithm.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Msi_1DLR(int rw
			, ref int enable 
			, ref int length1
			, ref int length2
			, ref int checkDigitVerification
			, ref int transmitCheckDigit
			, ref int checkDigitAlgorithm
			);


        /// <summary>
        /// RSS settings: RSS-14, RSS Limited, RSS Expanded, and conversion to UPC/EAN.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Rss_1DLR(int rw
			, ref int rss14
			, ref int rssLimited 
			, ref int rssExpanded 
			, ref int convertToUPC_EAN 
			);


        /// <summary>
        /// Three ref ints: enable, then uccEan128 and isbt128.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Code128_1DLR(int rw
			, ref int enable 
			, ref int uccEan128 
			, ref int isbt128 
			);


        /// <summary>
        /// Two ref ints after rw; MiscellaneousOption_1D_SE955 has the identical list.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int MiscellaneousOption_1DLR(int rw, ref int transmitCodeIdChar, ref int sendNoReadMessage);

 
    }

    /// <summary>
    /// Carries the same calls as _LongAndExtraRange1D with identical parameter lists under
    /// _1D_SE955 names. GS1_DataBar_1D_SE955 takes the place of Rss_1DLR, and Chinese2Of5 and
    /// Code11 calls exist only in this class.
    /// </summary>
    public class _engine1D_SE955
    {
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int UserPreferences_1D_SE955(int rw
			, ref int laserOnTime
			, ref int scanAngle
			, ref int timeoutBetweenSameSymbol
			, ref int redundancyLabel
			, ref int bidirectionalRedundancy
			, ref int aimDuration
			, ref int triggerMode 
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Upc_1D_SE955(int rw
			, ref int enableUPC_A
			, ref int enableUPC_E
			, ref int enableUPC_E1
			, ref int UPC_EAN_JAN_decodeSupplementals
			, ref int UPC_EAN_JAN_supplementalsRedundancy
			, ref int transmitUPC_AcheckDigit
			, ref int transmitUPC_EcheckDigit
			, ref int transmitUPC_E1checkDigit
			, ref int preambleUPC_A
			, ref int preambleUPC_E
			, ref int preambleUPC_E1
			, ref int convertUPC_EtoA
			, ref int convertUPC_E1ToA
			, ref int uccCouponExtendedCode
			, ref int upcEanSecurityLevel
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int EanJan_1D_SE955(int rw
			, ref int enableEAN8_JAN8
			, ref int enableEAN13_JAN13
			, ref int enableBooklandEAN
			, ref int UPC_EAN_JAN_decodeSupplementals
			, ref int UPC_EAN_JAN_supplementalsRedundancy
			, ref int EAN8_JAN8_extend
			, ref int uccCouponExtendedCode
			, ref int upcEanSecurityLevel
			);

        /// <summary>
        /// Same slot order as Code39_1DLR, with length1 and length2 again placed last.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Code39_1D_SE955(int rw
			, ref int enable 
			, ref int trioptic
			, ref int code39ToCode32 
			, ref int code32Prefix
			, ref int checkDigitVerification
			, ref int transmitCheckDigit
			, ref int fullASCII
			, ref int length1
			, ref int length2 
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Code93_1D_SE955(int rw
			, ref int enable 
			, ref int length1
			, ref int length2 
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Interleaved2Of5_1D_SE955(int rw
			, ref int enable 
			, ref int length1
			, ref int length2
			, ref int checkDigitVerification
			, ref int transmitCheckDigit
			, ref int convertToEAN13 
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Industrial2Of5_1D_SE955(int rw
			, ref int enable 
			, ref int length1
			, ref int length2 
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Codabar_1D_SE955(int rw
			, ref int enable 
			, ref int length1
			, ref int length2
			, ref int clsiEditing 
			, ref int notisEditing 
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Msi_1D_SE955(int rw
			, ref int enable 
			, ref int length1
			, ref int length2
			, ref int checkDigitVerification
			, ref int transmitCheckDigit
			, ref int checkDigitAlgorithm
			);

        /// <summary>
        /// Four ref ints that line up by position with Rss_1DLR's rss14, rssLimited, rssExpanded
        /// and convertToUPC_EAN.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GS1_DataBar_1D_SE955(int rw
			, ref int enableDataBarOmndirectional
			, ref int enableGS1_DataBarLimited 
			, ref int transmitGS1_DataBarExpanded
			, ref int convertToUPC_EAN );

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Code128_1D_SE955(int rw
			, ref int enable 
			, ref int uccEan128 
			, ref int isbt128 
			);

        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int MiscellaneousOption_1D_SE955(int rw, ref int transmitCodeIdChar, ref int sendNoReadMessage);
        /// <summary>
        /// A single ref int after rw, the smallest settings call in this class.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Chinese2Of5_1D_SE955(int rw
            , ref int enable
            );
        /// <summary>
        /// The check-digit count and transmit flag come before the length pair, which closes the
        /// list as in Code39.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int Code11_1D_SE955(int rw
            , ref int enable
            , ref int numberOfCheckDigits
            , ref int transmitCheckDigit
            , ref int length1
            , ref int length2
            );
    }

    /// <summary>
    /// Device-wide settings not tied to either 1D engine. Unlike the engine classes, two of these
    /// calls mix byte arrays and by-value lengths in with the ref ints.
    /// </summary>
    public class _other
    {
        /// <summary>
        /// Six ref ints on one line. Because all are passed by reference, any values the native
        /// side writes land back in the caller's variables.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int NotificationSettings(int rw, ref int goodReadBeep, ref int enableVibrator, ref int vibrationTime, ref int ledDuration, ref int buzzerDuration, ref int buzzerFreq);

        /// <summary>
        /// prefixCode and suffixCode are plain byte[] arguments, each followed by a by-value
        /// length. The marshaler passes no size with an array, so the native side learns each size
        /// only from prefixCodeLen and suffixCodeLen, and the caller must keep those in step with
        /// the arrays.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int DataOutputSettings(
            int rw
            , ref int enableKeyboardEmulation
            , ref int autoEnterWay
            , ref int autoEnterChar
            , ref int showCodeType
            , ref int showCodeLen
            , Byte[] prefixCode
            , int prefixCodeLen
            , Byte[] suffixCode
            , int suffixCodeLen);

        /// <summary>
        /// mifareLoginKey follows the same array-plus-length pattern, with loginKeyType after it as
        /// a ref int. The six ref ints before the key keep fixed positions whatever the key length.
        /// </summary>
        [DllImport("ReaderDLL_CE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int RfidSettings(
            int rw
            , ref int wantToReadUid
            , ref int wantToReadUserData
            , ref int userDataStartByte
            , ref int readUserdataLen
            , ref int useDelim
            , ref int timeout
            , Byte[] mifareLoginKey
            , int loginKeyLength
            , ref int loginKeyType
            );
    }
}
