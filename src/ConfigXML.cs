/*
 * Loads, defaults, saves and copies a show's settings, picture list and language tables, and
 * unpacks an archive. ConfigXML derives its folder and XML paths from the show file's directory.
 * It reads each XML file or falls back to built-in defaults, then writes all three straight back.
 * Skin and language lists are read before the config so its defaults can use their first entries.
 * saveConfig(filename) copies the show elsewhere with all files and a reload, while publish copies
 * a filtered set without a reload. Zip.extract unpacks an archive from beside the executable into
 * the user's Personal folder.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

using FlashShow.ConfigParse;

namespace FlashShow
{
    /// <summary>
    /// Holds one show's configuration state; every path field is set by loadConfig, so pointing at
    /// another show file means calling loadConfig again.
    /// </summary>
    class ConfigXML
    {
        /// <summary>
        /// Ends with a directory separator so a bare file name can be appended to it; SmallPicPath
        /// is built the same way.
        /// </summary>
        internal string LargePicPath;
        internal string SmallPicPath;
        internal string ShowFilePath;
        internal string[] AvailableSkins;
        internal string[] AvailableLanguages;
        /// <summary>
        /// Has no trailing separator, unlike the two picture paths; getSkins and checkSWF use it
        /// directly or through Path.Combine.
        /// </summary>
        internal string SkinPath; // the current skin's path 

        private string configXmlPath;
        private string imagelistXmlPath;
        private string languageXmlPath;
        private string materialsPath;
        private string xmlPath;

        /// <summary>
        /// These initial instances only supply a runtime type to checkFile; loadConfig replaces
        /// each one with the loaded or default object.
        /// </summary>
        internal Config show_Config = new Config();
        internal PictureList show_PictureList = new PictureList();
        internal Language show_Language = new Language();

        // constructor
        public ConfigXML(string filename)
        {
            // Loading runs inside the constructor, so creating the object also writes all three
            // XML files.
            loadConfig(filename);
        }
        /// <summary>
        /// For a show file at C:\show\index.html, pictures resolve to C:\show\material\original\
        /// and C:\show\material\thumb\, and the XML files to C:\show\xml\.
        /// </summary>
        private void loadConfig(string filename)
        {
            ShowFilePath = filename;
            string filepath = Path.GetDirectoryName(filename);
            LargePicPath = Path.Combine(filepath, "material", "original") + Path.DirectorySeparatorChar;
            SmallPicPath = Path.Combine(filepath, "material", "thumb") + Path.DirectorySeparatorChar;

            SkinPath = Path.Combine(filepath, "skin");
            materialsPath = Path.Combine(filepath, "material");
            xmlPath = Path.Combine(filepath, "xml");
            FileExec.CheckDirectory(LargePicPath);
            FileExec.CheckDirectory(SmallPicPath);
            FileExec.CheckDirectory(SkinPath);
            FileExec.CheckDirectory(xmlPath);
            // These paths embed a backslash inside the combined segment, so they assume Windows
            // separators.
            configXmlPath = Path.Combine(filepath, "xml\\configure.xml");
            imagelistXmlPath = Path.Combine(filepath, "xml\\image.xml");
            languageXmlPath = Path.Combine(filepath, "xml\\languages.xml");

            // The picture list has no built-in content, so a missing image.xml yields an empty
            // list.
            this.show_PictureList = (PictureList)checkFile(this.show_PictureList, imagelistXmlPath);
            this.show_Language = (Language)checkFile(this.show_Language, languageXmlPath);
            getLanguages();
            getSkins();

            // Loaded only after getLanguages and getSkins because a default config takes the first
            // entry of AvailableSkins and AvailableLanguages.
            this.show_Config = (Config)checkFile(this.show_Config, configXmlPath);
            // Overwrites whatever was stored, so the custom transition list always matches the
            // .swf files currently on disk.
            show_Config.CustomFilter.value = getFilter();

            // Writing everything back at once replaces missing or unreadable XML files with the
            // defaults that were just built.
            this.saveConfig();
        }
        /// <summary>
        /// Joins the base names of the .swf files in material\customtransition with commas. For
        /// example, a.swf and b.swf give "a,b", while a missing or empty folder gives "".
        /// </summary>
        private string getFilter()
        {
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(materialsPath, "customtransition"));
            if (dir.Exists)
            {
                FileInfo[] files = dir.GetFiles("*.swf");
                string[] fs = new string[files.Length];
                for (int i = 0;i < files.Length; i++)
                {
                    fs[i] = Path.GetFileNameWithoutExtension(files[i].Name);
                }

                return String.Join(",", fs);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Copies each language entry's value into AvailableLanguages. With no entries the field
        /// keeps its previous value, which is null on first load.
        /// </summary>
        private void getLanguages()
        {
            if (show_Language.Lang.Count > 0)
            {
                AvailableLanguages = new string[show_Language.Lang.Count];
                for (int i = 0; i < show_Language.Lang.Count; i++)
                {
                    AvailableLanguages[i] = show_Language.Lang[i].value;
                }
            }
        }
        /// <summary>
        /// Takes each subfolder name of SkinPath as a skin name. With no subfolders AvailableSkins
        /// keeps its previous value, which is null on first load.
        /// </summary>
        private void getSkins()
        {
            DirectoryInfo path = new DirectoryInfo(SkinPath);
            DirectoryInfo[] dirs = path.GetDirectories();
            if (dirs.Length > 0)
            {
                AvailableSkins = new string[dirs.Length];
                for (int i = 0; i < dirs.Length; i++)
                {
                    AvailableSkins[i] = dirs[i].Name;
                }
            }
        }
        /// <summary>
        /// Returns the object read from file, or a default for obj's type when the file is absent;
        /// obj itself is used only for its runtime type.
        /// </summary>
        private object checkFile(object obj, string file)
        {
            if (!File.Exists(file))
            {
                return setDefault(obj);
            }

            return deserialize(obj, file);
        }
        /// <summary>
        /// Picks the default by runtime type; any type other than Config or Language yields an
        /// empty PictureList.
        /// </summary>
        private object setDefault(object obj)
        {
            if (obj.GetType() == typeof(Config))
            {
                return getDefaultConfig();
            }
            else if (obj.GetType() == typeof(Language))
            {
                return getEnglishLanguage();
            }
            else
            {
                return new PictureList();
            }
        }
        /// <summary>
        /// Builds the built-in settings. It must run after getSkins and getLanguages, since it
        /// reads their arrays.
        /// </summary>
        private Config getDefaultConfig()
        {
            Config config = new Config();

            config.SlideshowOptions.interval = 5.0f;
            config.SlideshowOptions.transition = "None";
            config.SlideshowOptions.repeat = false;
            
            config.BGIcon.value = config_bgIconStyleParam.Style1;
            config.CustomFilter.value = getFilter();
            config.PlayMode.value = config_playModeParam.Normal;
            config.ScreenMode.value = config_screenModeParam.Normal;
            config.ShowMode.value = config_showModeParam.FitPage;
            config.ToolbarMode.value = config_toolbarModeParam.Normal;
            
            // A null array means no skin folders were found, so the default skin name is left
            // empty.
            config.DefaultSkin.value = AvailableSkins == null ? "" : AvailableSkins[0];

            // Each path is the bare file name when that file exists in the skin folder, otherwise
            // "".
            config.LogoPath.value = checkSWF("logo.swf");
            config.AdPath.value = checkSWF("ad.swf");
            config.Language.value = AvailableLanguages == null ? "" : AvailableLanguages[0];

            config.LogoVisible.value = true;
            config.ThumbVisible.value = true;
            config.ShortcutSupport.value = true;
            config.ThumbListMouseSensor.value = true;
            config.ThumbListVisible.value = true;
            config.ColorPickerVisible.value = true;
            config.SupportDownload.value = false;
            config.PictureBorderVisible.value = true;
            config.ShowTips.value = true;
            
            return config;
        }
        private string checkSWF(string file)
        {
            if (File.Exists(Path.Combine(SkinPath, file)))
                return file;
            return "";
        }
        /// <summary>
        /// Builds a single language entry with code "en" from the project's string resources; used
        /// when languages.xml is missing or unreadable.
        /// </summary>
        private static Language getEnglishLanguage()
        {
            Language language = new Language();
            lang english = new lang();

            //ImageMsg
            english.ImageMsg.Title.value = Properties.Resources.ImageMsg_Title;
            english.ImageMsg.Filename.value = Properties.Resources.ImageMsg_Filename;
            english.ImageMsg.UploaderName.value = Properties.Resources.ImageMsg_UploaderName;
            english.ImageMsg.UploadTime.value = Properties.Resources.ImageMsg_UploadTime;
            english.ImageMsg.Thumb.value = Properties.Resources.ImageMsg_Thumb;
            english.ImageMsg.Note.value = Properties.Resources.ImageMsg_Note;

            //Transit
            english.Transit.l0.value = Properties.Resources.Transit_l0;
            english.Transit.l1.value = Properties.Resources.Transit_l1;
            english.Transit.l2.value = Properties.Resources.Transit_l2;
            english.Transit.l3.value = Properties.Resources.Transit_l3;
            english.Transit.l4.value = Properties.Resources.Transit_l4;
            english.Transit.l5.value = Properties.Resources.Transit_l5;

            //ShowMode
            english.ShowMode.l0.value = Properties.Resources.ShowMode_l0;
            english.ShowMode.l1.value = Properties.Resources.ShowMode_l1;
            english.ShowMode.l2.value = Properties.Resources.ShowMode_l2;

            //NormalMenu
            english.NormalMenu.ZoomIn.value = Properties.Resources.NormalMenu_ZoomIn;
            english.NormalMenu.ZoomOut.value = Properties.Resources.NormalMenu_ZoomOut;
            english.NormalMenu.RollRight.value = Properties.Resources.NormalMenu_RollRight;
            english.NormalMenu.RollLeft.value = Properties.Resources.NormalMenu_RollLeft;
            english.NormalMenu.NextPicture.value = Properties.Resources.NormalMenu_NextPicture;
            english.NormalMenu.PrevPicture.value = Properties.Resources.NormalMenu_PrevPicture;
            english.NormalMenu.Horizontal.value = Properties.Resources.NormalMenu_Horizontal;
            english.NormalMenu.Vertical.value = Properties.Resources.NormalMenu_Vertical;
            english.NormalMenu.ActualSize.value = Properties.Resources.NormalMenu_ActualSize;
            english.NormalMenu.FitPage.value = Properties.Resources.NormalMenu_FitPage;
            english.NormalMenu.Screen.value = Properties.Resources.NormalMenu_Screen;
            english.NormalMenu.SlideShow.value = Properties.Resources.NormalMenu_SlideShow;


            //Color_image
            english.C_image.InputClew.value = Properties.Resources.C_image_InputClew;

            //SlideShow_Option
            english.SlideShow_Option.Title.value = Properties.Resources.SlideShow_Option_Title;
            english.SlideShow_Option.Trans.value = Properties.Resources.SlideShow_Option_Trans;
            english.SlideShow_Option.IntTime.value = Properties.Resources.SlideShow_Option_IntTime;
            english.SlideShow_Option.ShowMsg.value = Properties.Resources.SlideShow_Option_ShowMsg;
            english.SlideShow_Option.Save.value = Properties.Resources.SlideShow_Option_Save;
            english.SlideShow_Option.OK.value = Properties.Resources.SlideShow_Option_OK;
            english.SlideShow_Option.Cancel.value = Properties.Resources.SlideShow_Option_Cancel;
            english.SlideShow_Option.Repeat.value = Properties.Resources.SlideShow_Option_Repeat;
            english.SlideShow_Option.Clear.value = Properties.Resources.SlideShow_Option_Clear;
            english.SlideShow_Option.Tip.value = Properties.Resources.SlideShow_Option_Tip;

            //SlideMenu
            english.SlideMenu.PlayObj.value = Properties.Resources.SlideMenu_PlayObj;
            english.SlideMenu.PauseObj.value = Properties.Resources.SlideMenu_PauseObj;
            english.SlideMenu.NormalShow.value = Properties.Resources.SlideMenu_NormalShow;
            english.SlideMenu.Screen.value = Properties.Resources.SlideMenu_Screen;
            english.SlideMenu.NextPicture.value = Properties.Resources.SlideMenu_NextPicture;
            english.SlideMenu.PrevPicture.value = Properties.Resources.SlideMenu_PrevPicture;
            english.SlideMenu.Setting.value = Properties.Resources.SlideMenu_Setting;

            english.value = "en";


            language.Lang.Add(english);
            return language;
        }

        /// <summary>
        /// Deserializes file as obj's runtime type. Any parse failure falls back to setDefault
        /// instead of throwing, so a corrupt file is replaced by defaults on the next save.
        /// </summary>
        private object deserialize(object obj, string file)
        {
            object tObj;
            Type sType = obj.GetType();
            XmlSerializer serializer = new XmlSerializer(sType);
            // The reader is opened outside the try so the same Close call below covers both the
            // parsed result and the fallback.
            StreamReader sr = new StreamReader(file);

            try
            {
                tObj = serializer.Deserialize(sr);
            }
            catch (Exception)
            {
                tObj = setDefault(obj);
            }

            sr.Close();
            return tObj;
        }
        /// <summary>
        /// Writes obj as XML, overwriting filename. Errors are shown in a message box and not
        /// rethrown, so the caller carries on.
        /// </summary>
        private static void Serialize(object obj, string filename)
        {
            Type sType = obj.GetType();

            try
            {
                XmlSerializer serializer = new XmlSerializer(sType);
                StreamWriter sw = new StreamWriter(filename);

                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // xsi and xsd namespace declarations to the root element.
                ns.Add("", "");

                serializer.Serialize(sw, obj, ns);
                sw.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        ///<summary>
        ///	保存配置信息的方法
        ///</summary>
        public void saveConfig()
        {
            // Writes to the paths computed by the most recent loadConfig.
            Serialize(this.show_Config, this.configXmlPath);
            Serialize(this.show_PictureList, this.imagelistXmlPath);
            Serialize(this.show_Language, this.languageXmlPath);
        }
        /// <summary>
        /// Save configuration to a file,if the current directory is different from the file, a copy-and-paste action will be taken
        /// </summary>
        /// <param name="filename"></param>
        public void saveConfig(string filename)
        {
            // Saving in place first means the copied xml folder carries the current settings.
            saveConfig();
            string path = Path.GetDirectoryName(filename);
            FileExec.CheckDirectory(path);

            // Copies the show file only when the target differs; File.Copy overwrites an existing
            // target.
            if (ShowFilePath != filename)
            {
                try
                {
                    File.Copy(ShowFilePath, filename, true);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            // Folder contents are copied only when the target is a different directory, with the
            // "*.*" pattern for all three folders.
            if (path != Path.GetDirectoryName(ShowFilePath))
            {
                FileExec.CopyDirectory(SkinPath, path, "*.*");
                FileExec.CopyDirectory(xmlPath, path, "*.*");
                FileExec.CopyDirectory(materialsPath, path, "*.*");
            }
            // Reloading repoints every path and object at the new location, so later saves go to
            // the copy.
            if (File.Exists(filename))
                loadConfig(filename);
        }
        /// <summary>
        /// Works like saveConfig(filename), but copies only image and .swf files from the skin
        /// folder, only .xml files, and only the materials the config and picture list reference.
        /// It does not reload, so this object stays bound to the original show.
        /// </summary>
        public void publish(string filename)
        {
            saveConfig();
            string path = Path.GetDirectoryName(filename);
            FileExec.CheckDirectory(path);

            if (ShowFilePath != filename)
            {
                try
                {
                    File.Copy(ShowFilePath, filename, true);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            if (path != Path.GetDirectoryName(ShowFilePath))
            {
                FileExec.CopyDirectory(SkinPath, path, "*.swf;*.gif;*.jpg;*.jpeg;*.png");
                FileExec.CopyDirectory(xmlPath, path, "*.xml");
                CopyMaterials(path);
            }
        }
        /// <summary>
        /// Copies three groups into rootpath\material: transitions named in CustomFilter, each
        /// picture's original by Filename, and each picture's thumbnail by Thumb.
        /// </summary>
        private void CopyMaterials(string rootpath)
        {
            List<string> flist = new List<string>();

            //Copy Customtransition
            string target = Path.Combine(rootpath, "material\\customtransition\\");
            // Rebuilds file paths from the comma list; for example, "a,b" gives
            // customtransition\a.swf and customtransition\b.swf.
            string[] list = show_Config.CustomFilter.value.Split(',');
            foreach (string s in list)
            {
                flist.Add(Path.Combine(materialsPath, "customtransition\\" + s + ".swf"));
            }
            if (flist.Count > 0)
            {
                FileExec.CopyFiles(target, flist.ToArray());
            }

            //Copy Originalpics
            target = Path.Combine(rootpath, "material\\original\\");
            flist = new List<string>();
            foreach (ImagePic pic in this.show_PictureList.Image)
            {
                flist.Add(Path.Combine(LargePicPath, pic.Filename.value));
            }
            if (flist.Count > 0)
            {
                FileExec.CopyFiles(target, flist.ToArray());
            }

            //Copy smallpics
            target = Path.Combine(rootpath, "material\\thumb\\");
            flist = new List<string>();
            foreach (ImagePic pic in this.show_PictureList.Image)
            {
                flist.Add(Path.Combine(SmallPicPath, pic.Thumb.value));
            }
            if (flist.Count > 0)
            {
                FileExec.CopyFiles(target, flist.ToArray());
            }
        }
    }



    /// <summary>
    /// Unpacks Show.zip from the application folder into a fixed subfolder of the user's Personal
    /// folder.
    /// </summary>
    static class Zip
    {
        /// <summary>
        /// 从文件中读取压缩文件
        /// </summary>
        public static void extract()
        {
            string filepath = Application.StartupPath;
            string file = Path.Combine(filepath, "Show.zip");

            if (File.Exists(file))
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                path = Path.Combine(path, "CydaTro\\MediaShow");
                
                string tempfilepath = Path.Combine(path, "deploy");
                // Any earlier deploy folder is removed first, so no files from a previous
                // extraction remain there.
                if (Directory.Exists(tempfilepath))
                {
                    FileExec.DeleteDirectory(tempfilepath);
                }
                string basePath = Path.GetFullPath(path);
                // The trailing separator keeps the prefix test below from accepting a sibling
                // folder whose name only starts with the same text.
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(file)))
                {
                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // Resolving the full path collapses ".." segments, so the prefix check
                        // sees where the entry would actually land; entries resolving outside the
                        // base folder are skipped.
                        string filename = Path.GetFullPath(Path.Combine(path, theEntry.Name));
                        if (!filename.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        string directoryName = Path.GetDirectoryName(filename);
                        string fileName = Path.GetFileName(filename);

                        // 创建目录   
                        if (directoryName.Length > 0)
                        {
                            Directory.CreateDirectory(directoryName);
                        }
                        // Directory entries end with a separator and give an empty file name, so
                        // only their folder is created.
                        if (fileName != String.Empty)
                        {
                            using (FileStream streamWriter = File.Create(filename))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                // Copies the current entry in 2048-byte chunks; Read returns 0 at
                                // the end of that entry, not at the end of the whole archive.
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            } 
            else
            {
                // Without the archive there is nothing to run, so the application is asked to
                // exit.
                MessageBox.Show("Program file is not found!\nSafe to exit.");
                Application.Exit();
            }
        }
    }
}
