/*
 * Builds hub request URLs from remote settings and shares one HttpClient for hub calls. The static
 * constructor loads the installer hub settings, substituting a built-in default set when they or
 * their Base or Endpoints parts are missing, then creates the client. BuildUrl turns an endpoint
 * name and optional query parameters into a full URL, and the extension methods fill that
 * parameter dictionary under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Settings;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.SoftwareUpdate.Shared
{
  public static partial class SoftwareUpdateHelper
  {
    /// <summary>
    /// Has a public setter, so it can be replaced after startup; BuildUrl reads it afresh on every
    /// call.
    /// </summary>
    public static RemoteSettingsData.InstallerHubSettings HubSettings { get; set; }

    /// <summary>
    /// Getter-only, so it is assigned once in the static constructor and the same instance serves
    /// every request.
    /// </summary>
    public static HttpClient HttpClient { get; }

    static SoftwareUpdateHelper()
    {
      try
      {
        HubSettings = RemoteSettingsManager.GetRemoteSettings().InstallerHub;

        // If the settings coming back are null or empty, set default values.
        if (HubSettings == null || HubSettings.Base == null || HubSettings.Endpoints == null)
        {
          HubSettings = new RemoteSettingsData.InstallerHubSettings()
          {
            Base = new RemoteSettingsData.InstallerHubSettings.BaseSettings()
            {
              Live = new RemoteSettingsData.InstallerHubSettings.CommonBase()
              {
                Url = "https://live-updates.example",
                Api = "api",
                Gen = "v1"
              },
              Test = new RemoteSettingsData.InstallerHubSettings.CommonBase()
              {
                Url = "https://staging-updates.example",
                Api = "api",
                Gen = "v1"
              }
            },
            Endpoints = new RemoteSettingsData.InstallerHubSettings.EndpointRoutes()
            {
              Authenticate = "zdgateway/authenticate",
              Callback = "zdgateway/callback",
              AuthCode = "authorization",
              Url = "updateurl",
              Versions = "versions",
              Revoke = "zdgateway/revoke"
            }
          };
        }
      }
      catch (Exception e)
      {
        // Because this runs in a static constructor, callers see a TypeInitializationException on
        // first use of the class, and every later use fails the same way.
        throw new FacadeException("Failed to populate hub settings", e);
      }

      try
      {
        // HttpClient is always null here, since only this constructor assigns it, so a new client
        // is created.
        HttpClient = HttpClient ?? new HttpClient();
      }
      catch (Exception e)
      {
        throw new FacadeException("Failed to set up software update helper", e);
      }
    }

    public static string BuildUrl(string endpoint, Dictionary<string, string> urlParameters = null, bool test = false)
    {
      if (HubSettings == null)
      {
        throw new ArgumentNullException("HubSettings");
      }

      if (string.IsNullOrEmpty(endpoint))
      {
        throw new ArgumentNullException("endpoint");
      }

      if (HubSettings.Base == null)
      {
        throw new ArgumentNullException("Base");
      }

      // Live is checked even when test is true, so a missing Live base throws in test mode as
      // well.
      RemoteSettingsData.InstallerHubSettings.CommonBase activeUrl = HubSettings.Base.Live ??
                                                                     throw new ArgumentNullException("Live");

      if (test)
      {
        activeUrl = HubSettings.Base.Test ?? throw new ArgumentNullException("Test");
      }

      if (string.IsNullOrEmpty(activeUrl.Url))
      {
        throw new ArgumentNullException("Url");
      }

      if (string.IsNullOrEmpty(activeUrl.Api))
      {
        throw new ArgumentNullException("Api");
      }

      if (string.IsNullOrEmpty(activeUrl.Gen))
      {
        throw new ArgumentNullException("Gen");
      }

      var urlPath =
        activeUrl.Url.EnsureTrailingSlash()
        + activeUrl.Api.EnsureTrailingSlash()
        + activeUrl.Gen.EnsureTrailingSlash();

      bool hasUrlParameters = urlParameters != null && urlParameters.Any();
      // endpoint names a property of EndpointRoutes, such as "Versions" or "Url", looked up
      // case-sensitively; an unknown name throws ArgumentException, otherwise that property's
      // value in HubSettings.Endpoints becomes the path segment.
      string endpointValue = typeof(RemoteSettingsData.InstallerHubSettings.EndpointRoutes).GetProperty(endpoint)
                               ?.GetValue(HubSettings.Endpoints, null)
                               .ToString() ?? throw new ArgumentException("Invalid endpoint selection: endpoint");

      if (!string.IsNullOrEmpty(endpointValue))
      {
        // The endpoint value loses its leading slashes before being appended after the
        // trailing-slash step.
        urlPath = urlPath.EnsureTrailingSlash() + endpointValue.TrimStart('/');
      }
      else if (!hasUrlParameters)
      {
        urlPath = urlPath.EnsureTrailingSlash();
      }

      if (hasUrlParameters)
      {
        // Parameters become key=value pairs joined by &, e.g. code=abc and umsv=1.0 give
        // ?code=abc&umsv=1.0; with an empty endpoint value the ? follows the Gen segment directly.
        urlPath = urlPath + "?" + string.Join("&",
                    urlParameters
                      .Select(pair => $"{pair.Key}={pair.Value}"));
      }

      return urlPath;
    }

    public static void AddFunctionCodeUrlParam(this Dictionary<string, string> keyValuePairs, string functionCode)
    {
      if (string.IsNullOrEmpty(functionCode))
      {
        throw new ArgumentNullException("functionCode");
      }

      // Dictionary.Add throws ArgumentException on a repeated key, so each of these helpers works
      // once per dictionary.
      keyValuePairs.Add("code", functionCode);
    }

    public static void AddStateKeyUrlParam(this Dictionary<string, string> keyValuePairs, string stateKey)
    {
      if (string.IsNullOrEmpty(stateKey))
      {
        throw new ArgumentNullException("stateKey");
      }

      keyValuePairs.Add("state", stateKey);
    }

    public static void AddIdentityKeyUrlParam(this Dictionary<string, string> keyValuePairs, string identityKey)
    {
      if (string.IsNullOrEmpty(identityKey))
      {
        throw new ArgumentNullException("identityKey");
      }

      keyValuePairs.Add("kid", identityKey);
    }

    public static void AddNewAuthUrlParam(this Dictionary<string, string> keyValuePairs)
    {
      // Fixed pair auth=new, with no input to validate.
      keyValuePairs.Add("auth", "new");
    }

    public static void AddUmsVersionUrlParam(this Dictionary<string, string> keyValuePairs, string version)
    {
      if (string.IsNullOrEmpty(version))
      {
        throw new ArgumentNullException("version");
      }

      keyValuePairs.Add("umsv", version);
    }
  }
}
