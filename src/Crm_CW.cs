/*
 * Calls the CRM web service for flower balances, member points and article promotion rules, each
 * through DynamicCode.InvokeWebService with the URL and credentials copied in the constructor.
 * Each method packs its arguments into an object array in the remote method's parameter order and
 * leaves trailing slots for the outputs. Reflection writes those outputs back into the same array,
 * so the message or data is read from a fixed index afterwards. A false result means the service
 * refused, and its reason goes to msg.
 */
using CrmLib.Model04._0000;
using CrmLib.Result;

using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrmLib
{
    /// <summary>
    /// 货源专用
    /// </summary>
    public class Crm_CW : ICrm_Cw
    {
        /// <summary>
        /// Each instance keeps the URL and credentials it was constructed with.
        /// </summary>
        string serviceUrl;
        string userId;
        string userPassword;




        private string storeCode;
        private string posId;
        private string cashier;


        /// <summary>
        /// Reads five fields of login, so a null login throws before any call is made.
        /// </summary>
        public Crm_CW(string session_id, string ip, int port, string webServiceUrl, CrmLib.Model04._0000.zalvivex_req login, ModelType modeltype)
        {

            serviceUrl = webServiceUrl;
            userId = login.zalvivex_user;
            userPassword = login.password;
            storeCode = login.store;
            posId = login.machine;
            cashier = login.cashier;
        }

        /// <summary>
        /// 使用货源翠花，单位为分
        /// </summary>
        public bool ReduceFlower(int hyid, string stroeCode, int billid, int flowerNum, string bz, ref string msg)
        {
            // Zero and negative amounts are rejected without contacting the service, because the
            // sign is applied below.
            if (flowerNum <= 0)
            {
                msg = "翠花数量必须大于0";
                return false;
            }

            // The amount is negated, so reducing 150 sends -150 to UpdateFlower; slot 6 receives
            // the service's message.
            object[] methodParam = new object[] { hyid, -flowerNum, 2, storeCode, billid, bz, "" };

            object result = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "UpdateFlower", methodParam);
            if (!(bool)result)
            {
                msg = methodParam[6] as string;
            }
            return (bool)result;
        }

        /// <summary>
        ///  添加货源翠花 添加，单位为分
        /// </summary>
        public bool AddFlower(int hyid, string stroeCode, int billid, int flowerNum, string bz, ref string msg)
        {
            if (flowerNum <= 0)
            {
                msg = "翠花数量必须大于0";
                return false;
            }

            // Same call as ReduceFlower but with a positive amount, so adding 150 sends +150.
            object[] methodParam = new object[] { hyid, flowerNum, 2, storeCode, billid, bz, "" };

            object result = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "UpdateFlower", methodParam);
            if (!(bool)result)
            {
                msg = methodParam[6] as string;
            }
            return (bool)result;
        }

        /// <summary>
        /// 获取会员睡衣翠花余额
        /// </summary>
        public bool GetUserInfoFlower(int hyid, ref int flowerNum, ref string msg)
        {
            // After the call, slot 4 holds the message and slot 5 the returned card object.
            object[] methodParam = new object[] { 1, hyid.ToString(), null, null, null, null };

            object result = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "GetVipCard", methodParam);
            if (!(bool)result)
            {
                msg = methodParam[4] as string;
            }
            else
            {
                // Reads the public field Flower from the returned card by reflection and unboxes
                // it as an int.
                flowerNum = (int)DynamicCode.GetFiledValue(methodParam[5], "Flower");
            }
            return (bool)result;
        }

        public bool ReduceCent(int hyid, string stroeCode, string posId, int billid, int centNum, string bz, ref string msg)
        {
            int operType = 21;
            if (centNum <= 0)
            {
                msg = "积分必须大于0";
                return false;
            }

            // Points are negated like flowers, so using 300 sends -300 with operation type 21; on
            // failure, slot 7 is read back as the message.
            object[] methodParam = new object[] { hyid, -centNum, operType, storeCode, posId, billid, bz, msg };

            object result = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "UpdateVipCent", methodParam);
            if (!(bool)result)
            {
                msg = methodParam[7] as string;
            }
            return (bool)result;

        }
        /// <summary>
        /// 获取商品的优惠券规则
        /// </summary>
        /// <param name="promBillItemList">返回的商品规则列表</param>
        public bool SearchArticlePromRule(int hyid, int vipType, string storeCode, string deptCode, string articleCode, out string msg,
            out List<CrmPromBillItemDesc> promBillItemList)
        {
            msg = "";
            // Starts empty, so a success without rule data returns an empty list rather than null.
            promBillItemList = new List<CrmPromBillItemDesc>();
            object[] methodParam = new object[] { storeCode, deptCode, articleCode, hyid, vipType, null, null };

            object result = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "SearchArticlePromRule", methodParam);
            if (!(bool)result)
            {
                msg = methodParam[5] as string;
            }
            else
            {
                var obj = methodParam[6];
                if (obj != null)
                {
                    // A JSON round trip converts the proxy's result type to CrmPromBillItemDesc,
                    // so only members whose names match carry over.
                    var promRuleJson = JsonConvert.SerializeObject(obj);
                    promBillItemList = JsonConvert.DeserializeObject(promRuleJson, typeof(List<CrmPromBillItemDesc>)) as List<CrmPromBillItemDesc>;
                }
            }
            return (bool)result;
        }
    }
}
