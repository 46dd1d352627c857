using System;
using System.Collections.Generic;
using MELVENIX.One.Licensing;
using MELVENIX.One.Licensing.ServiceFactory;

namespace STF101.Interop.Auth
{
    /// <summary>A licence held by the add-in: granted or not, with the server's word on it.</summary>
    public class AuthToken
    {
        private readonly IAuthService _service;

        internal AuthToken(IAuthService service, bool authorized, string status)
        {
            _service = service;
            Authorized = authorized;
            Status = status;
        }

        public bool Authorized { get; }

        /// <summary>"Authorized" when granted, else why not.</summary>
        public string Status { get; }

        public ExcelAdapter Adapter { get; private set; }

        /// <summary>Raised when a granted licence lapses.</summary>
        public event EventHandler Expired;

        public AuthToken BindTo(ExcelAdapter adapter)
        {
            Adapter = adapter;
            return this;
        }

        public void Release() => _service.Release(this);
    }

    /// <summary>Licences of the licence server for "STF101", through the licensing client that 003 builds.</summary>
    public class AuthService : IAuthService
    {
        private readonly ILicensingService _licensing;
        private readonly List<AuthToken> _tokens = new List<AuthToken>();

        private AuthService(ILicensingService licensing)
        {
            _licensing = licensing;
        }

        public static IAuthService CreateService() => new AuthService(LicenseServiceFactory.BuildLicensingService("STF101"));

        public AuthToken Authorize(string data = null)
        {
            bool granted = _licensing.CheckOut(out string message);
            var token = new AuthToken(this, granted, granted ? "Authorized" : message);
            if (granted)
                _tokens.Add(token);
            return token;
        }

        public bool Check(string data = null) => _licensing.CheckOut(out _);

        public void Release(AuthToken token) => _tokens.Remove(token);

        public void ReleaseAll() => _tokens.Clear();
    }
}
