/*
 * Reads and writes lists of string values in the XML file at StartParam.XmlFilePath. The layout is
 * a settings root that holds one element for each lower-cased name, named with an added s. That
 * element's children carry the name itself and one value each. Write always rebuilds the whole
 * file in that layout, and Read looks names up in it. Both return 0 on success, 1 for a missing
 * file or null input, and 2 after a logged exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ViceDisplay
{
    public class XmlFile
    {
        /// <summary>
        /// 读取对应名称的项
        /// </summary>
        /// <param name="nodeNames">节点名称</param>
        /// <param name="param">返回值</param>
        /// <returns></returns>
        public static int Read(List<string> nodeNames, out Dictionary<string, List<string>> param)
        {
            // A result of 0 also covers a null or empty name list and a file with no settings
            // element, both of which leave param empty.
            int result = 0;
            param = new Dictionary<string, List<string>>();
            try
            {
                if (File.Exists(StartParam.XmlFilePath))//判断文件是否存在
                {
                    if (nodeNames != null && nodeNames.Count > 0)
                    {
                        File.SetAttributes(StartParam.XmlFilePath, FileAttributes.Normal);
                        XmlDocument oXmlDoc = new XmlDocument();
                        oXmlDoc.Load(StartParam.XmlFilePath);//加载文件
                        // descendant::settings finds settings elements at any depth; only the last
                        // one in document order is searched below.
                        XmlNodeList oSettingList = oXmlDoc.SelectNodes("descendant::settings");//查到节点
                        if (oSettingList != null && oSettingList.Count > 0)
                        {
                            XmlNodeList oNodeList;
                            List<string> tempList;
                            string nodeKey;
                            foreach (string nodeName in nodeNames)
                            {
                                if (nodeName != null && !string.IsNullOrEmpty(nodeName.Trim()))
                                {
                                    // Names are trimmed and lower-cased, and a name already read
                                    // is skipped, so Pic and " pic " yield the single key pic.
                                    nodeKey = nodeName.Trim().ToLower();
                                    if (!param.ContainsKey(nodeKey))
                                    {
                                        // For key pic this takes the last pics element under that
                                        // settings element, then every pic element at any depth
                                        // inside it.
                                        oNodeList = oSettingList[oSettingList.Count - 1].SelectNodes("descendant::" + nodeKey + "s");
                                        if (oNodeList != null && oNodeList.Count > 0)
                                        {
                                            XmlNodeList sNodeList = oNodeList[oNodeList.Count - 1].SelectNodes("descendant::" + nodeKey);
                                            if (sNodeList != null && sNodeList.Count > 0)
                                            {
                                                tempList = new List<string>();
                                                foreach (XmlNode sub in sNodeList)
                                                {
                                                    // Blank values and values over 500 characters after
                                                    // trimming are skipped; a key whose elements are all
                                                    // skipped still gets an empty list.
                                                    if (sub.InnerText != null && !string.IsNullOrEmpty(sub.InnerText.Trim())
                                                        && sub.InnerText.Trim().Length <= 500)
                                                    {
                                                        tempList.Add(sub.InnerText.Trim());
                                                    }
                                                }
                                                if (param.ContainsKey(nodeKey))
                                                {
                                                    param.Remove(nodeKey);
                                                }
                                                param.Add(nodeKey, tempList);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A missing file returns 1 with param empty.
                    result = 1;
                }
            }
            catch (Exception ex)
            {
                result = 2;
                LogWriter.WriteErrLog(ex);
            }
            return result;
        }

        /// <summary>
        /// 写项信息
        /// </summary>
        /// <param name="param">要写入的值</param>
        /// <returns></returns>
        public static int Write(Dictionary<string, List<string>> param)
        {
            int result = 0;
            try
            {
                // Null input returns 1 and leaves any existing file untouched.
                if (param == null)
                {
                    result = 1;
                }
                else
                {
                    if (File.Exists(StartParam.XmlFilePath))
                    {
                        // Attributes such as read-only are cleared so that Save can overwrite the
                        // existing file.
                        File.SetAttributes(StartParam.XmlFilePath, FileAttributes.Normal);
                    }
                    XmlDocument oXmlDoc = new XmlDocument();
                    // The document is built from scratch, so Save replaces the whole file and
                    // drops any names not present in param.
                    XmlElement oNode = oXmlDoc.CreateElement("settings");//创建第一个节点
                    oXmlDoc.AppendChild(oNode);
                    XmlElement oSubNode;
                    XmlElement oSubNode2;
                    foreach (KeyValuePair<string, List<string>> item in param)
                    {
                        // Keys settings and setting are skipped because their elements would be
                        // named settingss with settings children, or settings, and Read's
                        // descendant::settings search would take them for another settings
                        // element.
                        if (item.Key != null && !string.IsNullOrEmpty(item.Key.Trim()) && item.Key.Trim().ToLower() != "settings" && item.Key.Trim().ToLower() != "setting")
                        {
                            // Keys are trimmed and lower-cased, so Pic and pic both produce
                            // separate pics elements, of which Read uses only the last; a key with
                            // no non-blank values still gets an empty element.
                            oSubNode = oXmlDoc.CreateElement(item.Key.Trim().ToLower() + "s");
                            oNode.AppendChild(oSubNode);
                            if (item.Value != null && item.Value.Count > 0)
                            {
                                foreach (string value in item.Value)
                                {
                                    // Values longer than 500 characters are written here but are
                                    // later skipped by Read.
                                    if (value != null && !string.IsNullOrEmpty(value.Trim()))
                                    {
                                        oSubNode2 = oXmlDoc.CreateElement(item.Key.Trim().ToLower());
                                        oSubNode2.InnerText = value.Trim();
                                        oSubNode.AppendChild(oSubNode2);
                                    }
                                }
                            }
                        }
                    }
                    // Save runs only after the whole document is built, so an error while
                    // building, such as a key that is not a valid element name, returns 2 and
                    // leaves the file as it was.
                    oXmlDoc.Save(StartParam.XmlFilePath);//保存
                }
            }
            catch (Exception ex)
            {
                result = 2;
                LogWriter.WriteErrLog(ex);
            }
            return result;
        }
        
    }
}
