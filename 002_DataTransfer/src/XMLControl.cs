/*
 * Keeps settings in an XML file whose root element is Config, with each saved set stored as a Data
 * element carrying TargetID, FloderPath and SaveLogPath attributes. CreateXMLConfiguration must
 * run first, since the other methods load the file and fail if it is absent. AddXml appends a new
 * Data element on every call, while the three Load methods read only the first child of Config, so
 * to replace settings a caller clears them with DelectXML before adding. The loaders return null
 * when Config has no children.
 */
using System;
using System.Xml;
using System.Windows;
using System.IO;
using System.Xml.Linq;

namespace DataTransfer.src
{
    /// <summary>
    /// XML 配置文件的创建、添加数据、读取数据
    /// </summary>
    public class XMLControl
    {
        //创建XMl配置文件
        public static void CreateXMLConfiguration(string xmlFile)
        {
            if (!File.Exists(xmlFile))
            {
                //如果这个文件不存在，则创建一个文件
                XDocument xmle;
                // The stream only creates an empty file and is closed when the using block ends,
                // so Save below can reopen the same path and write the Config root.
                using (FileStream cretefile = new FileStream(xmlFile, FileMode.Create))
                {
                    xmle = new XDocument(new XElement("Config"));       //根节点命名为Config
                }
                xmle.Save(xmlFile);
            }
        }

        //Creat Xml
        public static void AddXml(string xmlPath, string TargetID, string FloderPath, string SaveLogPath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();       //创建XML类（实际上是读取并打开XML）
                // Setting the resolver to null keeps the loader from fetching external DTDs or
                // entities referenced by the file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlPath);                          //加载，即打开XML
                XmlNode Root = xmlDoc.SelectSingleNode("Config");   //选一个节点，将root作为第一个节点，记得跟File.Config里的根节点名称保持一致

                //以下进行添加数据
                XmlElement newNode = xmlDoc.CreateElement("Data");     //创建一个节点，命名为Data
                //新节点分别添加数据
                newNode.SetAttribute("TargetID", TargetID);
                newNode.SetAttribute("FloderPath", FloderPath);
                newNode.SetAttribute("SaveLogPath", SaveLogPath);
                Root.AppendChild(newNode);     //把创建好的节点加到XML结构里;
                xmlDoc.Save(xmlPath);               //保存XML文档；
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file or a root not named Config making Root null,
                // is shown to the user and the file is left unchanged.
                MessageBox.Show(e.ToString());
            }
        }

        //Load   data
        public static string LoadXmlData(string xmlpath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlpath);
            XmlNode root = xmlDoc.SelectSingleNode("Config");
            XmlNode firstChild = root.FirstChild;        //找出Config中第一个为Data的结点
            if (firstChild == null)
            {
                return null;
            }
            else
            {
                // The cast assumes the first child is an element, as files written by AddXml
                // produce; a missing attribute gives an empty string, not null.
                XmlElement dataElement = (XmlElement)firstChild;     //转化为XmlElement形式
                return dataElement.GetAttribute("TargetID");   //获取结点中name属性的数据
            }
        }


        //Load  FloderPath
        public static string LoadXmlFloderPath(string xmlpath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlpath);
            XmlNode root = xmlDoc.SelectSingleNode("Config");
            XmlNode firstChild = root.FirstChild;        //找出Config中第一个为Data的结点
            if (firstChild == null)
            {
                return null;
            }
            else
            {
                XmlElement dataElement = (XmlElement)firstChild;     //转化为XmlElement形式
                return dataElement.GetAttribute("FloderPath");   //获取结点中name属性的数据
            }
        }


        //Load  SaveLogPath
        public static string LoadXmlSaveLogPath(string xmlpath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlpath);
            XmlNode root = xmlDoc.SelectSingleNode("Config");
            XmlNode firstChild = root.FirstChild;        //找出Config中第一个为Data的结点
            if (firstChild == null)
            {
                return null;
            }
            else
            {
                XmlElement dataElement = (XmlElement)firstChild;     // 转化为XmlElement形式
                return dataElement.GetAttribute("SaveLogPath");   // 获取结点中name属性的数据
            }
        }
        /// <summary>
        ///  delect data in XML
        /// </summary>
        /// <param name="xmlpath"></param>
        public static void DelectXML(string xmlpath)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();     //创建XML  实际上是读取并打开XML
                xmldoc.XmlResolver = null;
                xmldoc.Load(xmlpath);                          //加载XML
                XmlNode xn = xmldoc.SelectSingleNode("Config");    //选择一个节点 将root作为第一个结点  这里的root 是下面要删除的节点的父节点
                // RemoveAll drops every child and attribute of Config, leaving an empty root so
                // the loaders then return null; errors here are swallowed silently.
                xn.RemoveAll();
                xmldoc.Save(xmlpath);              //保存更改后的XML文档
            }
            catch (Exception)
            {
            }
        }

    }
}
