/*
 * Checks that CrmBusiness.CrmOrder, given an empty goods list, returns null and sets rMsg, using a
 * config outside the shared server collection. The assembly attribute here turns off parallel test
 * runs for the whole assembly.
 */
using System.Collections.Generic;
using CrmLib;
using CrmLib.Param;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CrmLib.Tests
{
    public class CrmBusinessTests
    {
        [Fact]
        public void CrmOrderWithoutGoodsUploadsNothing()
        {
            CrmConfig config = new CrmConfig { IP = "127.0.0.1", port = 1, login = new CrmLib.Model04._0000.zalvivex_req() };
            string rMsg = "";
            Result.OrderInfo order = new CrmBusiness(config).CrmOrder("1", "C1", "T1", true, new List<SpInfo>(), null, null, null, null, "", null, null, ref rMsg);
            Assert.Null(order);
            Assert.Equal("没有商品上传", rMsg);
        }
    }
}
