/*
 * Groups seven public Xmlstringitem fields, each initialized to a new instance, so every slot is
 * non-null right after construction.
 */
namespace FlashShow.ConfigParse
{
    public class lang_slidemenu
    {
        public Xmlstringitem PlayObj = new Xmlstringitem();
        public Xmlstringitem PauseObj = new Xmlstringitem();
        public Xmlstringitem NormalShow = new Xmlstringitem();
        public Xmlstringitem Screen = new Xmlstringitem();
        public Xmlstringitem NextPicture = new Xmlstringitem();
        public Xmlstringitem PrevPicture = new Xmlstringitem();
        public Xmlstringitem Setting = new Xmlstringitem();

        public lang_slidemenu()
        { }
    }
}
