/*
 * Keeps radio settings in an XML file whose root element is Config, with one RadioInfo element per
 * radio. The file is created empty on first run. Reading turns every element into a RadioInfo
 * object appended to the static lists on MainWindow, while adding and deleting each load the whole
 * file, edit it and save it back. Writer and reader share one layout: radio settings as
 * attributes, eight child elements per VIO entry in a fixed order, enums as integers and booleans
 * as True or False. Most methods log failures through SomeMethods.WriiteErrorLog instead of
 * throwing.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;

using DataTransfer.src;
namespace Telemetry.src
{
    public class XmlControl
    {
        /// <summary>
        /// Acts only when the file is missing, so an existing configuration is never overwritten.
        /// FileMode.Create makes an empty file, and the using block closes that stream before Save
        /// reopens the path to write the single empty Config root.
        /// </summary>
        public static void CreateXMLConfiguration(string xmlFile)
        {
            if (!File.Exists(xmlFile))
            {
                XDocument xmlDocument;

                using (FileStream fileStream = new FileStream(xmlFile, FileMode.Create))
                {
                    XElement root = new XElement("Config");
                    xmlDocument = new XDocument(root);
                }
                xmlDocument.Save(xmlFile);
            }

        }

        /// <summary>
        /// Only appends to MainWindow's lists and never clears them, so each call adds every radio
        /// in the file again.
        /// </summary>
        public static void LoadXmlData(string xmlPath)
        {
            try
            {
                //加载xml文档
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlPath);

                //获取节点根节点
                XmlNode xmlNode = xmlDoc.SelectSingleNode("Config");

                //获取根节点下所有子节点
                XmlNodeList xmlNodeList = xmlNode.ChildNodes;

                // Each child of Config is cast to XmlElement; a node of another kind, such as a
                // comment, makes the cast throw, which ends the loop in the catch block with the
                // radios read so far already in the lists.
                foreach (XmlNode subNode in xmlNodeList)
                {
                    XmlElement radioElement = (XmlElement)subNode;
                    // GetAttribute returns an empty string when the attribute is absent, so
                    // elements without TargetID are skipped just like those whose TargetID is
                    // empty.
                    string targetId = radioElement.GetAttribute("TargetID");

                    //如果targetId为空，则跳过
                    if (targetId == "")
                        continue;

                    string targetAlias = radioElement.GetAttribute("TargetAlias");
                    
                    // RadioType holds the enum's integer value as AddRadioInfo writes it; a
                    // missing or non-numeric value makes int.Parse throw and stops the load.
                    RadioTypeEnum radioType = (RadioTypeEnum)int.Parse(radioElement.GetAttribute("RadioType"));
                    // Only the exact text True counts as set, which is what bool.ToString writes
                    // in AddRadioInfo; anything else, including a missing attribute, reads as
                    // false.
                    bool isAdded = radioElement.GetAttribute("IsAdded") == "True";
                    bool isRadioSelected = radioElement.GetAttribute("IsRadioSelected") == "True";

                    //创建RadioInfo对象
                    RadioInfo radioInfo = new RadioInfo(radioType);
                    radioInfo.TargetId = targetId;
                    radioInfo.TargetAlias = targetAlias;
                    radioInfo.IsAdded = isAdded;                    
                    radioInfo.IsRadioSelected = isRadioSelected;

                    //获取二级节点
                    XmlNodeList sublist = radioElement.ChildNodes;
                    if (sublist.Count == 0)
                    {
                        radioElement.RemoveAll();
                    }

                    // i is the index of the VIOInfo being filled and advances only after
                    // EnableEmailAlarm, the last of the eight elements written per entry. With
                    // sixteen children, the first eight fill entry 0, the next eight fill entry 1,
                    // and i ends at 2. The collection must already hold an entry at every index
                    // reached, since the loop only assigns into existing entries.
                    int i = 0;
                    foreach (XmlNode minorSubNode in sublist)
                    {                       
                        string minorName = minorSubNode.LocalName;
                        string sContent = minorSubNode.InnerText;
                        
                        // Names not listed fall to default and are ignored, so they neither fill a
                        // field nor advance i.
                        switch (minorName)
                        {
                            case "VIOName":
                                radioInfo.RadioInfoCollection[i].VIOName = (VIOName)int.Parse(sContent);
                                break;
                            case "VIOAlias":
                                radioInfo.RadioInfoCollection[i].VIOAlias = sContent;
                                break;
                            case "Action":
                                radioInfo.RadioInfoCollection[i].Action = (VIOAction)int.Parse(sContent);
                                break;
                            case "ActionName":
                                radioInfo.RadioInfoCollection[i].ActionName = sContent;
                                break;
                            case "ActiveAlias":
                                radioInfo.RadioInfoCollection[i].ActiveAlias = sContent;
                                break;
                            case "InactiveAlias":
                                radioInfo.RadioInfoCollection[i].InactiveAlias = sContent;
                                break;
                            case "AlarmType":
                                radioInfo.RadioInfoCollection[i].AlarmType = (VIOAlarmType)int.Parse(sContent);
                                break;
                            case "EnableEmailAlarm":
                                radioInfo.RadioInfoCollection[i].EnableEmailAlarm = (EmailAlarmStatus)int.Parse(sContent);
                                i++;
                                break;
                            default:
                                break;
                        }
                    }

                    // Every loaded radio goes into RadioInfoList, and those with IsAdded also go
                    // into VIOInfoList, so both lists share the same object.
                    MainWindow.RadioInfoList.Add(radioInfo);

                    if (radioInfo.IsAdded == true)
                    {
                        MainWindow.VIOInfoList.Add(radioInfo);
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is logged, not rethrown, so a caller cannot tell a partial load from a
                // complete one.
                SomeMethods.WriiteErrorLog("LoadXmlData(string xmlPath)    " + ex);
            }
        }

        /// <summary>
        /// Appends the radio as a new RadioInfo element under Config and rewrites the whole file.
        /// No existing element with the same TargetID is looked for, so adding a radio twice stores
        /// it twice and LoadXmlData then loads both.
        /// </summary>
        public static void AddRadioInfo(string xmlPath, RadioInfo radio)
        {
            try
            {
                //新建xml文件对象
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(xmlPath);
                                        
                //获取根节点
                XmlNode node = xmlDoc.SelectSingleNode("Config");
                //创建一级节点元素
                XmlElement radioElement = xmlDoc.CreateElement("RadioInfo");
                //创建radioElement的一级子元素属性，targetId
                radioElement.SetAttribute("TargetID", radio.TargetId);
                //添加别名
                radioElement.SetAttribute("TargetAlias", radio.TargetAlias);
                //添加类型
                radioElement.SetAttribute("RadioType", ((int)radio.RadioType).ToString());
                //已经添加到列表中
                radioElement.SetAttribute("IsAdded", radio.IsAdded.ToString());
                //检查单选是否被选中
                radioElement.SetAttribute("IsRadioSelected", radio.IsRadioSelected.ToString());

                //创建分支属性
                foreach (VIOInfo info in radio.RadioInfoCollection)
                {
                    // One group of eight elements is written per VIOInfo, in the order LoadXmlData
                    // reads; EnableEmailAlarm must stay last because the reader moves to the next
                    // entry when it meets it.
                    XmlElement VIONameElement = xmlDoc.CreateElement("VIOName");
                    XmlElement VIOAliasElement = xmlDoc.CreateElement("VIOAlias");
                    XmlElement ActionElement = xmlDoc.CreateElement("Action");
                    XmlElement ActionNameElement = xmlDoc.CreateElement("ActionName");
                    XmlElement ActiveAliasElement = xmlDoc.CreateElement("ActiveAlias");
                    XmlElement InactiveAliasElement = xmlDoc.CreateElement("InactiveAlias");
                    XmlElement AlarmTypeElement = xmlDoc.CreateElement("AlarmType");
                    XmlElement EnableEmailAlarmElement = xmlDoc.CreateElement("EnableEmailAlarm");

                    // Enums are written as integers so the reader can cast the int.Parse result
                    // straight back.
                    VIONameElement.InnerText = ((int)info.VIOName).ToString();
                    radioElement.AppendChild(VIONameElement);

                    VIOAliasElement.InnerText = info.VIOAlias;
                    radioElement.AppendChild(VIOAliasElement);

                    ActionElement.InnerText = ((int)info.Action).ToString();
                    radioElement.AppendChild(ActionElement);

                    ActionNameElement.InnerText = info.ActionName;
                    radioElement.AppendChild(ActionNameElement);

                    ActiveAliasElement.InnerText = info.ActiveAlias;
                    radioElement.AppendChild(ActiveAliasElement);

                    InactiveAliasElement.InnerText = info.InactiveAlias;
                    radioElement.AppendChild(InactiveAliasElement);

                    AlarmTypeElement.InnerText = ((int)info.AlarmType).ToString();
                    radioElement.AppendChild(AlarmTypeElement);

                    EnableEmailAlarmElement.InnerText = ((int)info.EnableEmailAlarm).ToString();
                    radioElement.AppendChild(EnableEmailAlarmElement);
                    
                }                                

                // The element is attached only after all its children are built, and Save then
                // replaces the file's contents.
                node.AppendChild(radioElement);

                xmlDoc.Save(xmlPath);
            }
            catch (Exception ex)
            {
                SomeMethods.WriiteErrorLog("AddRadioInfo(string xmlPath, RadioInfo radio)    " + ex);
            }


        }


        /// <summary>
        /// Removes every RadioInfo element matching the radio, not just the first, and also drops
        /// any RadioInfo element that has no attributes at all.
        /// </summary>
        public static void DelecteRadioInfo(string xmlPath, RadioInfo radio)
        {
            try
            {
                XDocument doc = XDocument.Load(xmlPath);

                //加载xml之后，转为List对象，然后List.reomve后修改后，restore xml；否则在foreach中remove时会报错
                List<XElement> nodeList = doc.Element("Config").Elements("RadioInfo").ToList();

                for (int i = 0; i < nodeList.Count; i++)
                {
                    // Elements without attributes are removed whatever radio is passed in.
                    if (!nodeList[i].HasAttributes)
                    {
                        nodeList[i].Remove();
                        continue;
                    }

                    // An entry is removed when both its TargetID and its TargetAlias match, so
                    // other radios sharing one of them stay. An element that has attributes but
                    // lacks one of these two throws here. The exception is logged and the file is
                    // not saved.
                    if (nodeList[i].Attribute("TargetID").Value == radio.TargetId && nodeList[i].Attribute("TargetAlias").Value == radio.TargetAlias)
                    {
                        nodeList[i].Remove();
                    }
                   
                }

                // Save runs only if the loop finished without an exception, so a failure leaves
                // the file unchanged.
                doc.Save(xmlPath);
            }
            catch (Exception ex)
            {
                SomeMethods.WriiteErrorLog("DelecteRadioInfo(string xmlPath, RadioInfo radio)    " + ex);
            }
        }

        /// <summary>
        /// Unlike the other methods here it has no try/catch, so a missing file, a missing Config
        /// root or a child node that is not an element throws to the caller. It changes at most the
        /// first element whose TargetID matches, then saves the file even when nothing matched.
        /// </summary>
        public static void ModifyRadioInfo(string xmlPath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlPath);
            XmlNodeList xmlNodeList = xmlDoc.SelectSingleNode("Config").ChildNodes;

            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute("TargetID") == "jdoe")
                {
                    element.SetAttribute("TargetID", "updateJdoe");
                    XmlNodeList nodeList = element.ChildNodes;
                    foreach (XmlNode subNode in nodeList)
                    {
                        XmlElement subelement = (XmlElement)subNode;
                        if (subelement.Name == "author")
                        {
                            subelement.InnerText = "示例作者";
                            break;
                        }
                    }
                    break;
                }
            }

            xmlDoc.Save(xmlPath);
        }

    }
}
