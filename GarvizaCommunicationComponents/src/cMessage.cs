/*
 * Defines the data contract for one reply from the unit, as read by a DataContract serializer that
 * matches each member by its Name key rather than by the C# field name. cComm only tests whether
 * Open, Close or Erro is null to decide how a reply went. It copies the strings from Open into its
 * own properties and compares Close.Status with "OK". The other arrays carry the readings for
 * other commands, built from the nested classes, which reuse shapes such as cTanque and
 * cInventarioTq. A missing optional key leaves its member null, so callers must null-check before
 * use.
 */
using System;
using System.Runtime.Serialization;

namespace Garviza.Communication.Components
{

    /// <summary>
    /// One reply from the unit. Only the member for the command that was sent, or Erro, is expected
    /// to be filled; the rest stay null.
    /// </summary>
    [DataContract]
    public class cMessage
    {
        private const String K_Name = "Message";
        private const String K_Version = "2.0.0";
        /// <summary>
        /// Joining constants makes this a compile-time constant whose value is "Message[2.0.0]".
        /// </summary>
        private const String K_NameVersion = K_Name + "[" + K_Version + "]";

        /// <summary>
        /// When this is not null, cComm.Open copies its five strings into Client, OFE, Tanks,
        /// Sensors and Version and starts the session window.
        /// </summary>
        [DataMember(Name = "Open", IsRequired = false)]
        public cMessage.cOpen Open;

        /// <summary>
        /// cComm.Close ends the local session whenever this or Erro is present, whatever Status
        /// holds.
        /// </summary>
        [DataMember(Name = "Close", IsRequired = false)]
        public cMessage.cClose Close;

        /// <summary>
        /// Uses the same cTanque shape as Tanques, so every entry here must also carry all the
        /// required tank keys.
        /// </summary>
        [DataMember(Name = "LeituraAutomatica", IsRequired = false)]
        public cMessage.cTanque[] LeituraAutomatica;

        /// <summary>
        /// The C# name differs from the JSON key "LeituraTanque", so renaming the field is safe but
        /// changing Name is not.
        /// </summary>
        [DataMember(Name = "LeituraTanque", IsRequired = false)]
        public cMessage.cTanque[] Tanques;

        /// <summary>
        /// Keys are matched per contract, so this array does not clash with the string key
        /// "Sensores" inside cOpen.
        /// </summary>
        [DataMember(Name = "Sensores", IsRequired = false)]
        public cMessage.cSensore[] Sensores;

        [DataMember(Name = "Inventario", IsRequired = false)]
        public cMessage.cInventario[] Inventarios;

        [DataMember(Name = "Recebimentos", IsRequired = false)]
        public cMessage.cRecebimento[] Recebimentos;

        [DataMember(Name = "MedicaoProgramada", IsRequired = false)]
        public cMessage.cMedicaoProgramada[] MedicaoProgramada;

        /// <summary>
        /// A reply carrying this is handled by cComm without an exception: Open returns it and
        /// leaves the session closed, and Close still ends the session.
        /// </summary>
        [DataMember(Name = "Erro", IsRequired = false)]
        public cMessage.cErro Erro;

        /// <summary>
        /// Counts and the version are kept as strings, so cComm stores them as they arrive and does
        /// no parsing.
        /// </summary>
        [DataContract]
        public class cOpen
        {
            /// <summary>
            /// Every field marked IsRequired makes ReadObject throw if the key is missing, so the
            /// whole reply fails, not just this object.
            /// </summary>
            [DataMember(Name = "Cliente", IsRequired = true)]
            public String Cliente;
            [DataMember(Name = "OFE", IsRequired = true)]
            public String Ofe;
            [DataMember(Name = "Tanques", IsRequired = true)]
            public String Tanques;
            [DataMember(Name = "Sensores", IsRequired = true)]
            public String Sensores;
            [DataMember(Name = "Versao", IsRequired = true)]
            public String Versao;
        }

        [DataContract]
        public class cClose
        {
            /// <summary>
            /// Compared by cComm with "OK" using ordinal string equality, so "ok" or "OK " counts
            /// as a failure.
            /// </summary>
            [DataMember(Name = "Status", IsRequired = true)]
            public String Status;
        }

        [DataContract]
        public class cTanque
        {
            /// <summary>
            /// Every quantity is a string, so an odd value cannot make the read fail; any numeric
            /// conversion is left to the code that uses these fields.
            /// </summary>
            [DataMember(Name = "Nome", IsRequired = true)]
            public String Name;
            [DataMember(Name = "Produto", IsRequired = true)]
            public String Produto;
            [DataMember(Name = "VolumeMedido", IsRequired = true)]
            public String VolumeMedido;
            [DataMember(Name = "Volume20GC", IsRequired = true)]
            public String Volume20gc;
            [DataMember(Name = "VolumeComplementar", IsRequired = true)]
            public String VolumeComplementar;
            [DataMember(Name = "VolumeTotal", IsRequired = true)]
            public String VolumeTotal;
            [DataMember(Name = "NivelAgua", IsRequired = true)]
            public String NivelAgua;
            /// <summary>
            /// Optional, so replies without it keep this default value instead of null. The
            /// serializer runs no field initializer, so SetDefaults sets it before each read.
            /// </summary>
            [DataMember(Name = "NivelProduto", IsRequired = false)]
            public String NivelProduto = K_NivelProduto;
            /// <summary>
            /// A const may be declared after the field initializer that uses it, because C# does
            /// not tie constants to declaration order.
            /// </summary>
            private const String K_NivelProduto = "255000000";

            /// <summary>
            /// OnDeserializing runs before any member is filled, so a NivelProduto in the reply
            /// overwrites this default, and a reply without it keeps "255000000".
            /// </summary>
            [OnDeserializing]
            private void SetDefaults(StreamingContext pContext)
            {
                NivelProduto = K_NivelProduto;
            }
        }

        [DataContract]
        public class cSensore
        {
            [DataMember(Name = "Data", IsRequired = true)]
            public String Data;
            [DataMember(Name = "Sensor", IsRequired = true)]
            public String Sensor;
            [DataMember(Name = "Codigo", IsRequired = true)]
            public String Codigo;
            [DataMember(Name = "Status", IsRequired = true)]
            public String Status;
        }

        [DataContract]
        public class cInventario
        {
            [DataMember(Name = "Hora", IsRequired = true)]
            public String Hora;
            /// <summary>
            /// IsRequired checks only that the key is present, so an empty array passes and yields
            /// zero entries.
            /// </summary>
            [DataMember(Name = "DadosINV", IsRequired = true)]
            public cMessage.cInventarioTq[] DadosINV;
        }

        [DataContract]
        public class cRecebimento
        {
            [DataMember(Name = "Tanque", IsRequired = true)]
            public String Tanque;
            [DataMember(Name = "Data", IsRequired = true)]
            public String Data;
            [DataMember(Name = "Produto", IsRequired = true)]
            public String Produto;
            /// <summary>
            /// The JSON key is TemperaturaGC, HorarioInicio and HorarioTermino differ from the C#
            /// names; keep Name in step with the unit's replies, not with the fields.
            /// </summary>
            [DataMember(Name = "TemperaturaGC", IsRequired = true)]
            public String Temperatura;
            [DataMember(Name = "HorarioInicio", IsRequired = true)]
            public String HorarioInicial;
            [DataMember(Name = "VolumeInicial", IsRequired = true)]
            public String VolumeInicial;
            [DataMember(Name = "HorarioTermino", IsRequired = true)]
            public String HorarioFinal;
            [DataMember(Name = "VolumeFinal", IsRequired = true)]
            public String VolumeFinal;
            [DataMember(Name = "VolumeRecebido", IsRequired = true)]
            public String VolumeRecebido;
            [DataMember(Name = "VolumeRecebido20GC", IsRequired = true)]
            public String VolumeRecebido20gc;
        }

        [DataContract]
        public class cMedicaoProgramada
        {
            /// <summary>
            /// All optional because an entry holds either DadosTQS or DadosINV.
            /// </summary>
            [DataMember(Name = "Hora", IsRequired = false)]
            public String Hora;
            /// <summary>
            /// Whichever of DadosTQS or DadosINV is absent stays null, so readers must check both
            /// arrays.
            /// </summary>
            [DataMember(Name = "DadosTQS", IsRequired = false)]
            public cMessage.cMedicaoTq[] Medicoes;
            [DataMember(Name = "DadosINV", IsRequired = false)]
            public cMessage.cInventarioTq[] Inventarios;

        }
        [DataContract]
        public class cMedicaoTq
        {
            [DataMember(Name = "Tanque", IsRequired = true)]
            public String Tanque;
            [DataMember(Name = "Volume", IsRequired = true)]
            public String Volume;
            [DataMember(Name = "Produto", IsRequired = true)]
            public String Produto;
        }

        [DataContract]
        public class cInventarioTq
        {
            /// <summary>
            /// This per-entry key "Tanques" is separate from cMessage.Tanques, which maps to
            /// "LeituraTanque".
            /// </summary>
            [DataMember(Name = "Tanques", IsRequired = true)]
            public String Tanques;
            [DataMember(Name = "Produto", IsRequired = true)]
            public String Produto;
            [DataMember(Name = "VolumeMedido", IsRequired = true)]
            public String VolumeMedido;
            [DataMember(Name = "VolumeComplementar", IsRequired = true)]
            public String VolumeComplementar;
        }

        [DataContract]
        public class cErro
        {
            /// <summary>
            /// cComm tests only whether Erro is null; these two strings reach the caller through
            /// the returned message.
            /// </summary>
            [DataMember(Name = "Comando", IsRequired = true)]
            public String Comando;
            [DataMember(Name = "Mensagem", IsRequired = true)]
            public String Mensagem;
        }
    }
}
