/*
 * Calls SOAP web service methods by name without a prebuilt proxy. On first use it downloads the
 * WSDL, generates a C# client proxy in a namespace named CrmWebServiceClient, compiles it in
 * memory and caches the assembly in a static field. Later calls reuse that assembly, so the first
 * URL seen decides which service every later call is bound to, whatever url they pass. Each call
 * creates a fresh proxy, sets its CrmSoapHeader user and password, invokes the method by
 * reflection and logs the call.
 */
using System;
using System.Net;
using System.Reflection;
using System.Web.Services.Description;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Web.Services;
using System.IO;
using System.Xml;
using Microsoft.CSharp;
using BFLogFactory;

namespace CrmLib
{
    public class DynamicCode
    {
        /// <summary>
        /// Shared logger, named "Crmlib", used by both methods.
        /// </summary>
        public static LogWriter bflog_crmLib = new LogWriter("Crmlib");
        /// <summary>
        /// Name of the first service in the WSDL; it is set together with _web_Assembly and used to
        /// find the proxy type.
        /// </summary>
        private static string classname;
        private static Assembly _web_Assembly;

        public static Assembly web_Assembly
        {
            get { return DynamicCode._web_Assembly; }
        }
        /// <summary>
        /// 动态加载Webservice服务方法
        /// </summary>
        /// <param name="url">WebService服务路径</param>
        /// <param name="methodname">调用的方法名称</param>
        /// <param name="args">调用的方法参数</param>
        /// <returns>object</returns>
        public static object InvokeWebService(string url, string userName, string pwd, string methodname, object[] args)
        {
            object result = null;
            var className = "CrmWebServiceClient";
            try
            {

                // The proxy is built only when nothing is cached; a failed build leaves the field
                // null, so the next call tries again.
                if (DynamicCode._web_Assembly == null)
                {
                    //获取WSDL
                    using (WebClient wc = new WebClient())
                    {
                        using (Stream stream = wc.OpenRead(url + "?WSDL"))
                        {
                            XmlReaderSettings readerSettings = new XmlReaderSettings();
                            // DTDs are refused, and no resolver follows external references while
                            // the downloaded WSDL is parsed.
                            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                            readerSettings.XmlResolver = null;
                            ServiceDescription sd = ServiceDescription.Read(XmlReader.Create(stream, readerSettings));
                            DynamicCode.classname = sd.Services[0].Name;

                            ServiceDescriptionImporter sdi = new ServiceDescriptionImporter();
                            sdi.AddServiceDescription(sd, "", "");
                            CodeNamespace cn = new CodeNamespace(className);

                            //生成客户端代理类代码
                            CodeCompileUnit ccu = new CodeCompileUnit();
                            ccu.Namespaces.Add(cn);
                            sdi.Import(cn, ccu);

                            CSharpCodeProvider icc = new CSharpCodeProvider();
                            //设定编译参数

                            ICodeCompiler cic = icc.CreateCompiler();


                            CompilerParameters cplist = new CompilerParameters();
                            cplist.GenerateExecutable = false;
                            // The proxy is compiled to memory only, with references to System,
                            // System.Xml, System.Web.Services and System.Data.
                            cplist.GenerateInMemory = true;
                            cplist.ReferencedAssemblies.Add("System.dll");
                            cplist.ReferencedAssemblies.Add("System.Xml.dll");
                            cplist.ReferencedAssemblies.Add("System.Web.Services.dll");
                            cplist.ReferencedAssemblies.Add("System.Data.dll");

                            //编译代理类
                            CompilerResults cr = cic.CompileAssemblyFromDom(cplist, ccu);
                            // Any compile error aborts with one exception that lists every error
                            // on its own line.
                            if (cr.Errors.HasErrors)
                            {
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                foreach (CompilerError ce in cr.Errors)
                                {
                                    sb.Append(ce.ToString());
                                    sb.Append(System.Environment.NewLine);
                                }
                                throw new Exception(sb.ToString());
                            }

                            //生成代理实例，并调用方法
                            _web_Assembly = cr.CompiledAssembly;

                        }
                    }
                }
                // An empty method name still builds the cached proxy and then returns null.
                if (string.IsNullOrEmpty(methodname))
                    return null;


                // The type lookup ignores case and throws if the type is missing.
                Type t = _web_Assembly.GetType(className + "." + DynamicCode.classname, true, true);
                object obj = Activator.CreateInstance(t);
                // The generated header type must be named CrmSoapHeader and have public fields
                // UserId and Password; a missing field yields a null FieldInfo, which throws on
                // SetValue.
                Type headerT = _web_Assembly.GetType(className + ".CrmSoapHeader", true, true);
                object headerObj = Activator.CreateInstance(headerT);
                FieldInfo headerUser = headerT.GetField("UserId");
                FieldInfo headerPwd = headerT.GetField("Password");
                headerUser.SetValue(headerObj, userName);
                headerPwd.SetValue(headerObj, pwd);

                // Attaches the header through the proxy's CrmSoapHeaderValue field so the
                // credentials travel with the request.
                FieldInfo headerobj = t.GetField("CrmSoapHeaderValue");
                headerobj.SetValue(obj, headerObj);

                MethodInfo mi = t.GetMethod(methodname);
                // Invoke copies out and ref results back into args, which is how callers read
                // outputs from their arrays.
                result = mi.Invoke(obj, args);
                return result;
            }
            catch (Exception exc)
            {

                throw exc;
            }
            finally
            {
                // Runs after both success and failure; result stays null if the call threw, and
                // args are logged with their output slots already filled.
                bflog_crmLib.Debug("Crmlib调用", "url:" + url, "方法名:" + methodname, "结果：", result, "参数:", args);
            }
        }
        /// <summary>
        /// 反射获取实体类的指定属性（个性化获取）
        /// </summary>
        /// <param name="info">实体类对象</param>
        /// <param name="field">属性名称字符串</param>
        /// <returns></returns>
        public static object GetFiledValue(object info, string field)
        {
            try
            {
                if (info == null) return null;
                // Reads a public instance field, not a property; a missing field throws here and
                // is logged below.
                return info.GetType().GetField(field).GetValue(info);
            }
            catch (Exception ex)
            {
                bflog_crmLib.Error("获取属性值", info, field, ex);
                // On any error the caller gets an empty string instead of the field value.
                return "";
            }

        }
    }
}
