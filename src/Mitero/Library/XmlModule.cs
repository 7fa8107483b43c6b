/*
 * A thin wrapper over one XmlDocument kept in a file: it finds elements by name and attribute
 * values directly under the root, creates and inserts elements, and saves the document back. A
 * missing file starts as an empty configuration root.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;

namespace Mitero.Library
{
    public class XmlModule
    {
        private const string ROOT = "configuration";
        private readonly XmlDocument _doc = new XmlDocument();
        private readonly string _path;
        private readonly bool _readOnly;

        public XmlModule(string path, bool readOnly)
        {
            _path = path;
            _readOnly = readOnly;
            if (File.Exists(path))
            {
                _doc.Load(path);
            }
            else
            {
                _doc.AppendChild(_doc.CreateXmlDeclaration("1.0", "utf-8", null));
                _doc.AppendChild(_doc.CreateElement(ROOT));
            }
        }

        public XmlNode GetRootNode()
        {
            return _doc.DocumentElement;
        }

        public XmlNodeList GetNodeListByAtrib(string nodeName, string attribute, string value)
        {
            return _doc.DocumentElement.SelectNodes(string.Format("{0}[@{1}={2}]", nodeName, attribute, Literal(value)));
        }

        public XmlNode GetNodeByAtrib(string nodeName, string attribute, string value)
        {
            return GetNodeListByAtrib(nodeName, attribute, value).Cast<XmlNode>().FirstOrDefault();
        }

        /// <summary>
        /// The first element whose attributes hold every key of the table with its value.
        /// </summary>
        public XmlNode GetNodeByAtribs(string nodeName, Hashtable attributes)
        {
            var conditions = attributes.Keys.Cast<object>().Select(k => string.Format("@{0}={1}", k, Literal(attributes[k].ToString())));
            return _doc.DocumentElement.SelectSingleNode(string.Format("{0}[{1}]", nodeName, string.Join(" and ", conditions)));
        }

        public XmlNode CreateNode(string name, string text)
        {
            var node = _doc.CreateElement(name);
            node.InnerText = text;
            return node;
        }

        public void AddAttributeToNode(XmlNode node, string name, string value)
        {
            node.AppendAttributeValue(_doc, name, value);
        }

        public void InsertNode(XmlNode node)
        {
            _doc.DocumentElement.AppendChild(node);
        }

        public void InsertChildNodeToNode(XmlNode parent, XmlNode child)
        {
            parent.AppendChild(child);
        }

        public void Save()
        {
            if (!_readOnly)
            {
                _doc.Save(_path);
            }
        }

        /// <summary>
        /// An XPath string literal of the value, whatever quotes it holds.
        /// </summary>
        private static string Literal(string value)
        {
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
    }
}
