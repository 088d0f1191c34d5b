/*
 * Wraps a native audio transfer instance that opens a source, runs it between two positions and
 * reports progress, completion and display data. The caller owns the IntPtr handle.
 * CreateTransferInstance allocates it after calling RegisterGT, and CreateDevice chains init, open
 * and start, undoing the steps that succeeded when a later one fails. ReleaseDevice runs the chain
 * in reverse: stop, close, uninit, free. Each of the other public methods forwards to one native
 * entry and returns its integer result.
 */
using System;
using SelraRex;
using System.Runtime.InteropServices;
using App.Strings;


namespace App.Startup
{
    // # 此Dll库包含主要的DSP算法。用于把一个音频文件读入内存后并播放并转换音频数据到虚拟麦克风。
    // # 这些函数提供的基本功能如下：
    // # 1. 查询虚拟音频设备是否就绪
    // # 2. 把一个音频文件读入内存后并播放并转换音频数据到虚拟麦克风
    // # 3. 获取虚拟麦克风播放时的30组实时音频显示数据（可以提供给UI使用）
    // # !!! 不建议随意调用Dll内未知的函数接口，因为可能会导致未知的Bug
    public class NativeAudio
    {
        /// <summary>
        /// These are static fields rather than constants, so they could be reassigned at run time.
        /// CreateDevice reads DefaultInstanceType each time it is called.
        /// </summary>
        public static int DefaultInstanceType = 1;
        public static int AlternateInstanceType = 2;
        public static int DefaultSourceType = 1;
        public static int AlternateSourceType = 2;


        //# ------------------------------------------
        //# 回调方法。进度实时刷新
        //# ------------------------------------------
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ProgressCallback(int status, long begin, long end);

        //# ------------------------------------------
        //# 回调方法。播放完毕
        //# ------------------------------------------
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CompleteCallback(int value);

        //# ------------------------------------------
        //# 导入Dll
        //# ------------------------------------------
        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "RegisterGT")]
        static extern int RegisterGT(string log, int log_size, string log_file, int log_file_size);

        /// <summary>
        /// The int argument comes straight from CreateTransferInstance. The returned handle is
        /// handed back to the caller as is.
        /// </summary>
        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "NewAudioTransferInstance")]
        static extern IntPtr NewAudioTransferInstance(int type);

        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "FreeAudioTransferInstance")]
        static extern int FreeAudioTransferInstance(IntPtr instance);

        /// <summary>
        /// Callback delegates are marshalled to function pointers. The caller must keep each
        /// delegate referenced while the instance can still invoke it.
        /// </summary>
        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "SetCallbackOnProgress")]
        static extern int SetCallbackOnProgress(IntPtr instance, ProgressCallback callback);

        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "SetCallbackOnComplete")]
        static extern int SetCallbackOnComplete(IntPtr instance, CompleteCallback callback);

        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "Init")]
        static extern int Init(IntPtr instance);

        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "Uninit")]
        static extern int Uninit(IntPtr instance);

        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "Open")]
        static extern int Open(IntPtr instance, string wav_path, int wav_path_size);

        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "Close")]
        static extern int Close(IntPtr instance);

        /// <summary>
        /// Both positions are in seconds; CreateDevice passes 0 for each.
        /// </summary>
        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "Start")]
        static extern int Start(IntPtr instance, double startPositionSeconds, double endPositionSeconds);

        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "Stop")]
        static extern int Stop(IntPtr instance);

        /// <summary>
        /// This is the only entry marshalled with CharSet.Ansi, so json is passed as a narrow
        /// code-page string rather than UTF-16.
        /// </summary>
        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "EnableSoundEffect")]
        static extern int EnableSoundEffect(IntPtr instance, bool flag, string json);

        /// <summary>
        /// bufferSize tells the native side how many doubles the array can take, so it must not
        /// exceed buffer.Length.
        /// </summary>
        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "ReadAudioDisplayData")]
        static extern int ReadAudioDisplayData(IntPtr instance, double[] buffer, int bufferSize);

        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GetStatus")]
        static extern int GetStatus(IntPtr instance);

        /// <summary>
        /// This entry takes no instance handle, so its effect is not tied to any transfer instance.
        /// </summary>
        [DllImport("GTVirtualMicrophoneDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "ClearVirtualDeviceBuffer")]
        static extern int ClearVirtualDeviceBuffer();

        //# ------------------------------------------
        //# 导出公开函数
        //# ------------------------------------------
        public static IntPtr CreateTransferInstance(int type)
        {
            // Registration with GetString56 and GetString69 runs before every allocation, and its
            // result is discarded.
            string log = StringTable.GetString56();
            string log_file = StringTable.GetString69();
            RegisterGT(log, log.Length, log_file, log_file.Length);
            return NewAudioTransferInstance(type);
        }

        public static int FreeTransferInstance(IntPtr instance)
        {
            return FreeAudioTransferInstance(instance);
        }

        public static int SetProgressCallback(IntPtr instance, ProgressCallback callback)
        {
            return SetCallbackOnProgress(instance, callback);
        }

        public static int SetCompleteCallback(IntPtr instance, CompleteCallback callback)
        {
            return SetCallbackOnComplete(instance, callback);
        }

        public static int InitDevice(IntPtr instance)
        {
            return Init(instance);
        }

        public static int UninitDevice(IntPtr instance)
        {
            return Uninit(instance);
        }

        /// <summary>
        /// wav_path_size comes from the caller rather than from wav_path, so the two must agree.
        /// CreateDevice passes 0.
        /// </summary>
        public static int OpenDevice(IntPtr instance, string wav_path, int wav_path_size)
        {
            return Open(instance, wav_path, wav_path_size);
        }

        public static int CloseDevice(IntPtr instance)
        {
            return Close(instance);
        }

        public static int StartCapture(IntPtr instance, double startPositionSeconds, double endPositionSeconds)
        {
            return Start(instance, startPositionSeconds, endPositionSeconds);
        }

        public static int StopCapture(IntPtr instance)
        {
            return Stop(instance);
        }

        public static int SetSoundEffect(IntPtr instance, bool flag, string json)
        {
            return EnableSoundEffect(instance, flag, json);
        }

        public static int ReadDisplayData(IntPtr instance, double[] buffer, int bufferSize)
        {
            return ReadAudioDisplayData(instance, buffer, bufferSize);
        }

        public static int GetDeviceStatus(IntPtr instance)
        {
            return GetStatus(instance);
        }

        public static int ClearDeviceBuffer()
        {
            return ClearVirtualDeviceBuffer();
        }

        // [摘要]
        // 申请一个播放音频到输出设备的实例（需要在函数里指定一个录音设备名，不需要手动设定）。
        // 注意，放音设备设置为平台默认设备。
        public static IntPtr CreateDevice()
        {
            IntPtr instance = CreateTransferInstance(DefaultInstanceType);
            // Each step must return 0 for the next one to run.
            if (0 == InitDevice(instance))
            {
                // Opens with the GetString63 value and a size of 0 instead of a file path.
                if (0 == OpenDevice(instance, StringTable.GetString63(), 0))
                {
                    if (0 == StartCapture(instance, 0, 0))
                    {
                        return instance;
                    }
                    // This is reached only when StartCapture fails. The opened instance is closed,
                    // then control falls through to uninit and free, undoing the steps in reverse
                    // order.
                    CloseDevice(instance);
                }
                UninitDevice(instance);
            }
            // Every failure path ends here. For example, a failed OpenDevice skips CloseDevice but
            // still runs UninitDevice and then FreeTransferInstance.
            FreeTransferInstance(instance);

            // The steps that succeeded are undone and the instance is freed. Every failed step
            // yields the same IntPtr.Zero, so a caller cannot tell which step failed.
            return IntPtr.Zero;
        }

        // [摘要]
        // 停止播放，关闭、反初始化并释放一个实例。
        // !!! 返回0表示成功，否则返回出错步骤的错误值
        public static int ReleaseDevice(IntPtr instance)
        {
            // Each step runs only if the previous one returned 0. At the first nonzero result the
            // remaining steps are skipped and that code is returned. For example, a failed
            // CloseDevice leaves the instance initialised and unfreed.
            int result = StopCapture(instance);
            if (0 == result)
            {
                result = CloseDevice(instance);
                if (0 == result)
                {
                    result = UninitDevice(instance);
                    if (0 == result)
                    {
                        result = FreeTransferInstance(instance);
                        if (0 == result)
                        {
                            return 0;
                        }
                    }
                }
            }

            return result;
        }
    }
}
