/*
 * Strips the domain prefix from "DOMAIN\name" user names when it matches a reference domain. When
 * no reference is given, the domain of the current Windows identity is used, read once and cached
 * in a static field.
 */
using System;

using C1.D2H.Multiuser;
using System.Security.Principal;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
    static class UserNameUtil
    {
        static string _defaultDomain = null;
        public static readonly string AuthenticatedUser = ".";

        /// <summary>
        /// The relative argument may be null (default domain), a full user name (its domain part is
        /// used) or a bare domain. For example, "CORP\ann" with "corp\bob" gives domain "corp",
        /// which matches ignoring case, so the result is "ann". With "SALES" the name comes back
        /// unchanged.
        /// </summary>
        public static string MakePartial(string userName, string relative)
		{
			if (string.IsNullOrEmpty(userName)) return string.Empty;

			if (userName.IndexOf('\\') >= 0)
			{
				// parse both
				string domain;
                if (relative == null)
                {
                    domain = DefaultDomain;
                }
                else if (relative.Contains("\\"))
                {
                    domain = GetDomainName(relative);
                }
                else
                {
                    domain = relative;
                }

                // The separator test keeps "CORPX\ann" from matching domain "CORP". The length
                // test leaves "CORP\" as it is rather than returning an empty name.
                if (userName.StartsWith(domain, StringComparison.OrdinalIgnoreCase) && userName.Length > (domain.Length + 1) && userName[domain.Length] == '\\')
                {
                    return userName.Substring(domain.Length + 1);
                }
			}

            return userName;
		}
        public static string GetDomainName(string userName)
        {
            int pos = userName.IndexOf('\\');
            // A name with no backslash has an empty domain.
            if (pos < 0) return string.Empty;

            if (pos == userName.Length) throw new ArgumentException(string.Format(Const.Messages.InvalidUserName, userName));

            return userName.Substring(0, pos);
        }

        private static string DefaultDomain
        {
            get
            {
                // Only null triggers the lookup, so an empty domain is cached as well.
                if (_defaultDomain == null)
                {
                    string n, d;
                    Parse(WindowsIdentity.GetCurrent().Name, out n, out d);

                    _defaultDomain = d;
                }

                return _defaultDomain;
            }
        }
        private static void Parse(string userName, out string name, out string domain)
        {
            int pos = userName.IndexOf('\\');
            if (pos < 0)
            {
                domain = string.Empty;
                name = userName;
            }
            else
            {
                if (pos == userName.Length) throw new ArgumentException(string.Format(Const.Messages.InvalidUserName, userName));

                domain = userName.Substring(0, pos);
                name = userName.Substring(pos + 1);
            }
        }
    }
}
