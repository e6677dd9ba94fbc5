using System.Collections.Generic;

namespace Mars.Infrastructure
{
    /// <summary>
    /// What a facade call answers: its errors, and success when there are none.
    /// </summary>
    public class OperationResult
    {
        public OperationResult()
        {
            Errors = new List<Error>();
        }

        public IList<Error> Errors { get; set; }

        public bool Success
        {
            get { return Errors.Count == 0; }
        }

        public void AddError(Error error)
        {
            Errors.Add(error);
        }
    }

    public class OperationResult<T> : OperationResult
    {
        public T Result { get; set; }
    }
}
