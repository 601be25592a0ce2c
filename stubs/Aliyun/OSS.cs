// Replacement for the parts of the Aliyun OSS SDK that the program calls: put, delete and delete
// many objects over HTTP, path style (endpoint/bucket/key), and presigned addresses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Aliyun.OSS.Common;

namespace Aliyun.OSS.Common
{
    public enum Protocol
    {
        Http,
        Https
    }

    public class ClientConfiguration
    {
        /// <summary>
        /// Used when the endpoint names no scheme.
        /// </summary>
        public Protocol Protocol { get; set; }
    }

    public class ClientException : Exception
    {
        public ClientException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace Aliyun.OSS
{
    public class DeleteObjectsRequest
    {
        public string BucketName { get; private set; }
        public IList<string> Keys { get; private set; }
        public bool Quiet { get; private set; }

        public DeleteObjectsRequest(string bucketName, IList<string> keys, bool quiet)
        {
            BucketName = bucketName;
            Keys = keys;
            Quiet = quiet;
        }
    }

    public class DeletedObject
    {
        public string Key { get; set; }
    }

    public class DeleteObjectsResult
    {
        /// <summary>
        /// In quiet mode only the keys that failed; null when none did.
        /// </summary>
        public DeletedObject[] Keys { get; set; }
    }

    public class OssClient
    {
        private readonly string endpoint;
        private readonly string accessKeyId;
        private readonly string accessKeySecret;

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
            : this(endpoint, accessKeyId, accessKeySecret, new ClientConfiguration())
        {
        }

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret, ClientConfiguration configuration)
        {
            this.endpoint = endpoint.Contains("://")
                ? endpoint.TrimEnd('/')
                : (configuration.Protocol == Protocol.Https ? "https://" : "http://") + endpoint.TrimEnd('/');
            this.accessKeyId = accessKeyId;
            this.accessKeySecret = accessKeySecret;
        }

        private string object_url(string bucketName, string key)
        {
            return endpoint + "/" + bucketName + "/" + string.Join("/", key.Split('/').Select(Uri.EscapeDataString));
        }

        private void send(string method, string bucketName, string key, byte[] data)
        {
            try
            {
                using (var webClient = new WebClient())
                {
                    // Sends no Authorization header, so the request is unsigned, unlike the Aliyun
                    // SDK, which signs each request with the access key.
                    webClient.UploadData(object_url(bucketName, key), method, data);
                }
            }
            catch (WebException ex)
            {
                // An error answer from the server turns into a ClientException here, whereas the
                // Aliyun SDK reports a service error as an OssException.
                throw new ClientException(method + " " + bucketName + "/" + key + ": " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns nothing, where the Aliyun SDK's PutObject returns a PutObjectResult.
        /// </summary>
        public void PutObject(string bucketName, string key, string fileToUpload)
        {
            send("PUT", bucketName, key, File.ReadAllBytes(fileToUpload));
        }

        public void DeleteObject(string bucketName, string key)
        {
            send("DELETE", bucketName, key, new byte[0]);
        }

        public DeleteObjectsResult DeleteObjects(DeleteObjectsRequest request)
        {
            var failed = new List<DeletedObject>();
            // Deletes the keys one at a time, with a DELETE each, where the Aliyun SDK sends the
            // whole list in one batch request.
            foreach (var key in request.Keys)
            {
                try
                {
                    DeleteObject(request.BucketName, key);
                    if (!request.Quiet)
                    {
                        failed.Add(new DeletedObject { Key = key });
                    }
                }
                catch (ClientException)
                {
                    failed.Add(new DeletedObject { Key = key });
                }
            }

            return new DeleteObjectsResult { Keys = failed.Count == 0 ? null : failed.ToArray() };
        }

        /// <summary>
        /// The object's address signed for a GET until the expiration.
        /// </summary>
        public Uri GeneratePresignedUri(string bucketName, string key, DateTime expiration)
        {
            var expires = new DateTimeOffset(expiration).ToUnixTimeSeconds();
            string signature;
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(accessKeySecret)))
            {
                signature = Convert.ToBase64String(hmac.ComputeHash(
                    Encoding.UTF8.GetBytes("GET\n\n\n" + expires + "\n/" + bucketName + "/" + key)));
            }

            return new Uri(object_url(bucketName, key) + "?Expires=" + expires + "&OSSAccessKeyId=" +
                           Uri.EscapeDataString(accessKeyId) + "&Signature=" + Uri.EscapeDataString(signature));
        }
    }
}
