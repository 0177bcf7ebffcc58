/*
 * Finds the parameter fields a form's conditions refer to and writes them into a parameter XML
 * fragment. It scans condition texts for tokens of the form %Param.name% and maps each name to a
 * field in the given field set. The texts come from an external group and its controls, or from a
 * given control list. A field is left out if it was already collected.
 * GetParameterMappingFieldToXml then appends an element for each collected field whose name the
 * existing fragment lacks, leaving existing entries as they are.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base
{
    public class MappingUtility
    {
        /// <summary>
        /// 정규식 패턴과 일치하는 모든 문자열을 리스트에 담아 리턴한다.
        /// </summary>
        /// <param name="content"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        private static List<string> ExtractMatch(string content, string pattern)
        {
            List<string> returnMatchList = new List<string>();
            // Walks every regex match in order and keeps only the first occurrence of each
            // distinct text, so the result lists unique matches in order of appearance.
            for (Match m = Regex.Match(content, pattern); m.Success; m = m.NextMatch())
            {
                if (!returnMatchList.Contains(m.Value))
                {
                    returnMatchList.Add(m.Value);
                }
            }
            return returnMatchList;
        }


        /// <summary>
        /// 문서의 변경조건이 담긴 xml스트링의 text value에서 파라미터 해당 필드를 찾아 리턴한다.
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="fieldSet"></param>
        /// <param name="mainMappingFieldList"></param>
        /// <returns></returns>
        private static List<FieldBase> GetXmlStringMappingParameterField(string xmlString, FieldSet fieldSet, List<FieldBase> mainMappingFieldList)
        {
            List<FieldBase> returnFieldList = new List<FieldBase>();
            // The pattern takes "%Param." followed by letters, digits or underscores and a closing
            // %. For example, "%Param.age%" becomes "age" after the two strips below.
            List<string> valueExpList = ExtractMatch(xmlString, "%Param\\.{1}[\\d\\w]*%");
            foreach (string value in valueExpList)
            {
                string fieldName = value.Replace("%", string.Empty);
                fieldName = fieldName.Replace("Param.", string.Empty);
                // Names with no field in the set are dropped.
                FieldBase f=fieldSet.GetField(fieldName);
                if(f!=null)
                {
                    // A found field is excluded when it is already in mainMappingFieldList. A null
                    // or empty list excludes nothing.
                    if (mainMappingFieldList != null && mainMappingFieldList.Count > 0)
                    {
                        if (!mainMappingFieldList.Contains(f))
                            returnFieldList.Add(f);
                    }
                    else
                        returnFieldList.Add(f);
                }
            }
            return returnFieldList;
        }

        /// <summary>
        /// 외부그룹의 값 변경조건 필드 리스트를 리턴한다.
        /// </summary>
        /// <param name="externalGroup"></param>
        /// <param name="fieldSet"></param>
        /// <param name="mainMappingFieldList"></param>
        /// <returns></returns>
        public static List<FieldBase> GetParameterMappingField(Controls.ExternalGroup externalGroup,FieldSet fieldSet,List<FieldBase> mainMappingFieldList = null)
        {
            List<FieldBase> returnFieldList = new List<FieldBase>();
            string sourceControlName = externalGroup.ChangeControlsValueByCondition;
            if (!string.IsNullOrEmpty(sourceControlName))
            {
                List<FieldBase> mappingFieldList = GetXmlStringMappingParameterField(sourceControlName, fieldSet, mainMappingFieldList);
                if (mappingFieldList.Count > 0)
                    returnFieldList.AddRange(mappingFieldList);
            }
            return returnFieldList;
        }

        /// <summary>
        /// 필드리스트를 순차적으로 파라미터 필드로 만들어 리턴한다.
        /// 이전 정보에 대해서만 작업하며 기존에 존재하는 파라미터의 경우 작업하지 않고 리턴한다.
        /// </summary>
        /// <param name="fieldList"></param>
        /// <param name="xmlParameter"></param>
        /// <returns></returns>
        public static string GetParameterMappingFieldToXml(List<FieldBase> fieldList,string xmlParameter)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xeParent = xmlDoc.CreateElement("parameterfields");
            // The existing fragment is parsed as children of a temporary parameterfields element,
            // so it must be well-formed XML content. Setting InnerXml throws XmlException
            // otherwise.
            xeParent.InnerXml = xmlParameter;
            XmlNodeList xmlNodelist = xeParent.SelectNodes("field");
            List<string> orgFieldList = new List<string>();
            foreach (XmlElement xlField in xmlNodelist)
            {
                // Existing entries are matched only by their name attribute, so their value,
                // description and xpath are never overwritten.
                orgFieldList.Add(xlField.GetAttribute("name"));
            }
            foreach (FieldBase f in fieldList)
            {
                if (!orgFieldList.Contains(f.Name))
                {
                    XmlElement xeChild = xmlDoc.CreateElement("field");
                    xeChild.SetAttribute("name", f.Name);
                    xeChild.SetAttribute("value", f.Value);
                    xeChild.SetAttribute("description", f.Description);
                    xeChild.SetAttribute("xpath", string.Empty);
                    xeParent.AppendChild(xeChild);
                }
            }
            // The result is the original children followed by the new field elements, without the
            // wrapper element.
            return xeParent.InnerXml;
        }

        /// <summary>
        /// 외부그룹의 매핑된 필드 리스트를 리턴한다.
        /// </summary>
        /// <param name="externalGroup"></param>
        /// <param name="controls"></param>
        /// <param name="fieldSet"></param>
        /// <returns></returns>
        public static List<FieldBase> GetExternalGroupParameterMappingField(Controls.ExternalGroup externalGroup,List<ControlBase> controls,FieldSet fieldSet)
        {
            List<FieldBase> returnFieldList = new List<FieldBase>();
            List<ControlBase> findControlList = new List<ControlBase>();
            // With a group, its own condition is scanned first and then all of its controls.
            // Without a group, the given controls are scanned. With neither, an empty list is
            // returned.
            if (externalGroup != null)
            {
                string sourceControlName = externalGroup.ChangeControlsValueByCondition;
                if (!string.IsNullOrEmpty(sourceControlName))
                {
                    // Passing returnFieldList as the exclusion list makes each field appear once,
                    // even when several conditions mention it.
                    List<FieldBase> mappingFieldList = GetXmlStringMappingParameterField(sourceControlName, fieldSet, returnFieldList);
                    if (mappingFieldList.Count > 0)
                        returnFieldList.AddRange(mappingFieldList);
                }
                findControlList = externalGroup.GetAllControls(null);
            }
            else if (controls != null)
            {
                findControlList = controls;
            }
            else
                return returnFieldList;
            foreach (var control in findControlList)
            {
                string sourceControlName = string.Empty;
                // Only EntryBase, SignatureInput and FingerPrintScaner controls supply a condition
                // text. Other controls contribute nothing.
                if (control is Controls.EntryBase)
                {
                    sourceControlName = ((Controls.EntryBase)control).ChangeControlsValueByCondition;
                }
                else if (control is Controls.SignatureInput)
                {
                    sourceControlName = ((Controls.SignatureInput)control).ChangeControlsValueByCondition;
                }
                else if (control is Controls.FingerPrintScaner)
                {
                    sourceControlName = ((Controls.FingerPrintScaner)control).ChangeControlsValueByCondition;
                }
                if (!string.IsNullOrEmpty(sourceControlName))
                {
                    List<FieldBase> mappingFieldList = GetXmlStringMappingParameterField(sourceControlName, fieldSet, returnFieldList);
                    if (mappingFieldList.Count > 0)
                        returnFieldList.AddRange(mappingFieldList);
                }
            }
            return returnFieldList;
        }
    }
}
