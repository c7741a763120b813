/*
 * Reads an XML language file and maps the keyword attribute of each Feature element to the text
 * attribute of its first child whose hexadecimal id equals langId. If the file does not exist, the
 * empty map is returned.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using GoldParserEngine;

namespace Brinetra.GALBERA.SMCS
{
    public class LanguageImporter: IDisposable
    {
        XmlDocument xmlDoc = new XmlDocument();


        public Hashtable GetLanguageMapping(string langFile,int langId)
        {
            Hashtable map = new Hashtable();
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver, external resources referenced by the document are not fetched
            // while loading.
            xmlDoc.XmlResolver = null;

            // These are declared outside the loops, so their values carry over. A Feature without
            // a keyword attribute reuses the previous keyword, and a child without an id keeps the
            // last parsed id.
            string keyword = "";
            string text = "";
            int id = 0;

            if (File.Exists(langFile))
            {
                xmlDoc.Load(langFile);
                XmlNodeList featureNodes = xmlDoc.GetElementsByTagName("Feature");

                foreach (XmlNode featureNode in featureNodes)
                {
                    XmlNodeList languageNodes = featureNode.ChildNodes;
                    XmlAttributeCollection keywordAttributes = featureNode.Attributes;

                    foreach (XmlAttribute attribute in keywordAttributes)
                    {
                        if (attribute.Name == "keyword")
                        {
                            keyword = attribute.Value;
                        }
                    }

                    foreach (XmlNode languageNode in languageNodes)
                    {
                        XmlAttributeCollection languageAttributes = languageNode.Attributes;
                        // Non-element children such as text or whitespace have null Attributes and
                        // are skipped.
                        if (languageAttributes == null)
                        {
                            continue;
                        }

                        foreach (XmlAttribute attribute in languageAttributes)
                        {
                            if (attribute.Name == "id")
                            {
                                // The id is parsed as base 16, so "0A" gives 10. A value that is
                                // not hexadecimal throws FormatException.
                                id = Convert.ToInt32(attribute.Value, 16);
                            }
                            if (attribute.Name == "text")
                            {
                                text = attribute.Value;
                            }
                        }

                        if (id == langId)
                        {
                            // Hashtable.Add throws if two Features share a keyword. The break
                            // keeps only the first matching child of each Feature.
                            map.Add(keyword, text);
                            break;
                        }
                    }
                }
            }
            return map;
        }

        public void Dispose()
        {            
        }
    }
}
