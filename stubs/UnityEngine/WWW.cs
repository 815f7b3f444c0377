// Stand-in for Unity's WWW and WWWForm (UnityEngine), not the engine's code. Requests run on a
// shared HttpClient in the background; isDone turns true when finished. Requests go through
// WWW.Proxy when it is set, else through the default proxy, which on Linux/macOS reads http_proxy /
// HTTP_PROXY (and no_proxy) once per process, so with a proxy set the host name is resolved by the proxy.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The fields as an application/x-www-form-urlencoded body (UTF-8).</summary>
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
                }
                return Encoding.ASCII.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW : IDisposable
    {
        /// <summary>The proxy every request goes through from now on (tests point it at a server they start);
        /// null: the default proxy, from http_proxy.</summary>
        public static Uri Proxy;

        private sealed class SettableProxy : IWebProxy
        {
            public ICredentials Credentials { get; set; }
            public Uri GetProxy(Uri destination) { return Proxy ?? HttpClient.DefaultProxy.GetProxy(destination); }
            public bool IsBypassed(Uri host) { return Proxy == null && HttpClient.DefaultProxy.IsBypassed(host); }
        }

        private static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = true, Proxy = new SettableProxy() })
        {
            Timeout = TimeSpan.FromSeconds(10)
        };

        private volatile bool done;
        private string errorText;
        private string bodyText = string.Empty;
        private byte[] bodyBytes = new byte[0];

        public WWW(string url) : this(url, (HttpContent)null, HttpMethod.Get) { }

        public WWW(string url, WWWForm form) : this(url, ToContent(form), form == null ? HttpMethod.Get : HttpMethod.Post) { }

        private WWW(string url, HttpContent content, HttpMethod method)
        {
            this.url = url;
            Task.Run(() => Run(method, content));
        }

        public string url { get; private set; }

        public bool isDone { get { return done; } }

        /// <summary>Null on success; set when the request fails or the status code is not 2xx.</summary>
        public string error { get { return done ? errorText : null; } }

        public string text { get { return done ? bodyText : string.Empty; } }

        public byte[] bytes { get { return done ? bodyBytes : new byte[0]; } }

        /// <summary>UTF-8 percent-encoding, spaces as '+', like Unity's WWW.EscapeURL.</summary>
        public static string EscapeURL(string s)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                if ((b >= 'a' && b <= 'z') || (b >= 'A' && b <= 'Z') || (b >= '0' && b <= '9') || b == '-' || b == '_' || b == '.')
                    sb.Append((char)b);
                else if (b == ' ')
                    sb.Append('+');
                else
                    sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        public void Dispose() { }

        private static HttpContent ToContent(WWWForm form)
        {
            if (form == null) return null;
            var content = new ByteArrayContent(form.data);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            return content;
        }

        private async Task Run(HttpMethod method, HttpContent content)
        {
            try
            {
                using (var request = new HttpRequestMessage(method, url) { Content = content })
                using (var response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    bodyBytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    bodyText = Encoding.UTF8.GetString(bodyBytes).TrimStart('\uFEFF');
                    if (!response.IsSuccessStatusCode)
                        errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (TaskCanceledException)
            {
                errorText = "Request timeout";
            }
            catch (Exception e)
            {
                errorText = e.GetBaseException().Message;
                if (string.IsNullOrEmpty(errorText)) errorText = e.GetType().Name;
            }
            finally
            {
                done = true;
            }
        }
    }
}
