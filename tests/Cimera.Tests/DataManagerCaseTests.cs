using System;
using System.IO;
using Xunit;
using ZalvaRen.Cimera.Common;
using ZalvaRen.Cimera.Server;

namespace Cimera.Tests
{
    /// <summary>A DB instance's ID in any case names one instance, whichever spelling is asked first.</summary>
    public class DataManagerCaseTests
    {
        [Fact]
        public void DB_ID_in_any_case_gives_the_instance_data_in_any_order()
        {
            // An instance no other test asks for, so no earlier call has loaded it.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TESTDB.xml"),
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CASEDB.xml"), true);

            foreach (string dbid in new[] { "CaseDb", "CASEDB", "casedb" })
            {
                ServerRequestList requests = new ServerRequestList(Requests.Query("CI1"));

                int rc = Requests.Process(new QueryServer(), ref requests, out ErrorInfo err, out LiveObjects bucket, dbid);

                Assert.True(rc != 8, dbid + ": " + err);
                Assert.Equal("CI1", ((CimeraObject)Assert.Single(((ServerRequest_Query)requests[0]).Results)).ObjectID);
            }
        }
    }
}
