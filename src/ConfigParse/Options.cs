/*
 * XML-serializable wrappers that hold one string or boolean in a "value" attribute.
 */
using System.Xml.Serialization;

namespace FlashShow.ConfigParse
{
    public class Xmlstringitem
    {
        [XmlAttribute("value")]
        public string value;
    }
    public class Xmlbooleanitem
    {
        [XmlAttribute("value")]
        public bool value;
    }
}
