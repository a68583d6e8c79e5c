using System.Xml.Serialization;

namespace CrmLib.Model04._0409
{
    /// <summary>
    /// 主CRM返回数据
    /// </summary>
    public class zalvivex_resp : resp
    {
        /// <summary>
        /// A one-character code kept as text. Compare it as a string, for example "2" for
        /// completed, rather than parsing it.
        /// </summary>
        private string _status_before_perform;	 /// <summary>
        /// 执行前状态
        /// 0：未执行  1：执行中 2：已完成 3：已取消 9  别的系统正在执行
        /// species = 1 查询执行前状态
        /// </summary>
        public string status_before_perform
        {
            get { return _status_before_perform; }
            set { _status_before_perform = value; }
        }

    }
}
