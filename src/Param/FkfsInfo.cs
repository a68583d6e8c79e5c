/*
 * Serializable pair of public fields: a string fkfsId and a decimal fkje.
 */
using System;

namespace CrmLib.Param
{
    [Serializable()]
    public class FkfsInfo
    {
        public string fkfsId;
        public decimal fkje;
    }
}
