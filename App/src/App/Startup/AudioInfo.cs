/*
 * Wraps three native queries that read an audio file's length, sample rate and channel count. Each
 * public method first runs Register, which hands two StringTable values and their lengths to the
 * native RegisterGT entry. It then passes the path with its character count to the matching native
 * call and returns that result unchanged. No state is kept between calls, so registration is
 * repeated before every query.
 */
using System.Runtime.InteropServices;
using App.Strings;

namespace App.Startup
{
    //# 此Dll库用于读取音频文件的基本信息（时长、采样率、声道数）
    internal class AudioInfo
    {
        //# ------------------------------------------
        //# 导入Dll
        //# ------------------------------------------
        [DllImport("GTAudioInfoDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "RegisterGT")]
        static extern int RegisterGT(string log, int log_size, string log_file, int log_file_size);

        [DllImport("GTAudioInfoDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GetAudioFileLength")]
        static extern double GetAudioFileLength(string filePath, int filePath_size);

        [DllImport("GTAudioInfoDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GetAudioSampleRate")]
        static extern int GetAudioSampleRate(string filePath, int filePath_size);

        [DllImport("GTAudioInfoDll_x64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GetAudioChannelCount")]
        static extern int GetAudioChannelCount(string filePath, int filePath_size);

        //# ------------------------------------------
        //# 导出公开函数
        //# ------------------------------------------
        private static void Register()
        {
            // The lengths passed below are UTF-16 character counts, matching the CharSet.Unicode
            // marshalling. The RegisterGT return value is discarded, so a failed registration does
            // not stop the query that follows.
            string log = StringTable.GetString56();
            string log_file = StringTable.GetString57();
            RegisterGT(log, log.Length, log_file, log_file.Length);
        }

        // [摘要]
        // 返回音频文件的时长
        public static double GetFileLength(string filePath)
        {
            Register();
            // A null path throws NullReferenceException at filePath.Length, after Register has
            // already run.
            return GetAudioFileLength(filePath, filePath.Length);
        }

        // [摘要]
        // 返回音频文件的采样率
        public static int GetSampleRate(string filePath)
        {
            Register();
            return GetAudioSampleRate(filePath, filePath.Length);
        }

        // [摘要]
        // 返回音频文件的声道数
        public static int GetChannelCount(string filePath)
        {
            Register();
            return GetAudioChannelCount(filePath, filePath.Length);
        }
    }
}
