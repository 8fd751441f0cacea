namespace BELDERIX.IM.Data.Tools.Core.Process
{
    /// <summary>
    /// The outcome of a step: whether it succeeded, and the data it gives back (for a rejection,
    /// the reason).
    /// </summary>
    public class Result<T>
    {
        public Result(bool success, T data)
        {
            Success = success;
            Data = data;
        }

        public bool Success { get; }

        public T Data { get; }
    }
}

namespace BELDERIX.IM.Data.Tools.Core.Process
{
    /// <summary>
    /// The outcome of a step as a status of the caller's kind, with the data it gives back.
    /// </summary>
    public class Result<TStatus, TData>
    {
        public Result(TStatus status, TData data)
        {
            Status = status;
            Data = data;
        }

        public TStatus Status { get; }

        public TData Data { get; }
    }
}
