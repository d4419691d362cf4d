// Stand-in for the dashboard server SDK's web-provider helpers: OAuth token state, the HTTP
// request builder (JSON map or streamed JSON responses) and cloud errors. Only the members the
// BigQuery provider calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Api;

namespace Infragistics.ReportPlus.DataLayer
{
    public enum CloudProviderType
    {
        Google
    }

    public enum SessionHTTPMethod
    {
        GET,
        POST
    }

    public enum SessionResponseType
    {
        JSON_MAP
    }

    /// <summary>An HTTP failure: the status (0 when no response came) and the response body or reason.</summary>
    public class CloudError
    {
        public int StatusCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public delegate void CloudErrorBlock(CloudError error);

    /// <summary>The OAuth client keys of the host application for a cloud provider.</summary>
    public class OAuthKeys
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public class RequestFactory
    {
        /// <summary>The host's OAuth client keys, per cloud provider.</summary>
        public static Dictionary<CloudProviderType, OAuthKeys> Keys { get; } = new Dictionary<CloudProviderType, OAuthKeys>();

        public OAuthKeys ResolveKeys(CloudProviderType type)
        {
            OAuthKeys keys;
            return Keys.TryGetValue(type, out keys) ? keys : null;
        }
    }

    /// <summary>The access token of a data source and the factory its requests come from.</summary>
    public class TokenState
    {
        public TokenState(string accessToken, RequestFactory requestFactory)
        {
            AccessToken = accessToken;
            RequestFactory = requestFactory;
        }

        public string AccessToken { get; }
        public RequestFactory RequestFactory { get; }
    }

    public interface IOAuthProvider
    {
        void Authorize(HttpWebRequest request, TokenState tokenState);
    }

    /// <summary>Signs requests with the data source's Google access token.</summary>
    public class GoogleOAuthProvider : IOAuthProvider
    {
        public GoogleOAuthProvider(string applicationContextId, OAuthKeys keys, CloudProviderType type)
        {
            ApplicationContextId = applicationContextId;
            Keys = keys;
        }

        public string ApplicationContextId { get; }
        public OAuthKeys Keys { get; }

        public void Authorize(HttpWebRequest request, TokenState tokenState)
        {
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + tokenState.AccessToken;
        }
    }

    public static class WebBasedProvidersUtility
    {
        /// <summary>
        /// Hands the data source's token state to callback on the task executor; an
        /// authentication error when the host has no OAuth token for it.
        /// </summary>
        public static TaskHandle GetTokenState(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, string serviceName, DataLayerObjectSuccessBlock callback, DataLayerErrorBlock errorHandler)
        {
            TaskHandle task = new TaskHandle();
            context.TaskExecutor.ExecuteAsync(() =>
            {
                BearerTokenAuthentication token = (context.AuthenticationResolver == null ? null : context.AuthenticationResolver(requestContext.UserContext, dataSource)) as BearerTokenAuthentication;
                if (task.IsCancelled) return;
                if (token == null)
                {
                    errorHandler(new ReportPlusError(ReportPlusErrorCode.AuthenticationFailed, "No " + serviceName + " token for data source " + dataSource.Id, null));
                    return;
                }
                callback(new TokenState(token.Token, new RequestFactory()));
            }, errorHandler);
            return task;
        }

        /// <summary>401 and 403 are authentication failures; the data source id goes along.</summary>
        public static ReportPlusError CreateReportPlusError(CloudError e, string dsId)
        {
            ReportPlusErrorCode code = e.StatusCode == 401 || e.StatusCode == 403 ? ReportPlusErrorCode.AuthenticationFailed : ReportPlusErrorCode.GeneralError;
            ReportPlusError error = new ReportPlusError(code, e.ErrorMessage, null);
            error.AddAdditionalInfo(ReportPlusError.ADDITIONAL_INFO_DS_ID, dsId);
            return error;
        }
    }

    public interface IRequest
    {
        void Cancel();
    }

    /// <summary>
    /// Builds and runs one signed HTTP request on a pool thread. The response is parsed as a JSON
    /// map for the success handler, or streamed into a push handler; a status of 400 or more, a
    /// network failure or bad JSON goes to the error handler. Nothing is called after Cancel.
    /// </summary>
    public class HttpRequestBuilder : IRequest
    {
        private readonly IOAuthProvider _oauth;
        private readonly TokenState _tokenState;
        private readonly StringBuilder _url = new StringBuilder();
        private string _query = "";
        private SessionHTTPMethod _method = SessionHTTPMethod.GET;
        private string _contentType;
        private string _accept;
        private string _body;
        private JsonPushEventHandler _streamHandler;
        private CloudErrorBlock _errorHandler;
        private DataLayerObjectSuccessBlock _successHandler;
        private HttpWebRequest _request;
        private volatile bool _cancelled;

        private HttpRequestBuilder(IOAuthProvider oauth, TokenState tokenState)
        {
            _oauth = oauth;
            _tokenState = tokenState;
        }

        public static HttpRequestBuilder Create(IOAuthProvider oauth, TokenState tokenState)
        {
            return new HttpRequestBuilder(oauth, tokenState);
        }

        public HttpRequestBuilder SetURL(string url) { _url.Clear().Append(url); return this; }
        public HttpRequestBuilder AppendStringToURL(string s) { _url.Append(s); return this; }
        public HttpRequestBuilder SetHttpMethod(SessionHTTPMethod method) { _method = method; return this; }
        public HttpRequestBuilder SetContentType(string contentType) { _contentType = contentType; return this; }
        public HttpRequestBuilder SetAccept(string accept) { _accept = accept; return this; }
        public HttpRequestBuilder SetBody(string body) { _body = body; return this; }
        public HttpRequestBuilder SetResponseType(SessionResponseType type) { return this; }
        public HttpRequestBuilder ExpectJSONAndStreamParse(JsonPushEventHandler handler) { _streamHandler = handler; return this; }
        public HttpRequestBuilder SetErrorHandler(CloudErrorBlock handler) { _errorHandler = handler; return this; }
        public HttpRequestBuilder SetSuccessHandler(DataLayerObjectSuccessBlock handler) { _successHandler = handler; return this; }

        public HttpRequestBuilder SetQueryParametersToURL(CPDictionary parameters)
        {
            _query = string.Join("&", parameters.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
            return this;
        }

        public IRequest BuildAndExecute()
        {
            string url = _url + (_query.Length > 0 ? "?" + _query : "");
            ThreadPool.QueueUserWorkItem(_ => Execute(url));
            return this;
        }

        public void Cancel()
        {
            _cancelled = true;
            _request?.Abort();
        }

        private void Execute(string url)
        {
            try
            {
                _request = WebRequest.CreateHttp(url);
                _request.Method = _method.ToString();
                _request.Timeout = 300000;
                if (_accept != null) _request.Accept = _accept;
                _oauth.Authorize(_request, _tokenState);
                if (_cancelled) return;
                if (_body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(_body);
                    _request.ContentType = _contentType;
                    _request.ContentLength = bytes.Length;
                    using (Stream s = _request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)_request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    if (_streamHandler != null)
                    {
                        new JsonPushParser(reader, _streamHandler).Parse();
                        if (!_cancelled) _successHandler(null);
                    }
                    else
                    {
                        Dictionary<string, object> map = NativeJSONUtility.Deserialize(reader.ReadToEnd());
                        if (_cancelled) return;
                        if (map == null) _errorHandler(new CloudError { StatusCode = (int)response.StatusCode, ErrorMessage = "The response is not a JSON object" });
                        else _successHandler(new CPJSONObject(map));
                    }
                }
            }
            catch (WebException e)
            {
                if (_cancelled) return;
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (response == null)
                {
                    _errorHandler(new CloudError { ErrorMessage = e.Message });
                    return;
                }
                using (response)
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    _errorHandler(new CloudError { StatusCode = (int)response.StatusCode, ErrorMessage = reader.ReadToEnd() });
            }
            catch (Exception e) when (e is FormatException || e is IOException)
            {
                if (!_cancelled) _errorHandler(new CloudError { ErrorMessage = e.Message });
            }
        }
    }
}
