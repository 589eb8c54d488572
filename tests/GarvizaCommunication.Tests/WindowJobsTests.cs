using System;
using System.Reflection;
using System.Windows.Forms;
using Garviza.Communication.Test;
using Xunit;

namespace Garviza.Communication.Tests
{
    /// <summary>
    /// What a user does in the window, run through it as the programs create it and driven by
    /// its own controls, against the stand-in unit.
    /// </summary>
    [Collection("unit")]
    public class WindowJobsTests
    {
        /// <summary>
        /// Disposing the wrapper disposes the form, so each test's using block leaves no window
        /// behind.
        /// </summary>
        private sealed class Window : IDisposable
        {
            public readonly TstGarvizaDLL_TCPIP Form = new TstGarvizaDLL_TCPIP();

            public Window(bool pOpen = true)
            {
                Form.Show();
                if (pOpen)
                {
                    Click("btCreate");
                }
            }

            public T Get<T>(string pName) where T : Control
            {
                // Find searches nested containers too. A name that matches nothing gives an empty
                // array, and the [0] index then throws and fails the test.
                return (T)Form.Controls.Find(pName, true)[0];
            }

            public void Click(string pName)
            {
                Get<Button>(pName).PerformClick();
            }

            public string Log { get { return Get<TextBox>("txMessage").Text; } }

            /// <summary>Picks the command in the list, sets the parameter when given, and returns what Send logs.</summary>
            public string Send(string pCommand, string pParameter = null)
            {
                // The string must equal a list entry exactly, including "Inventátario", for the
                // command to be selected.
                Get<ComboBox>("cbMessage").SelectedItem = pCommand;
                // Left null, the parameter keeps the default that selecting the command put there,
                // which EachCommandShowsItsParameterDefault pins down.
                if (pParameter != null)
                {
                    Get<TextBox>("txParameter").Text = pParameter;
                }
                // The log only grows during one Send, so the text from this offset on is what this
                // click added. A log of 120 characters that ends at 300 gives characters 120 to
                // 299.
                int fStart = Log.Length;
                Click("btSend");
                return Log.Substring(fStart);
            }

            public bool IsClosedLayout
            {
                // Closed means the button offers "Open" again, the command group is disabled and
                // the host box can be edited.
                get { return Get<Button>("btCreate").Text == "Open" && !Get<GroupBox>("gbCommunication").Enabled && Get<TextBox>("txHost").Enabled; }
            }

            public void Dispose()
            {
                Form.Dispose();
            }
        }

        /// <summary>Runs a program's Main, reads its window once it shows, then closes it; Main must then return.</summary>
        private static string[] RunProgram(Assembly pAssembly, string pProgram, params object[] pArgs)
        {
            string[] fSeen = null;
            // A Windows Forms timer ticks through the message loop of the thread that made it, so
            // it fires only once Main, called on this same thread below, runs its window's loop.
            using (Timer fTimer = new Timer { Interval = 300 })
            {
                fTimer.Tick += (s, e) =>
                {
                    // Stopping first keeps the handler to a single run.
                    fTimer.Stop();
                    // The newest open form is taken as the one Main showed.
                    Form fForm = Application.OpenForms[Application.OpenForms.Count - 1];
                    // Recorded are the title, host, port, whether the command group is enabled,
                    // and whether the form is modal.
                    fSeen = new[] { fForm.Text, fForm.Controls.Find("txHost", true)[0].Text, fForm.Controls.Find("txPort", true)[0].Text,
                        fForm.Controls.Find("gbCommunication", true)[0].Enabled.ToString(), fForm.Modal.ToString() };
                    // Closing the window ends the loop Main is running, which lets Invoke below
                    // return.
                    fForm.Close();
                };
                fTimer.Start();
                // Main is looked up as a non-public static method, and pArgs is passed as Invoke's
                // argument array.
                pAssembly.GetType(pProgram).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, pArgs);
            }
            return fSeen;
        }

        [Fact]
        public void TestProgramStartsTheWindowWithTheConfiguredUnit()
        {
            // No arguments are given here, while the console program's Main below gets one.
            string[] fSeen = RunProgram(typeof(TstGarvizaDLL_TCPIP).Assembly, "Garviza.Communication.Test.Program");

            // "False" in last place: this program's window is not modal, and it starts with the
            // configured URL and port and the command group disabled.
            Assert.Equal(new[] { "Teste de Comunicação Garviza - TstGarvizaDLL_TCPIP-[1.0.1a]", UnitFixture.Url, UnitFixture.Port.ToString(), "False", "False" }, fSeen);
        }

        [Fact]
        public void ConsoleProgramShowsTheSameWindowAsADialog()
        {
            // The string[] is wrapped in an object[] so that it reaches Main as its single
            // argument. Passed alone, it would convert to object[] itself and Main would receive
            // zero arguments.
            string[] fSeen = RunProgram(Assembly.Load("GarvizaCommunication"), "Garviza.Communication.Program", new object[] { new string[0] });

            // Everything matches the test program except the last value, "True", because this
            // window is shown as a dialog.
            Assert.Equal(new[] { "Teste de Comunicação Garviza - TstGarvizaDLL_TCPIP-[1.0.1a]", UnitFixture.Url, UnitFixture.Port.ToString(), "False", "True" }, fSeen);
        }

        [Fact]
        public void OpenEnablesTheCommandsAndFillsTheList()
        {
            using (Window fWindow = new Window())
            {
                Assert.Equal("Close", fWindow.Get<Button>("btCreate").Text);
                Assert.True(fWindow.Get<GroupBox>("gbCommunication").Enabled);
                Assert.False(fWindow.Get<TextBox>("txHost").Enabled);
                // Eight entries, the same eight the parameter-default test walks through.
                Assert.Equal(8, fWindow.Get<ComboBox>("cbMessage").Items.Count);
                // Opening through btCreate is expected to log nothing.
                Assert.Equal("", fWindow.Log);
            }
        }

        [Fact]
        public void NonNumericPortOrUnreachableUnitLogsOpenErrorAndStaysClosed()
        {
            // "60O1" holds a letter O, so it is not a number, and the second port is one where
            // nothing listens. Both must give the same Open Error log.
            foreach (string fPort in new[] { "60O1", UnitFixture.FreePort().ToString() })
            {
                // false keeps the window closed, so the port can still be edited before btCreate.
                using (Window fWindow = new Window(false))
                {
                    fWindow.Get<TextBox>("txPort").Text = fPort;
                    fWindow.Click("btCreate");

                    Assert.StartsWith("Open Error" + Environment.NewLine + "  - ", fWindow.Log);
                    Assert.True(fWindow.IsClosedLayout);
                }
            }
        }

        [Fact]
        public void CloseSendsCLAndRestoresTheClosedLayout()
        {
            using (Window fWindow = new Window())
            {
                // A second btCreate click closes the session, yet the log must stay empty.
                fWindow.Click("btCreate");

                Assert.True(fWindow.IsClosedLayout);
                Assert.Equal("", fWindow.Log);
            }
        }

        [Fact]
        public void EachCommandShowsItsParameterDefault()
        {
            string fYesterday = DateTime.Today.AddDays(-1).ToString("dd/MM/yy");
            string[,] fExpected =
            {
                { "Open", "ID=" + UnitFixture.Password }, { "Close", null }, { "Medição de Tanque", "tanque=01" }, { "Medição Automática", null },
                { "Leitura dos Sensores", null }, { "Recebimentos", "tanque=01" }, { "Inventátario", null }, { "Medição Programada", "data=" + fYesterday },
            };
            using (Window fWindow = new Window())
            {
                for (int i = 0; i < fExpected.GetLength(0); i++)
                {
                    fWindow.Get<ComboBox>("cbMessage").SelectedItem = fExpected[i, 0];

                    // A null default means the parameter box is hidden and empty.
                    Assert.Equal(fExpected[i, 1] != null, fWindow.Get<TextBox>("txParameter").Visible);
                    Assert.Equal(fExpected[i, 1] ?? "", fWindow.Get<TextBox>("txParameter").Text);
                }
            }
        }

        [Fact]
        public void OpFromTheListAfterCloseShowsTheUnit()
        {
            using (Window fWindow = new Window())
            {
                fWindow.Send("Close");
                string fLog = fWindow.Send("Open");

                Assert.Contains("tx: OP/ID=" + UnitFixture.Password, fLog);
                Assert.Contains("Posto...................: Posto Stand-in", fLog);
                Assert.Contains("OFE.....................: 004321", fLog);
                Assert.Contains("Tanques.................: 04", fLog);
                Assert.Contains("Versão..................: 02.01.07", fLog);
            }
        }

        [Fact]
        public void ClFromTheListShowsTheStatus()
        {
            using (Window fWindow = new Window())
            {
                Assert.Contains("Status..................: OK", fWindow.Send("Close"));
            }
        }

        [Fact]
        public void MtShowsTheRequestedTank()
        {
            using (Window fWindow = new Window())
            {
                string fLog = fWindow.Send("Medição de Tanque", "tanque=02");

                Assert.Contains("rx: Posto: Posto Stand-in - OFE: 004321", fLog);
                Assert.Contains("Número do Tanque........: 02", fLog);
                Assert.Contains("Identificação Produto.: Diesel S-10", fLog);
                // Tank 02 has capacity 15000 minus volume 8120, which gives 6880.
                Assert.Contains("Volume Complementar...: 6880", fLog);
                Assert.DoesNotContain("Número do Tanque........: 01", fLog);
            }
        }

        [Fact]
        public void MaShowsEveryTank()
        {
            using (Window fWindow = new Window())
            {
                string fLog = fWindow.Send("Medição Automática");

                foreach (string fTanque in new[] { "01", "02", "03", "04" })
                {
                    Assert.Contains("Número do Tanque........: " + fTanque, fLog);
                }
                Assert.Contains("Nivel do Produto......: 1671", fLog);
            }
        }

        [Fact]
        public void LsShowsEachSensor()
        {
            using (Window fWindow = new Window())
            {
                string fLog = fWindow.Send("Leitura dos Sensores");

                Assert.Contains("Sensor..................: S01", fLog);
                Assert.Contains("Status................: Alarme de água no tanque 01", fLog);
                Assert.Contains("Sensor..................: S03", fLog);
            }
        }

        [Fact]
        public void RcShowsTheDeliveriesOfTheTankOrNone()
        {
            using (Window fWindow = new Window())
            {
                string fLog = fWindow.Send("Recebimentos", "tanque=01");
                Assert.Contains("Data..................: 09/12/26", fLog);
                Assert.Contains("Volume Final..........: 12450", fLog);
                Assert.Contains("Temperatura do Produto: 26.0", fLog);

                Assert.Contains("sem recebimento no tanque solicitado.", fWindow.Send("Recebimentos", "tanque=03"));
            }
        }

        [Fact]
        public void InShowsTheTanksOfEachProduct()
        {
            using (Window fWindow = new Window())
            {
                string fLog = fWindow.Send("Inventátario");

                Assert.Contains("Número de Tanque......: Tq01 Tq03", fLog);
                Assert.Contains("Produto...............: Gasolina Comum", fLog);
                Assert.Contains("Volume Medido.........: 18750", fLog);
            }
        }

        [Fact]
        public void MpShowsReadingsAndTheTanksOfEachInventory()
        {
            using (Window fWindow = new Window())
            {
                string fLog = fWindow.Send("Medição Programada");

                Assert.Contains("Hora...............: 00:00:00", fLog);
                Assert.Contains("Tanques............: 02" + Environment.NewLine + "      Volume.............: 8120", fLog);
                Assert.Contains("Hora...............: 06:00:00", fLog);
                Assert.Contains("Tanques............: Tq01 Tq03" + Environment.NewLine + "      Volume Medido......: 18750", fLog);

                string fTomorrow = DateTime.Today.AddDays(1).ToString("dd/MM/yy");
                Assert.Contains("sem horário programado.", fWindow.Send("Medição Programada", "data=" + fTomorrow));
            }
        }

        [Fact]
        public void AnErroReplyShowsComandoAndMensagem()
        {
            using (Window fWindow = new Window())
            {
                string fLog = fWindow.Send("Medição de Tanque", "tanque=99");
                Assert.Contains("Comando.................: MT", fLog);
                Assert.Contains("Mensagem................: Tanque inexistente", fLog);

                // Closing first makes the wrong ID go out as a fresh OP, which is refused with
                // "Senha inválida".
                fWindow.Send("Close");
                fLog = fWindow.Send("Open", "ID=errada");
                Assert.Contains("Comando.................: OP", fLog);
                Assert.Contains("Mensagem................: Senha inválida", fLog);
            }
        }

        [Fact]
        public void ACommandAfterClFromTheListOpensTheSessionAgain()
        {
            using (Window fWindow = new Window())
            {
                fWindow.Send("Close");
                string fLog = fWindow.Send("Medição de Tanque", "tanque=01");

                Assert.Contains("Número do Tanque........: 01", fLog);
            }
        }

        [Fact]
        public void CleanEmptiesTheLogAndExitClosesTheWindow()
        {
            using (Window fWindow = new Window())
            {
                fWindow.Send("Leitura dos Sensores");
                fWindow.Click("btClean");
                Assert.Equal("", fWindow.Log);

                fWindow.Click("btExit");
                // btExit is expected to leave the form disposed, not merely hidden.
                Assert.True(fWindow.Form.IsDisposed);
            }
        }
    }
}
