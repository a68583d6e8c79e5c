/*
 * Serializable record of public fields: string identifiers and flags, decimal fkje and MianE, and
 * bool isTransCrmMianE defaulting to false.
 */
using System;

namespace CrmLib.Param
{
    [Serializable]
    public class YhqFkfs
    {
        public string selBj;
        public string fkfsId;
        public string member_id;
        public string haoMa;
        public string miMa;
        public string yhqId;
        public decimal fkje;
        public string tempFlag;

        //优惠券面额
        public decimal MianE;

        public bool isTransCrmMianE = false;
    }
}
