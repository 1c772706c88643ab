// Stand-in for the game's activity server, which takes prize claims and complaints. It listens on
// this machine at the address that the build's settings give, appends each request's form, one a
// line, to its file, and answers "ok".
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ActivityServerStub
{
    public sealed class ActivityServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly string mFile;

        public ActivityServer(string prefix, string file)
        {
            mFile = file;
            mListener.Prefixes.Add(prefix);
            mListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    string form = reader.ReadToEnd();
                    File.AppendAllText(mFile, WebUtility.UrlDecode(form) + "\n");
                }
                byte[] answer = Encoding.UTF8.GetBytes("ok");
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            mListener.Close();
        }
    }
}
