/*
 * Describes the configuration document in the form XmlSerializer reads and writes: a root element
 * holds one child element per public field of Config. The wrapper classes below carry each
 * setting's value in XML attributes rather than element text.
 */
using System.Xml.Serialization;

namespace FlashShow.ConfigParse
{
    /// <summary>
    /// Maps configure.xml; each setting is an element whose values sit in attributes. Fields start
    /// non-null, so an element missing from the XML leaves an empty item rather than null.
    /// </summary>
    [XmlRoot("root")]
    public class Config
    {
        /// <summary>
        /// These fields have no XmlElement attribute, so each element is named after its field.
        /// Renaming a field such as BGIcon changes the element name that the XML must use.
        /// </summary>
        public config_slideshowOptions SlideshowOptions = new config_slideshowOptions();
        public config_bgIconStyle BGIcon = new config_bgIconStyle();
        public config_playMode PlayMode = new config_playMode();
        public config_screenMode ScreenMode = new config_screenMode();
        public config_showMode ShowMode = new config_showMode();
        public config_toolbarMode ToolbarMode = new config_toolbarMode();

        public Xmlstringitem CustomFilter = new Xmlstringitem();
        public Xmlstringitem DefaultSkin = new Xmlstringitem();
        public Xmlstringitem LogoPath = new Xmlstringitem();
        public Xmlstringitem AdPath = new Xmlstringitem();
        public Xmlstringitem Language = new Xmlstringitem();

        public Xmlbooleanitem LogoVisible = new Xmlbooleanitem();
        public Xmlbooleanitem ThumbVisible = new Xmlbooleanitem();
        public Xmlbooleanitem ShortcutSupport = new Xmlbooleanitem();
        public Xmlbooleanitem ThumbListMouseSensor = new Xmlbooleanitem();
        public Xmlbooleanitem ThumbListVisible = new Xmlbooleanitem();
        public Xmlbooleanitem ColorPickerVisible = new Xmlbooleanitem();
        public Xmlbooleanitem SupportDownload = new Xmlbooleanitem();
        public Xmlbooleanitem PictureBorderVisible = new Xmlbooleanitem();
        public Xmlbooleanitem ShowTips = new Xmlbooleanitem();
    }

    /// <summary>
    /// When an attribute is missing, its field keeps the type default: interval 0, transition null
    /// and repeat false.
    /// </summary>
    public class config_slideshowOptions
    {
        /// <summary>
        /// The value is parsed in invariant XML number format, so 2.5 must use a dot, not a comma.
        /// </summary>
        [XmlAttribute("interval")]
        public float interval;
        [XmlAttribute("transition")]
        public string transition;
        /// <summary>
        /// Only true, false, 1 or 0 are accepted here; any other text makes deserialization fail.
        /// </summary>
        [XmlAttribute("repeat")]
        public bool repeat;
    }

    public class config_bgIconStyle
    {
        [XmlAttribute("value")]
        public config_bgIconStyleParam value;
    }

    public class config_playMode
    {
        /// <summary>
        /// Like the other wrappers, this keeps its one setting in an attribute named value. That
        /// text is converted to the wrapper's parameter type.
        /// </summary>
        [XmlAttribute("value")]
        public config_playModeParam value;
    }

    public class config_screenMode
    {
        [XmlAttribute("value")]
        public config_screenModeParam value;
    }

    public class config_showMode
    {
        [XmlAttribute("value")]
        public config_showModeParam value;
    }

    public class config_toolbarMode
    {
        [XmlAttribute("value")]
        public config_toolbarModeParam value;
    }
}
