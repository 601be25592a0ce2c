// Replacement for the three request and response pairs of the Aliyun alimt SDK (2018-10-12) that
// the program calls: the batch task, its result, and the translation of one picture.
using Aliyun.Acs.Core;

namespace Aliyun.Acs.alimt.Model.V20181012
{
    public class CreateImageTranslateTaskRequest : AcsRequest<CreateImageTranslateTaskResponse>
    {
        public CreateImageTranslateTaskRequest() : base("2018-10-12", "CreateImageTranslateTask")
        {
        }

        public string SourceLanguage { set { QueryParameters["SourceLanguage"] = value; } }
        public string TargetLanguage { set { QueryParameters["TargetLanguage"] = value; } }

        /// <summary>
        /// The pictures' addresses, separated by commas.
        /// </summary>
        public string UrlList
        {
            get { return QueryParameters["UrlList"]; }
            set { QueryParameters["UrlList"] = value; }
        }
    }

    public class CreateImageTranslateTaskResponse : AcsResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public CreateImageTranslateTask_Data Data { get; set; }

        public class CreateImageTranslateTask_Data
        {
            public string TaskId { get; set; }
        }
    }

    public class GetImageTranslateTaskRequest : AcsRequest<GetImageTranslateTaskResponse>
    {
        public GetImageTranslateTaskRequest() : base("2018-10-12", "GetImageTranslateTask")
        {
        }

        public string TaskId { set { QueryParameters["TaskId"] = value; } }
    }

    public class GetImageTranslateTaskResponse : AcsResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public GetImageTranslateTask_Data Data { get; set; }

        public class GetImageTranslateTask_Data
        {
            /// <summary>
            /// A JSON list of the results: errorCode, sourceUrl and url of each picture.
            /// </summary>
            public string ImageData { get; set; }
        }
    }

    public class GetImageTranslateRequest : AcsRequest<GetImageTranslateResponse>
    {
        public GetImageTranslateRequest() : base("2018-10-12", "GetImageTranslate")
        {
        }

        public string SourceLanguage { set { QueryParameters["SourceLanguage"] = value; } }
        public string TargetLanguage { set { QueryParameters["TargetLanguage"] = value; } }
        public string Url { set { QueryParameters["Url"] = value; } }
    }

    public class GetImageTranslateResponse : AcsResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public GetImageTranslate_Data Data { get; set; }

        public class GetImageTranslate_Data
        {
            public string Url { get; set; }
        }
    }
}
