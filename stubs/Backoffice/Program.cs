/*
 * Stand-in for the product's backoffice server, which is also its licence server. It listens on
 * SECURITY_BACKOFFICE (default http://localhost:8765/) and answers the form posts the programs send
 * to BackofficeLink, BackofficeIp, BugReportLink and LicenseLink, telling them apart by their keys:
 * the online configuration is backoffice.json beside this program ($BASE = its own address); stats,
 * trial mail and crash reports are accepted; key checks, activation, the online licence check and the
 * engine-licence request are always refused. Every request is appended to backoffice.log beside it.
 * A GET is answered with a small page (the landing pages the configuration links to).
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Backoffice
{
    static class Program
    {
        static int Main()
        {
            string prefix = (Environment.GetEnvironmentVariable("SECURITY_BACKOFFICE") ?? "http://localhost:8765/").TrimEnd('/') + "/";
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string config = File.ReadAllText(Path.Combine(folder, "backoffice.json")).Replace("$BASE/", prefix);
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Cannot listen on {0}: {1}", prefix, ex.Message);
                return 1;
            }
            Console.WriteLine("Backoffice stand-in on " + prefix);
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                // The keys are plain words: split on '&', then on the first '='.
                var keys = body.Split('&').Select(p => p.Split('=')[0]).ToList();
                string kind, reply;
                if (context.Request.HttpMethod != "POST")
                {
                    kind = "page";
                    reply = "<html><body>" + WebUtility.HtmlEncode(context.Request.Url.ToString()) + "</body></html>";
                    context.Response.StatusCode = context.Request.Url.AbsolutePath.ToLowerInvariant().Contains("licen") ? 404 : 200;
                }
                else if (keys.Contains("newlicense")) { kind = "engine licence"; reply = "0"; }
                else if (keys.Contains("encKey")) { kind = "activation"; reply = "no"; }
                else if (keys.Contains("nr") && keys.Contains("c")) { kind = "licence check"; reply = "disable"; }
                else if (keys.Contains("nr")) { kind = "key check or expiry"; reply = "no"; }
                else if (keys.Contains("eK")) { kind = "online configuration"; reply = config; }
                else if (keys.Contains("installstats")) { kind = "install stats"; reply = "ok"; }
                else if (keys.Contains("startstop")) { kind = "start/stop stats"; reply = "ok"; }
                else if (keys.Contains("trialmail")) { kind = "trial mail"; reply = "ok"; }
                else if (keys.Contains("bugreport") || keys.Contains("logText")) { kind = "crash report"; reply = "ok"; }
                else { kind = "unknown"; reply = "ok"; }
                File.AppendAllText(Path.Combine(folder, "backoffice.log"),
                    string.Format("{0:u} {1} {2} {3}: {4}\n", DateTime.UtcNow, context.Request.HttpMethod, context.Request.Url.AbsolutePath, kind, body));
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
        }
    }
}
