/*
 * Serializable record of public fields: string identifiers and flags, plus one decimal field,
 * fkje.
 */
using System;

namespace CrmLib.Param
{
    [Serializable]
    public class CzkFkfs
    {
        public string selBj;
        public string fkfsId;
        public string member_id;
        public decimal fkje;
        public string recycle;
        public string tempFlag;
    }
}
