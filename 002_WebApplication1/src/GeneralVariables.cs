/*
 * Holds one static invoice instance shared across the whole process.
 */
namespace WebApplication1
{
    public class GeneralVariables
    {
        public static WebApplication1.DataModels.InvoiceModel invoice = new WebApplication1.DataModels.InvoiceModel();
    }
}
