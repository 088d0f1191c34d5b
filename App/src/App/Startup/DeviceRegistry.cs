/*
 * Keeps one process-wide pair of native capture and playback handles and exposes endpoint
 * enumeration and device-change callbacks over them. GetInstance creates the object lazily with
 * double-checked locking. The constructor allocates both native instances, then calls RegisterGT,
 * and the finalizer frees both. Each input method forwards to a WaveIn entry and each output
 * method to the matching WaveOut entry, passing the caller's state value unchanged. The list
 * helpers count endpoints for a state, fetch each index into 256-character buffers and keep the
 * pairs whose fetch returned 0.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using App.Strings;

namespace App.Startup
{
    //# 此Dll库主要包含了音频输入、输出的管理类
    //# 支持功能如下
    //# 1、查询计算机上所有的录音设备（可记录多个设备的准确ID）
    //# 2、可远程选中某个录音端点设备，将此设备的音量调节到指定大小（并锁定不可调节）
    //# 3、查询计算机上所有的放音设备（可记录多个设备的准确ID）
    //# 4、可远程选中某个放音端点设备，将此设备的音量调节到指定大小（并锁定不可调节）
    internal class DeviceRegistry
    {
        //# ------------------------------------------
        //# 默认音频输入设备的角色
        //# ------------------------------------------
        public const int StatusIdle = 0;         //< 0: 设备在后台运行
        public const int StatusActive = 1;       //< 1: 设备是控制台应用程序或游览器（现代windows系统）
        public const int StatusPaused = 2;       //< 2: 设备是VOIP应用程序（现代windows系统）

        //# ------------------------------------------
        //# 默认音频输出设备的角色
        //# ------------------------------------------
        public const int LevelLow = 1;        //< 1: 设备是控制台应用程序或游览器（现代windows系统）
        public const int LevelMedium = 2;     //< 2: 设备是VOIP应用程序（现代windows系统）
        public const int LevelHigh = 3;       //< 3: 设备是多媒体应用程序（现代windows系统）
        public const int LevelMax = 4;        //< 4: 设备正在用于语音通信（已弃用）
        public const int LevelCustom = 5;     //< 5: 设备正在用于游戏意见出行（已弃用）

        //# ------------------------------------------
        //# 音频实例的工作角色
        //# ------------------------------------------
        public const int ScopeDevice = 1;        //< 1: 设备是控制台应用程序或游览器（现代windows系统）
        public const int ScopeSession = 2;       //< 2: 设备是VOIP应用程序（现代windows系统）
        public const int ScopeUser = 3;          //< 3: 设备是多媒体应用程序（现代windows系统）
        public const int ScopeSystem = 4;        //< 4: 设备正在用于语音通信（已弃用）
        public const int ScopeGlobal = 5;        //< 5: 设备正在用于游戏意见出行（已弃用）

        //# ------------------------------------------
        //# 回调方法。设备状态发生改变
        //# ------------------------------------------
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WaveInDeviceCallback(int a0, IntPtr a1);

        /// <summary>
        /// Both callback types receive an int and an IntPtr whose meaning the native side defines.
        /// The same shape is used for input and output notifications.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WaveOutDeviceCallback(int a0, IntPtr a1);

        //# ------------------------------------------
        //# 导入Dll
        //# ------------------------------------------
        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "RegisterGT")]
        static extern int RegisterGT(string log, int log_size, string log_file, int log_file_size);

        /// <summary>
        /// Every WaveIn entry takes the handle from WaveIn_NewConverterInstance, and every WaveOut
        /// entry takes the handle from WaveOut_NewConverterInstance. The two groups never share a
        /// handle.
        /// </summary>
        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveIn_NewConverterInstance")]
        static extern IntPtr WaveIn_NewConverterInstance();

        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveIn_FreeConverterInstance")]
        static extern int WaveIn_FreeConverterInstance(IntPtr instance);

        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveIn_SetDeviceChangedCallback")]
        static extern int WaveIn_SetDeviceChangedCallback(IntPtr instance, WaveInDeviceCallback callback);

        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveIn_GetEndPointCount")]
        static extern int WaveIn_GetEndPointCount(IntPtr instance, int state);

        /// <summary>
        /// deviceID_size and deviceName_size tell the native side the capacity of each
        /// StringBuilder. role and isDisConnected come back through out parameters.
        /// </summary>
        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveIn_GetEndPointValue")]
        static extern int WaveIn_GetEndPointValue(IntPtr instance, int state, int index, StringBuilder deviceID, int deviceID_size, StringBuilder deviceName, int deviceName_size, out int role, out bool isDisConnected);

        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveOut_NewConverterInstance")]
        static extern IntPtr WaveOut_NewConverterInstance();

        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveOut_FreeConverterInstance")]
        static extern int WaveOut_FreeConverterInstance(IntPtr instance);

        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveOut_SetDeviceChangedCallback")]
        static extern int WaveOut_SetDeviceChangedCallback(IntPtr instance, WaveOutDeviceCallback callback);

        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveOut_GetEndPointCount")]
        static extern int WaveOut_GetEndPointCount(IntPtr instance, int state);

        [DllImport("GTAudioMixer3Dll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WaveOut_GetEndPointValue")]
        static extern int WaveOut_GetEndPointValue(IntPtr instance, int state, int index, StringBuilder deviceID, int deviceID_size, StringBuilder deviceName, int deviceName_size, out int role, out bool isDisConnected);


        //# ------------------------------------------
        //# 单件模式
        //# ------------------------------------------
        private IntPtr waveInInstance = IntPtr.Zero;
        private IntPtr waveOutInstance = IntPtr.Zero;
        /// <summary>
        /// instance holds the lazily created singleton, and syncRoot serialises its creation.
        /// </summary>
        private static DeviceRegistry instance = null;
        private static object syncRoot = new object();
        private DeviceRegistry()
        {
            // Both handles are stored exactly as returned. Every later call on the object passes
            // them on unchanged.
            waveInInstance = WaveIn_NewConverterInstance();
            waveOutInstance = WaveOut_NewConverterInstance();

            string log = StringTable.GetString56();
            // The first value, GetString56, is shared with the other wrappers. The second is
            // GetString58, where AudioInfo uses GetString57 and DriverInstaller uses GetString61.
            string log_file = StringTable.GetString58();
            RegisterGT(log, log.Length, log_file, log_file.Length);
        }

        /// <summary>
        /// Frees both native instances when the object is finalized. The static instance field
        /// keeps the singleton reachable, so this cannot happen while the class is still reachable
        /// through that field.
        /// </summary>
        ~DeviceRegistry()
        {
            WaveIn_FreeConverterInstance(waveInInstance);
            WaveOut_FreeConverterInstance(waveOutInstance);
        }

        public static DeviceRegistry GetInstance()
        {
            // The outer check skips the lock once the instance exists. The inner check stops two
            // threads that both saw null from each constructing an instance and allocating native
            // handles.
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new DeviceRegistry();
                    }
                }
            }
            return instance;
        }

        //# ------------------------------------------
        //# 导出公开方法
        //# ------------------------------------------

        // [摘要]
        // 设置设备状态发生改变时，会调用的回调函数
        public int SetInputDeviceChangedCallback(WaveInDeviceCallback callback)
        {
            // The native side only receives a function pointer for callback. The caller must keep
            // the delegate referenced for as long as notifications may arrive, or the garbage
            // collector may reclaim it.
            return WaveIn_SetDeviceChangedCallback(waveInInstance, callback);
        }

        // [摘要]
        // 返回保存的录音设备数量
        public int GetInputEndPointCount(int state)
        {
            // state goes to the native call unchanged. ShowEndPointCounts passes StatusIdle.
            return WaveIn_GetEndPointCount(waveInInstance, state);
        }

        // [摘要]
        // 返回保存的录音设备信息
        // !!! 必须确定只有存在的录音设备信息，如果index越界则会返回一个-1
        public int GetInputEndPointValue(int state, int index, out string deviceID, out string deviceName)
        {
            // 256 is both each builder's capacity and the size reported to the native call, so an
            // ID or name cannot exceed that buffer.
            int deviceID_name_size = 256;
            System.Text.StringBuilder deviceIDBuilder = new StringBuilder(deviceID_name_size);
            System.Text.StringBuilder deviceNameBuilder = new StringBuilder(deviceID_name_size);
            int role = 0;
            bool isDisConnected = false;

            // role and isDisConnected are received but not returned; only the ID, the name and the
            // result reach the caller.
            int result = WaveIn_GetEndPointValue(waveInInstance, state, index, deviceIDBuilder, deviceID_name_size, deviceNameBuilder, deviceID_name_size, out role, out isDisConnected);

            // The strings are read even when result is nonzero, so on failure they hold whatever
            // the native call left in the builders.
            deviceID = deviceIDBuilder.ToString();
            deviceName = deviceNameBuilder.ToString();
            return result;

        }

        //# ------------------------------------------
        //# 帮助函数
        //# ------------------------------------------
        // [摘要]
        // 返回保存的录音设备信息
        // !!! 以列表的形式返回：[(设备ID,设备名称)]
        public List<KeyValuePair<string, string>> GetInputEndPoints(int state)
        {
            List<KeyValuePair<string, string>> kv = new List<KeyValuePair<string, string>>();
            // The count is read once before the loop, so endpoints that appear or vanish during
            // enumeration are not reflected. An index whose fetch fails is skipped rather than
            // ending the loop.
            int count = GetInputEndPointCount(state);

            for (int i = 0; i < count; ++i)
            {
                if (0 == GetInputEndPointValue(state, i, out string id, out string name))
                {
                    if (id != null && name != null)
                    {
                        KeyValuePair<string, string> pair = new KeyValuePair<string, string>(id, name);
                        kv.Add(pair);
                    }
                }
            }

            // Pairs keep native index order. For example, with a count of 3 and index 1 failing,
            // the list holds the pairs for indexes 0 and 2.
            return kv;
        }

        // [摘要]
        // 设置设备状态发生改变时，会调用的回调函数
        public int SetOutputDeviceChangedCallback(WaveOutDeviceCallback callback)
        {
            // This is the playback counterpart of SetInputDeviceChangedCallback, with the same
            // rule that the delegate must stay referenced.
            return WaveOut_SetDeviceChangedCallback(waveOutInstance, callback);
        }

        // [摘要]
        // 返回保存的放音设备数量
        public int GetOutputEndPointCount(int state)
        {
            return WaveOut_GetEndPointCount(waveOutInstance, state);
        }

        // [摘要]
        // 返回保存的放音设备信息
        // !!! 必须确定只有存在的放音设备信息，如果index越界则会返回一个-1
        public int GetOutputEndPointValue(int state, int index, out string deviceID, out string deviceName)
        {
            int deviceID_name_size = 256;
            System.Text.StringBuilder deviceIDBuilder = new StringBuilder(deviceID_name_size);
            System.Text.StringBuilder deviceNameBuilder = new StringBuilder(deviceID_name_size);
            int role = 0;
            bool isDisConnected = false;

            // This works the same as the input version but on the WaveOut handle, with the same
            // 256-character limits and discarded role and disconnect values.
            int result = WaveOut_GetEndPointValue(waveOutInstance, state, index, deviceIDBuilder, deviceID_name_size, deviceNameBuilder, deviceID_name_size, out role, out isDisConnected);

            deviceID = deviceIDBuilder.ToString();
            deviceName = deviceNameBuilder.ToString();
            return result;
        }

        //# ------------------------------------------
        //# 帮助函数
        //# ------------------------------------------
        // [摘要]
        // 返回保存的放音设备信息
        // !!! 以列表的形式返回：[(设备ID,设备名称)]
        public List<KeyValuePair<string, string>> GetOutputEndPoints(int state)
        {
            List<KeyValuePair<string, string>> kv = new List<KeyValuePair<string, string>>();
            // The playback list is built exactly as the recording list: a single count, a
            // per-index fetch and only pairs with result 0.
            int count = GetOutputEndPointCount(state);

            for (int i = 0; i < count; ++i)
            {
                if (0 == GetOutputEndPointValue(state, i, out string id, out string name))
                {
                    if (id != null && name != null)
                    {
                        KeyValuePair<string, string> pair = new KeyValuePair<string, string>(id, name);
                        kv.Add(pair);
                    }
                }
            }

            return kv;
        }

        public static void ShowEndPointCounts()
        {
            // StatusIdle, 0, is the state filter for both counts.
            int waveIn_count = DeviceRegistry.GetInstance().GetInputEndPointCount(StatusIdle);
            // GetString59 and GetString60 are used as format strings, with the count as their
            // single argument.
            System.Console.WriteLine(StringTable.GetString59(), waveIn_count);

            int waveOut_count = DeviceRegistry.GetInstance().GetOutputEndPointCount(StatusIdle);
            System.Console.WriteLine(StringTable.GetString60(), waveOut_count);
        }
    }
}
