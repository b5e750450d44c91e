/*
 * Wraps XmlDocument loading, saving and node lookup, and stores single settings as elements whose
 * data sits in a Value attribute. WriteValue emits such an element through an XmlTextWriter, and
 * the Get readers parse that attribute from a node, returning the caller's default for a null node
 * and, depending on type, for unparsable text. Strings have each newline replaced by a marker on
 * write, which GetString turns back. The funame, secname and valname parameters are not read by
 * these bodies.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Globalization;

namespace CutControl
{
    public class File_xml
    {
        //=============================================================================================
        // OpenXML    
        public static XmlDocument OpenXML(string path)
        {
            XmlDocument Mydoc = new XmlDocument();

            XmlReaderSettings setting = new XmlReaderSettings();
            setting.IgnoreComments = true;

            // Any failure to open or parse is swallowed, leaving an empty document whose
            // DocumentElement is null; SelNode then returns null.
            try
            {
                XmlReader reader = XmlReader.Create(path, setting);
                Mydoc.Load(reader);
                reader.Close();
            }
            catch
            {
            }
            return Mydoc;
        }

        //=============================================================================================
        // SaveXML   
        public static void SaveXML(XmlDocument xdom, string path)
        {
            // A null document is ignored; errors from Save itself reach the caller.
            if (xdom != null) xdom.Save(path);
        }

        //=============================================================================================
        // GetRootNode   : 
        public static XmlNode GetRootNode(XmlDocument xdom, string NodeName)
        {
            if (xdom == null) return null;

            // The XPath is evaluated from the document node, so a bare name matches only the root
            // element.
            XmlNode mNode = xdom.SelectSingleNode(NodeName);
            return mNode;
        }

        //=============================================================================================
        // SelNode   : 选中当前节点
        public static XmlElement SelNode(XmlDocument xdom, string pathString)
        {
            // xdom must not be null, because it is dereferenced before any check.
            XmlElement xn = xdom.DocumentElement;
            if (xn == null) return null;

            // Paths are relative to the root element. The cast throws if the match is not an
            // element, such as an attribute or a text node.
            XmlElement curNode = (XmlElement)xn.SelectSingleNode(pathString);

            return curNode;
        }

        //=============================================================================================
        // CreateChildNode   :   创建第一个子节点
        public static void CreateChildNode(XmlDocument xdom, XmlElement curNode, string child, string value)
        {
            if (xdom == null || curNode == null) return;

            XmlElement ChildNode = xdom.CreateElement(child);

            ChildNode.InnerText = value;
            // AppendChild places the new element after any existing children.
            curNode.AppendChild(ChildNode); //将节点添加到上一级
        }

        //=============================================================================================
        // SetAttributeNode
        public static void SetAttributeNode(XmlDocument xdom, XmlElement node, string attribute, string value)
        {
            if (xdom == null || node == null) return;

            XmlAttribute newAttr = xdom.CreateAttribute(attribute);
            newAttr.InnerText = value;

            // Replaces any attribute of the same name already on the element.
            node.SetAttributeNode(newAttr);
        }

        //=============================================================================================
        // GetAttribute
        public static string GetAttribute(XmlNode node, string attribute)
        {
            if (node == null) return null;
            XmlElement Enode = (XmlElement)node;
            // The cast throws for nodes that are not elements. A missing attribute yields an empty
            // string, not null, so null comes back only for a null node.
            return Enode.GetAttribute(attribute).ToString();
        }

        public static string GetAttribute(XmlElement node, string attribute)
        {
            if (node == null) return null;
            return node.GetAttribute(attribute).ToString();
        }

        //=============================================================================================
        // GetAllChildNode  
        public static XmlNodeList GetAllChildNode(XmlElement node)
        {
            if (node == null) return null;
            return node.ChildNodes;
        }

        //=============================================================================================
        public static void WriteValue(XmlTextWriter xw, string funame, string curname, int value)
        {
            xw.WriteStartElement(curname);
            xw.WriteStartAttribute("Value");
            xw.WriteValue(value);
            xw.WriteEndAttribute();
            xw.WriteEndElement();
        }

        public static void WriteValue(XmlTextWriter xw, string funame, string curname, double value)
        {
            xw.WriteStartElement(curname);
            xw.WriteStartAttribute("Value");
            // The typed WriteValue writes the double in invariant form, which GetDouble parses
            // back with the invariant culture.
            xw.WriteValue(value);
            xw.WriteEndAttribute();
            xw.WriteEndElement();
        }

        public static void WriteValue(XmlTextWriter xw, string funame, string curname, bool value)
        {
            xw.WriteStartElement(curname);
            xw.WriteStartAttribute("Value");
            // Booleans are written as lowercase true or false, which GetBool matches
            // case-insensitively.
            xw.WriteValue(value);
            xw.WriteEndAttribute();
            xw.WriteEndElement();
        }

        public static void WriteValue(XmlTextWriter xw, string funame, string curname, string value)
        {
            xw.WriteStartElement(curname);
            // value must not be null. Only \n is replaced, so a \r\n pair is stored as \r followed
            // by the marker, and GetString restores just the \n.
            if (value.Contains("\n"))
            {
                value = value.Replace("\n", "→↓←");
            }
            xw.WriteStartAttribute("Value");
            xw.WriteValue(value);
            xw.WriteEndAttribute();
            xw.WriteEndElement();
        }

        //=============================================================================================

        public static int  GetInt32(XmlNode node, string secname, string valname, int defaultvalue)
        {
            string ret;
            ret = GetAttribute(node, "Value");

            int value;

            // Int32.TryParse here uses the current culture; a null or empty attribute fails to
            // parse and returns defaultvalue.
            if (Int32.TryParse(ret, out value)) return value;
            else return (defaultvalue);
        }

        public static double GetDouble(XmlNode node, string secname, string valname, double defaultvalue)
        {
            string ret;
             
            ret = GetAttribute(node, "Value");

            double value;

            // NumberStyles.Float accepts signs, decimal points and exponents but no thousands
            // separators, so "1,000" returns defaultvalue.
            if (Double.TryParse(ret, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return value;
            else return (defaultvalue); 

        }

        public static string GetString(XmlNode node, string secname, string valname, string defaultvalue)
        {
            string ret = GetAttribute(node, "Value");

            // ret is null only for a null node; a node without a Value attribute returns an empty
            // string, not defaultvalue.
            if (ret == null) return (defaultvalue);

            if (ret.Contains("→↓←"))
            {
                string newstr = ret.Replace("→↓←", "\n");
                
                return newstr;
            }
            else
                return (ret);
        }

        public static bool GetBool(XmlNode node, string secname, string valname, bool defaultvalue)
        {
            string ret;
            ret = GetAttribute(node, "Value");

            if (ret == null) return (defaultvalue);

            // The match is case-insensitive, so "True" and "TRUE" count; any other text, including
            // an empty string, falls through to defaultvalue.
            if (ret.ToLower() == "true")
                return (true);
            else if (ret.ToLower() == "false")
                return (false);

            return (defaultvalue);
            
        }
    }
}
