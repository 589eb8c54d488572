// STAND-IN: this program stands in for the fuel station's tank-monitoring unit, a device this machine
// lacks. It is not the unit's firmware: it holds a small station of its own and answers the unit's HTTP
// commands (GET /XX/?parameter, JSON reply) from that state, so that the library and the test window run
// here. It listens on 127.0.0.1 only, with the port and password of its arguments or of App.config.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace Garviza.Communication.Stubs
{
    public class GarvizaUnit
    {
        #region ESTADO DO POSTO

        private class cTanque
        {
            public string Nome;
            public string Produto;
            public int Capacidade;
            public int Volume;
            public int NivelAgua;
        }

        private class cRecebimento
        {
            public string Tanque;
            public string Data;
            public string Inicio;
            public string Termino;
            public int VolumeInicial;
            public int VolumeRecebido;
            public double Temperatura;
        }

        private const string K_Cliente = "Posto Stand-in";
        private const string K_OFE = "004321";
        private const string K_Versao = "02.01.07";
        /// <summary>Altura útil dos tanques, em milímetros.</summary>
        private const int K_Altura = 2540;
        /// <summary>Horários da medição programada; os pares levam tanques, os ímpares o inventário.</summary>
        private static readonly string[] K_Horarios = { "00:00:00", "06:00:00", "12:00:00", "18:00:00" };

        private readonly cTanque[] tanques =
        {
            new cTanque { Nome = "01", Produto = "Gasolina Comum", Capacidade = 30000, Volume = 12450, NivelAgua = 12 },
            new cTanque { Nome = "02", Produto = "Diesel S-10", Capacidade = 15000, Volume = 8120, NivelAgua = 0 },
            new cTanque { Nome = "03", Produto = "Gasolina Comum", Capacidade = 15000, Volume = 6300, NivelAgua = 5 },
            new cTanque { Nome = "04", Produto = "Etanol", Capacidade = 15000, Volume = 9870, NivelAgua = 0 },
        };

        private readonly object[] sensores =
        {
            new { Data = "10/12/26 08:14", Sensor = "S01", Codigo = "12", Status = "Alarme de água no tanque 01" },
            new { Data = "11/12/26 22:40", Sensor = "S03", Codigo = "07", Status = "Normal" },
        };

        private readonly cRecebimento[] recebimentos =
        {
            new cRecebimento { Tanque = "01", Data = "09/12/26", Inicio = "07:10", Termino = "07:52", VolumeInicial = 4450, VolumeRecebido = 10000, Temperatura = 24.5 },
            new cRecebimento { Tanque = "01", Data = "12/12/26", Inicio = "14:05", Termino = "14:31", VolumeInicial = 7450, VolumeRecebido = 5000, Temperatura = 26.0 },
            new cRecebimento { Tanque = "02", Data = "11/12/26", Inicio = "09:30", Termino = "09:58", VolumeInicial = 3120, VolumeRecebido = 5000, Temperatura = 23.0 },
        };

        #endregion

        private readonly int port;
        private readonly string password;
        private HttpListener listener;
        private bool aberta = false;

        public GarvizaUnit(int pPort, string pPassword)
        {
            port = pPort;
            password = pPassword;
        }

        static void Main(string[] args)
        {
            int fPort = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            string fPassword = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Password"];

            new GarvizaUnit(fPort, fPassword).Start();
            Console.WriteLine(String.Format("GarvizaUnit (stand-in): http://127.0.0.1:{0}/", fPort));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext fContext;
                try
                {
                    fContext = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                byte[] fBody = Encoding.UTF8.GetBytes(Answer(fContext.Request.Url.AbsolutePath.Trim('/'), fContext.Request.QueryString));
                fContext.Response.ContentType = "application/json; charset=utf-8";
                fContext.Response.OutputStream.Write(fBody, 0, fBody.Length);
                fContext.Response.Close();
            }
        }

        #region COMANDOS

        private string Answer(string pCommand, NameValueCollection pQuery)
        {
            switch (pCommand)
            {
                case "OP":
                    if (pQuery["ID"] != password)
                    {
                        return Erro(pCommand, "Senha inválida");
                    }
                    aberta = true;
                    return Json(new { Open = new { Cliente = K_Cliente, OFE = K_OFE, Tanques = tanques.Length.ToString("00"), Sensores = sensores.Length.ToString("00"), Versao = K_Versao } });
                case "CL":
                    aberta = false;
                    return Json(new { Close = new { Status = "OK" } });
            }

            if (!aberta)
            {
                return Erro(pCommand, "Sessão fechada");
            }

            switch (pCommand)
            {
                case "MT":
                    cTanque fTanque = tanques.FirstOrDefault(t => t.Nome == pQuery["tanque"]);
                    return fTanque == null
                        ? Erro(pCommand, "Tanque inexistente")
                        : Json(new { LeituraTanque = new[] { Leitura(fTanque) } });
                case "MA":
                    return Json(new { LeituraAutomatica = tanques.Select(Leitura) });
                case "LS":
                    return Json(new { Sensores = sensores });
                case "RC":
                    return Json(new { Recebimentos = recebimentos.Where(r => r.Tanque == pQuery["tanque"]).Select(Recebimento) });
                case "IN":
                    return Json(new { Inventario = new[] { new { Hora = DateTime.Now.ToString("HH:mm:ss"), DadosINV = Inventario() } } });
                case "MP":
                    DateTime fDia;
                    if (!DateTime.TryParseExact(pQuery["data"], "dd/MM/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out fDia))
                    {
                        return Erro(pCommand, "Data inválida");
                    }
                    return Json(new { MedicaoProgramada = fDia > DateTime.Today ? new object[0] : K_Horarios.Select(MedicaoProgramada) });
                default:
                    return Erro(pCommand, "Comando inexistente");
            }
        }

        private object Leitura(cTanque pTanque)
        {
            return new
            {
                Nome = pTanque.Nome,
                Produto = pTanque.Produto,
                VolumeMedido = pTanque.Volume.ToString(),
                Volume20GC = A20Graus(pTanque.Volume, 25.0).ToString(),
                VolumeComplementar = (pTanque.Capacidade - pTanque.Volume).ToString(),
                VolumeTotal = pTanque.Capacidade.ToString(),
                NivelAgua = pTanque.NivelAgua.ToString(),
                NivelProduto = (pTanque.Volume * K_Altura / pTanque.Capacidade).ToString(),
            };
        }

        private object Recebimento(cRecebimento pRecebimento)
        {
            return new
            {
                Tanque = pRecebimento.Tanque,
                Data = pRecebimento.Data,
                Produto = tanques.First(t => t.Nome == pRecebimento.Tanque).Produto,
                TemperaturaGC = pRecebimento.Temperatura.ToString("0.0", CultureInfo.InvariantCulture),
                HorarioInicio = pRecebimento.Inicio,
                VolumeInicial = pRecebimento.VolumeInicial.ToString(),
                HorarioTermino = pRecebimento.Termino,
                VolumeFinal = (pRecebimento.VolumeInicial + pRecebimento.VolumeRecebido).ToString(),
                VolumeRecebido = pRecebimento.VolumeRecebido.ToString(),
                VolumeRecebido20GC = A20Graus(pRecebimento.VolumeRecebido, pRecebimento.Temperatura).ToString(),
            };
        }

        /// <summary>Os tanques agrupados por produto, com os volumes somados.</summary>
        private object[] Inventario()
        {
            return tanques.GroupBy(t => t.Produto).Select(g => (object)new
            {
                Tanques = String.Join(" ", g.Select(t => "Tq" + t.Nome)),
                Produto = g.Key,
                VolumeMedido = g.Sum(t => t.Volume).ToString(),
                VolumeComplementar = g.Sum(t => t.Capacidade - t.Volume).ToString(),
            }).ToArray();
        }

        private object MedicaoProgramada(string pHora, int pIndice)
        {
            if (pIndice % 2 == 1)
            {
                return new { Hora = pHora, DadosINV = Inventario() };
            }
            return new { Hora = pHora, DadosTQS = tanques.Select(t => new { Tanque = t.Nome, Volume = t.Volume.ToString(), Produto = t.Produto }) };
        }

        /// <summary>Volume corrigido a 20 graus, com o coeficiente de dilatação da gasolina.</summary>
        private static int A20Graus(int pVolume, double pTemperatura)
        {
            return (int)Math.Round(pVolume * (1 - 0.00125 * (pTemperatura - 20)));
        }

        private static string Erro(string pComando, string pMensagem)
        {
            return Json(new { Erro = new { Comando = pComando, Mensagem = pMensagem } });
        }

        private static string Json(object pReply)
        {
            return new JavaScriptSerializer().Serialize(pReply);
        }

        #endregion
    }
}
