/*
 * Test fixture for the web service that one xUnit collection shares: on construction it probes the
 * service with a CheckWebService POST, runs serve.sh through bash when the probe fails, then
 * deletes every test row and resets a sequence. Tests reach the service two ways: Post sends a
 * form-encoded POST and returns the parsed root, while Soap sends a SOAP 1.1 envelope and returns
 * the single Response element. Values, Value and IsNil read either shape through the tempuri.org
 * namespace. Insert and Exec each open a new Npgsql connection with the connection string from the
 * service's own mapping config, so tests touch the database the service reads.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Npgsql;
using Xunit;

namespace CLIP.eForm.Consent.WebService.Tests
{
    /// <summary>
    /// Starts HospitalSvc with serve.sh (unless it already answers), stops it afterwards if it
    /// started it, and empties the rows of earlier runs (institution codes and ids starting "T").
    /// </summary>
    public class Service : IDisposable
    {
        /// <summary>
        /// EFORM_WS_PORT overrides the default port; Post appends "/method" to this URL, while Soap
        /// posts to it unchanged.
        /// </summary>
        public static readonly string Url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("EFORM_WS_PORT") ?? "8092") + "/HospitalSvc.asmx";
        static readonly XNamespace Ns = "http://tempuri.org/";
        /// <summary>
        /// Goes four directories up from the test output folder into the service project, where
        /// serve.sh and the config live, so it depends on the build output's depth.
        /// </summary>
        static readonly string Site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../CLIP.eForm.Consent.WebService"));
        /// <summary>
        /// Set only when the constructor launched the service, so a service that was already
        /// running is left running by Dispose.
        /// </summary>
        readonly bool _started;

        public Service()
        {
            if (!Answers())
            {
                Serve("");
                _started = true;
            }
            // Runs on every construction, even when the service was already up. Rows whose key
            // starts with "T" belong to tests. setval(..., 500) makes the next nextval return 501,
            // so numbers assigned during tests start from a known value.
            Exec(@"DELETE FROM userformset WHERE instcd LIKE 'T%'; DELETE FROM patient WHERE pid LIKE 'T%';
                   DELETE FROM userdept WHERE userid LIKE 'T%'; SELECT setval('ocrtag_seq', 500);" + string.Concat(
                new[] { "inst", "dept", "users", "visit", "diag", "oprsrv", "form", "consentmst", "filenamehist", "basedata" }
                    .Select(t => "DELETE FROM " + t + " WHERE instcd LIKE 'T%';")));
        }

        public void Dispose()
        {
            if (_started) Serve("stop");
        }

        static bool Answers()
        {
            try { return Post("CheckWebService").Value == "true"; }
            catch (WebException) { return false; }
        }

        static void Serve(string arg)
        {
            // An empty arg starts the service and "stop" stops it; the script path is quoted so a
            // Site path with spaces stays one bash argument.
            using (Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Site + "/serve.sh\" " + arg) { UseShellExecute = false }))
            {
                p.WaitForExit();
                // A nonzero exit fails the fixture's construction, so tests in the collection fail
                // instead of running without a service.
                Assert.True(p.ExitCode == 0, "serve.sh " + arg + " failed");
            }
        }

        /// <summary>HTTP POST of a form, as the mobile callers do; returns the result element.</summary>
        public static XElement Post(string method, params string[] nameValues)
        {
            NameValueCollection form = new NameValueCollection();
            // Arguments come as name, value pairs: Post("M", "a", "1", "b", "2") sends a=1&b=2,
            // and an odd count throws IndexOutOfRangeException at the last name.
            for (int i = 0; i < nameValues.Length; i += 2)
                form.Add(nameValues[i], nameValues[i + 1]);
            using (WebClient client = new WebClient())
                return XElement.Parse(Encoding.UTF8.GetString(client.UploadValues(Url + "/" + method, form)));
        }

        /// <summary>SOAP 1.1 call, as the consent client does; returns the ...Response element.</summary>
        public static XElement Soap(string method, params string[] nameValues)
        {
            XElement call = new XElement(Ns + method);
            for (int i = 0; i < nameValues.Length; i += 2)
                call.Add(new XElement(Ns + nameValues[i], nameValues[i + 1]));
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                // SOAP 1.1 selects the operation by this quoted namespace-plus-method header.
                client.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
                string response = client.UploadString(Url, new XElement(soap + "Envelope", new XElement(soap + "Body", call)).ToString());
                // Single throws unless the envelope has exactly one such element, as with a SOAP
                // fault body.
                return XElement.Parse(response).Descendants(Ns + method + "Response").Single();
            }
        }

        public static string[] Values(XElement result, string name)
        {
            // Descendants searches the whole subtree, so every nested element with that local name
            // in tempuri.org is returned, in document order.
            return result.Descendants(Ns + name).Select(e => e.Value).ToArray();
        }

        public static string Value(XElement result, string name)
        {
            // Throws when the name occurs zero times or more than once.
            return Values(result, name).Single();
        }

        /// <summary>A null result: xsi:nil over HTTP POST, no result element in a SOAP response.</summary>
        public static bool IsNil(XElement result)
        {
            // A missing attribute casts to null and compares false; && binds tighter than ||, so
            // the second test is one combined condition.
            return (string)result.Attribute(XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance") + "nil") == "true"
                || result.Name.LocalName.EndsWith("Response") && !result.HasElements;
        }

        /// <summary>Inserts one row into the main database: the object's properties are the columns.</summary>
        public static void Insert(string table, object row)
        {
            // The properties give both column and parameter names, e.g. new { instcd = "T1", name
            // = "x" } yields INSERT INTO t (instcd, name) VALUES (@instcd, @name); parameters
            // match by name, so property order does not matter.
            var columns = row.GetType().GetProperties();
            using (NpgsqlConnection connection = Connect())
            using (NpgsqlCommand command = new NpgsqlCommand(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                string.Join(", ", columns.Select(c => c.Name)), string.Join(", ", columns.Select(c => "@" + c.Name))), connection))
            {
                foreach (var c in columns)
                    command.Parameters.AddWithValue(c.Name, c.GetValue(row) ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the statements return no rows.
        /// </summary>
        public static object Exec(string sql)
        {
            using (NpgsqlConnection connection = Connect())
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
                return command.ExecuteScalar();
        }

        static NpgsqlConnection Connect()
        {
            XmlDocument config = new XmlDocument();
            // The config is read again on each connection; the first dataSource element's
            // connectionString is used, and the opened connection is disposed by the caller.
            config.Load(Path.Combine(Site, "src/Conf/HospitalSvcOracleMap.config"));
            NpgsqlConnection connection = new NpgsqlConnection(((XmlElement)config.GetElementsByTagName("dataSource")[0]).GetAttribute("connectionString"));
            connection.Open();
            return connection;
        }
    }

    /// <summary>
    /// Test classes marked [Collection("Service")] share one Service, built before the first of
    /// their tests and disposed after the last, and run one after another.
    /// </summary>
    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<Service> { }
}
