using System.Xml.Serialization;

namespace CrmLib.Model04._0410
{
    /// <summary>
    /// 主CRM请求数据
    /// </summary>
    public class zalvivex_req : req
    {

        /// <summary>
        /// Sets app to "0410", so every request built from this class carries this job code.
        /// </summary>
        public zalvivex_req()
        {
            app = "0410";

        }

        /// <summary>
        /// A string code. Compare "11" as text, so it is never confused with "1".
        /// </summary>
        private string _step;	 /// <summary>
        /// 交易类型
        /// 0 销售 1 包裹提前提 2 换发票3 记账兑换 4 折扣修改  5 免税币 7 预约兑现券
        /// 6 退货  8 抵价券修改
        /// 11  预约减免购兑换
        /// </summary>
        public string step
        {
            get { return _step; }
            set { _step = value; }
        }

        private string _server_bill_id;	 /// <summary>
        /// 服务器交易号
        /// 作业0407返回的服务器返回交易序号 %BF_SEQ_NUMBER%
        /// step=6，2时，如果是CRM交易的退货，需要原交易的流水号
        /// step=0时，5：预约订单也需要上传，需要是预约订单的流水号，attribute==10
        /// 7:填写预约申请表单号如：（sd+2015052800001）
        /// </summary>
        public string server_bill_id
        {
            get { return _server_bill_id; }
            set { _server_bill_id = value; }
        }

        private string _sub_bill_inx;	 /// <summary>
        /// 预约订单交易序号
        /// salehead的交易序号
        /// 4：订单折扣为%DF_KEY_BACK%
        /// 3 ：空
        /// </summary>
        public string sub_bill_inx
        {
            get { return _sub_bill_inx; }
            set { _sub_bill_inx = value; }
        }

        /// <summary>
        /// Fourteen digits with no separators, in the layout shown by the summary's example.
        /// </summary>
        private string _time_pay;	 /// <summary>
        /// 支付时间
        /// 形如 20160403161422
        /// </summary>
        public string time_pay
        {
            get { return _time_pay; }
            set { _time_pay = value; }
        }

        /// <summary>
        /// Signed: a positive value moves the accounting date forward, and a negative value moves
        /// it back.
        /// </summary>
        private string _date_account;	 /// <summary>
        /// 日期调整
        /// 用于后台统计的交易时间，加则为正数，减为负数
        /// </summary>
        public string date_account
        {
            get { return _date_account; }
            set { _date_account = value; }
        }

        /// <summary>
        /// Serialized as pay_list with one pay child per entry. It uses the 0410 pay type, not the
        /// 0404 one.
        /// </summary>
        private pay[] _pay_list;	 /// <summary>
        /// 支付行数据
        /// 
        /// </summary>
        public pay[] pay_list
        {
            get { return _pay_list; }
            set { _pay_list = value; }
        }

    }
}
