/*
 * One error entry; the facades fill Description only, leaving Code 0.
 */
namespace Mars.Infrastructure
{
    public class Error
    {
        public int Code { get; set; }

        public string Description { get; set; }
    }
}
