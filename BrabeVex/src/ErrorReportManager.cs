/*
 * Reports an unexpected exception to a Sentry store endpoint and tells the user whether a report
 * went out. HandleUnexpectedException passes the exception to one static RavenClient built from
 * the configured DSN. CaptureException builds a packet with the message, release, user, machine,
 * loaded assembly versions and one entry per exception in the inner chain. It serializes the
 * packet as snake_case JSON without nulls, POSTs it through Send, and returns the event id read
 * from the response.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Windows.Forms;

namespace BrabeVex
{
    internal static class ErrorReportManager
    {
        /// <summary>
        /// Created on first use of this class. The constructor splits the DSN into host (and port), public key
        /// and project id.
        /// </summary>
        private static RavenClient RavenClient { get; } = new RavenClient(Properties.Settings.Default.ErrorReportUrl);

        /// <summary>
        /// A null or empty id picks the error-icon dialog with no id. Exceptions thrown while
        /// capturing propagate out of this handler.
        /// </summary>
        public static void HandleUnexpectedException(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            string eventId = RavenClient.CaptureException(exception);
            if (string.IsNullOrEmpty(eventId))
            {
                MessageBox.Show("Une erreur inattendue s'est produite :\n\n" + exception.Message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Une erreur inattendue s'est produite :\n\n" + exception.Message + "\n\nUn rapport a été envoyé (identifiant de l'événement : " + eventId + ").", "Rapport d'erreur envoyé", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }

    internal class RavenClient
    {
        #region Data Structures
        /// <summary>
        /// The snake_case naming strategy turns property names into keys, for example ServerName
        /// into server_name and InstructionOffset into instruction_offset.
        /// </summary>
        private class Packet
        {
            public string Message { get; set; }
            public string Platform { get; set; }
            public string Release { get; set; }
            public string ServerName { get; set; }
            public ExceptionInterface Exception { get; } = new ExceptionInterface();
            /// <summary>
            /// The SortedDictionary serializes modules in name order. A second assembly with the
            /// same name overwrites the first entry.
            /// </summary>
            public IDictionary<string, string> Modules { get; } = new SortedDictionary<string, string>();
            public User User { get; } = new User();
        }

        private class User
        {
            public string Username { get; set; }
        }

        private class SentryStackTrace
        {
            public List<Frame> Frames { get; } = new List<Frame>();
        }

        private class ExceptionValue
        {
            public string Type { get; set; }
            public string Value { get; set; }
            public SentryStackTrace Stacktrace { get; } = new SentryStackTrace();
        }

        private class ExceptionInterface
        {
            public List<ExceptionValue> Values { get; } = new List<ExceptionValue>();
        }

        private class Frame
        {
            public string Filename { get; set; }
            public string Function { get; set; }
            public string Module { get; set; }
            public int Lineno { get; set; }
            public int Colno { get; set; }
            public string Package { get; set; }
            public string Source { get; set; }
            public string InstructionOffset { get; set; }
        }

        private class Response
        {
            public string Id { get; set; }
        }
        #endregion

        public RavenClient(string dsn)
        {
            if (dsn == null)
                throw new ArgumentNullException("dsn");

            Uri uri = new Uri(dsn);

            this.uri = uri.Scheme + "://" + uri.Authority;
            this.publicKey = uri.UserInfo;
            this.projectId = uri.Segments[uri.Segments.Length - 1];
        }

        private readonly string uri;
        private readonly string publicKey;
        private readonly string projectId;

        public string CaptureException(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            // A null Release, which happens when the version is missing, is left out of the JSON
            // by NullValueHandling.Ignore.
            Packet packet = new Packet()
            {
                Message = exception.Message,
                Platform = "csharp",
                Release = Assembly.GetExecutingAssembly().GetName().Version?.ToString(),
                User =
                {
                    Username = Environment.UserName
                },
                ServerName = Environment.MachineName
            };

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string moduleName = assembly.GetName().Name;
                if (moduleName != null)
                    packet.Modules[moduleName] = assembly.GetName().Version?.ToString();
            }

            // Walks from the outermost exception inward, so Values lists the outer exception first
            // and the innermost last.
            for (Exception ex = exception; ex != null; ex = ex.InnerException)
            {
                ExceptionValue exceptionValue = new ExceptionValue
                {
                    Type = ex.GetType().FullName,
                    Value = ex.Message
                };

                packet.Exception.Values.Add(exceptionValue);

                // Passing true asks for file information. Without symbols the file name is null
                // and is dropped, while the line and column come out as 0 and are still sent.
                StackFrame[] frames = new StackTrace(ex, true).GetFrames();
                if (frames != null)
                {
                    // Sentry expect the frame to be stored in reverse order
                    foreach (StackFrame stackFrame in frames)
                    {
                        MethodBase method = stackFrame.GetMethod();
                        Frame frame = new Frame
                        {
                            Filename = stackFrame.GetFileName(),
                            Lineno = stackFrame.GetFileLineNumber(),
                            Colno = stackFrame.GetFileColumnNumber(),
                            Function = method?.Name,
                            Module = method?.DeclaringType?.FullName,
                            Package = method?.DeclaringType?.Assembly.GetName().Name,
                            Source = method?.ToString(),
                            InstructionOffset = "0x" + stackFrame.GetILOffset().ToString("x")
                        };
                        // GetFrames puts the throw site first, and inserting at 0 reverses the
                        // list. Frames A (throw site), B, C are stored as C, B, A.
                        exceptionValue.Stacktrace.Frames.Insert(0, frame);
                    }
                }
            }

            var contractResolver = new DefaultContractResolver()
            {
                NamingStrategy = new SnakeCaseNamingStrategy()
            };
            var serializer = new JsonSerializer()
            {
                NullValueHandling = NullValueHandling.Ignore,
                ContractResolver = contractResolver
            };

            string data;
            using (StringWriter sw = new StringWriter())
            {
                serializer.Serialize(sw, packet);
                data = sw.ToString();
            }

            // Whole seconds since the Unix epoch in UTC, with any fraction truncated by the cast.
            int secondsSinceEpoch = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

            string result = Send(string.Format("{0}/api/{1}/store/?sentry_version={2}&sentry_key={3}&sentry_client={4}&sentry_timestamp={5}",
                                               this.uri, this.projectId, 7, this.publicKey, "welrotix/1.0", secondsSinceEpoch),
                                 data);
            // The response is expected to be JSON with an "id" field. If that field is missing,
            // the result is null, which the caller treats as no report sent.
            return JsonConvert.DeserializeObject<Response>(result)?.Id;
        }

        private static string Send(string uri, string content)
        {
            // Expect100Continue is a process-wide setting. It is saved here and restored in
            // finally, so a failed request does not leave it changed for later requests.
            bool previousExpect100Continue = ServicePointManager.Expect100Continue;

            try
            {
                // With this off, the body is sent along with the headers instead of waiting for a
                // 100 Continue reply.
                ServicePointManager.Expect100Continue = false; //necesary

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                httpWebRequest.UseDefaultCredentials = true;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Method = "POST";

                // ContentLength is the UTF-8 byte count, not the character count. For example, "é"
                // takes 2 bytes. Null content is sent as an empty body.
                byte[] bytes = Encoding.UTF8.GetBytes(content ?? "");
                httpWebRequest.ContentLength = bytes.Length;
                using (Stream requestStream = httpWebRequest.GetRequestStream())
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                }

                // GetResponse throws WebException on a failed status. That exception reaches the
                // caller, because the finally block here only restores the setting.
                using (WebResponse webResponse = httpWebRequest.GetResponse())
                {
                    Stream responseStream = webResponse.GetResponseStream();
                    if (responseStream == null)
                        return null;

                    using (StreamReader streamReader = new StreamReader(responseStream))
                        return streamReader.ReadToEnd().Trim();
                }
            }
            finally
            {
                ServicePointManager.Expect100Continue = previousExpect100Continue;
            }
        }
    }
}
