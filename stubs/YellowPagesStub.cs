// Stand-in for the remote Yellow Pages SOAP service: serves the proxy's contract from yp.xml.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using People_Anyplace.net.serviceobjects.ws2;

namespace YellowPagesStub {
    [XmlRoot("yp", Namespace = Stub.Ns)]
    public class Data {
        [XmlElement("Category")]
        public Category[] Categories;

        [XmlElement("Listing")]
        public Listing[] Listings;
    }

    public static class Stub {
        public const string Ns = "http://www.serviceobjects.com/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        static void Main(string[] args) {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            Start(prefix);
            Console.WriteLine("Listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string prefix) {
            Data data;
            using (var file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "yp.xml"))) {
                data = (Data)new XmlSerializer(typeof(Data)).Deserialize(file);
            }
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() => {
                while (true) {
                    HttpListenerContext context;
                    try {
                        context = listener.GetContext();
                    } catch (Exception) {
                        return; // the listener was stopped
                    }
                    Serve(data, context);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Serve(Data data, HttpListenerContext context) {
            var request = new XmlDocument();
            request.Load(context.Request.InputStream);
            var call = request.GetElementsByTagName("Body", SoapNs)[0].ChildNodes.OfType<XmlElement>().First();
            var op = call.LocalName;
            var result = Answer(data, op, name => call[name, Ns]?.InnerText);
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (var writer = XmlWriter.Create(context.Response.OutputStream)) {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteStartElement("Body", SoapNs);
                writer.WriteStartElement(op + "Response", Ns);
                new XmlSerializer(result.GetType(), new XmlRootAttribute(op + "Result") { Namespace = Ns }).Serialize(writer, result);
                writer.WriteEndDocument();
            }
            context.Response.Close();
        }

        static object Answer(Data data, string op, Func<string, string> arg) {
            var error = string.IsNullOrWhiteSpace(arg("LicenseKey")) ? Fail("1", "A license key is required.", op) : null;
            if (op == "GetAllYPCategories") {
                return new Categories { Error = error, Category = error == null ? data.Categories : null };
            }
            var category = data.Categories.FirstOrDefault(c => c.CategoryID.ToString() == arg("CategoryID"));
            error = error ?? (category == null ? Fail("2", "Unknown category ID " + arg("CategoryID") + ".", op) : null);
            if (op == "GetYPCategoryByID") {
                return error == null ? category : new Category { Error = error };
            }
            var place = data.Listings.FirstOrDefault(l => l.Zip == arg("PostalCode"));
            error = error ?? (place == null ? Fail("3", "Unknown postal code " + arg("PostalCode") + ".", op) : null);
            if (error != null) {
                return new Listings { Error = error };
            }
            var radius = int.Parse(arg("Radius"));
            return new Listings { Listing = data.Listings.Where(l => l.Category == category.Name && Miles(place, l) <= radius).ToArray() };
        }

        static Err Fail(string number, string desc, string op) {
            return new Err { Number = number, Desc = desc, Location = op };
        }

        static double Miles(Listing from, Listing to) {
            double rad = Math.PI / 180, lat1 = (double)from.Latitude * rad, lat2 = (double)to.Latitude * rad;
            double a = Math.Pow(Math.Sin((lat2 - lat1) / 2), 2)
                + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin((double)(to.Longitude - from.Longitude) * rad / 2), 2);
            return 2 * 3958.8 * Math.Asin(Math.Sqrt(a));
        }
    }
}
