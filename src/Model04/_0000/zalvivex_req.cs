/*
 * Builds a request that carries company, store, machine, user, password and cashier strings on top
 * of the base req type, whose app member the constructor fills in. Each property only stores and
 * returns its string with no checking, so null or empty values pass through unchanged.
 */
using CrmLib.Model04._0402;
using System.Xml.Serialization;

namespace CrmLib.Model04._0000
{
    public class zalvivex_req : req
    {
        public zalvivex_req()
		{
            // Set on every construction, so each new request starts with this app value unless a
            // caller overwrites it afterwards.
            app = "0000";
		}

        private string companyField;
        private string storeField;
        private string machineField;
        private string zalvivexUserField;
        private string passwordField;
        private string cashierField;
        public string company
        {
            get { return this.companyField; }
            set { this.companyField = value; }
        }
        public string store
        {
            get { return this.storeField; }
            set { this.storeField = value; }
        }
        public string machine
        {
            get { return this.machineField; }
            set { this.machineField = value; }
        }
        public string zalvivex_user
        {
            get { return this.zalvivexUserField; }
            set { this.zalvivexUserField = value; }
        }
        public string password
        {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }
        public string cashier
        {
            get { return this.cashierField; }
            set { this.cashierField = value; }
        }
    }
}
