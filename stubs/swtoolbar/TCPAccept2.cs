// Stand-in for TCPAccept2 of the swtoolbar library, which can't be had here: a small TCP text
// receiver on 127.0.0.1, port 9527, with only the members that WinNotepad calls.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace swtoolbar
{
    public class TCPAccept2
    {
        private const int Port = 9527;

        private readonly object valueLock = new object();
        private TcpListener listener;
        private SynchronizationContext context;
        private string value = "";

        /// <summary>
        /// Raised for each piece of text received, with the piece received before it, on the
        /// SynchronizationContext of the thread that called StartServer.
        /// </summary>
        public event Action<string, string> ValueChanged;

        /// <summary>
        /// Listens for any number of senders, each read on a background thread. Where the port is
        /// taken, another instance listens already, and the server stays off.
        /// </summary>
        public void StartServer()
        {
            context = SynchronizationContext.Current;
            TcpListener _listener = new TcpListener(IPAddress.Loopback, Port);
            try
            {
                _listener.Start();
            }
            catch (SocketException)
            {
                return;
            }
            listener = _listener;
            new Thread(Accept) { IsBackground = true }.Start(_listener);
        }

        public void ReleaseSocket()
        {
            if (listener == null)
                return;
            listener.Stop();
            listener = null;
        }

        private void Accept(object state)
        {
            TcpListener _listener = (TcpListener)state;
            try
            {
                while (true)
                    new Thread(Receive) { IsBackground = true }.Start(_listener.AcceptTcpClient());
            }
            catch (SocketException) { } // ReleaseSocket stopped the listener.
            catch (ObjectDisposedException) { }
        }

        private void Receive(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                // One decoder a sender keeps a UTF-8 character split between two reads whole.
                Decoder decoder = Encoding.UTF8.GetDecoder();
                byte[] bytes = new byte[4096];
                char[] chars = new char[Encoding.UTF8.GetMaxCharCount(bytes.Length)];
                try
                {
                    int read;
                    while ((read = client.GetStream().Read(bytes, 0, bytes.Length)) > 0)
                    {
                        int count = decoder.GetChars(bytes, 0, read, chars, 0);
                        if (count > 0)
                            Raise(new string(chars, 0, count));
                    }
                }
                catch (IOException) { } // The sender broke the connection.
            }
        }

        private void Raise(string newVal)
        {
            lock (valueLock)
            {
                string oldVal = value;
                value = newVal;
                if (context == null)
                    ValueChanged?.Invoke(oldVal, newVal);
                else
                    context.Post(_ => ValueChanged?.Invoke(oldVal, newVal), null);
            }
        }
    }
}
