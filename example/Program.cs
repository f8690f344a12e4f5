// Does the COM caller's part: Example.exe HOST:PORT SERVICE USER
namespace Example
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using PayrollSettlement;

    /// <summary>
    /// Runs one pass over SettlementComClient in the order a COM caller uses it: connect, log in,
    /// pick a company, write and read a provider, then start a process and poll it.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            var cliente = new SettlementComClient();
            try
            {
                // args[0] is HOST:PORT and args[1] the service name; args[2] below is the user.
                cliente.Set_Appserver(args[0], args[1]);
                object datos;
                string error;
                var resultado = cliente.ProgramLogin(new object[] { args[2] }, out datos, out error);
                // The returned data is printed only when the code is 0; any other code prints the
                // error text instead.
                Console.WriteLine("ProgramLogin: " + resultado + " " + (resultado == 0 ? string.Join(",", (object[])datos) : error));
                Console.WriteLine("BuscarFechaServidor: " + cliente.BuscarFechaServidor());
                // The company is set for the session before the provider calls that follow.
                cliente.AsignaEmpresa(new object[] { "01" });
                Console.WriteLine("AsignaEmpresa: 01");
                int errores;
                // OwnerData is passed by ref, so it needs a starting value.
                object owner = "";
                // The delta is the UTF-8 bytes of one semicolon-separated row.
                cliente.AS_ApplyUpdates("Empleados", Encoding.UTF8.GetBytes("1;Ana;2500000"), 0, out errores, ref owner);
                Console.WriteLine("AS_ApplyUpdates: " + errores + " errores");
                object parametros = DBNull.Value;
                // The cast throws InvalidCastException if the provider answers with anything other
                // than a byte array.
                var registros = (byte[])cliente.AS_GetRecords("Empleados", -1, out errores, 0, null, ref parametros, ref owner);
                Console.WriteLine("AS_GetRecords: " + Encoding.UTF8.GetString(registros));
                cliente.Procesar(new object[] { "NOMINA" }, out datos, out error);
                cliente.Progreso(new object[] { "NOMINA" }, out datos, out error);
                // Procesar must run first; element 1 of the returned array holds the progress
                // percentage.
                Console.WriteLine("Progreso: " + ((object[])datos)[1] + " %");
            }
            catch (COMException ex)
            {
                Console.WriteLine("COMException: " + ex.Message);
            }
            // Runs after the try, whether or not a COMException was caught.
            cliente.Dispose();
        }
    }
}
