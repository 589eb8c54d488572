/*
 * Keeps a time-limited session with a device on top of cComIO, whose single instance it creates in
 * the constructor. The session exists only as the expiry time lastConnection: IsOpen is true while
 * the clock is before it. A successful Open reply moves it forward by TimeoutConnection, while
 * Close or an error reply sets it to now. Request reopens with the stored password when the
 * session has lapsed, and extends the expiry after each command sent while open. Every public
 * method wraps any failure in a new Exception that carries its own message.
 */
using System;

namespace Garviza.Communication.Components
{
    public enum eType : int
    {
        MTV1_T,
    }

    public class cComm
    {
        private cComIO comIO;
        /// <summary>
        /// Holds an expiry instant rather than the last activity: now marks the session closed, and
        /// now plus TimeoutConnection marks it open.
        /// </summary>
        private DateTime lastConnection;

        private String K_Name = "Comm";
        private String K_Version = "2.0.0";
        private String K_NameVersion = "";

        public String URL { get; } = "tank-monitor.example";
        public int Port { get; } = 6001;
        /// <summary>
        /// 300*1000 = 300000 ms; an Open at 10:00:00 leaves the session open until 10:05:00 unless
        /// a later command extends it.
        /// </summary>
        public int TimeoutConnection { get; private set; } = 300*1000; //5 minutos, tempo em milisegundo
        public String Password { get; private set; } = "<PASSWORD>";

        /// <summary>
        /// These five device fields keep their defaults until an Open reply arrives, then hold
        /// Cliente, Ofe, Tanques, Sensores and Versao from it; Close does not reset them.
        /// </summary>
        public String Client { get; private set; } = "";
        public String OFE { get; private set; } = "000000";
        public String Tanks { get; private set; } = "0";
        public String Sensors { get; private set; } = "0";
        public String Version { get; private set; } = "00.00.00";
        /// <summary>
        /// DateTime.Now is local time, so a clock change can shorten or lengthen a session.
        /// </summary>
        public bool IsOpen { get { return (DateTime.Now < lastConnection); } }

        /// <summary>
        /// Because this constructor is private, no outside caller can build an instance without
        /// host, port, timeout and password.
        /// </summary>
        private cComm()
        {
        }

        public cComm(String pUrl, int pPort, int pTimeoutConnection, String pPassword)
        {
            K_NameVersion = K_Name + "-[" + K_Version + "]";

            URL = pUrl;
            Port = pPort;
            TimeoutConnection = pTimeoutConnection;
            Password = pPassword;

            comIO = new cComIO(URL, Port);
            // Starting at now makes IsOpen false, so the first Open or Request contacts the
            // device.
            lastConnection = DateTime.Now;

            Console.WriteLine(String.Format("{0}.Construct - URI: '{1}:{2}'", K_NameVersion, URL, Port.ToString()));
        }

        public cMessage Open()
        {
            return Open(Password);
        }

        /// <summary>
        /// pPassword is sent but not stored, so a later automatic reopen from Request still uses
        /// the Password property. When the session is already open, no command is sent and null is
        /// returned.
        /// </summary>
        public cMessage Open(String pPassword)
        {
            try
            {
                cMessage fMsg = null;

                if (!IsOpen)
                {
                    fMsg = comIO.Request("OP", "ID=" + pPassword);

                    // A null reply, or one with neither Open nor Erro, counts as failure; a reply
                    // with both takes the Open branch.
                    if (fMsg != null && (fMsg.Open != null || fMsg.Erro != null))
                    {
                        if (fMsg.Open != null)
                        {
                            Console.WriteLine(String.Format("{0}.Open OK", K_Name));

                            Client = fMsg.Open.Cliente;
                            OFE = fMsg.Open.Ofe;
                            Tanks = fMsg.Open.Tanques;
                            Sensors = fMsg.Open.Sensores;
                            Version = fMsg.Open.Versao;

                            lastConnection = DateTime.Now.AddMilliseconds(TimeoutConnection);
                        }
                        else if (fMsg.Erro != null)
                        {
                            Console.WriteLine(String.Format("{0}.Open Error", K_Name));

                            lastConnection = DateTime.Now;
                        }
                    }
                    else
                    {
                        lastConnection = DateTime.Now;
                        // Thrown inside the try, so the caller sees it as the InnerException of
                        // the wrapping exception below.
                        throw new Exception("Open Error");
                    }
                }
                else
                {
                    Console.WriteLine(String.Format("{0}.Open-it's already open", K_Name));
                }

                return fMsg;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("{0}.Receive: Erro ao abrir conexão: '{1}:{2}'", K_Name, URL, Port.ToString()), ex);
            }
        }

        public cMessage Close()
        {
            try
            {
                cMessage fMsg = null;

                // When the session is closed, Close sends nothing and returns null.
                if (IsOpen)
                {
                    fMsg = comIO.Request("CL", "");
                    if (fMsg != null && (fMsg.Close != null || fMsg.Erro != null))
                    {
                        // Any Close or Erro reply ends the local session, even when Status is not
                        // "OK".
                        lastConnection = DateTime.Now;

                        if (fMsg.Close != null && fMsg.Close.Status == "OK")
                        {
                            Console.WriteLine(String.Format("{0}.Open OK", K_Name));
                        }
                        else
                        {
                            Console.WriteLine(String.Format("{0}.Open Error", K_Name));
                        }
                    }
                    else
                    {
                        // lastConnection is left untouched on this path, so IsOpen stays true
                        // until the expiry passes.
                        throw new Exception("Close Error");
                    }

                    Console.WriteLine(String.Format("{0}.Close", K_Name));
                }
                else
                {
                    Console.WriteLine(String.Format("{0}.Open-it's already close", K_Name));
                }



                return fMsg;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("{0}.Close: Erro ao fechar comunicação com equipamento Garviza", K_Name), ex);
            }
        }

        public cMessage Request(String pCommand, String pParameter)
        {
            try
            {
                // Reopens using the stored Password. An Erro reply from Open does not stop this
                // command from being sent, but leaves the session closed.
                if(!IsOpen)
                {
                    Open();
                }
                // Captured before sending, so a reopen that failed does not get its expiry
                // extended by this command.
                bool fIsOpen = IsOpen;

                Console.WriteLine(String.Format("{0}.Send: '{1}' - '{2}'", K_Name, pCommand, pParameter));
                var response =  comIO.Request(pCommand, pParameter);
                // Each command sent in an open session pushes expiry forward by the full timeout
                // from now, so steady traffic keeps the session alive.
                if (fIsOpen)
                {
                    lastConnection = DateTime.Now.AddMilliseconds(TimeoutConnection);
                }

                // Logs the type name cMessage, not the reply content; cComIO has already logged
                // the reply itself.
                Console.WriteLine(String.Format("{0}.Recieve: {1}", K_Name, typeof(cMessage)));
                return response;
            }
            catch(Exception ex)
            {
                // Failures from Open or cComIO arrive here already wrapped, so the InnerException
                // chain can be several levels deep.
                throw new Exception(String.Format("{0}.Send: Erro ao enviar mensagen", K_Name), ex);
            }
        }
    }
}
