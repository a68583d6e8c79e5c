/*
 * Response for app 0356, with no fields beyond those it inherits from resp.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0356
{
    public class zalvivex_resp : resp
    {
    }
}
