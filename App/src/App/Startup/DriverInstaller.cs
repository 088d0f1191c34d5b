/*
 * Wraps three native driver-management calls. One counts installed devices for a hardware ID, one
 * installs a driver from an INF path for a hardware ID, and one removes it. Every public method
 * first calls RegisterGT with GetString56 and GetString61. It then passes each string with its
 * character count and returns the native result unchanged.
 */
using System.Runtime.InteropServices;
using App.Strings;

namespace App.Startup
{
    // # 此Dll库使用了 Microsoft WDK的DevCon 项目源码，并进行了封装。
    // # DevCon源代码来自：
    // # https://github.com/microsoft/Windows-driver-samples/tree/main/setup/devcon
    // # 
    // # 此Dll库，主要用于：在不需要用户参与的情况下，进行设备驱动的自动安装
    // # 为了【便于】调用，此Dll库导出了简化版的购接口。
    // # 因此封装后的Dll库，只负责特定的功能：允许C++（或 .NET应用程序）自动化安装/卸载INF驱动
    // # 除非开发者完全弄清楚了Microsoft WDK的DevCon工具的功能 和 用法，
    // # 否则不要调用 本页面 未声明的函数和接口，尤其是 devcon.cpp 文件里 可执行文件主入口函数 wmain（）函数中的功能。
    // # !!! 不建议随意调用 本页面 未声明的函数和接口，否则可能导致未知的Bug。
    public class DriverInstaller
    {
        public const int ResultOk = 0; //< = 0: 严重错误
        public const int ResultFailed = 1; //< = 1: 错误
        public const int ResultPending = 2; //< = 2: 告警
        public const int ResultRestart = 3; //< = 3: 信息

        //# ------------------------------------------
        //# 导入Dll
        //# ------------------------------------------
        [DllImport("GTDevCon2Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "RegisterGT")]
        static extern int RegisterGT(string log, int log_size, string log_file, int log_file_size);

        [DllImport("GTDevCon2Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GTGetInstalledDeviceCount")]
        static extern int GTGetInstalledDeviceCount(string hardwareID, int hardwareID_size);

        [DllImport("GTDevCon2Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GTInstallDriver")]
        static extern int GTInstallDriver(string infFilePathComma, int infFilePathComma_size, string hardwareID, int hardwareID_size);

        [DllImport("GTDevCon2Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GTRemoveDriver")]
        static extern int GTRemoveDriver(string hardwareID, int hardwareID_size);

        //# ------------------------------------------
        //# 导出公开函数
        //# ------------------------------------------
        public static int CountInstalledDevices(string hardwareID)
        {
            // Registration repeats on every call, and its return value is discarded, so the driver
            // call runs even if registration fails.
            string log = StringTable.GetString56();
            string log_file = StringTable.GetString61();
            RegisterGT(log, log.Length, log_file, log_file.Length);
            // A null hardwareID throws NullReferenceException at .Length, after registration has
            // already run.
            return GTGetInstalledDeviceCount(hardwareID, hardwareID.Length);
        }

        public static int InstallDriver(string infFilePathComma, string hardwareID)
        {
            string log = StringTable.GetString56();
            string log_file = StringTable.GetString61();
            RegisterGT(log, log.Length, log_file, log_file.Length);
            // Both lengths are UTF-16 character counts, matching the CharSet.Unicode marshalling
            // of this import.
            return GTInstallDriver(infFilePathComma, infFilePathComma.Length, hardwareID, hardwareID.Length);
        }

        public static int RemoveDriver(string hardwareID)
        {
            string log = StringTable.GetString56();
            string log_file = StringTable.GetString61();
            RegisterGT(log, log.Length, log_file, log_file.Length);
            // The native result is returned without interpretation; this method maps no value onto
            // the Result constants.
            return GTRemoveDriver(hardwareID, hardwareID.Length);
        }
    }
}
