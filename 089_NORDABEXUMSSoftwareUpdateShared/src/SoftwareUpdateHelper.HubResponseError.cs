/*
 * Pulls a readable message out of a hub response body, for callers that turn failed requests into
 * exceptions.
 */
using System;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using Newtonsoft.Json;

namespace NORDABEX.UMS.SoftwareUpdate.Shared
{
  public static partial class SoftwareUpdateHelper
  {
    //  Parse the response from the hub for an error and return the error message if found
    public static string ParseHubResponseForError(
        string responseContent
    )
    {
      // An empty string means no error object was found; callers then fall back to the response's
      // own text.
      string response = string.Empty;

      try
      {
        var errorResponse = JsonConvert.DeserializeObject<HubErrorResponse>(responseContent);

        if (errorResponse?.ErrorResult != null)
        {
          if (!string.IsNullOrEmpty(errorResponse.ErrorResult.Message))
          {
            response = errorResponse
                      .ErrorResult
                      .Message;
          }
          else
          {
            response = "Hub reported an error, but did not return an error message";
          }
        }
      }
      catch (Exception err)
      {
        // Any deserialization failure, such as a body that is not JSON, goes to Publisher.Publish
        // and becomes a fixed message instead of being rethrown.
        Publisher.Publish(err);
        response =
          "Unexpected error while deserializing the hub response";
      }

      return response;
    }
  }
}
