/*
 * Checks the lower-level NativeDll wrappers: every DllImport method in their assembly must name an
 * export of ReaderDLL_CE.dll, output settings written with WRITE_PARAM must come back with
 * READ_PARAM, and resetting one module to defaults must leave another module's settings alone.
 */
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using NativeDll;
using Xunit;

namespace Reader.Tests
{
    public class SettingsTests : ReaderFolder
    {
        [Fact]
        public void EveryDeclaredExportResolves()
        {
            Assembly assembly = typeof(_ReaderEngineAPI).Assembly;
            var imports = assembly.GetTypes().SelectMany(t => t.GetMethods())
                .Where(m => m.GetCustomAttribute<DllImportAttribute>() != null).Select(m => m.Name).ToList();
            // Loading relative to the wrapper assembly makes the lookup start where that
            // assembly's imports would be resolved.
            System.IntPtr library = NativeLibrary.Load("ReaderDLL_CE.dll", assembly, null);
            Assert.NotEmpty(imports);
            // Collects the import names with no export, so a failure lists exactly those.
            Assert.Empty(imports.Where(name => !NativeLibrary.TryGetExport(library, name, out _)));
        }

        [Fact]
        public void WriteThenRead()
        {
            int keyboard = 1, enterWay = 2, enterChar = 13, codeType = 1, codeLen = 0;
            byte[] prefix = { (byte)'<', (byte)'<' }, suffix = { (byte)'>' };
            Assert.Equal(1, _other.DataOutputSettings(ReaderEngineAPI.WRITE_PARAM, ref keyboard, ref enterWay, ref enterChar, ref codeType, ref codeLen, prefix, 2, suffix, 1));
            // Sentinels and larger zeroed buffers make the read prove it overwrites every value.
            keyboard = enterWay = enterChar = codeType = codeLen = -1;
            prefix = new byte[4];
            suffix = new byte[4];
            Assert.Equal(1, _other.DataOutputSettings(ReaderEngineAPI.READ_PARAM, ref keyboard, ref enterWay, ref enterChar, ref codeType, ref codeLen, prefix, 4, suffix, 4));
            Assert.Equal(new[] { 1, 2, 13, 1, 0 }, new[] { keyboard, enterWay, enterChar, codeType, codeLen });
            // Only the stored two bytes come back; the rest of the 4-byte buffer stays zero.
            Assert.Equal(new byte[] { (byte)'<', (byte)'<', 0, 0 }, prefix);
            Assert.Equal(new byte[] { (byte)'>', 0, 0, 0 }, suffix);
        }

        [Fact]
        public void ResetForgetsOneModule()
        {
            int code93 = 1, chinese2Of5 = 1;
            _engine1D.Code93_1D(ReaderEngineAPI.WRITE_PARAM, ref code93);
            _engine2D_4507.Chinese2Of5_2D_4507(ReaderEngineAPI.WRITE_PARAM, ref chinese2Of5);
            // Resetting the 1D module puts Code93 back to 0 while the 2D 4507 setting keeps its
            // written 1.
            Assert.Equal(1, ReaderEngineAPI.ResetReaderToDefault(ReaderEngineAPI.ID_MOD_1D));
            _engine1D.Code93_1D(ReaderEngineAPI.READ_PARAM, ref code93);
            _engine2D_4507.Chinese2Of5_2D_4507(ReaderEngineAPI.READ_PARAM, ref chinese2Of5);
            Assert.Equal(0, code93);
            Assert.Equal(1, chinese2Of5);
            // Resetting the RFID module is rejected with ERR_BAD_ARG.
            Assert.Equal(0, ReaderEngineAPI.ResetReaderToDefault(ReaderEngineAPI.ID_MOD_RFID));
            Assert.Equal(ERR_BAD_ARG, ReaderEngineAPI.GetErrorCode());
        }
    }
}
