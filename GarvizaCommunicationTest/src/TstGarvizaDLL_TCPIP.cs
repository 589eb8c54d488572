/*
 * A Windows Forms test console that opens a connection through a cComm object, sends one of eight
 * fixed commands chosen from a combo box, and writes the echoed request and a formatted reply into
 * a multiline text box. The constructor merges app.config settings over built-in defaults, and the
 * Open/Close button creates or drops the cComm instance and toggles which controls are usable.
 * Send looks up the two-letter code for the selected index and calls the matching Msg method,
 * which in turn calls Open, Close or Request on the shared garviza field and hands the returned
 * cMessage to a Formata method. Each Formata method builds the reply text for one section of
 * cMessage and falls back to FormataErro when the message or that section is null.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace Garviza.Communication.Test
{
    public partial class TstGarvizaDLL_TCPIP : Form
    {
        /// <summary>
        /// The form's Name in InitializeComponent is taken from this constant, and it is also the
        /// first part of the version string shown in the title bar.
        /// </summary>
        private const string K_Name = "TstGarvizaDLL_TCPIP";
        private const string K_Version = "1.0.1a";
        /// <summary>
        /// Evaluates to "TstGarvizaDLL_TCPIP-[1.0.1a]", which the constructor appends to the window
        /// caption after " - ".
        /// </summary>
        private const string K_NameVersion = K_Name + "-[" + K_Version + "]";
        private const string K_Url = "http://192.168.0.240";
        private const string K_Port = "6001";
        private const string K_Password = "PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Default passed as the timeout argument of the cComm constructor when the
        /// TimeoutConnection key is absent from app.config.
        /// </summary>
        private const int K_TimeoutConnection = 300000;

        /// <summary>
        /// Null until Open succeeds and null again after a clean Close; the Formata methods that
        /// print Client and OFE read it, so they rely on it being set whenever a send happens.
        /// </summary>
        private Garviza.Communication.Components.cComm garviza;

        /// <summary>
        /// Parallel to K_MsgMtv1_OP: the entry at index i here is the combo box label for the code
        /// at index i there, so both arrays must keep the same length and order, and a new command
        /// also needs a case in btSend_Click.
        /// </summary>
        private string[] K_MsgMtv1_Cmd = { "Open", "Close", "Medição de Tanque", "Medição Automática", "Leitura dos Sensores", "Recebimentos", "Inventátario", "Medição Programada" };
        private string[] K_MsgMtv1_OP = { "OP", "CL", "MT", "MA", "LS", "RC", "IN", "MP" };

        /// <summary>
        /// These field initializers are overwritten in the constructor by app.config values
        /// whenever the matching key exists.
        /// </summary>
        private string url = K_Url;
        private string port = K_Port;
        private string password = K_Password;
        private int timeoutConnection = K_TimeoutConnection;

        public TstGarvizaDLL_TCPIP()
        {
            InitializeComponent();
            
            this.Text = this.Text + " - " + K_NameVersion;

            // The command group stays disabled until a connection is open, so Send and the command
            // list cannot be used without a garviza instance.
            gbCommunication.Enabled = false;

            // Each setting is read from appSettings and replaced by its constant only when the key
            // is missing; an empty value is kept as an empty string.
            url = ConfigurationManager.AppSettings["URL"] == null 
                ? K_Url 
                : ConfigurationManager.AppSettings["URL"];
            port = ConfigurationManager.AppSettings["Port"] == null
                ? K_Port
                : ConfigurationManager.AppSettings["Port"];
            password = ConfigurationManager.AppSettings["Password"] == null
                ? K_Password
                : ConfigurationManager.AppSettings["Password"];
            // A TimeoutConnection value that is not an integer makes int.Parse throw here, so the
            // form constructor fails before the window is shown.
            timeoutConnection = ConfigurationManager.AppSettings["TimeoutConnection"] == null
                ?  K_TimeoutConnection
                : int.Parse(ConfigurationManager.AppSettings["TimeoutConnection"]);

            // These overwrite the host and port texts that InitializeComponent set, so the
            // configured values are what the user sees and edits.
            txHost.Text = url;
            txPort.Text = port;
        }

        /// <summary>
        /// Puts the form into its open or closed layout: host and port are editable only while
        /// closed, and commands are usable only while open.
        /// </summary>
        private void ButtonAdjust(bool pIsOpen)
        {
            txHost.Enabled = !pIsOpen;
            txPort.Enabled = !pIsOpen;
            gbCommunication.Enabled = pIsOpen;
            // The button caption doubles as the state flag that btCreate_Click tests, so this text
            // must stay in step with the "Open" comparison there.
            btCreate.Text = pIsOpen ? "Close" : "Open";
    }

        /// <summary>
        /// Opens or closes the connection depending on the button caption, disabling the button and
        /// showing a wait cursor for the duration of the synchronous call.
        /// </summary>
        private void btCreate_Click(object sender, EventArgs e)
        {
            btCreate.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Port text is parsed with int.Parse, so a non-numeric port throws before any
                // connection is attempted and is reported as "Open Error" by the catch below.
                if (btCreate.Text == "Open")
                {
                    garviza = new Communication.Components.cComm(
                        txHost.Text.Trim(),
                        int.Parse(txPort.Text.Trim()),
                        timeoutConnection,
                        password);
                    garviza.Open();
                    // Binding the command list selects its first entry, which runs
                    // cbMessage_SelectedIndexChanged and fills the parameter box for the OP
                    // command.
                    cbMessage.DataSource = K_MsgMtv1_Cmd;
                }
                else
                {
                    if (garviza != null)
                    {
                        garviza.Close();
                    }
                    // Reached only if Close did not throw; when it throws, garviza is kept and the
                    // finally block decides the layout from its IsOpen.
                    garviza = null;
                }
            }
            catch (Exception ex)
            {
                Display($"{btCreate.Text} Error", ex);
            }
            finally
            {
                // The layout follows the real IsOpen state rather than the branch taken, so after
                // a failed Open or Close the form shows whatever state garviza actually reports,
                // and a null garviza always gives the closed layout.
                ButtonAdjust(garviza != null && garviza.IsOpen);
                btCreate.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the parameter box only for OP, MT, RC and MP and fills it with a default for the
        /// selected command; for the others it is hidden and emptied.
        /// </summary>
        private void cbMessage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A SelectedIndex of -1 (no selection) makes this lookup throw, which the catch
                // reports as "Selection Error".
                string cmd = K_MsgMtv1_OP[cbMessage.SelectedIndex];
                bool isVisible = cmd == "OP" || cmd == "MT" || cmd == "RC" || cmd == "MP";
                
                lbParameter.Visible = isVisible;
                txParameter.Visible = isVisible;
                // OP gets "ID=" plus the configured password, MT and RC get "tanque=01", and MP
                // gets yesterday's date as dd/MM/yy; for example, on the first of a month the MP
                // value is the last day of the previous month. The "/" in that format is replaced
                // by the current culture's date separator.
                txParameter.Text = (cmd == "OP")
                        ? $"ID={password}"
                        : (cmd == "MT" || cmd == "RC") ? "tanque=01" : (cmd == "MP") ? $"data={DateTime.Today.AddDays(-1d).ToString("dd/MM/yy")}" : "";
            }
            catch (Exception ex)
            {
                Display("Selection Error", ex);
            }
        }

        /// <summary>
        /// Dispatches the selected command to its Msg method while the command controls are
        /// disabled, then re-enables them in finally even if the call fails.
        /// </summary>
        private void btSend_Click(object sender, EventArgs e)
        {
            cbMessage.Enabled = false;
            txParameter.Enabled = false;
            btSend.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine();
            try
            {
                // Each Msg method catches its own exceptions, so the catch below mainly sees
                // failures from this index lookup, such as a missing selection.
                switch (K_MsgMtv1_OP[cbMessage.SelectedIndex])
                {
                    case "OP":
                        MsgOpen();
                        break;
                    case "CL":
                        MsgClose();
                        break;
                    case "MT":
                        MsgMT();
                        break;
                    case "MA":
                        MsgMA();
                        break;
                    case "LS":
                        MsgLS();
                        break;
                    case "RC":
                        MsgRC();
                        break;
                    case "IN":
                        MsgIN();
                        break;
                    case "MP":
                        MsgMP();
                        break;
                }
            }
            catch (Exception ex)
            {
                Display("Send/Receive Error", ex);
            }
            finally
            {
                btSend.Enabled = true;
                cbMessage.Enabled = true;
                txParameter.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void btClean_Click(object sender, EventArgs e)
        {
            txMessage.Text = "";
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region MÉTODOS PRIVADOS
        
        /// <summary>
        /// Appends one block of text to the log box and scrolls so the newest output stays visible.
        /// </summary>
        private void Display(string pMessage)
        {
            txMessage.AppendText(pMessage + Environment.NewLine);
            txMessage.ScrollToCaret();
        }
        /// <summary>
        /// Writes the message followed by one "  - " line per exception in the InnerException
        /// chain; an exception "A" wrapping "B" produces the message, then "  - A", then "  - B".
        /// </summary>
        private void Display(string pMessage, Exception pEx)
        {
            string strMsg = pMessage + Environment.NewLine;
            for (Exception ex = pEx; ex != null; ex = ex.InnerException)
            {
                strMsg += "  - " + ex.Message + Environment.NewLine;
            }
            Display(strMsg);
        }
        /// <summary>
        /// Prints the Open section of a reply; when the message or its Open part is null, the whole
        /// text, including the "rx:" header, is replaced by the FormataErro output.
        /// </summary>
        private string FormataOpen(Components.cMessage pMessage)
        {
            string formated = "";
            formated += "rx: " + Environment.NewLine;
            if (pMessage != null && pMessage.Open != null)
            {
                formated += "  Posto...................: " + pMessage.Open.Cliente + Environment.NewLine;
                formated += "  OFE.....................: " + pMessage.Open.Ofe + Environment.NewLine;
                formated += "  Tanques.................: " + pMessage.Open.Tanques + Environment.NewLine;
                formated += "  Versão..................: " + pMessage.Open.Versao + Environment.NewLine;
            }
            else
            {
                formated = FormataErro(pMessage);
            }
            return formated;
        }
        private string FormataClose(Components.cMessage pMessage)
        {
            string formated = "";
            formated += "rx: " + Environment.NewLine;
            if (pMessage != null && pMessage.Close != null)
            {
                formated += "    Status..................: " + pMessage.Close.Status + Environment.NewLine;
            }
            else
            {
                formated = FormataErro(pMessage);
            }
            return formated;
        }
        /// <summary>
        /// Lists every tank in the Tanques section; an empty array prints a single "sem leitura"
        /// line, while a null array or message switches to FormataErro.
        /// </summary>
        private string FormatsLeituraTanqueMtv1(Components.cMessage pMessage)
        {
            string formated = "";
            // The header reads Client and OFE from the open connection. Sends are only reachable
            // while the command group is enabled, which requires garviza to be open.
            formated += "rx: "
                + "Posto: " + garviza.Client + " - OFE: " + garviza.OFE + Environment.NewLine;
            if (pMessage != null && pMessage.Tanques != null)
            {
                // Length is never negative, so this branch is taken only for an empty array.
                if (pMessage.Tanques.Length <= 0)
                {
                    formated += "  sem leitura dos tanques.";
                }
                else
                {
                    foreach (Garviza.Communication.Components.cMessage.cTanque tq in pMessage.Tanques)
                    {
                        formated += "  Número do Tanque........: " + tq.Name + Environment.NewLine;
                        formated += "    Identificação Produto.: " + tq.Produto + Environment.NewLine;
                        formated += "    Volume Medido.........: " + tq.VolumeMedido + Environment.NewLine;
                        formated += "    Volume medido a 20oC..: " + tq.Volume20gc + Environment.NewLine;
                        formated += "    Volume Complementar...: " + tq.VolumeComplementar + Environment.NewLine;
                        formated += "    Volume Total..........: " + tq.VolumeTotal + Environment.NewLine;
                        formated += "    Nivel da Agua.........: " + tq.NivelAgua + Environment.NewLine;
                        formated += "    Nivel do Produto......: " + tq.NivelProduto + Environment.NewLine;
                    }
                }
            }
            else
            {
                formated = FormataErro(pMessage);
            }
            return formated;
        }
        /// <summary>
        /// Same layout as FormatsLeituraTanqueMtv1, but it reads the LeituraAutomatica section of
        /// the reply instead of Tanques.
        /// </summary>
        private string FormatsLeituraAutomaticaMtv1(Components.cMessage pMessage)
        {
            string formated = "";
            formated += "rx: "
                + "Posto: " + garviza.Client + " - OFE: " + garviza.OFE + Environment.NewLine;
            if (pMessage != null && pMessage.LeituraAutomatica != null)
            {
                if (pMessage.LeituraAutomatica.Length <= 0)
                {
                    formated += "  sem leitura dos tanques.";
                }
                else
                {
                    foreach (Garviza.Communication.Components.cMessage.cTanque tq in pMessage.LeituraAutomatica)
                    {
                        formated += "  Número do Tanque........: " + tq.Name + Environment.NewLine;
                        formated += "    Identificação Produto.: " + tq.Produto + Environment.NewLine;
                        formated += "    Volume Medido.........: " + tq.VolumeMedido + Environment.NewLine;
                        formated += "    Volume medido a 20oC..: " + tq.Volume20gc + Environment.NewLine;
                        formated += "    Volume Complementar...: " + tq.VolumeComplementar + Environment.NewLine;
                        formated += "    Volume Total..........: " + tq.VolumeTotal + Environment.NewLine;
                        formated += "    Nivel da Agua.........: " + tq.NivelAgua + Environment.NewLine;
                        formated += "    Nivel do Produto......: " + tq.NivelProduto + Environment.NewLine;
                    }
                }
            }
            else
            {
                formated = FormataErro(pMessage);
            }
            return formated;
        }
        /// <summary>
        /// Lists the Sensores section of the reply, four lines per sensor, with a fixed line when
        /// the array is empty.
        /// </summary>
        private string FormataLeituraSensor(Components.cMessage pMessage)
        {
            string formated = "";
            formated += "rx: "
                + "Posto: " + garviza.Client + " - OFE: " + garviza.OFE + Environment.NewLine;
            if (pMessage != null && pMessage.Sensores != null)
            {
                if (pMessage.Sensores.Length > 0)
                {
                    foreach (Garviza.Communication.Components.cMessage.cSensore ss in pMessage.Sensores)
                    {
                        formated += "  Sensor..................: " + ss.Sensor + Environment.NewLine;
                        formated += "    Data..................: " + ss.Data + Environment.NewLine;
                        formated += "    Codigo................: " + ss.Codigo + Environment.NewLine;
                        formated += "    Status................: " + ss.Status + Environment.NewLine;
                    }
                }
                else
                {
                    formated += "  sem eventos nos sensores.";
                }
            }
            else
            {
                formated = FormataErro(pMessage);
            }
            return formated;
        }
        /// <summary>
        /// Lists the Recebimentos section, ten lines per entry, with a fixed line when the array is
        /// empty and FormataErro when it is null.
        /// </summary>
        private string FormataLeituraRecebimento(Components.cMessage pMessage)
        {
            string formated = "";
            formated += "rx: "
                + "Posto: " + garviza.Client + " - OFE: " + garviza.OFE + Environment.NewLine;
            if (pMessage != null && pMessage.Recebimentos != null)
            {
                if (pMessage.Recebimentos.Length > 0)
                {
                    foreach (Garviza.Communication.Components.cMessage.cRecebimento recm in pMessage.Recebimentos)
                    {
                        formated += "  Número do Tanque........: " + recm.Tanque + Environment.NewLine;
                        formated += "    Data..................: " + recm.Data + Environment.NewLine;
                        formated += "    Produto Recebido......: " + recm.Produto + Environment.NewLine;
                        formated += "    Temperatura do Produto: " + recm.Temperatura + Environment.NewLine;
                        formated += "    Hora Inicial..........: " + recm.HorarioInicial + Environment.NewLine;
                        formated += "    Volume Inicial........: " + recm.VolumeInicial + Environment.NewLine;
                        formated += "    Hora Final............: " + recm.HorarioFinal + Environment.NewLine;
                        formated += "    Volume Final..........: " + recm.VolumeFinal + Environment.NewLine;
                        formated += "    Volume Recebido.......: " + recm.VolumeRecebido + Environment.NewLine;
                        formated += "    Volume Recebido a 20GC: " + recm.VolumeRecebido20gc + Environment.NewLine;
                    }
                }
                else
                {
                    formated += "  sem recebimento no tanque solicitado.";
                }
            }
            else
            {
                formated = FormataErro(pMessage);
            }
            return formated;
        }
        /// <summary>
        /// Prints each inventory time from Inventarios followed by the tank rows in its DadosINV
        /// list.
        /// </summary>
        private string FormataLeituraInventario(Components.cMessage pMessage)
        {

            string formated = "";
            formated += "rx: "
                + "Posto: " + garviza.Client + " - OFE: " + garviza.OFE + Environment.NewLine;
            if (pMessage != null && pMessage.Inventarios != null)
            {
                if (pMessage.Inventarios.Length > 0)
                {
                    foreach (Garviza.Communication.Components.cMessage.cInventario inv in pMessage.Inventarios)
                    {
                        formated += "  Hora....................: " + inv.Hora + Environment.NewLine;
                        foreach (Garviza.Communication.Components.cMessage.cInventarioTq inv2 in inv.DadosINV)
                        {
                            formated += "    Número de Tanque......: " + inv2.Tanques + Environment.NewLine;
                            formated += "    Produto...............: " + inv2.Produto + Environment.NewLine;
                            formated += "    Volume Medido.........: " + inv2.VolumeMedido + Environment.NewLine;
                            formated += "    Volume Complementar...: " + inv2.VolumeComplementar + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    formated += "  sem inventário dos tanques.";
                }
            }
            else
            {
                formated = FormataErro(pMessage);
            }
            return formated;
        }
        /// <summary>
        /// Prints each scheduled time with its Medicoes and Inventarios lists; unlike the other
        /// formatters it also checks those inner lists and prints a "sem ..." line when one is null
        /// or empty.
        /// </summary>
        private string FormataLeituraProgramada(Components.cMessage pMessage)
        {
            string formated = "";
            formated += "rx: "
                + "Posto: " + garviza.Client + " - OFE: " + garviza.OFE + Environment.NewLine;
            if (pMessage != null && pMessage.MedicaoProgramada != null)
            {
                if (pMessage.MedicaoProgramada.Length > 0)
                {
                    foreach (Garviza.Communication.Components.cMessage.cMedicaoProgramada medProg in pMessage.MedicaoProgramada)
                    {
                        formated += "  Hora...............: " + medProg.Hora + Environment.NewLine;
                        formated += "     Medições:" + Environment.NewLine;
                        if (medProg.Medicoes != null && medProg.Medicoes.Length > 0)
                        {
                            foreach (Garviza.Communication.Components.cMessage.cMedicaoTq medtq in medProg.Medicoes)
                            {
                                formated += "      Tanques............: " + medtq.Tanque + Environment.NewLine;
                                formated += "      Volume.............: " + medtq.Volume + Environment.NewLine;
                                formated += "      Produto............: " + medtq.Produto + Environment.NewLine;
                            }
                        }
                        else
                        {
                            formated += "      sem medições neste horário" + Environment.NewLine;
                        }
                        formated += "     Inventários:" + Environment.NewLine;
                        if (medProg.Inventarios != null && medProg.Inventarios.Length > 0)
                        {
                            foreach (Garviza.Communication.Components.cMessage.cInventarioTq inv2 in medProg.Inventarios)
                            {
                                formated += "      Tanques............: " + inv2.Tanques + Environment.NewLine;
                                formated += "      Volume Medido......: " + inv2.VolumeMedido + Environment.NewLine;
                                formated += "      Volume Complementar: " + inv2.VolumeComplementar + Environment.NewLine;
                            }
                        }
                        else
                        {
                            formated += "      sem inventários neste horário" + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    formated += "  MediçãoProgramada: sem horário programado." + Environment.NewLine;
                }
            }
            else
            {
                formated = FormataErro(pMessage);
            }
            return formated;
        }
        /// <summary>
        /// Builds the error view from the Erro part of the reply; when there is no message or no
        /// Erro, the same fallback line is printed whichever command was sent.
        /// </summary>
        private string FormataErro(Garviza.Communication.Components.cMessage pMessage)
        {
            string formated = "";
            formated += "rx: " + Environment.NewLine;
            if (pMessage != null && pMessage.Erro != null)
            {
                formated += "      Comando.................: " + pMessage.Erro.Comando + Environment.NewLine;
                formated += "      Mensagem................: " + pMessage.Erro.Mensagem + Environment.NewLine;
            }
            else
            {
                formated += "  Open: mensagem inválida";
            }
            return formated;
        }
        #endregion

        #region Communication

        /// <summary>
        /// Sends OP and shows the Open section of the reply; exceptions are logged here and do not
        /// reach btSend_Click.
        /// </summary>
        private void MsgOpen()
        {
            string strCmd = "OP";
            // For the default text "ID=" plus the password, IndexOf returns 2 and the text after
            // index 2 is passed on; with no "=" IndexOf returns -1, so Substring(0) passes the
            // whole text.
            string strPar = txParameter.Text;
            try
            {
                Display($"tx: {strCmd}/{strPar}");

                // OP is sent through Open, unlike the other commands, which go through Request.
                // Open adds "ID=" itself, so it gets only the password after the "=" of the text.
                Components.cMessage message = garviza.Open(strPar.Substring(strPar.IndexOf('=') + 1));
                Display(FormataOpen(message));
            }
            catch (Exception ex)
            {
                Display("IDs Error", ex);
            }
        }
        /// <summary>
        /// Sends CL through garviza.Close and shows the Close section of the reply; unlike the
        /// Open/Close button, it neither clears garviza nor changes the form layout.
        /// </summary>
        private void MsgClose()
        {
            string strCmd = "CL";
            string strPar = txParameter.Text;
            try
            {
                // The parameter box is hidden and emptied for CL, so the echo is normally "tx:
                // CL/?" and the text is only shown, since Close takes no argument.
                Display($"tx: {strCmd}/?{strPar}");

                Components.cMessage msgCode = garviza.Close();
                Display(FormataClose(msgCode));
            }
            catch (Exception ex)
            {
                Display("IDs Error", ex);
            }
        }
        /// <summary>
        /// MT and the later Msg methods share one pattern: echo the command and parameter, call
        /// Request, format the reply, and log any exception under the command's name.
        /// </summary>
        private void MsgMT()
        {
            string strCmd = "MT";
            string strPar = txParameter.Text;
            try
            {
                Display($"{strCmd}.tx: '{strCmd}/{strPar}'");

                // The parameter text is passed exactly as typed, for example "tanque=01" with the
                // default MT value.
                Garviza.Communication.Components.cMessage message = garviza.Request(strCmd, strPar);
                Display(FormatsLeituraTanqueMtv1(message));
            }
            catch (Exception ex)
            {
                Display($"{strCmd} Error", ex);
            }
        }
        private void MsgMA()
        {
            string strCmd = "MA";
            string strPar = txParameter.Text;
            try
            {
                Display($"{strCmd}.tx: '{strCmd}/{strPar}'");

                Garviza.Communication.Components.cMessage message = garviza.Request(strCmd, strPar);
                Display(FormatsLeituraAutomaticaMtv1(message));
            }
            catch (Exception ex)
            {
                Display($"{strCmd} Error", ex);
            }
        }
        private void MsgLS()
        {
            string strCmd = "LS";
            string strPar = txParameter.Text;
            try
            {
                Display($"{strCmd}.tx: '{strCmd}/{strPar}'");

                Garviza.Communication.Components.cMessage message = garviza.Request(strCmd, strPar);
                Display(FormataLeituraSensor(message));
            }
            catch (Exception ex)
            {
                Display($"{strCmd} Error", ex);
            }
        }
        private void MsgRC()
        {
            string strCmd = "RC";
            string strPar = txParameter.Text;
            try
            {
                Display($"{strCmd}.tx: '{strCmd}/{strPar}'");

                Garviza.Communication.Components.cMessage message = garviza.Request(strCmd, strPar);
                Display(FormataLeituraRecebimento(message));
            }
            catch (Exception ex)
            {
                Display($"{strCmd} Error", ex);
            }
        }
        private void MsgIN()
        {
            string strCmd = "IN";
            string strPar = txParameter.Text;
            try
            {
                Display($"{strCmd}.tx: '{strCmd}/{strPar}'");

                Garviza.Communication.Components.cMessage message = garviza.Request(strCmd, strPar);
                Display(FormataLeituraInventario(message));
            }
            catch (Exception ex)
            {
                Display($"{strCmd} Error", ex);
            }
        }
        private void MsgMP()
        {
            string strCmd = "MP";
            string strPar = txParameter.Text;
            try
            {
                Display($"{strCmd}.tx: '{strCmd}/{strPar}'");

                Garviza.Communication.Components.cMessage message = garviza.Request(strCmd, strPar);
                Display(FormataLeituraProgramada(message));
            }
            catch (Exception ex)
            {
                Display($"{strCmd} Error", ex);
            }
        }
        #endregion
    }
}
