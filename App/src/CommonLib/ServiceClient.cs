/*
 * Posts dictionaries as URL-encoded forms to pages under a server base read from the application's
 * configuration, and reduces the outcome to a bool. SendRequestAsync and SendReportAsync differ
 * only in the page they target, and both go through PostAsync. The field names for those
 * dictionaries are kept as public static strings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using App.Strings;

namespace CommonLib
{
    //# 向服务器发送表单请求（地址来自程序配置文件）
    public abstract class ServiceClient
    {
        /// <summary>
        /// These are static and not readonly, so any code can reassign a field name for every later
        /// post.
        /// </summary>
        public static string ProductIdField = StringTable.GetString210();
        public static string ProductVersionField = StringTable.GetString211();
        public static string BuildNumberField = StringTable.GetString212();
        public static string PlatformIdField = StringTable.GetString213();
        public static string MachineIdField = StringTable.GetString214();
        public static string LanguageIdField = StringTable.GetString215();
        public static string LicensedField = StringTable.GetString216();
        public static string RegisteredKeyField = StringTable.GetString217();
        public static string ActivationCodeField = StringTable.GetString218();
        public static string OsVersionField = StringTable.GetString219();
        public static string ParameterField = StringTable.GetString220();
        public static string InstallIdField = StringTable.GetString221();
        public static string DurationField = StringTable.GetString222();

        public abstract String GetProductName();

        // [摘要]
        // 返回配置文件里的服务器地址（以/结尾），没有配置时返回空字符串
        public static string GetServerUrl()
        {
            string url = ConfigurationManager.AppSettings[StringTable.GetString126()];
            return url ?? StringTable.GetString63();
        }

        public Task<bool> SendRequestAsync(Dictionary<string, object> data)
        {
            return PostAsync(StringTable.GetString130(), data);
        }

        public Task<bool> SendReportAsync(Dictionary<string, object> data)
        {
            return PostAsync(StringTable.GetString223(), data);
        }

        // [摘要]
        // 以表单方式提交；服务器接受（2xx）时返回true，连接失败或被拒绝时返回false
        private async Task<bool> PostAsync(string page, Dictionary<string, object> data)
        {
            // Values are converted with the invariant culture, so 1.5 posts as 1.5 regardless of
            // the user's locale.
            var fields = data.Select(item => new KeyValuePair<string, string>(item.Key, Convert.ToString(item.Value, CultureInfo.InvariantCulture)));
            try
            {
                // A new HttpClient is created and disposed for each post.
                using (var client = new HttpClient())
                using (var response = await client.PostAsync(GetServerUrl() + page, new FormUrlEncodedContent(fields)))
                {
                    // Any non-2xx status gives false; the response body is not read.
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException || e is TaskCanceledException)
            {
                // When GetServerUrl yields no absolute base, the combined address is relative,
                // which HttpClient rejects with InvalidOperationException, so that case also
                // returns false; timeouts surface as TaskCanceledException.
                return false;
            }
        }
    }
}
