/*
 * Wraps an HttpClient to call a JSON REST API relative to one base URI. Each public verb method
 * forwards to SendAsyncCore. SendAsyncCore first has InitializeRequest build the request: URL
 * placeholders, default headers, authorization, the caller hook, the body and the per-request
 * timeout. It then sends the request through the handler chain built in the constructor and turns
 * the response into a thrown HttpResponseStatusException, a callback result, default for 204, or
 * deserialized JSON. The same serializer options write request bodies and read responses.
 */
using Nordabex.Extensions.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using System.Threading;

namespace Nordabex.Extensions.Http
{
    public class RestApiHttpClient
    {
        private readonly HttpClient client;
        /// <summary>
        /// Web defaults, meaning camelCase names and case-insensitive property matching, plus
        /// TimeZonelessDateTimeConverter so DateTime values travel without a Kind. Used both for
        /// request bodies and for response parsing.
        /// </summary>
        private JsonSerializerOptions _options;

        /// <summary>
        /// The dictionary is held by reference, so entries added or removed after construction
        /// affect every later request. Each entry goes through HttpRequestHeaders.Add, which
        /// rejects content headers such as Content-Type.
        /// </summary>
        public IDictionary<string, string> Headers { get; private set; }

        /// <summary>
        /// Called and awaited for every request, so a token can change between calls. A null result
        /// leaves the Authorization header unset.
        /// </summary>
        public Func<Task<AuthenticationHeaderValue>> AuthorizationFunction { get; set; }

        /// <summary>
        /// Each resource is combined with this value in InitializeRequest. The constructor
        /// guarantees a trailing slash, but a value assigned here later keeps whatever form it has.
        /// </summary>
        public System.Uri BaseUri { get; set; }

        /// <summary>
        /// Attached to each request with SetTimeout; when null, nothing is attached.
        /// </summary>
        public System.TimeSpan? Timeout { get; }

        /// <summary>
        /// All the convenience constructors funnel into the five-parameter one. They fill in an
        /// empty header dictionary, no inner handler and no delegating handlers as needed.
        /// </summary>
        public RestApiHttpClient(
            string baseUrl,
            System.TimeSpan? timeout = null) 
            : this(baseUrl, new Dictionary<string, string>(), timeout)
        {

        }

        public RestApiHttpClient(
            string baseUrl,
            IDictionary<string, string> headers,
            System.TimeSpan? timeout = null)
            : this(baseUrl, headers, timeout, new DelegatingHandler[0])
        {

        }

        public RestApiHttpClient(
            string baseUrl,
            System.TimeSpan? timeout = null,
            params DelegatingHandler[] handlers)
            : this(baseUrl, new Dictionary<string, string>(), timeout, handlers)
        {

        }

        public RestApiHttpClient(
            string baseUrl,
            IDictionary<string, string> headers,
            System.TimeSpan? timeout = null,
            params DelegatingHandler[] handlers) : this(baseUrl, headers, null, timeout, handlers)
        {

        }

        public RestApiHttpClient(
            string baseUrl,
            IDictionary<string, string> headers,
            HttpMessageHandler innerHandler, // inner để xử lý req cho handler đầu tiên,, delegate tunnel req
            System.TimeSpan? timeout = null,
            params DelegatingHandler[] handlers)
        {
            // A null dictionary becomes an empty one, so the header loop in InitializeRequest
            // never meets null.
            this.Headers = headers ?? new Dictionary<string, string>();
            this.Timeout = timeout;

            // The timeout handler sits directly above the transport: innerHandler when one is
            // given, otherwise a new HttpClientHandler.
            var timeoutHandler = new TimeoutHandler() { InnerHandler = innerHandler ?? new HttpClientHandler() };

            // HttpClientFactory.Create chains the delegating handlers in front of the timeout
            // handler, and every request from this instance passes through them.
            this.client = HttpClientFactory.Create(timeoutHandler, handlers);
            // HttpClient's own timeout is disabled, so the only timeout attached is the
            // per-request value set in InitializeRequest.
            this.client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;

            // The trailing slash makes new Uri(BaseUri, resource) append to the base path. For
            // example, .../api/v1 becomes .../api/v1/, and the resource users then resolves to
            // .../api/v1/users; without the slash, users would replace v1.
            this.BaseUri = new System.Uri(baseUrl.EnsureTrailingSlash());

            _options = new JsonSerializerOptions(JsonSerializerDefaults.Web);
            _options.Converters.Add(new TimeZonelessDateTimeConverter());
        }

        /// <summary>
        /// GET without a body. T is fixed to object because there is no payload, and
        /// InitializeRequest never serializes a body for GET.
        /// </summary>
        public async Task<TResult> GetAsync<TResult>(
            string resource,
            IDictionary<string, string> urlSegments = null,
            bool throwOnForbiddenHeader = false,
            System.Action<HttpRequestMessage> configureRequest = null,
            System.Func<object, HttpContent> provideContent = null,
            System.Func<HttpResponseMessage, Task<TResult>> handleResponse = null)
        {
            return await this.SendAsyncCore<object, TResult>(
                resource,
                null,
                HttpMethod.Get,
                urlSegments,
                throwOnForbiddenHeader,
                configureRequest,
                provideContent,
                handleResponse);
        }

        /// <summary>
        /// Same as GetAsync but sends HEAD. HEAD responses carry no body, so handleResponse is
        /// where status and headers get read.
        /// </summary>
        public async Task<TResult> GetHeadersAsync<TResult>(
            string resource,
            IDictionary<string, string> urlSegments = null,
            bool throwOnForbiddenHeader = false,
            System.Action<HttpRequestMessage> configureRequest = null,
            System.Func<object, HttpContent> provideContent = null,
            System.Func<HttpResponseMessage, Task<TResult>> handleResponse = null)
        {
            return await this.SendAsyncCore<object, TResult>(
                resource,
                null,
                HttpMethod.Head,
                urlSegments,
                throwOnForbiddenHeader,
                configureRequest,
                provideContent,
                handleResponse);
        }

        /// <summary>
        /// POST. The payload is serialized to JSON unless provideContent is given, and a null
        /// payload sends no body.
        /// </summary>
        public async Task<TResult> PostAsync<T, TResult>(
            string resource,
            T payload = null,
            IDictionary<string, string> urlSegments = null,
            bool throwOnForbiddenHeader = false,
            System.Action<HttpRequestMessage> configureRequest = null,
            System.Func<T, HttpContent> provideContent = null,
            System.Func<HttpResponseMessage, Task<TResult>> handleResponse = null) where T : class
        {
            return await this.SendAsyncCore<T, TResult>(
                resource,
                payload,
                HttpMethod.Post,
                urlSegments,
                throwOnForbiddenHeader,
                configureRequest,
                provideContent,
                handleResponse);
        }

        public async Task<TResult> PutAsync<T, TResult>(
            string resource,
            T payload = null,
            IDictionary<string, string> urlSegments = null,
            bool throwOnForbiddenHeader = false,
            System.Action<HttpRequestMessage> configureRequest = null,
            System.Func<T, HttpContent> provideContent = null,
            System.Func<HttpResponseMessage, Task<TResult>> handleResponse = null) where T : class
        {
            return await this.SendAsyncCore<T, TResult>(
                resource,
                payload,
                HttpMethod.Put,
                urlSegments,
                throwOnForbiddenHeader,
                configureRequest,
                provideContent,
                handleResponse);
        }

        /// <summary>
        /// Builds the PATCH method from its name; otherwise it behaves like PutAsync.
        /// </summary>
        public async Task<TResult> PatchAsync<T, TResult>(
            string resource,
            T payload = null,
            IDictionary<string, string> urlSegments = null,
            bool throwOnForbiddenHeader = false,
            System.Action<HttpRequestMessage> configureRequest = null,
            System.Func<T, HttpContent> provideContent = null,
            System.Func<HttpResponseMessage, Task<TResult>> handleResponse = null) where T : class
        {
            return await this.SendAsyncCore<T, TResult>(
                resource,
                payload,
                new HttpMethod("PATCH"),
                urlSegments,
                throwOnForbiddenHeader,
                configureRequest,
                provideContent,
                handleResponse);
        }

        /// <summary>
        /// DELETE can carry a JSON body, because InitializeRequest serializes a non-null payload
        /// for every method except GET.
        /// </summary>
        public async Task<TResult> DeleteAsync<T, TResult>(
            string resource,
            T payload = null,
            IDictionary<string, string> urlSegments = null,
            bool throwOnForbiddenHeader = false,
            System.Action<HttpRequestMessage> configureRequest = null,
            System.Func<T, HttpContent> provideContent = null,
            System.Func<HttpResponseMessage, Task<TResult>> handleResponse = null) where T : class
        {
            return await this.SendAsyncCore<T, TResult>(
                resource,
                payload,
                HttpMethod.Delete,
                urlSegments,
                throwOnForbiddenHeader,
                configureRequest,
                provideContent,
                handleResponse);
        }

        /// <summary>
        /// General entry point. A null method becomes POST inside InitializeRequest.
        /// </summary>
        public async Task<TResult> SendAsync<T, TResult>(
            string resource,
            T payload = null,
            HttpMethod method = null,
            IDictionary<string, string> urlSegments = null,
            bool throwOnForbiddenHeader = false,
            System.Action<HttpRequestMessage> configureRequest = null,
            System.Func<T, HttpContent> provideContent = null,
            System.Func<HttpResponseMessage, Task<TResult>> handleResponse = null) where T : class
        {
            return await this.SendAsyncCore<T, TResult>(
                resource,
                payload,
                method,
                urlSegments,
                throwOnForbiddenHeader,
                configureRequest,
                provideContent,
                handleResponse);
        }

        /// <summary>
        /// Protected and virtual so a subclass can change how requests are sent or responses
        /// handled. All the verb methods and GetBytesAsync pass through here.
        /// </summary>
        protected virtual async Task<TResult> SendAsyncCore<T, TResult>(
            string resource,
            T payload = null,
            HttpMethod method = null,
            IDictionary<string, string> urlSegments = null,
            bool throwOnForbiddenHeader = false,
            System.Action<HttpRequestMessage> configureRequest = null,
            System.Func<T, HttpContent> provideContent = null,
            System.Func<HttpResponseMessage, Task<TResult>> handleResponse = null) where T : class
        {
            HttpRequestMessage request = await InitializeRequest(resource, payload, method, urlSegments, configureRequest, provideContent);

            // Sent without a cancellation token or completion option, so the response body is
            // fully buffered before the checks below.
            var response = await this.client.SendAsync(request);
            if (!response.IsSuccessStatusCode)
            {
                // The error body is read before deciding what to do, so that it can become the
                // exception message. ReasonPhrase is used only if this read yields null.
                var errorContent = await response.Content.ReadAsStringAsync();
                // Every non-success status throws except 403 while throwOnForbiddenHeader is
                // false. That case skips handleResponse and falls through to JSON deserialization
                // of the error body at the end.
                if (throwOnForbiddenHeader || response.StatusCode != HttpStatusCode.Forbidden)
                {
                    throw new HttpResponseStatusException(response.StatusCode, errorContent != null ? errorContent : response.ReasonPhrase);
                }
            }
            else
            {
                // On success, handleResponse takes over completely, including for 204, so it must
                // read the content itself.
                if (handleResponse != null)
                {
                    return await handleResponse(response);
                }
                else if (response.StatusCode == HttpStatusCode.NoContent)
                {
                    // A 204 with no callback yields default(TResult) instead of parsing an empty
                    // body.
                    return default(TResult);
                }
            }

            // Reached for other success codes and for a tolerated 403. It uses the same options
            // that serialize requests.
            return await response.Content.ReadFromJsonAsync<TResult>(_options);
        }

        /// <summary>
        /// Builds the request in a fixed order: method, URL placeholders, default headers,
        /// authorization, caller hook, body, absolute URI, timeout. configureRequest runs before
        /// the body and URI are set, so a RequestUri it assigns is always replaced, and a Content
        /// it assigns is replaced whenever a body is added afterwards.
        /// </summary>
        protected virtual async Task<HttpRequestMessage> InitializeRequest<T>(string resource, T payload, HttpMethod method, IDictionary<string, string> urlSegments = null, System.Action<HttpRequestMessage> configureRequest = null, System.Func<T, HttpContent> provideContent = null) 
            where T : class
        {
            // A null method means POST, which is also what SendAsync passes on when its caller
            // gives none.
            method = method ?? HttpMethod.Post;

            var request = new HttpRequestMessage();

            // Placeholders are replaced only when segments are given and the resource is
            // non-empty. A placeholder with no matching key stays in the path as written.
            if (urlSegments != null && !string.IsNullOrEmpty(resource))
            {
                foreach (var urlSegment in urlSegments)
                {
                    string tagName = "{" + urlSegment.Key + "}";
                    // Values are percent-escaped, so the segment id = "a b" turns users/{id} into
                    // users/a%20b. A slash inside a value is escaped too and cannot add a path
                    // level.
                    string encodedValue = Uri.EscapeDataString(urlSegment.Value.ToString());
                    // Every occurrence of the same placeholder is replaced.
                    resource = resource.Replace(tagName, encodedValue);
                }
            }

            // Leading slashes are stripped so the resource stays relative to BaseUri. With a
            // leading slash, new Uri would resolve from the host root and drop the base path.
            resource = resource.RemoveLeadingSlash();
            request.Method = method;

            foreach (var header in Headers)
            {
                request.Headers.Add(header.Key, header.Value);
            }

            if (this.AuthorizationFunction != null)
            {
                var authHeader = await this.AuthorizationFunction();
                if (authHeader != null)
                {
                    request.Headers.Authorization = authHeader;
                }
            }

            configureRequest?.Invoke(request);

            // A content provider takes precedence over JSON serialization and is called even when
            // payload is null.
            if (provideContent != null)
            {
                request.Content = provideContent(payload);
            }
            else if (request.Method != HttpMethod.Get && payload != null)
            {
                // GET never gets a JSON body; any other method with a non-null payload does,
                // serialized with _options.
                request.Content = JsonContent.Create(payload, options: _options);
            }

            request.RequestUri = new System.Uri(this.BaseUri, resource);

            // The timeout is stored only when one is configured, so GetTimeout on the request
            // otherwise returns null.
            if (Timeout != null)
            {
                request.SetTimeout(Timeout);
            }

            return request;
        }

        /// <summary>
        /// Returns the raw body bytes by supplying handleResponse, which means a 204 also goes
        /// through that callback. The method defaults to GET here rather than POST.
        /// </summary>
        protected virtual async Task<byte[]> GetBytesAsync<T>(
            string resource,
            T payload = null,
            HttpMethod method = null) where T : class
        {
            return await this.SendAsyncCore<T, byte[]>(
                resource,
                payload,
                method ?? HttpMethod.Get,
                handleResponse: response => response.Content.ReadAsByteArrayAsync());
        }
    }

}
