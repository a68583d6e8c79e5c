/*
 * Serializable set of public fields: string identifiers, decimal fkje and MianE, and one bool flag
 * defaulting to false.
 */
using System;

namespace CrmLib.Param
{
    [Serializable()]
    public class DzQFkfs
    {
        public String selBj;
        public String fkfsId;
        public String yhqId;
        public decimal fkje;
        public String haoMa;
        public String tempFlag;
        public decimal MianE;
        public bool isTransCrmMianE = false;
    }
}
