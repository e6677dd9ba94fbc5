using System.Collections.Generic;

namespace Mars.Infrastructure
{
    /// <summary>
    /// The broken rules that an entity's Validate collects.
    /// </summary>
    public class Notification
    {
        public Notification()
        {
            Errors = new List<Error>();
        }

        public IList<Error> Errors { get; private set; }

        public bool HasErrors
        {
            get { return Errors.Count > 0; }
        }

        public void AddError(Error error)
        {
            Errors.Add(error);
        }
    }
}
