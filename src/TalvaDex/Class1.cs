/*
 * A public class with nothing but a parameterless constructor.
 */
namespace TalvaDex
{
    public class Class1
    {
         public Class1()
        {
        }
    }
}
