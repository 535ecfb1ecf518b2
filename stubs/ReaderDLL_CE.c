/* A stand-in for the reader device's library ReaderDLL_CE.dll; no scan engine or RFID module is here.
 * What is in front of the reader is files in the folder named by READERDLL_CE_DIR, else the current
 * folder, read afresh at each call:
 *   barcode  the symbol in front of the scan engine: its code type number, a space, its data
 *   tag      the RFID tag in the field: its type number, a space and its UID on the first line; the rest is its memory
 *   image    what the imager sees, any bytes
 *   trigger  there while the trigger key is held
 *   log      a line is appended for each Beeper, SetVibrator and ChangeMifareKey
 * Settings written with WRITE_PARAM are kept in memory until ResetReaderToDefault resets their module.
 * A missing file is nothing read (ERR_NO_DATA). Built by src/ReaderEngineAPI.csproj as libReaderDLL_CE.dll.so. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

/* failure codes */
#define ERR_NOT_INIT -1 /* InitReaderForNet or InitReaderEx not called yet */
#define ERR_NO_DATA -2  /* nothing read: the file is missing, or holds no barcode or tag */
#define ERR_BAD_ARG -3  /* a value the call does not take, or a buffer too small for the result */
#define ERR_IO -4       /* the tag or log file could not be written */

/* the values of ReaderEngineAPI */
#define ID_MOD_1D 1
#define ID_MOD_1D_ELR 2
#define ID_MOD_2D 4
#define ID_MOD_RFID 32
#define ID_MOD_2D_4507 64
#define ID_MOD_1D_955 128
#define DC_READER_BC 0x07
#define DC_READER_RFID 0x20
#define READ_UID 0x01
#define READ_DATA 0x02
#define READ_PARAM 0x72
#define WRITE_PARAM 0x77

#define VERSION "ReaderDLL_CE stand-in 1.0"

static int inited, triggerKey, active = DC_READER_BC;

/* the last data read, for GetOutputRecord: [0] the scan engine's, [1] the RFID module's */
static struct { unsigned char *data; long len; } last[2];

static void path_of(char *path, const char *name)
{
    const char *dir = getenv("READERDLL_CE_DIR");
    snprintf(path, 4096, "%s/%s", dir ? dir : ".", name);
}

/* The bytes of a file of the reader's folder, with a 0 after them, and their count in *n; NULL when it is missing. */
static unsigned char *load(const char *name, long *n)
{
    char path[4096];
    unsigned char *d;
    FILE *f;
    path_of(path, name);
    if (!(f = fopen(path, "rb")))
        return NULL;
    fseek(f, 0, SEEK_END);
    *n = ftell(f);
    rewind(f);
    d = malloc(*n + 1);
    *n = fread(d, 1, *n, f);
    d[*n] = 0;
    fclose(f);
    return d;
}

/* Copies n bytes into the caller's buffer of size bytes, with a 0 after them where there is room. */
static int put(unsigned char *buf, int size, const void *src, long n)
{
    if (n > size)
        return ERR_BAD_ARG;
    memcpy(buf, src, n);
    if (n < size)
        buf[n] = 0;
    return n;
}

/* put, keeping the data as the last read by the device dc. */
static int record(int dc, unsigned char *buf, int size, const void *src, long n)
{
    int i = dc == DC_READER_RFID, r = put(buf, size, src, n);
    if (r >= 0) {
        last[i].data = realloc(last[i].data, n + 1);
        memcpy(last[i].data, src, n);
        last[i].len = n;
    }
    return r;
}

static int append_log(const char *format, ...)
{
    char path[4096];
    va_list args;
    FILE *f;
    path_of(path, "log");
    if (!(f = fopen(path, "a")))
        return ERR_IO;
    va_start(args, format);
    vfprintf(f, format, args);
    va_end(args);
    fputc('\n', f);
    fclose(f);
    return 1;
}

static char *hex(char *out, const unsigned char *b, int n)
{
    int i;
    for (i = 0; i < n; i++)
        sprintf(out + 2 * i, "%02X", b[i]);
    return out;
}

/* Reads the symbol in front of the scan engine: its code type into *type and, where buf is given, its data into buf. */
static int scan(int *type, unsigned char *buf, int size)
{
    long n;
    char *d, *end;
    int r = ERR_NO_DATA;
    if (!inited)
        return ERR_NOT_INIT;
    if (!(d = (char *)load("barcode", &n)))
        return ERR_NO_DATA;
    while (n > 0 && (d[n - 1] == '\n' || d[n - 1] == '\r'))
        d[--n] = 0;
    *type = strtol(d, &end, 10);
    if (end > d && *end == ' ' && end + 1 < d + n)
        r = buf ? record(DC_READER_BC, buf, size, end + 1, d + n - end - 1) : 1;
    free(d);
    return r;
}

/* The tag in the field: the file's bytes, its type, its UID, and where its memory starts. */
struct tag { char *d; long n, uidLen, mem; int type; char *uid; };

static int load_tag(struct tag *t)
{
    char *end, *line;
    if (!inited)
        return ERR_NOT_INIT;
    if (!(t->d = (char *)load("tag", &t->n)))
        return ERR_NO_DATA;
    line = memchr(t->d, '\n', t->n);
    t->mem = line ? line - t->d + 1 : t->n;
    if (!line)
        line = t->d + t->n;
    if (line > t->d && line[-1] == '\r')
        line--;
    t->type = strtol(t->d, &end, 10);
    t->uid = end + 1;
    t->uidLen = line - t->uid;
    if (end == t->d || end >= line || *end != ' ' || t->uidLen <= 0) {
        free(t->d);
        return ERR_NO_DATA;
    }
    return 1;
}

EXPORT int GetDllVer(unsigned char *buf, int bufSize)
{
    int r = put(buf, bufSize, VERSION, strlen(VERSION));
    return r < 0 ? r : 1;
}

EXPORT int GetDecoderVersion(int target, unsigned char *buf, int bufSize)
{
    return GetDllVer(buf, bufSize);
}

EXPORT int InitReaderForNet(void)
{
    inited = 1;
    return 1;
}

EXPORT int InitReaderEx(void)
{
    return InitReaderForNet();
}

EXPORT int SetTriggerKey(int bEnable)
{
    if (!inited)
        return ERR_NOT_INIT;
    triggerKey = bEnable;
    return 1;
}

EXPORT int GetReaderType(void)
{
    return inited ? ID_MOD_2D_4507 | ID_MOD_RFID : ERR_NOT_INIT;
}

EXPORT int GetTriggerKeyStatus(void)
{
    char path[4096];
    FILE *f;
    if (!inited)
        return ERR_NOT_INIT;
    path_of(path, "trigger");
    if (!(f = fopen(path, "rb")))
        return 0;
    fclose(f);
    return 1;
}

EXPORT int GetActiveDevice(void)
{
    return inited ? active : ERR_NOT_INIT;
}

EXPORT int SetActiveDevice(int target)
{
    if (!inited)
        return ERR_NOT_INIT;
    if (target != DC_READER_BC && target != DC_READER_RFID)
        return ERR_BAD_ARG;
    active = target;
    return 1;
}

EXPORT int ReadBarcodeData(int *codeType, unsigned char *outBuf, int bufSize, int timeout)
{
    return scan(codeType, outBuf, bufSize);
}

EXPORT int GetDecodeData(unsigned char *lpBuf, int nBufSize)
{
    int type;
    return scan(&type, lpBuf, nBufSize);
}

EXPORT int GetDecodeType(void)
{
    int type, r = scan(&type, NULL, 0);
    return r < 0 ? r : type;
}

EXPORT int GetDecodeRfidUID(unsigned char *buf, int bufSize)
{
    struct tag t;
    int r = load_tag(&t);
    if (r < 0)
        return r;
    r = record(DC_READER_RFID, buf, bufSize, t.uid, t.uidLen);
    free(t.d);
    return r;
}

EXPORT int GetDecodeRfidData(unsigned char *buf, int bufSize)
{
    struct tag t;
    int r = load_tag(&t);
    if (r < 0)
        return r;
    r = record(DC_READER_RFID, buf, bufSize, t.d + t.mem, t.n - t.mem);
    free(t.d);
    return r;
}

EXPORT int GetDecodeTagType(void)
{
    struct tag t;
    int r = load_tag(&t);
    if (r < 0)
        return r;
    free(t.d);
    return t.type;
}

EXPORT int ReadRfidData(int nType, unsigned char *szData, int nBuffSize, int nStart, int nLen, int nTimeout, unsigned char *loginKey, int loginKeyType)
{
    struct tag t;
    int r = load_tag(&t);
    if (r < 0)
        return r;
    if (nType == READ_UID)
        r = record(DC_READER_RFID, szData, nBuffSize, t.uid, t.uidLen);
    else if (nType == READ_DATA && nStart >= 0 && nLen >= 0 && nStart + nLen <= t.n - t.mem)
        r = record(DC_READER_RFID, szData, nBuffSize, t.d + t.mem + nStart, nLen);
    else
        r = ERR_BAD_ARG;
    free(t.d);
    return r;
}

EXPORT int WriteRfidData(unsigned char *szData, int nStart, int nLen, int *nWritten, int nTimeout, int nMode, unsigned char *loginKey, int loginKeyType)
{
    char path[4096];
    struct tag t;
    FILE *f;
    int r = load_tag(&t);
    if (r < 0)
        return r;
    free(t.d);
    if (nStart < 0 || nLen < 0)
        return ERR_BAD_ARG;
    path_of(path, "tag");
    if (!(f = fopen(path, "r+b")))
        return ERR_IO;
    fseek(f, t.mem + nStart, SEEK_SET);
    nWritten[0] = fwrite(szData, 1, nLen, f);
    return fclose(f) == 0 && nWritten[0] == nLen ? 1 : ERR_IO;
}

EXPORT int GetImageSize(void)
{
    long n;
    unsigned char *d;
    if (!inited)
        return ERR_NOT_INIT;
    if (!(d = load("image", &n)))
        return ERR_NO_DATA;
    free(d);
    return n > 0 ? n : ERR_NO_DATA;
}

EXPORT int ReadImage(unsigned char *buf, int bufSize, int *capturedImgSize)
{
    long n;
    int r;
    unsigned char *d;
    if (!inited)
        return ERR_NOT_INIT;
    if (!(d = load("image", &n)))
        return ERR_NO_DATA;
    r = n > 0 ? put(buf, bufSize, d, n) : ERR_NO_DATA;
    free(d);
    if (r > 0)
        *capturedImgSize = r;
    return r;
}

EXPORT int GetImageContent(unsigned char *buf, int bufSize)
{
    int captured, r = ReadImage(buf, bufSize, &captured);
    return r < 0 ? r : 1;
}

EXPORT int Beeper(int mode, const char *path)
{
    if (!inited)
        return ERR_NOT_INIT;
    return append_log("Beeper mode=%d path=%s", mode, path);
}

EXPORT int SetVibrator(int mode, int duration)
{
    if (!inited)
        return ERR_NOT_INIT;
    return append_log("SetVibrator mode=%d duration=%d", mode, duration);
}

EXPORT int ChangeMifareKey(int loginKeyType, int useDefaultKey, int defaultKeyIndex, int targetSector, unsigned char *loginKey, unsigned char *newKeyA, unsigned char *newKeyB, unsigned char *accessControl)
{
    char a[13], c[9], b[13];
    if (!inited)
        return ERR_NOT_INIT;
    return append_log("ChangeMifareKey sector=%d keyType=%d keyA=%s access=%s keyB=%s", targetSector, loginKeyType,
        hex(a, newKeyA, 6), hex(c, accessControl, 4), hex(b, newKeyB, 6));
}

EXPORT int GetOutputRecord(int target, unsigned char *buf, int bufSize)
{
    int i = target == DC_READER_RFID;
    if (!inited)
        return ERR_NOT_INIT;
    if (target != DC_READER_BC && target != DC_READER_RFID)
        return ERR_BAD_ARG;
    if (!last[i].data)
        return ERR_NO_DATA;
    return put(buf, bufSize, last[i].data, last[i].len);
}

/* The settings written to the device, each under its export's name and the module that
 * ResetReaderToDefault resets (0 for those of _other), KEPT values each. */
#define KEPT 64
static struct { const char *name; int module; int v[KEPT]; } kept[128];
static int nkept;

static int *kept_values(const char *name, int module)
{
    int i;
    for (i = 0; i < nkept && strcmp(kept[i].name, name); i++)
        ;
    if (i == nkept) {
        kept[i].name = name;
        kept[nkept++].module = module;
    }
    return kept[i].v;
}

/* Writes (WRITE_PARAM) the n ref ints of a settings export to the device, or reads them back (READ_PARAM). */
static int keep(const char *name, int module, int rw, int **p, int n)
{
    int i, *v;
    if (!inited)
        return ERR_NOT_INIT;
    if (rw != READ_PARAM && rw != WRITE_PARAM)
        return ERR_BAD_ARG;
    v = kept_values(name, module);
    for (i = 0; i < n; i++)
        if (rw == WRITE_PARAM)
            v[i] = *p[i];
        else
            *p[i] = v[i];
    return 1;
}

/* The same for a byte array of len bytes, once keep has taken rw. */
static void keep_bytes(const char *name, int rw, unsigned char *b, int len)
{
    int i, *v = kept_values(name, 0);
    for (i = 0; i < KEPT; i++)
        if (rw == WRITE_PARAM)
            v[i] = i < len ? b[i] : 0;
        else if (i < len)
            b[i] = v[i];
}

EXPORT int ResetReaderToDefault(int target)
{
    int i;
    if (!inited)
        return ERR_NOT_INIT;
    if (target != ID_MOD_1D && target != ID_MOD_1D_ELR && target != ID_MOD_2D && target != ID_MOD_2D_4507 && target != ID_MOD_1D_955)
        return ERR_BAD_ARG;
    for (i = 0; i < nkept; i++)
        if (kept[i].module == target)
            memset(kept[i].v, 0, sizeof kept[i].v);
    return 1;
}

/* SETTINGS(name, module, n) is a settings export with n ref ints: A<n> its parameters, L<n> their names. */
#define A1 int *a1
#define A2 A1, int *a2
#define A3 A2, int *a3
#define A4 A3, int *a4
#define A5 A4, int *a5
#define A6 A5, int *a6
#define A7 A6, int *a7
#define A8 A7, int *a8
#define A9 A8, int *a9
#define A10 A9, int *a10
#define A11 A10, int *a11
#define A12 A11, int *a12
#define A13 A12, int *a13
#define A14 A13, int *a14
#define A15 A14, int *a15
#define A16 A15, int *a16
#define A17 A16, int *a17
#define A18 A17, int *a18
#define A19 A18, int *a19
#define L1 a1
#define L2 L1, a2
#define L3 L2, a3
#define L4 L3, a4
#define L5 L4, a5
#define L6 L5, a6
#define L7 L6, a7
#define L8 L7, a8
#define L9 L8, a9
#define L10 L9, a10
#define L11 L10, a11
#define L12 L11, a12
#define L13 L12, a13
#define L14 L13, a14
#define L15 L14, a15
#define L16 L15, a16
#define L17 L16, a17
#define L18 L17, a18
#define L19 L18, a19
#define SETTINGS(name, module, n) \
    EXPORT int name(int rw, A##n) { int *p[] = { L##n }; return keep(#name, module, rw, p, n); }

/* _engine1D */
SETTINGS(UserPreferences_1D, ID_MOD_1D, 3)
SETTINGS(CodaBar_1D, ID_MOD_1D, 3)
SETTINGS(Industrial25_1D, ID_MOD_1D, 7)
SETTINGS(Interleaved25_1D, ID_MOD_1D, 7)
SETTINGS(Matrix25_1D, ID_MOD_1D, 7)
SETTINGS(Code39_1D, ID_MOD_1D, 5)
SETTINGS(Code93_1D, ID_MOD_1D, 1)
SETTINGS(Code128_1D, ID_MOD_1D, 1)
SETTINGS(Isbt128_1D, ID_MOD_1D, 1)
SETTINGS(GS1_128_1D, ID_MOD_1D, 3)
SETTINGS(I_F_Pharmacode_1D, ID_MOD_1D, 4)
SETTINGS(Msi_1D, ID_MOD_1D, 6)
SETTINGS(NegativeBarcode_1D, ID_MOD_1D, 1)
SETTINGS(Plessey_1D, ID_MOD_1D, 3)
SETTINGS(GS1_DataBar_1D, ID_MOD_1D, 9)
SETTINGS(Telepen_1D, ID_MOD_1D, 2)
SETTINGS(Ean8_1D, ID_MOD_1D, 5)
SETTINGS(Ean13UpcA_1D, ID_MOD_1D, 9)
SETTINGS(Gtin_1D, ID_MOD_1D, 1)
SETTINGS(UpcE_1D, ID_MOD_1D, 8)

/* _engine2D */
SETTINGS(Upc_2D, ID_MOD_2D, 15)
SETTINGS(EanJan_2D, ID_MOD_2D, 8)
SETTINGS(Code39_2D, ID_MOD_2D, 9)
SETTINGS(Code128_2D, ID_MOD_2D, 3)
SETTINGS(Code93_2D, ID_MOD_2D, 3)
SETTINGS(Code11_2D, ID_MOD_2D, 5)
SETTINGS(Interleaved2Of5_2D, ID_MOD_2D, 6)
SETTINGS(Industrial2Of5_2D, ID_MOD_2D, 3)
SETTINGS(Codabar_2D, ID_MOD_2D, 5)
SETTINGS(Msi_2D, ID_MOD_2D, 6)
SETTINGS(PostalCode_2D, ID_MOD_2D, 8)
SETTINGS(GS1_DataBar_2D, ID_MOD_2D, 4)
SETTINGS(Composite_2D, ID_MOD_2D, 6)
SETTINGS(Symbologies_2D, ID_MOD_2D, 6)
SETTINGS(SymbologySecurityLevel_2D, ID_MOD_2D, 3)
SETTINGS(MacroPDF_2D, ID_MOD_2D, 3)
SETTINGS(MiscellaneousOption_2D, ID_MOD_2D, 2)
SETTINGS(ImageOptions_2D, ID_MOD_2D, 19)
SETTINGS(UserPreferences_2D, ID_MOD_2D, 3)

/* _engine2D_4507 */
SETTINGS(Upc_2D_4507, ID_MOD_2D_4507, 14)
SETTINGS(EanJan_2D_4507, ID_MOD_2D_4507, 7)
SETTINGS(Code39_2D_4507, ID_MOD_2D_4507, 9)
SETTINGS(Code128_2D_4507, ID_MOD_2D_4507, 3)
SETTINGS(Code93_2D_4507, ID_MOD_2D_4507, 3)
SETTINGS(Code11_2D_4507, ID_MOD_2D_4507, 5)
SETTINGS(Interleaved2Of5_2D_4507, ID_MOD_2D_4507, 6)
SETTINGS(Industrial2Of5_2D_4507, ID_MOD_2D_4507, 3)
SETTINGS(Codabar_2D_4507, ID_MOD_2D_4507, 5)
SETTINGS(Msi_2D_4507, ID_MOD_2D_4507, 6)
SETTINGS(PostalCode_2D_4507, ID_MOD_2D_4507, 8)
SETTINGS(GS1_DataBar_2D_4507, ID_MOD_2D_4507, 4)
SETTINGS(Composite_2D_4507, ID_MOD_2D_4507, 6)
SETTINGS(Symbologies_2D_4507, ID_MOD_2D_4507, 12)
SETTINGS(SymbologySecurityLevel_2D_4507, ID_MOD_2D_4507, 3)
SETTINGS(Matrix2Of5_2D_4507, ID_MOD_2D_4507, 6)
SETTINGS(Chinese2Of5_2D_4507, ID_MOD_2D_4507, 1)
SETTINGS(MacroPDF_2D_4507, ID_MOD_2D_4507, 3)
SETTINGS(MiscellaneousOption_2D_4507, ID_MOD_2D_4507, 2)
SETTINGS(ImageOptions_2D_4507, ID_MOD_2D_4507, 18)
SETTINGS(UserPreferences_2D_4507, ID_MOD_2D_4507, 3)

/* _LongAndExtraRange1D */
SETTINGS(UserPreferences_1DLR, ID_MOD_1D_ELR, 7)
SETTINGS(Upc_1DLR, ID_MOD_1D_ELR, 15)
SETTINGS(EanJan_1DLR, ID_MOD_1D_ELR, 8)
SETTINGS(Code39_1DLR, ID_MOD_1D_ELR, 9)
SETTINGS(Code93_1DLR, ID_MOD_1D_ELR, 3)
SETTINGS(Interleaved2Of5_1DLR, ID_MOD_1D_ELR, 6)
SETTINGS(Industrial2Of5_1DLR, ID_MOD_1D_ELR, 3)
SETTINGS(Codabar_1DLR, ID_MOD_1D_ELR, 5)
SETTINGS(Msi_1DLR, ID_MOD_1D_ELR, 6)
SETTINGS(Rss_1DLR, ID_MOD_1D_ELR, 4)
SETTINGS(Code128_1DLR, ID_MOD_1D_ELR, 3)
SETTINGS(MiscellaneousOption_1DLR, ID_MOD_1D_ELR, 2)

/* _engine1D_SE955 */
SETTINGS(UserPreferences_1D_SE955, ID_MOD_1D_955, 7)
SETTINGS(Upc_1D_SE955, ID_MOD_1D_955, 15)
SETTINGS(EanJan_1D_SE955, ID_MOD_1D_955, 8)
SETTINGS(Code39_1D_SE955, ID_MOD_1D_955, 9)
SETTINGS(Code93_1D_SE955, ID_MOD_1D_955, 3)
SETTINGS(Interleaved2Of5_1D_SE955, ID_MOD_1D_955, 6)
SETTINGS(Industrial2Of5_1D_SE955, ID_MOD_1D_955, 3)
SETTINGS(Codabar_1D_SE955, ID_MOD_1D_955, 5)
SETTINGS(Msi_1D_SE955, ID_MOD_1D_955, 6)
SETTINGS(GS1_DataBar_1D_SE955, ID_MOD_1D_955, 4)
SETTINGS(Code128_1D_SE955, ID_MOD_1D_955, 3)
SETTINGS(MiscellaneousOption_1D_SE955, ID_MOD_1D_955, 2)
SETTINGS(Chinese2Of5_1D_SE955, ID_MOD_1D_955, 1)
SETTINGS(Code11_1D_SE955, ID_MOD_1D_955, 5)

/* _other */
SETTINGS(NotificationSettings, 0, 6)

EXPORT int DataOutputSettings(int rw, A5, unsigned char *prefixCode, int prefixCodeLen, unsigned char *suffixCode, int suffixCodeLen)
{
    int *p[] = { L5 };
    int r = prefixCodeLen > KEPT || suffixCodeLen > KEPT ? ERR_BAD_ARG : keep("DataOutputSettings", 0, rw, p, 5);
    if (r == 1) {
        keep_bytes("DataOutputSettings prefixCode", rw, prefixCode, prefixCodeLen);
        keep_bytes("DataOutputSettings suffixCode", rw, suffixCode, suffixCodeLen);
    }
    return r;
}

EXPORT int RfidSettings(int rw, A6, unsigned char *mifareLoginKey, int loginKeyLength, int *loginKeyType)
{
    int *p[] = { L6, loginKeyType };
    int r = loginKeyLength > KEPT ? ERR_BAD_ARG : keep("RfidSettings", 0, rw, p, 7);
    if (r == 1)
        keep_bytes("RfidSettings mifareLoginKey", rw, mifareLoginKey, loginKeyLength);
    return r;
}
