// Replacement for the parts of the Aliyun Acs core SDK that the program calls: a profile, a
// client that posts an RPC request to the translation endpoint and reads its JSON answer, and the
// server error. The endpoint is the environment variable ALIMT_ENDPOINT; requests are not signed.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Profile;
using Newtonsoft.Json;

namespace Aliyun.Acs.Core.Profile
{
    public interface IClientProfile
    {
        string RegionId { get; }
        string AccessKeyId { get; }
        string AccessKeySecret { get; }
    }

    public class DefaultProfile : IClientProfile
    {
        public string RegionId { get; private set; }
        public string AccessKeyId { get; private set; }
        public string AccessKeySecret { get; private set; }

        public static DefaultProfile GetProfile(string regionId, string accessKeyId, string accessKeySecret)
        {
            return new DefaultProfile { RegionId = regionId, AccessKeyId = accessKeyId, AccessKeySecret = accessKeySecret };
        }
    }
}

namespace Aliyun.Acs.Core.Exceptions
{
    public class ServerException : Exception
    {
        public string ErrorCode { get; private set; }

        public ServerException(string errorCode, string message) : base(errorCode + ": " + message)
        {
            ErrorCode = errorCode;
        }
    }
}

namespace Aliyun.Acs.Core
{
    public class HttpResponse
    {
        public byte[] Content { get; set; }
    }

    public abstract class AcsResponse
    {
        [JsonIgnore]
        public HttpResponse HttpResponse { get; set; }
    }

    /// <summary>
    /// An RPC request: its action and the parameters that its properties set.
    /// </summary>
    public abstract class AcsRequest<T> where T : AcsResponse
    {
        public readonly Dictionary<string, string> QueryParameters = new Dictionary<string, string>();
        public string ActionName { get; private set; }
        public string Version { get; private set; }

        protected AcsRequest(string version, string actionName)
        {
            Version = version;
            ActionName = actionName;
        }
    }

    public class DefaultAcsClient
    {
        private readonly IClientProfile profile;

        public DefaultAcsClient(IClientProfile profile)
        {
            this.profile = profile;
        }

        /// <summary>
        /// Posts the request and reads its answer; an HTTP error or an endpoint that can't be
        /// reached is a ServerException.
        /// </summary>
        public T GetAcsResponse<T>(AcsRequest<T> request) where T : AcsResponse
        {
            var endpoint = Environment.GetEnvironmentVariable("ALIMT_ENDPOINT");
            if (string.IsNullOrEmpty(endpoint))
            {
                throw new ServerException("SDK.EndpointMissing", "ALIMT_ENDPOINT is not set");
            }

            var values = new NameValueCollection
            {
                { "Action", request.ActionName },
                { "Version", request.Version },
                { "RegionId", profile.RegionId },
                { "AccessKeyId", profile.AccessKeyId },
                { "Format", "JSON" }
            };
            foreach (var parameter in request.QueryParameters)
            {
                values.Add(parameter.Key, parameter.Value);
            }

            byte[] content;
            try
            {
                using (var webClient = new WebClient())
                {
                    content = webClient.UploadValues(endpoint, values);
                }
            }
            catch (WebException ex)
            {
                throw new ServerException("SDK.ServerUnreachable", ex.Message);
            }

            var response = JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(content));
            response.HttpResponse = new HttpResponse { Content = content };
            return response;
        }
    }
}
