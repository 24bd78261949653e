/*
 * Describes the shape of languages.xml for XmlSerializer. The root holds a list of Lang entries.
 * Each entry carries its language code as an attribute and one group object per part of the
 * interface. Each group is a plain class whose public fields become child elements named exactly
 * as the fields, so renaming a field changes which element it reads. Every field starts as a fresh
 * instance, so an element missing from the file leaves an empty group instead of null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FlashShow.ConfigParse
{
    /// <summary>
    /// Maps languages.xml; each "Lang" child holds the interface texts of one language.
    /// </summary>
    [XmlRoot("root")]
    public class Language
    {
        /// <summary>
        /// With XmlElement and no wrapper, the Lang entries sit directly under the root, one
        /// element per list item; a file with no Lang elements leaves this list empty rather than
        /// null.
        /// </summary>
        [XmlElement("Lang")]
        public List<lang> Lang = new List<lang>();
    }

    /// <summary>
    /// No XmlType is given, so the element name comes from the Language.Lang field and this class
    /// name never appears in the XML.
    /// </summary>
    public class lang
    {
        /// <summary>
        /// The language code, such as "en".
        /// </summary>
        [XmlAttribute("value")]
        public string value;

        /// <summary>
        /// Each group is read from a child element named after its field, for example ImageMsg
        /// inside Lang; this field order is also the order in which the serializer writes them.
        /// </summary>
        public lang_imagemsg ImageMsg = new lang_imagemsg();
        public lang_transit Transit = new lang_transit();
        public lang_showmode ShowMode = new lang_showmode();
        public lang_normalmenu NormalMenu = new lang_normalmenu();
        public lang_c_image C_image = new lang_c_image();
        public lang_slideshow_option SlideShow_Option = new lang_slideshow_option();
        public lang_slidemenu SlideMenu = new lang_slidemenu();
    }

    public class lang_imagemsg
    {
        public Xmlstringitem Title = new Xmlstringitem();
        public Xmlstringitem Filename = new Xmlstringitem();
        public Xmlstringitem UploaderName = new Xmlstringitem();
        public Xmlstringitem UploadTime = new Xmlstringitem();
        public Xmlstringitem Thumb = new Xmlstringitem();
        public Xmlstringitem Note = new Xmlstringitem();
    }

    /// <summary>
    /// The numbered fields read elements l0 through l5; adding an entry means adding a field whose
    /// name matches the new element.
    /// </summary>
    public class lang_transit
    {
        public Xmlstringitem l0 = new Xmlstringitem();
        public Xmlstringitem l1 = new Xmlstringitem();
        public Xmlstringitem l2 = new Xmlstringitem();
        public Xmlstringitem l3 = new Xmlstringitem();
        public Xmlstringitem l4 = new Xmlstringitem();
        public Xmlstringitem l5 = new Xmlstringitem();
    }

    /// <summary>
    /// Same numbering scheme as lang_transit, here with three elements, l0 to l2.
    /// </summary>
    public class lang_showmode
    {
        public Xmlstringitem l0 = new Xmlstringitem();
        public Xmlstringitem l1 = new Xmlstringitem();
        public Xmlstringitem l2 = new Xmlstringitem();
    }

    public class lang_normalmenu
    {
        public Xmlstringitem ZoomIn = new Xmlstringitem();
        public Xmlstringitem ZoomOut = new Xmlstringitem();
        public Xmlstringitem RollRight = new Xmlstringitem();
        public Xmlstringitem RollLeft = new Xmlstringitem();
        public Xmlstringitem NextPicture = new Xmlstringitem();
        public Xmlstringitem PrevPicture = new Xmlstringitem();
        public Xmlstringitem Horizontal = new Xmlstringitem();
        public Xmlstringitem Vertical = new Xmlstringitem();
        public Xmlstringitem ActualSize = new Xmlstringitem();
        public Xmlstringitem FitPage = new Xmlstringitem();
        public Xmlstringitem Screen = new Xmlstringitem();
        public Xmlstringitem SlideShow = new Xmlstringitem();
    }

    public class lang_c_image
    {
        public Xmlstringitem InputClew = new Xmlstringitem();
    }

    public class lang_slideshow_option
    {
        public Xmlstringitem Title = new Xmlstringitem();
        public Xmlstringitem Trans = new Xmlstringitem();
        public Xmlstringitem IntTime = new Xmlstringitem();
        public Xmlstringitem ShowMsg = new Xmlstringitem();
        public Xmlstringitem Save = new Xmlstringitem();
        public Xmlstringitem OK = new Xmlstringitem();
        public Xmlstringitem Cancel = new Xmlstringitem();
        public Xmlstringitem Repeat = new Xmlstringitem();
        public Xmlstringitem Clear = new Xmlstringitem();
        public Xmlstringitem Tip = new Xmlstringitem();
    }
}
