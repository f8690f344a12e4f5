/*
 * Integration tests that host SettlementService in-process, log in through SettlementComClient and
 * check each client call against what the server builds from its inputs. xUnit makes a new
 * instance per test, so the field initializers open a fresh host and client, and Dispose closes
 * both; tests in one class run one after another, which lets them reuse one port. The server's
 * static dictionaries outlive each host, so values stored by one test, such as the Cargos
 * provider, remain for later tests in the same run.
 */
namespace PayrollSettlement.Tests
{
    using System;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using AppServer;
    using Xunit;

    // Each test hosts the stand-in server on APPSERVER_PORT (8524 by default) and drives
    // SettlementComClient as the COM caller does.
    public class SettlementComClientTests : IDisposable
    {
        /// <summary>
        /// Read once per run; an unset APPSERVER_PORT gives 8524, and a non-numeric value makes
        /// int.Parse throw when the type initializes.
        /// </summary>
        static readonly int Puerto = int.Parse(Environment.GetEnvironmentVariable("APPSERVER_PORT") ?? "8524");
        /// <summary>
        /// Opened in the field initializer, so the host is listening before any test body runs.
        /// </summary>
        ServiceHost host = Program.Abrir(Puerto);
        readonly SettlementComClient cliente = new SettlementComClient();
        object datos;
        string error;

        /// <summary>
        /// Disposes the client before closing the host; LiberaLaConexion has already disposed its
        /// client, so there this is a second Dispose.
        /// </summary>
        public void Dispose()
        {
            cliente.Dispose();
            host.Close();
        }

        /// <summary>
        /// Points the client at the test host and logs in, returning the ProgramLogin code; an
        /// empty usuario makes the server answer 1 with Usuario no informado.
        /// </summary>
        int Conectar(string usuario = "admin")
        {
            cliente.Set_Appserver("localhost:" + Puerto, "KNmLiqHeWCF");
            return cliente.ProgramLogin(new object[] { usuario }, out datos, out error);
        }

        /// <summary>
        /// Reopening on the same port drops every per-session server state, such as the login flag
        /// and company, while the static dictionaries keep their entries.
        /// </summary>
        void ReiniciarServidor()
        {
            host.Close();
            host = Program.Abrir(Puerto);
        }

        [Fact]
        public void ConectaEIngresa()
        {
            Assert.Equal(0, Conectar());
            Assert.Equal(new object[] { "admin" }, datos);
        }

        [Fact]
        public void LoginFallido()
        {
            Assert.Equal(1, Conectar(""));
            Assert.Equal("Usuario no informado", error);
            // With the host closed, the login is expected to return 1 with a non-empty error
            // rather than throw.
            host.Close();
            Assert.Equal(1, cliente.ProgramLogin(new object[] { "admin" }, out datos, out error));
            Assert.NotEmpty(error);
        }

        [Fact]
        public void LeeLosProveedores()
        {
            Conectar();
            int cuenta;
            object owner = "o";
            object parametros = DBNull.Value;
            // Stores the byte 7 as the Cargos delta; the server returns null, which the assertion
            // expects the client to hand back as DBNull.Value.
            Assert.Equal(DBNull.Value, cliente.AS_ApplyUpdates("Cargos", new byte[] { 7 }, 0, out cuenta, ref owner));
            Assert.Equal(0, cuenta);
            Assert.Contains("Cargos", (string)cliente.AS_GetProviderNames());
            Assert.Equal("Cargos:o", cliente.AS_GetParams("Cargos", ref owner));
            // RecsOut equals Count, 5, because a delta is stored; OwnerData becomes
            // Count|CommandText|Params, which with null text and no parameters is 5||.
            Assert.Equal(new byte[] { 7 }, cliente.AS_GetRecords("Cargos", 5, out cuenta, 0, null, ref parametros, ref owner));
            Assert.Equal(5, cuenta);
            Assert.Equal("5||", owner);
            Assert.Equal("Cargos:1:fila", cliente.AS_RowRequest("Cargos", "fila", 1, ref owner));
            // DBNull data is expected to reach the server as nothing that joins to text, leaving
            // Cargos: with an empty tail.
            Assert.Equal("Cargos:", cliente.AS_DataRequest("Cargos", DBNull.Value));
        }

        [Fact]
        public void EjecutaComandoDelProveedor()
        {
            Conectar();
            // The server writes ProviderName:CommandText:Params back into owner.
            object parametros = "p", owner = "";
            cliente.AS_Execute("Cargos", "cerrar", ref parametros, ref owner);
            Assert.Equal("Cargos:cerrar:p", owner);
        }

        [Fact]
        public void AsignaEmpresaYLlamadaGenerica()
        {
            Conectar();
            cliente.AsignaEmpresa(new object[] { "07" });
            // The server returns the input length and puts the company first; the assertion
            // expects DBNull.Value to arrive as one element that comes back as an empty string,
            // after 07.
            Assert.Equal(1, cliente.Generic(DBNull.Value, out datos));
            Assert.Equal(new object[] { "07", "" }, datos);
        }

        [Fact]
        public void FechaDelServidor()
        {
            Conectar();
            // A two-minute window, since the server reads DateTime.Now on the same machine.
            Assert.InRange(cliente.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void ActualizaSalidas()
        {
            Conectar();
            cliente.ActualizarSalidas("NOM100");
            // Checked on the static dictionary, since ActualizarSalidas returns nothing.
            Assert.True(SettlementService.Salidas.ContainsKey("NOM100"));
        }

        [Fact]
        public void BuscaRutasDeProgramas()
        {
            Conectar();
            cliente.BuscarPathProgramaArreglo(new object[] { "A", "B" }, "x=1", "T", "admin", out datos);
            // Each program becomes user type/user code/name?params, in input order.
            Assert.Equal(new object[] { "T/admin/A?x=1", "T/admin/B?x=1" }, datos);
        }

        [Fact]
        public void GeneraRMT()
        {
            Conectar();
            // The server's answer is the input array's length.
            Assert.Equal(3, cliente.GenerarRMT(new object[] { "a", "b", "c" }));
        }

        [Fact]
        public void EjecutaSQL()
        {
            Conectar();
            Assert.Equal(0, cliente.EjecutarSQL(new object[] { "select 1" }, out datos, out error));
            Assert.Equal(new object[] { "select 1" }, datos);
            // An empty statement gives code 1 with the error text instead of a fault.
            Assert.Equal(1, cliente.EjecutarSQL(new object[] { "" }, out datos, out error));
            Assert.Equal("Sentencia SQL vacia", error);
        }

        [Fact]
        public void ProcesaYSigueLaLiquidacion()
        {
            Conectar();
            // Procesar records LIQ1 at 0 and each Progreso adds 50, capped at 100, so the first
            // poll reads 50; once BorrarSimulacion removes it, Progreso answers 1 with an
            // unknown-process error.
            Assert.Equal(0, cliente.Procesar(new object[] { "LIQ1" }, out datos, out error));
            Assert.Equal(0, cliente.Progreso(new object[] { "LIQ1" }, out datos, out error));
            Assert.Equal(new object[] { "LIQ1", 50 }, datos);
            Assert.Equal(0, cliente.BorrarSimulacion(new object[] { "LIQ1" }, out datos, out error));
            Assert.Equal(1, cliente.Progreso(new object[] { "LIQ1" }, out datos, out error));
            Assert.Equal("Proceso desconocido: LIQ1", error);
        }

        [Fact]
        public void ErrorDelServidorLlegaComoCOMException()
        {
            Conectar("");
            // The failed login leaves the session without a login, so the server throws a
            // FaultException whose text the client is expected to raise as a COMException message.
            var ex = Assert.Throws<COMException>(() => cliente.GenerarRMT(new object[0]));
            Assert.Equal("Sesion no iniciada: ingrese con ProgramLogin", ex.Message);
        }

        [Fact]
        public void RecuperaLaSesionCaida()
        {
            Conectar();
            cliente.Procesar(new object[] { "LIQ2" }, out datos, out error);
            // The restart loses the session but not the static process table; the assertion
            // expects the client to log in again by itself and read LIQ2 advancing from 0 to 50.
            ReiniciarServidor();
            Assert.Equal(0, cliente.Progreso(new object[] { "LIQ2" }, out datos, out error));
            Assert.Equal(new object[] { "LIQ2", 50 }, datos);
        }

        [Fact]
        public void RecuperacionConLoginFallido()
        {
            Conectar("");
            ReiniciarServidor();
            // The replayed login uses the empty user, so the expected COMException carries the
            // login error rather than the session fault.
            var ex = Assert.Throws<COMException>(() => cliente.EjecutarSQL(new object[] { "select 1" }, out datos, out error));
            Assert.Equal("Usuario no informado", ex.Message);
        }

        [Fact]
        public void LiberaLaConexion()
        {
            Conectar();
            cliente.Dispose();
            // After Dispose, any further call is expected to fail as a COMException.
            Assert.Throws<COMException>(() => cliente.BuscarFechaServidor());
        }
    }
}
