/*
 * Converts between objects and XML text with XmlSerializer. Deserialize reads text into a given
 * type with DTD processing ignored and no resolver, and wraps any failure in an
 * ApplicationException naming the type and whether the text begins with a UTF-8 BOM. Serialize
 * writes compact UTF-8 XML without namespace declarations, drops empty leaf elements and labels
 * the declaration GBK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.IO;

namespace CrmLib
{
    internal class XMLHelper
    {
        public static object Deserialize(string Xml, Type ThisType)
        {
            // Null or empty input returns null instead of throwing, so callers must check the
            // result.
            if (string.IsNullOrEmpty(Xml))
            {
                return null;
            }
            var ThisSerializer = new XmlSerializer(ThisType);
            object ThisObject;
            try
            {
                using (var StringReader = new StringReader(Xml))
                using (var Reader = XmlReader.Create(StringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    ThisObject = ThisSerializer.Deserialize(Reader);
                }
            }
            catch (Exception ex)
            {
                // The BOM flag only enriches the message; the original exception is kept as the
                // inner exception.
                var byteOrderMarkUtf8 = Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());
                bool containsBOM = false;
                if (Xml != null && Xml.StartsWith(byteOrderMarkUtf8, StringComparison.Ordinal))
                {
                    containsBOM = true;
                }
                throw new ApplicationException(string.Format("Couldn't parse XML: '{0}'; Contains BOM: {1}; Type: {2}.", Xml, containsBOM, ThisType.FullName), ex);
            }

            return ThisObject;
        }
   

        /// <summary>
        /// 序列化一个对象
        /// </summary>
        /// <param name="ObjectToSerialize">要序列化的对象</param>
        /// <returns>序列化产生的XML字符串</returns>
        public static string Serialize(object ObjectToSerialize)
        {
            string Result = null;
            try
            {
                var Serializer = new XmlSerializer(ObjectToSerialize.GetType());
                var nsmgr = new XmlSerializerNamespaces();
                // An empty prefix mapped to an empty namespace stops the serializer adding its
                // default xsi and xsd declarations.
                nsmgr.Add(string.Empty, string.Empty);
                using (MemoryStream ms = new MemoryStream())
                {
                    var XmlWriter = new XmlTextWriter(ms, new UTF8Encoding(false));
                    XmlWriter.Formatting = Formatting.None;
                    Serializer.Serialize(XmlWriter, ObjectToSerialize, nsmgr);
                    XmlWriter.Flush();
                    XmlWriter.Close();
                    // Decoding throws on invalid bytes, which the catch turns into an
                    // ApplicationException.
                    UTF8Encoding utf8Encoder = new UTF8Encoding(false, true);
                    Result = utf8Encoder.GetString(ms.ToArray());
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException("Couldn't Serialize Object:" + ObjectToSerialize.GetType().Name, ex);
            }
            /*
              整理返回的XMLstring，移除空节点。CRM返回的signature是Null的情况下如果带上空节点可能导致验证出错。
             */
            XDocument doc = XDocument.Parse(Result);
            // Removes childless, attribute-free elements whose text is empty or whitespace, such
            // as <Signature/>. A parent holding only such children still has elements when tested,
            // so it stays as an empty element.
            doc.Descendants().Where(e => (e.IsEmpty || string.IsNullOrWhiteSpace(e.Value)) && (!e.HasAttributes && !e.HasElements)).Remove();
            // Only the declaration's label changes; the text itself is not re-encoded.
            doc.Declaration.Encoding = "GBK";
            // XDocument.ToString leaves out the declaration, so it is prepended here.
            var str = doc.Declaration.ToString() + doc.ToString();
            return str;
        }
    }
}
