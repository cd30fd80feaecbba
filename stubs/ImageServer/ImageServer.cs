// Stand-in for the image server that ApiService uploads to. It listens on 127.0.0.1 at the given
// port and stores the body of each POST ?fileName=NAME as NAME in the given folder.
// Usage: mono ImageServer.exe PORT FOLDER
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ImageServer
{
    public class ImageServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        public ImageServer(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            var server = new ImageServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("Image server on 127.0.0.1:{0}, storing in {1}", args[0], args[1]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Stop() => listener.Close();

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return;
            }
            var name = Path.GetFileName(context.Request.QueryString["fileName"] ?? "");
            var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            int status = 200;
            string answer;
            if (context.Request.HttpMethod != "POST" || name.Length == 0 || body.Length == 0)
            {
                status = 400;
                answer = "{\"code\":-1,\"message\":\"POST an image with ?fileName=NAME\"}";
            }
            else
            {
                File.WriteAllBytes(Path.Combine(folder, name), body.ToArray());
                Console.WriteLine("stored {0} ({1} bytes)", name, body.Length);
                answer = "{\"code\":1,\"message\":\"Success\"}";
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
