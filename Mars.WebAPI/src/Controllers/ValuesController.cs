/*
 * Provides an authenticated sample controller whose reads return fixed strings and whose post, put
 * and delete actions do nothing.
 */
using System.Collections.Generic;
using System.Web.Http;

namespace Mars.WebAPI.Controllers
{
    /// <summary>
    /// Authorize applies to every action, so Web API refuses unauthenticated callers before any
    /// action body runs.
    /// </summary>
    [Authorize]
    public class ValuesController : ApiController
    {
        // GET api/values
        public IEnumerable<string> Get()
        {
            return new string[] { "value1", "value2" };
        }

        // GET api/values/5
        public string Get(int id)
        {
            return "value";
        }

        // POST api/values
        public void Post([FromBody]string value)
        {
        }

        // PUT api/values/5
        public void Put(int id, [FromBody]string value)
        {
        }

        // DELETE api/values/5
        public void Delete(int id)
        {
        }
    }
}
