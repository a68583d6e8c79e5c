/*
 * Base for request messages: app names the call and session_id carries a session value, both
 * written as XML attributes on the request's root element.
 */
using System;
using System.Xml.Serialization;
namespace CrmLib.Model04
{
    [Serializable]
    public class req
    {
        private string _app;
        [XmlAttribute()]
        public string app
        {
            get { return _app; }
            set { _app = value; }
        }

        private string _session_id;
        /// <summary>
        ///cookie
        ///无会话则须填""。
        /// </summary>
        [XmlAttribute()]
        public string session_id
        {
            get { return _session_id; }
            set { _session_id = value; }
        }
    }
}
