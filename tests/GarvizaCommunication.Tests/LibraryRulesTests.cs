using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using Garviza.Communication.Components;
using Xunit;

namespace Garviza.Communication.Tests
{
    /// <summary>The rules of cComm, cComIO and cMessage that the jobs rest on, against the stand-in unit.</summary>
    [Collection("unit")]
    public class LibraryRulesTests
    {
        private static cComm NewComm(string pPassword, int pTimeoutConnection = 300000)
        {
            return new cComm(UnitFixture.Url, UnitFixture.Port, pTimeoutConnection, pPassword);
        }

        /// <summary>Reads a reply as cComIO.Request does.</summary>
        private static cMessage Read(string pJson)
        {
            return (cMessage)new DataContractJsonSerializer(typeof(cMessage)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(pJson)));
        }

        #region cComm

        [Fact]
        public void Comm_OpenAndCloseSendOnlyWhenTheSessionStateChanges()
        {
            cComm fComm = NewComm(UnitFixture.Password);
            Assert.False(fComm.IsOpen);
            // Before any Open, the test expects Close to send nothing and return null.
            Assert.Null(fComm.Close());

            Assert.NotNull(fComm.Open().Open);
            Assert.True(fComm.IsOpen);
            Assert.Equal("004321", fComm.OFE);
            // A second Open on an open session is also expected to return null, so only a change
            // of state reaches the unit.
            Assert.Null(fComm.Open());

            Assert.Equal("OK", fComm.Close().Close.Status);
            Assert.False(fComm.IsOpen);
        }

        [Fact]
        public void Comm_AnErroReplyToOpenIsReturnedAndLeavesTheSessionClosed()
        {
            cComm fComm = NewComm("errada");

            cMessage fMessage = fComm.Open();

            Assert.Equal("OP", fMessage.Erro.Comando);
            Assert.False(fComm.IsOpen);
            Assert.Equal("000000", fComm.OFE);
        }

        [Fact]
        public void Comm_RequestAfterTheSessionExpiredOpensAgainWithTheStoredPassword()
        {
            // The short timeout and the 600 sleep below are meant to let fComm's own session
            // lapse, as the IsOpen check then asserts.
            cComm fComm = NewComm(UnitFixture.Password, 300);
            fComm.Open();
            // The unit's own session ends too, so only a new OP lets the command through.
            new cComIO(UnitFixture.Url, UnitFixture.Port).Request("CL", "");
            Thread.Sleep(600);
            Assert.False(fComm.IsOpen);

            // A refused reopen leaves the session closed, so the next command tries again.
            cComm fRefused = NewComm("errada");
            Assert.Equal("Sessão fechada", fRefused.Request("MT", "tanque=01").Erro.Mensagem);
            Assert.False(fRefused.IsOpen);

            cMessage fMessage = fComm.Request("MT", "tanque=01");

            Assert.Null(fMessage.Erro);
            Assert.Equal("01", fMessage.Tanques[0].Name);
        }

        #endregion

        #region cComIO

        [Fact]
        public void ComIO_AParameterStartingWithQuestionMarkIsSentAsItIsAndAnEmptyOneSendsNoQuery()
        {
            cComIO fComIO = new cComIO(UnitFixture.Url, UnitFixture.Port);

            Assert.NotNull(fComIO.Request("OP", "?ID=" + UnitFixture.Password).Open);
            Assert.Equal(4, fComIO.Request("MA", "").LeituraAutomatica.Length);
        }

        [Fact]
        public void ComIO_AFailureIsRethrownWrappedByComIOAndAgainByComm()
        {
            // FreePort gives a loopback port where nothing listens, so the request cannot connect.
            int fPort = UnitFixture.FreePort();

            // Assert.Throws matches the exact type, so the wrapper must be a plain Exception, not
            // a subclass.
            Exception fComIO = Assert.Throws<Exception>(() => new cComIO(UnitFixture.Url, fPort).Request("LS", ""));
            Assert.Equal("ComIO.Send/Receive: Exception", fComIO.Message);
            Assert.IsType<WebException>(fComIO.InnerException);

            // Through cComm the expected chain is four deep: Comm.Send outside, then Comm.Receive,
            // then cComIO's wrapper, then the WebException.
            Exception fComm = Assert.Throws<Exception>(() => new cComm(UnitFixture.Url, fPort, 300000, UnitFixture.Password).Request("LS", ""));
            Assert.StartsWith("Comm.Send:", fComm.Message);
            Assert.StartsWith("Comm.Receive:", fComm.InnerException.Message);
            Assert.Equal("ComIO.Send/Receive: Exception", fComm.InnerException.InnerException.Message);
            Assert.IsType<WebException>(fComm.InnerException.InnerException.InnerException);
        }

        #endregion

        #region cMessage

        [Fact]
        public void Message_AMissingRequiredMemberFailsTheWholeRead()
        {
            // This Open object lacks OFE, and the test expects the whole read to throw rather than
            // give an Open with OFE unset.
            Assert.Throws<SerializationException>(() => Read("{\"Open\":{\"Cliente\":\"P\",\"Tanques\":\"04\",\"Sensores\":\"02\",\"Versao\":\"1\"}}"));
        }

        [Fact]
        public void Message_NivelProdutoKeepsItsDefaultWhenAbsent()
        {
            cMessage fMessage = Read("{\"LeituraTanque\":[{\"Nome\":\"01\",\"Produto\":\"G\",\"VolumeMedido\":\"1\",\"Volume20GC\":\"1\",\"VolumeComplementar\":\"1\",\"VolumeTotal\":\"2\",\"NivelAgua\":\"0\"}]}");

            // This tank object lacks NivelProduto, and the test expects the value "255000000" in
            // its place, not null.
            Assert.Equal("255000000", fMessage.Tanques[0].NivelProduto);
        }

        [Fact]
        public void Message_UnknownKeysLeaveEveryMemberNull()
        {
            // This reply has no key that cMessage knows, so the test expects no member to be set
            // and no exception.
            cMessage fMessage = Read("{\"Desconhecido\":{\"Status\":\"OK\"}}");

            Assert.All(new object[] { fMessage.Open, fMessage.Close, fMessage.LeituraAutomatica, fMessage.Tanques, fMessage.Sensores,
                fMessage.Inventarios, fMessage.Recebimentos, fMessage.MedicaoProgramada, fMessage.Erro }, Assert.Null);
        }

        #endregion
    }
}
