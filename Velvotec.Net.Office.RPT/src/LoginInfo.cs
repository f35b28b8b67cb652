namespace Velvotec.Net.Office
{
    /// <summary>The signed-in user of the Core session.</summary>
    public class LoginInfo
    {
        public static LoginInfo CurrentUser
        {
            get { return new LoginInfo(); }
        }

        /// <summary>The code the user signed in with (PelreRen.Net.Core.User.Code).</summary>
        public string LoginID
        {
            get { return PelreRen.Net.Core.User.Code; }
        }
    }
}
