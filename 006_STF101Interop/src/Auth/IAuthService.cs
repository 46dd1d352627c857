/*
 * Declares how authorization tokens are issued, checked and released, one at a time or all
 * together.
 */
using System.Runtime.InteropServices;

namespace STF101.Interop.Auth
{
    [ComVisible(false)]
    public interface IAuthService
    {
        AuthToken Authorize(string data = null);
        bool Check(string data = null);
        void Release(AuthToken token);
        void ReleaseAll();
    }
}
