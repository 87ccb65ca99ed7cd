/*
 * Builds the address of the release notes page for this assembly's file version, and fetches the
 * credentials for the web user guide. GetReleaseNotesUri gets the version through GetVersion and
 * TryParse and builds a page path from it. It then probes that page with a HEAD request and falls
 * back to the release notes root when the probe fails. GetWebUserGuideCredentials reads two system
 * settings from the remote settings service and decrypts the stored password.
 */
using System;
using System.Net;
using System.Reflection;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Help
{
	public static class WebDocsUtility
	{
		// ********************** Urls****************************
		private static string _baseUrl = "http://docs.example/ums/";
		/// <summary>
		/// Static initializers run in textual order, so this must stay below _baseUrl, and the
		/// format string that follows depends on this one in turn.
		/// </summary>
		private static string _releaseNotesBaseUrl = string.Concat(_baseUrl, "release-notes/");
		private static string _releaseNotesUrl = string.Concat(_releaseNotesBaseUrl, "{0}/{1}");

		public static Uri GetReleaseNotesUri()
		{
			Version version = GetVersion();
			if (version != null)
			{
				string UmsVersion = string.Format("{0}.{1}", version.Major, version.Minor);
				string UmsVersionFile = string.Empty;

				if (version.Build != 0 && version.Revision != 0)					
				{
					UmsVersionFile = string.Format("{0}.{1}.{2}.html", UmsVersion, version.Build, version.Revision);
				}
				else
				{	
					UmsVersionFile = "index.html";
				}

				string url = string.Format(_releaseNotesUrl, UmsVersion, UmsVersionFile);
				
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				// HEAD only asks whether the page exists, without downloading its body.
				request.Method = "HEAD";

				try
				{						
					using (var response = (HttpWebResponse)request.GetResponse())
					{
						if (!response.StatusCode.Equals(HttpStatusCode.OK))
						{
							url = _releaseNotesBaseUrl;
						}
					}
				}
				catch
				{
					// GetResponse throws for error status codes and network failures, so a missing
					// page usually ends up here rather than in the status check above; either way
					// the release notes root is returned.
					url = _releaseNotesBaseUrl;
				}

				return new Uri(url);
			}
			// Without a parsable file version no page can be chosen.
			return new Uri("about:blank");
		}

		/// <summary>
		/// Get external web docs credentials.
		/// </summary>
		/// <returns>
		/// Web docs credentials.
		/// </returns>
		public static Credentials GetWebUserGuideCredentials()
		{
			string username = string.Empty;
			string password = string.Empty;

			using (var tripleDesCryptography = new TripleDesCryptography())
			{
				username = RemoteObjects.Invoke<ISetting, string>(setting => setting.FetchSystemSettingValue(SystemSettingConstants.WebUserGuideUsername));
				// The password setting holds Base64 text, which is decoded to bytes before
				// decryption; text that is not valid Base64 makes Convert.FromBase64String throw
				// out of this method.
				password = tripleDesCryptography.Decrypt(Convert.FromBase64String(RemoteObjects.Invoke<ISetting, string>(setting => setting.FetchSystemSettingValue(SystemSettingConstants.WebUserGuidePassword))));			
			}

			return new Credentials
			{
				Username = username,
				Password = password
			};
		}

		/// <summary>
		/// Get a file version from current assembly.
		/// </summary>
		/// <returns>
		/// File version.
		/// </returns>
		private static Version GetVersion()
		{
			string fileVersion = SharedUtilities.GetAssemblyFileVersion(Assembly.GetAssembly(typeof(WebDocsUtility)));
			Version versionInfo = null;
			return TryParse(fileVersion, out versionInfo) ? versionInfo : null;
		}

		/// <summary>
		/// Try parse a string file version to version info.
		/// </summary>
		/// <param name="fileVersion">
		/// File version.
		/// </param>
		/// <param name="versionInfo">
		/// Version info.
		/// </param>
		/// <returns>
		/// TRUE - File version successfully parse.
		/// FALSE - Otherwise.
		/// </returns>
		private static bool TryParse(string fileVersion, out Version versionInfo)
		{
			try
			{
				// A null version is turned into an exception so that the shared catch below
				// reports it as a failed parse, with versionInfo set to null.
				if (fileVersion == null)
					throw new ArgumentNullException(nameof(fileVersion));

				return Version.TryParse(fileVersion, out versionInfo);
			}
			catch
			{
				versionInfo = null;
				return false;
			}
		}

		public class Credentials
		{
			internal string Username { get; set; }

			internal string Password { get; set; }
		}
	}
}
