namespace FlashShow.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FlashShow.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AC_RunActiveContent {
            get {
                return ResourceManager.GetString("AC_RunActiveContent", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Add16 {
            get {
                object obj = ResourceManager.GetObject("Add16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AddM16 {
            get {
                object obj = ResourceManager.GetObject("AddM16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Book_VSHelp {
            get {
                object obj = ResourceManager.GetObject("Book_VSHelp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string C_image_InputClew {
            get {
                return ResourceManager.GetString("C_image_InputClew", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Clear {
            get {
                object obj = ResourceManager.GetObject("Clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DocumentHS {
            get {
                object obj = ResourceManager.GetObject("DocumentHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Edit16 {
            get {
                object obj = ResourceManager.GetObject("Edit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Folder_Open16 {
            get {
                object obj = ResourceManager.GetObject("Folder_Open16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Gears_Cogs_Services {
            get {
                object obj = ResourceManager.GetObject("Gears_Cogs_Services", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ImageMsg_Filename {
            get {
                return ResourceManager.GetString("ImageMsg_Filename", resourceCulture);
            }
        }
        
        internal static string ImageMsg_Note {
            get {
                return ResourceManager.GetString("ImageMsg_Note", resourceCulture);
            }
        }
        
        internal static string ImageMsg_Thumb {
            get {
                return ResourceManager.GetString("ImageMsg_Thumb", resourceCulture);
            }
        }
        
        internal static string ImageMsg_Title {
            get {
                return ResourceManager.GetString("ImageMsg_Title", resourceCulture);
            }
        }
        
        internal static string ImageMsg_UploaderName {
            get {
                return ResourceManager.GetString("ImageMsg_UploaderName", resourceCulture);
            }
        }
        
        internal static string ImageMsg_UploadTime {
            get {
                return ResourceManager.GetString("ImageMsg_UploadTime", resourceCulture);
            }
        }
        
        internal static string md5 {
            get {
                return ResourceManager.GetString("md5", resourceCulture);
            }
        }
        
        internal static string NormalMenu_ActualSize {
            get {
                return ResourceManager.GetString("NormalMenu_ActualSize", resourceCulture);
            }
        }
        
        internal static string NormalMenu_FitPage {
            get {
                return ResourceManager.GetString("NormalMenu_FitPage", resourceCulture);
            }
        }
        
        internal static string NormalMenu_Horizontal {
            get {
                return ResourceManager.GetString("NormalMenu_Horizontal", resourceCulture);
            }
        }
        
        internal static string NormalMenu_NextPicture {
            get {
                return ResourceManager.GetString("NormalMenu_NextPicture", resourceCulture);
            }
        }
        
        internal static string NormalMenu_PrevPicture {
            get {
                return ResourceManager.GetString("NormalMenu_PrevPicture", resourceCulture);
            }
        }
        
        internal static string NormalMenu_RollLeft {
            get {
                return ResourceManager.GetString("NormalMenu_RollLeft", resourceCulture);
            }
        }
        
        internal static string NormalMenu_RollRight {
            get {
                return ResourceManager.GetString("NormalMenu_RollRight", resourceCulture);
            }
        }
        
        internal static string NormalMenu_Screen {
            get {
                return ResourceManager.GetString("NormalMenu_Screen", resourceCulture);
            }
        }
        
        internal static string NormalMenu_SlideShow {
            get {
                return ResourceManager.GetString("NormalMenu_SlideShow", resourceCulture);
            }
        }
        
        internal static string NormalMenu_Vertical {
            get {
                return ResourceManager.GetString("NormalMenu_Vertical", resourceCulture);
            }
        }
        
        internal static string NormalMenu_ZoomIn {
            get {
                return ResourceManager.GetString("NormalMenu_ZoomIn", resourceCulture);
            }
        }
        
        internal static string NormalMenu_ZoomOut {
            get {
                return ResourceManager.GetString("NormalMenu_ZoomOut", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap PublishPlanHS {
            get {
                object obj = ResourceManager.GetObject("PublishPlanHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Refresh16 {
            get {
                object obj = ResourceManager.GetObject("Refresh16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Remove16 {
            get {
                object obj = ResourceManager.GetObject("Remove16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Save_FloppyDisk {
            get {
                object obj = ResourceManager.GetObject("Save_FloppyDisk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ShowMode_l0 {
            get {
                return ResourceManager.GetString("ShowMode_l0", resourceCulture);
            }
        }
        
        internal static string ShowMode_l1 {
            get {
                return ResourceManager.GetString("ShowMode_l1", resourceCulture);
            }
        }
        
        internal static string ShowMode_l2 {
            get {
                return ResourceManager.GetString("ShowMode_l2", resourceCulture);
            }
        }
        
        internal static string SlideMenu_NextPicture {
            get {
                return ResourceManager.GetString("SlideMenu_NextPicture", resourceCulture);
            }
        }
        
        internal static string SlideMenu_NormalShow {
            get {
                return ResourceManager.GetString("SlideMenu_NormalShow", resourceCulture);
            }
        }
        
        internal static string SlideMenu_PauseObj {
            get {
                return ResourceManager.GetString("SlideMenu_PauseObj", resourceCulture);
            }
        }
        
        internal static string SlideMenu_PlayObj {
            get {
                return ResourceManager.GetString("SlideMenu_PlayObj", resourceCulture);
            }
        }
        
        internal static string SlideMenu_PrevPicture {
            get {
                return ResourceManager.GetString("SlideMenu_PrevPicture", resourceCulture);
            }
        }
        
        internal static string SlideMenu_Screen {
            get {
                return ResourceManager.GetString("SlideMenu_Screen", resourceCulture);
            }
        }
        
        internal static string SlideMenu_Setting {
            get {
                return ResourceManager.GetString("SlideMenu_Setting", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_Cancel {
            get {
                return ResourceManager.GetString("SlideShow_Option_Cancel", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_Clear {
            get {
                return ResourceManager.GetString("SlideShow_Option_Clear", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_IntTime {
            get {
                return ResourceManager.GetString("SlideShow_Option_IntTime", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_OK {
            get {
                return ResourceManager.GetString("SlideShow_Option_OK", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_Repeat {
            get {
                return ResourceManager.GetString("SlideShow_Option_Repeat", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_Save {
            get {
                return ResourceManager.GetString("SlideShow_Option_Save", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_ShowMsg {
            get {
                return ResourceManager.GetString("SlideShow_Option_ShowMsg", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_Tip {
            get {
                return ResourceManager.GetString("SlideShow_Option_Tip", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_Title {
            get {
                return ResourceManager.GetString("SlideShow_Option_Title", resourceCulture);
            }
        }
        
        internal static string SlideShow_Option_Trans {
            get {
                return ResourceManager.GetString("SlideShow_Option_Trans", resourceCulture);
            }
        }
        
        internal static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ThumbnailView {
            get {
                object obj = ResourceManager.GetObject("ThumbnailView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Transit_l0 {
            get {
                return ResourceManager.GetString("Transit_l0", resourceCulture);
            }
        }
        
        internal static string Transit_l1 {
            get {
                return ResourceManager.GetString("Transit_l1", resourceCulture);
            }
        }
        
        internal static string Transit_l2 {
            get {
                return ResourceManager.GetString("Transit_l2", resourceCulture);
            }
        }
        
        internal static string Transit_l3 {
            get {
                return ResourceManager.GetString("Transit_l3", resourceCulture);
            }
        }
        
        internal static string Transit_l4 {
            get {
                return ResourceManager.GetString("Transit_l4", resourceCulture);
            }
        }
        
        internal static string Transit_l5 {
            get {
                return ResourceManager.GetString("Transit_l5", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Web_Globe {
            get {
                object obj = ResourceManager.GetObject("Web_Globe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
