// Stand-in for the Flow server (the maker's web application, not available here). It answers
// GET {any path}/preferences on a loopback port with the preferences given to it when it starts, in
// the form that ReaderUtils.FlowConnect reads:
//   <Preferences><DBLocation>localhost</DBLocation><DBName>superticker</DBName></Preferences>
// Run: mono FlowServer.exe 8088 DBLocation=localhost DBName=superticker
// and use 127.0.0.1:8088/chameleon as the Flow URL.
namespace FlowServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    public class FlowServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly byte[] answer;

        public FlowServer(int port, IDictionary<string, string> preferences)
        {
            XElement root = new XElement("Preferences");
            foreach (KeyValuePair<string, string> preference in preferences)
                root.Add(new XElement(preference.Key, preference.Value));
            answer = Encoding.UTF8.GetBytes(root.ToString());
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                if (context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/preferences"))
                {
                    context.Response.ContentType = "text/xml";
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        static void Main(string[] args)
        {
            Dictionary<string, string> preferences = args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(a => a[0], a => a[1]);
            using (new FlowServer(int.Parse(args[0]), preferences))
            {
                Console.WriteLine("Flow stand-in at http://127.0.0.1:{0}/ (Ctrl+C stops it)", args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
