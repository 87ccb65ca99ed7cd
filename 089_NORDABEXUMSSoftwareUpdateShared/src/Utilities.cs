/*
 * Asks the hub which versions are offered for an installed version, asks it for a download URL for
 * a chosen version, and downloads a file from a URL. The first two build their URLs with BuildUrl
 * from function codes stored in a SoftwareUpdateConfiguration and send through the shared
 * HttpClient. On failure they throw an Exception whose message comes from ParseHubResponseForError
 * or, when that is empty, from the response's ToString. The download overloads all forward to one
 * method, passing null for what they omit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using Newtonsoft.Json;

namespace NORDABEX.UMS.SoftwareUpdate.Shared
{
  public static class Utilities
  {
    public static async Task<List<Version>> GetAvailableUpdateVersions(Version installedVersion,
                                                                        SoftwareUpdateConfiguration config,
                                                                        bool testMode = false)
    {
      // Query carries code set to HubKey5 and umsv set to the installed version; an empty HubKey5
      // throws ArgumentNullException before any request.
      Dictionary<string, string> versionListParams = new Dictionary<string, string>();
      versionListParams.AddFunctionCodeUrlParam(config.HubKey5_VersionListEndpoint);
      versionListParams.AddUmsVersionUrlParam(installedVersion.ToString());
      var getVersionUrl = SoftwareUpdateHelper.BuildUrl("Versions", versionListParams, testMode);
      var versionRequest = new HttpRequestMessage(HttpMethod.Get, getVersionUrl);
      var versionResponse = await SoftwareUpdateHelper.HttpClient.SendAsync(versionRequest);
      var versionResponseContent = await versionResponse?.Content?.ReadAsStringAsync();

      // The body is read before the status check so a failed response can still supply the hub's
      // error message; the inner exception also holds the response's ToString.
      if (!versionResponse.IsSuccessStatusCode)
      {
        var errorMessage = SoftwareUpdateHelper.ParseHubResponseForError(versionResponseContent);
        throw new Exception(string.IsNullOrEmpty(errorMessage)
                              ? versionResponse.ToString()
                              : errorMessage, new Exception(versionResponse.ToString()));
      }

      // Returns null rather than an empty list when the body lacks data or versions.
      return JsonConvert.DeserializeObject<HubVersionsResponse>(versionResponseContent)?.Data?.Versions;
    }

    public static async Task<HubUrlResponse> GetDownloadAccessUrl(Version version,
                                                                   SoftwareUpdateConfiguration config,
                                                                   bool testMode = false)
    {
      // The user token and version go in a JSON body, while the function code for the Url endpoint
      // goes in the query string.
      var stringBody = new StringContent(
        JsonConvert.SerializeObject(new HubDownloadRequestBody()
        {
          UserToken = config.HubKey0_HubIdentity,
          Version = version.ToString()
        }), Encoding.UTF8, "application/json");

      Dictionary<string, string> downloadUrlParams = new Dictionary<string, string>();
      downloadUrlParams.AddFunctionCodeUrlParam(config.HubKey4_GetFilesEndpoint);
      var getAccessUrl = SoftwareUpdateHelper.BuildUrl("Url", downloadUrlParams, testMode);
      var accessUrlRequest = new HttpRequestMessage(HttpMethod.Post, getAccessUrl) { Content = stringBody };
      var accessUrlResponse = await SoftwareUpdateHelper.HttpClient.SendAsync(accessUrlRequest);

      var accessUrlResponseContent =
        await accessUrlResponse?.Content?.ReadAsStringAsync();
      // Deserialized before the status check because a success response with no URL is treated as
      // a failure too.
      var hubUrlResponse = JsonConvert.DeserializeObject<HubUrlResponse>(accessUrlResponseContent);

      if (!accessUrlResponse.IsSuccessStatusCode || string.IsNullOrEmpty(hubUrlResponse?.Data?.Url))
      {
        var errorMessage = SoftwareUpdateHelper.ParseHubResponseForError(accessUrlResponseContent);
        throw new Exception(string.IsNullOrEmpty(errorMessage)
                              ? accessUrlResponse.ToString()
                              : errorMessage,
                            new Exception(accessUrlResponse.ToString()));
      }

      return hubUrlResponse;
    }

    public static async Task AsyncTaskDownloadFileFromUri(
      string selectedDownloadPath,
      string downloadUrl,
      Action preDownloadAction,
      AsyncCompletedEventHandler downloadFileCompletedHandler,
      DownloadProgressChangedEventHandler downloadProgressChangedHandler)
    {
      // Runs before the client is created and before any request starts.
      preDownloadAction?.Invoke();

      // Disposal happens only after the awaited download completes or fails, so the handlers stay
      // attached for the whole transfer.
      using (WebClient webclient = new WebClient())
      {
        if (downloadFileCompletedHandler != null)
        {
          webclient.DownloadFileCompleted += downloadFileCompletedHandler;
        }

        if (downloadProgressChangedHandler != null)
        {
          webclient.DownloadProgressChanged += downloadProgressChangedHandler;
        }

        // The Uri constructor needs an absolute URL and throws UriFormatException otherwise;
        // transfer failures surface through the awaited task.
        await webclient.DownloadFileTaskAsync(new Uri(downloadUrl), selectedDownloadPath);
      }
    }

    /// <summary>
    /// The convenience overloads from here on pass null for every omitted callback, and the core
    /// method skips each null one.
    /// </summary>
    public static async Task AsyncTaskDownloadFileFromUri(
      string selectedDownloadPath,
      string downloadUrl)
    {
      await AsyncTaskDownloadFileFromUri(selectedDownloadPath,
                                         downloadUrl,
                                         null,
                                         null,
                                         null);
    }

    public static async Task AsyncTaskDownloadFileFromUri(
      string selectedDownloadPath,
      string downloadUrl,
      Action preDownloadAction)
    {
      await AsyncTaskDownloadFileFromUri(selectedDownloadPath,
                                         downloadUrl,
                                         preDownloadAction,
                                         null,
                                         null);
    }

    public static async Task AsyncTaskDownloadFileFromUri(
      string selectedDownloadPath,
      string downloadUrl,
      Action preDownloadAction,
      AsyncCompletedEventHandler downloadFileCompletedHandler)
    {
      await AsyncTaskDownloadFileFromUri(selectedDownloadPath,
                                         downloadUrl,
                                         preDownloadAction,
                                         downloadFileCompletedHandler,
                                         null);
    }

    /// <summary>
    /// Differs from the three-argument overload above only in the type of its third parameter.
    /// </summary>
    public static async Task AsyncTaskDownloadFileFromUri(
      string selectedDownloadPath,
      string downloadUrl,
      AsyncCompletedEventHandler downloadFileCompletedHandler)
    {
      await AsyncTaskDownloadFileFromUri(selectedDownloadPath,
                                         downloadUrl,
                                         null,
                                         downloadFileCompletedHandler,
                                         null);
    }
  }
}
