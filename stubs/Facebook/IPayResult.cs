// Stand-in for the Facebook SDK for Unity's results (Facebook.Unity): what a call hands back to
// its callback.
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IPayResult : IResult { }

    /// <summary>A Graph API answer, parsed as the SDK's JSON reader gives it (objects as dictionaries, arrays as lists, whole numbers as long).</summary>
    public interface IGraphResult : IResult
    {
        System.Collections.Generic.IDictionary<string, object> ResultDictionary { get; }
    }

    class PayResult : IPayResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
    }

    class GraphResult : IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public System.Collections.Generic.IDictionary<string, object> ResultDictionary { get; set; }
    }
}
