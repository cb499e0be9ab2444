namespace JallaLio.Utilities
{
    /// <summary>
    /// The HTTP status and body of a web request.
    /// </summary>
    public class APIResult
    {
        public int StatusCode { get; set; }
        public string ResponseMessage { get; set; }
        public bool IsSuccess { get; set; }
    }
}
