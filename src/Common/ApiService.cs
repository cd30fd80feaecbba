/*
 * Posts the stream's bytes to the configured image server, passing the local file's bare name as
 * the escaped fileName query value; it throws before any request when no server is set.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace MileTor.ImageCollection.Common
{
    /// <summary>
    /// 图像服务器接口。服务器地址由环境变量 IMAGE_SERVER_URL 设置，例如 http://127.0.0.1:5080/upload
    /// </summary>
    public class ApiService
    {
        /// <summary>
        /// 上传 JPEG 图像，文件名取本地文件名；服务器拒绝时抛出异常
        /// </summary>
        public async Task UploadImage(MemoryStream stream, SelectImageInfo imageInfo)
        {
            var server = Environment.GetEnvironmentVariable("IMAGE_SERVER_URL");
            if (string.IsNullOrEmpty(server))
                throw new InvalidOperationException("图像服务器地址未设置 (IMAGE_SERVER_URL)");
            var fileName = Path.GetFileName(imageInfo.Image.localPathName);
            using (var client = new WebClient())
            {
                // ToArray copies the whole buffer whatever the stream's Position;
                // UploadDataTaskAsync sends a POST by default.
                await client.UploadDataTaskAsync(new Uri(server + "?fileName=" + Uri.EscapeDataString(fileName)), stream.ToArray());
            }
        }
    }
}
