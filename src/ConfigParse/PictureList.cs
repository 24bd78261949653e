/*
 * Declares the XML shape that XmlSerializer reads: a root element of repeated Image entries, each
 * with six Xmlstringitem child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FlashShow.ConfigParse
{
    [XmlRoot("root")]
    public class PictureList
    {
        /// <summary>
        /// Each Image child of root is added here directly, with no wrapping list element. If there
        /// are none, the list stays empty rather than null.
        /// </summary>
        [XmlElement("Image")]
        public List<ImagePic> Image = new List<ImagePic>();
    }

    public class ImagePic
    {
        public Xmlstringitem Title = new Xmlstringitem();
        public Xmlstringitem Filename = new Xmlstringitem();
        public Xmlstringitem Note = new Xmlstringitem();
        public Xmlstringitem UploaderName = new Xmlstringitem();
        public Xmlstringitem UploadTime = new Xmlstringitem();
        public Xmlstringitem Thumb = new Xmlstringitem();
    }
}
