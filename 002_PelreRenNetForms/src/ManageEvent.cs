using PelreRen.Net.Data;
using PelreRen.Net.Extension;

namespace PelreRen.Net.Forms
{
    /// <summary>
    /// Internal by default, with only a parameterless constructor that sets nothing.
    /// </summary>
    class ManageEvent
    {
        public ManageEvent()
        {

        }
    }
}
