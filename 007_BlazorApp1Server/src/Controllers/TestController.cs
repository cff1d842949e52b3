using Microsoft.AspNetCore.Mvc;
using BlazorApp1.Shared;

namespace BlazorApp1.Server.Controllers
{
    /// <summary>
    /// this controller answers the request test pages
    /// </summary>
    public class TestController : Controller
    {
        [Route("/api/test1")]
        [HttpGet]
        public string Test1()
        {
            return "headervalue: " + Request.Headers["headervalue"];
        }

        [Route("/api/test2")]
        [HttpGet]
        public TestObject Test2()
        {
            return new TestObject() { a = 1, b = "test object", c = 2.5 };
        }

        /// <summary>
        /// sends back the object it received
        /// </summary>
        [Route("/api/test3")]
        [HttpPost]
        public TestObject Test3([FromBody] TestObject tobj)
        {
            return tobj;
        }

        /// <summary>
        /// a, b and c come from the multipart form
        /// </summary>
        [Route("/api/test4")]
        [HttpPost]
        public TestObject Test4([FromForm] TestObject tobj)
        {
            return tobj;
        }
    }
}
