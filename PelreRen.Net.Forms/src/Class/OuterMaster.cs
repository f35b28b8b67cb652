/*
 * Declares OuterMaster as a public class with no fields, properties or methods, so its instances
 * carry no state.
 */
namespace PelreRen.Net.Forms.Class
{
    public class OuterMaster
    {

    }

}
