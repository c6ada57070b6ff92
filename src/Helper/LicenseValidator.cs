/*
 * Checks license strings as ES256-signed JWTs against a public key built from the two coordinate
 * arrays. Validate accepts a license only when the signature verifies, the expd claim is not
 * before today, and the sub claim, read as a version, is at least the running assembly's version;
 * any exception yields false. GetLicenseExpDate decodes the same token and returns its expd date
 * in yyyy-MM-dd form.
 */
using Jose;
using Jose.keys;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;

namespace ProveConnect.Helper
{
    public class LicenseValidator
    {
        #region Private Fields

        private readonly CngKey _key;
        /// <summary>
        /// Compared with the license version in Validate.
        /// </summary>
        private Version _assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

        // Placeholder: X coordinate of the license signing public key (32 bytes).
        private readonly byte[] _x = new byte[32];

        // Placeholder: Y coordinate of the license signing public key (32 bytes).
        private readonly byte[] _y = new byte[32];
        #endregion

        #region Constructor

        public LicenseValidator()
        {
            // Built with no private part, so the key can verify signatures but not create them.
            _key = EccKey.New(_x, _y, null, CngKeyUsages.Signing);
        }

        #endregion

        #region Public Methods

        public bool Validate(string license)
        {
            if (string.IsNullOrEmpty(license))
            {
                return false;
            }

            try
            {
                string payload = license;
                IDictionary<string, string> claims = JWT.Decode<IDictionary<string, string>>(payload, _key, JwsAlgorithm.ES256);
                DateTime expirationDate = DateTime.ParseExact(claims["expd"], "yyyy-MM-dd", CultureInfo.InvariantCulture);

                // The comparison uses dates only, so a license whose expd is today still passes.
                if (expirationDate.Date < DateTime.Now.Date)
                {
                    return false;
                }

                string subscriptionVersion = claims["sub"];
                if (!subscriptionVersion.Contains("."))
                {
                    subscriptionVersion = subscriptionVersion.Equals("1") ? "2" : subscriptionVersion;
                    subscriptionVersion += ".0.0.0";
                }

                Version licenseVersion = new Version(subscriptionVersion);

                var res = licenseVersion.CompareTo(_assemblyVersion);
                if (res > 0)
                {
                    Console.WriteLine("licenseVersion is greater");
                    return true;
                }
                else if (res < 0)
                {
                    Console.WriteLine("_assemblyVersion is greater");
                    return false;
                }
                else
                {
                    Console.WriteLine("versions are equal");
                    return true;
                }
            }
            catch (Exception)
            {
                // A bad signature, a missing claim, or an unparseable date or version all end here
                // as invalid.
                return false;
            }
        }

        /// <summary>
        /// Only null returns an empty string. There is no catch here, so a malformed token or a
        /// missing expd throws to the caller, and expiry is not checked.
        /// </summary>
        public string GetLicenseExpDate(string license)
        {
            if (license == null)
            {
                return string.Empty;
            }

            string payload = license;
            IDictionary<string, string> claims = JWT.Decode<IDictionary<string, string>>(payload, _key, JwsAlgorithm.ES256);
            var expiredDate = DateTime.ParseExact(claims["expd"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            return string.Format("{0:yyyy-MM-dd}", expiredDate);
        }

        #endregion
    }
}
