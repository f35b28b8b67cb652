/*
 * Declares an internal class with no state and an empty public constructor.
 */
using PelreRen.Net.Data;

namespace PelreRen.Net.Forms
{
    class ManageEvent
    {
        public ManageEvent()
        {

        }
    }
}
