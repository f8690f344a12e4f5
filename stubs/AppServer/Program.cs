// Stand-in for the payroll application server: hosts ISettlementWcf at
// net.tcp://127.0.0.1:PORT/KNmLiqHeWCF. No payroll engine and no database: each answer is
// made from the call's inputs and from what earlier calls stored.
namespace AppServer
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using PayrollSettlement.ServiceReference;

    // Mono passes a FaultException's text on to the client only with IncludeExceptionDetailInFaults.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class SettlementService : ISettlementWcf
    {
        // Lo que sobrevive a una sesión se guarda para todo el servidor.
        public static readonly ConcurrentDictionary<string, object> Proveedores = new ConcurrentDictionary<string, object>();
        public static readonly ConcurrentDictionary<string, int> Procesos = new ConcurrentDictionary<string, int>();
        public static readonly ConcurrentDictionary<string, DateTime> Salidas = new ConcurrentDictionary<string, DateTime>();

        bool logueado;
        object empresa;

        void ExigeLogin()
        {
            if (!logueado)
            {
                throw new FaultException("Sesion no iniciada: ingrese con ProgramLogin");
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            pDataOUT = pDataIN;
            if (pDataIN == null || pDataIN.Length == 0 || string.IsNullOrEmpty(Convert.ToString(pDataIN[0])))
            {
                pStError = "Usuario no informado";
                return 1;
            }
            logueado = true;
            pStError = "";
            return 0;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            ExigeLogin();
            Proveedores[ProviderName] = Delta;
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            ExigeLogin();
            object datos;
            Proveedores.TryGetValue(ProviderName, out datos);
            RecsOut = datos == null ? 0 : Count;
            OwnerData = Count + "|" + CommandText + "|" + string.Join(",", Params);
            return datos;
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            ExigeLogin();
            return ProviderName + ":" + string.Join(",", Data);
        }

        public object AS_GetProviderNames()
        {
            ExigeLogin();
            return string.Join(",", Proveedores.Keys.OrderBy(p => p));
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            ExigeLogin();
            return ProviderName + ":" + OwnerData;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            ExigeLogin();
            return ProviderName + ":" + RequestType + ":" + Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            ExigeLogin();
            OwnerData = ProviderName + ":" + CommandText + ":" + Params;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            ExigeLogin();
            pDataOUT = new[] { empresa }.Concat(pDataIN).ToArray();
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            ExigeLogin();
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            ExigeLogin();
            Salidas[pStCodProg] = DateTime.Now;
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua,
            string pStCodUsua, out object[] pDataOUT)
        {
            ExigeLogin();
            pDataOUT = pArrPrograma.Select(p => (object)(pStTipUsua + "/" + pStCodUsua + "/" + p + "?" + pStParams)).ToArray();
        }

        public int GenerarRMT(object[] pDataIN)
        {
            ExigeLogin();
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            ExigeLogin();
            empresa = pDataIN[0];
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            ExigeLogin();
            pDataOUT = new[] { pDataIN[0] };
            pStError = string.IsNullOrEmpty(Convert.ToString(pDataIN[0])) ? "Sentencia SQL vacia" : "";
            return pStError == "" ? 0 : 1;
        }

        public int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            ExigeLogin();
            Procesos[Convert.ToString(pDataIn[0])] = 0;
            pDataOut = new object[] { pDataIn[0], 0 };
            pStError = "";
            return 0;
        }

        public int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            ExigeLogin();
            var proceso = Convert.ToString(pDataIn[0]);
            int avance;
            if (!Procesos.TryGetValue(proceso, out avance))
            {
                return Desconocido(proceso, out pDataOut, out pStError);
            }
            avance = Procesos[proceso] = Math.Min(100, avance + 50);
            pDataOut = new object[] { pDataIn[0], avance };
            pStError = "";
            return 0;
        }

        public int BorrarSimulacion(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            ExigeLogin();
            var proceso = Convert.ToString(pDataIn[0]);
            int avance;
            if (!Procesos.TryRemove(proceso, out avance))
            {
                return Desconocido(proceso, out pDataOut, out pStError);
            }
            pDataOut = new object[] { pDataIn[0] };
            pStError = "";
            return 0;
        }

        static int Desconocido(string proceso, out object[] pDataOut, out string pStError)
        {
            pDataOut = new object[0];
            pStError = "Proceso desconocido: " + proceso;
            return 1;
        }
    }

    public static class Program
    {
        public static ServiceHost Abrir(int puerto)
        {
            var host = new ServiceHost(typeof(SettlementService));
            host.AddServiceEndpoint(typeof(ISettlementWcf), new NetTcpBinding(SecurityMode.None),
                "net.tcp://127.0.0.1:" + puerto + "/KNmLiqHeWCF");
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            Abrir(int.Parse(args[0]));
            Console.WriteLine("Servidor de aplicaciones en net.tcp://127.0.0.1:" + args[0] + "/KNmLiqHeWCF");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
