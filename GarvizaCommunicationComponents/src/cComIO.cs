/*
 * Sends one command to a device over HTTP and turns the JSON reply into a cMessage. The
 * constructor stores host and port and creates a WebClient that every Request call reuses. Request
 * builds the URI from host and port, downloads the whole reply, logs it as UTF-8 text and
 * deserializes the same bytes. Any failure along that path is logged and rethrown wrapped in a new
 * Exception. A private helper rewrites reply text into fixed JSON by keyword and returns it as
 * UTF-8 bytes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Garviza.Communication.Components
{
    /// <summary>
    /// The class derives from HttpClient, but the requests shown here go through the WebClient
    /// field rather than through inherited methods.
    /// </summary>
    public class cComIO : HttpClient
    {

        private WebClient client = null;
        /// <summary>
        /// Rebuilt on every Request call, so it holds the most recent request URI, and concurrent
        /// calls on one instance share it.
        /// </summary>
        private Uri uri;

        public string URL { get; } = null;
        public int Port { get; } = 0;

        private string K_Name = "ComIO";
        private string K_Version = "2.0.0";
        /// <summary>
        /// Filled in the constructor as name plus bracketed version, e.g. "ComIO-[2.0.0]"; only the
        /// constructor log uses it, while the Request logs use K_Name alone.
        /// </summary>
        private string K_NameVersion = "";

        public cComIO(string pHost, int pPort)
        {
            K_NameVersion = K_Name + "-[" + K_Version + "]";

            URL = pHost;
            Port = pPort;
            client = new WebClient();

            Console.WriteLine(String.Format("{0}.Construct - URI: '{1}:{2}'", K_NameVersion, URL, Port.ToString()));
        }

        public cMessage Request(string pCommand, string pParameter)
        {
            try
            {
                // A null pParameter passes the first test and throws at StartsWith, and the catch
                // below wraps that exception. An empty parameter adds no query, and any other
                // parameter ends up with exactly one leading "?".
                if (pParameter != "" && !pParameter.StartsWith("?"))
                {
                    pParameter = "?" + pParameter;
                }

                uri = new Uri(String.Format("{0}:{1}/{2}/{3}", URL, Port, pCommand, pParameter));
                // GetLeftPart(UriPartial.Path) drops the query, so the ID= value sent by an open
                // call is not printed.
                Console.WriteLine(String.Format("{0}.Send: '{1}'", K_Name, uri.GetLeftPart(UriPartial.Path)));

                MemoryStream fMemStream;
                DataContractJsonSerializer fJsonSerial = new DataContractJsonSerializer(typeof(cMessage));

                // DownloadData blocks until the whole body arrives and throws WebException on HTTP
                // or network errors, which lands in the catch.
                byte[] Response = client.DownloadData(uri);
                String ResponseMessage = System.Text.Encoding.UTF8.GetString(Response);

                Console.WriteLine(String.Format("{0}.Receive: '{1}'", K_Name, ResponseMessage));

                // The serializer reads the raw bytes, not ResponseMessage; the decoded string only
                // feeds the log line above.
                fMemStream = new MemoryStream(Response);

                // ReadObject throws SerializationException when the body is not JSON that matches
                // cMessage.
                cMessage message = (cMessage)fJsonSerial.ReadObject(fMemStream);

                fMemStream.Close();

                return message;
            }
            catch (Exception ex)
            {
                String fTXT = String.Format("{0}.Send/Receive: Exception", K_Name);
                Console.WriteLine(fTXT + " - " + ex.Message);

                // The original exception is kept as InnerException, and the new message names only
                // the component, not the command.
                throw new Exception(fTXT, ex);
            }
        }

        /// <summary>
        /// Rewrites reply text by keyword, checked in order: "Inexistente" first, then
        /// "Inventario", then "MedicaoProgramada", so text containing several keywords takes the
        /// first match. Any other text, and the empty string, passes through unchanged to the UTF-8
        /// encoding.
        /// </summary>
        private byte[] Ajustes(String pMsg)
        {
            String fMsg = pMsg;

            if (fMsg != "")
            {
                if (fMsg.Contains("Inexistente"))
                {
                    Console.WriteLine("Achei");
                    // Comando takes the text between the first character and the first ':'. For
                    // {"XY":"Inexistente"} the colon sits at index 5, so Substring(1, 4) gives
                    // "XY" with its quotes, which keeps it a JSON string. With no ':' the length
                    // becomes -2 and Substring throws ArgumentOutOfRangeException.
                    String erro = "{\"Erro\":" + "{\"Comando\":" + fMsg.Substring(1, fMsg.IndexOf(':') - 1) + ",\"Mensagem\":\"Achei um erro\"}}";

                    Console.WriteLine(erro);

                    fMsg = erro;
                }
                else if(fMsg.Contains("Inventario"))
                {
                    // The whole reply is replaced by a fixed inventory of two hourly entries with
                    // three tank rows each, and nothing from the received text is kept.
                    fMsg = "{\"Inventario\":[" +
                                    "{\"Hora\":\"06:00:00\", " +
                                        "\"DadosINV\":[" +
                                            "{ \"Tanques\":\"Tq01\",\"Produto\":\"G Aditivada\",\"VolumeMedido\":\"13234\",\"VolumeComplementar\":\"21626\"}," +
                                            "{ \"Tanques\":\"Tq02 Tq08 \",\"Produto\":\"D S-10\",\"VolumeMedido\":\"4464\",\"VolumeComplementar\":\"4042\"}," +
                                            "{ \"Tanques\":\"Tq03 \",\"Produto\":\"Gasolina Grid\",\"VolumeMedido\":\"2240\",\"VolumeComplementar\":\"2013\"}" +
                                        "]}," +
                                    "{\"Hora\":\"07:00:00\", " +
                                         "\"DadosINV\":[" +
                                            "{ \"Tanques\":\"Tq04\",\"Produto\":\"G Aditivada\",\"VolumeMedido\":\"13234\",\"VolumeComplementar\":\"21626\"}," +
                                            "{ \"Tanques\":\"Tq05 Tq06 \",\"Produto\":\"D S-10\",\"VolumeMedido\":\"4464\",\"VolumeComplementar\":\"4042\"}," +
                                            "{ \"Tanques\":\"Tq07 \",\"Produto\":\"Gasolina Grid\",\"VolumeMedido\":\"2240\",\"VolumeComplementar\":\"2013\"}" +
                                         "]}" +
                                "]}";
                }
                else if (fMsg.Contains("MedicaoProgramada"))
                {
                    // A fixed schedule of four entries two hours apart, alternating between a
                    // DadosTQS list of single tanks and a DadosINV list shaped like the inventory
                    // rows.
                    fMsg = "{\"MedicaoProgramada\":[" +
                                    "{\"Hora\":\"00:00:00\"," +
                                       "\"DadosTQS\":" +
                                            "[{\"Tanque\":\"01\",\"Volume\":\"2240\",\"Produto\":\"Gasolina Aditivada\"}," +
                                              "{\"Tanque\":\"02\",\"Volume\":\"2232\",\"Produto\":\"Diesel S-10\"},"+
                                              "{\"Tanque\":\"16\",\"Volume\":\"10994\",\"Produto\":\"Gasolina Aditivada\"}]"+
                                    "},"+
                                     "{\"Hora\":\"02:00:00\"," +
                                        "\"DadosINV\":" +
                                            "[{\"Tanques\":\"Tq01 Tq09\",\"Produto\":\"GC\",\"VolumeMedido\":\"13234\",\"VolumeComplementar\":\"21626\"},"+
                                             "{\"Tanques\":\"Tq02 Tq08\",\"Produto\":\"D-S-10\",\"VolumeMedido\":\"4464\",\"VolumeComplementar\":\"4042\"}," +
                                             "{\"Tanques\":\"Tq03\",\"Produto\":\"Gas. Grid\",\"VolumeMedido\":\"2240\",\"VolumeComplementar\":\"2013\"}]"+
                                     "},"+
                                    "{\"Hora\":\"04:00:00\", " +
                                        "\"DadosTQS\":"+
                                             "[{\"Tanque\":\"01\",\"Volume\":\"2240\",\"Produto\":\"Gasolina Aditivada\"},"+
                                             "{\"Tanque\":\"02\",\"Volume\":\"2232\",\"Produto\":\"Diesel S-10\"}," +
                                             "{\"Tanque\":\"03\",\"Volume\":\"2240\",\"Produto\":\"Gasolina Grid\"}]"+
                                    "}," +
                                    "{\"Hora\":\"06:00:00\"," +
                                        "\"DadosINV\":" +
                                            "[{\"Tanques\":\"Tq01 Tq09\",\"Produto\":\"G A\",\"VolumeMedido\":\"13234\",\"VolumeComplementar\":\"21626\"}," +
                                             "{\"Tanques\":\"Tq02\",\"Produto\":\"Diesel S-10\",\"VolumeMedido\":\"4464\",\"VolumeComplementar\":\"4042\"}," +
                                             "{\"Tanques\":\"Tq03\",\"Produto\":\"Gas Grid\",\"VolumeMedido\":\"2240\",\"VolumeComplementar\":\"2013\"}]"+
                                    "}" +
                            "]}";
                }
            }

            return Encoding.UTF8.GetBytes(fMsg);
        }
    }
}
