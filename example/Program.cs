// Loads a payment file, prints each payment and saves it as a receipt.
// Usage: dotnet run --project example -- PAYMENT_FILE
using System;
using System.Globalization;
using DalvoZo;
using PagoFacil_Business_Layer;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // Dates and amounts are shown as the library's users see them.
            CultureInfo.CurrentCulture = new CultureInfo("es-AR");
            BL_PagoFacil file = new BL_PagoFacil();
            file.Cargar(args[0]);
            Console.WriteLine(file.Cabecera_del_Archivo.Client_Name.Trim());
            foreach (BL_BATCH batch in file.Lotes)
            {
                Console.WriteLine("Lote " + batch.Cabecera_del_Lote.Batch_Number);
                foreach (BL_DET payment in batch.Detalle)
                {
                    BL_Detalle_01_Inf_Det info = payment.Detalle_01_Inf_Det;
                    int saved = BL_Recibo.Guardar(file.Conversion.ConvertToInt32(info.Account_Number),
                        file.Conversion.ConvertToDateTime(info.Payment_Day),
                        file.Conversion.ConvertToDouble(info.Amount),
                        payment.Detalle_02_Codigo_Barras.Bar_Code.Trim());
                    Console.WriteLine("  " + payment + "  Guardar: " + saved);
                }
            }
        }
    }
}
