/*
 * Extends RestClient so that a request is sent once more after a caller-supplied tokenizer runs,
 * whenever a caller-supplied check on the first response asks for it. The constructor registers
 * the JSON handler, adds shared default parameters, then hands the client to an optional init
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static NORDABEX.UMS.FCL.Utils.Enumerations;
using RestSharp;
using RestSharp.Deserializers;

namespace NORDABEX.UMS.SDK.Common.Utils.RestSharp
{
    public class TokenizedRestClient : RestClient
    {
        private readonly Action<IRestClient, IRestRequest> _tokenizerFunc;
        private readonly Func<IRestRequest, IRestResponse, bool> _canRunTokenizerFunc;

        public TokenizedRestClient(string baseUrl,
            Action<IRestClient, IRestRequest> tokenizerFunc,
            Func<IRestRequest, IRestResponse, bool> canRunTokenizerFunc,
            Action<IRestClient> initClientFunc = null,
            IEnumerable<Parameter> commonParameters = null) : base(baseUrl)
        {
            _tokenizerFunc = tokenizerFunc;
            _canRunTokenizerFunc = canRunTokenizerFunc;
            AddHandler(DescriptiveEnum<ContentType>.Entries[ContentType.ApplicationJson], () => new RestSharpJsonHandler());
            if (commonParameters != null && commonParameters.Any())
            {
                foreach(var param in commonParameters)
                    this.AddDefaultParameter(param);
            }

            // Runs last, so the callback sees the handler and default parameters already in place
            // and can override them.
            initClientFunc?.Invoke(this);
        }

        public override IRestResponse Execute(IRestRequest request)
        {
            if (request == null)
                return null;
            
            var response = base.Execute(request);
            // Both delegates are needed: a missing check or a missing tokenizer means the first
            // response is returned as is.
            if (_canRunTokenizerFunc?.Invoke(request, response) == true 
                && _tokenizerFunc != null)
            {
                _tokenizerFunc(this, request);
                // There is only one retry: the second response is returned whatever its outcome.
                response = base.Execute(request);
            }

            return response;
        }
    }
}
