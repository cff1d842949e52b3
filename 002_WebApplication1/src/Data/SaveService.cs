/*
 * Declares an empty class in the data namespace, with no state or behavior.
 */
namespace WebApplication1.Data
{
    public class SaveService
    {
    }
}
