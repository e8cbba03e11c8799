/*
 * Holds user options and stores them as XML in Options.opt beside the executable. Save serializes
 * an instance to that file, replacing any earlier contents, and Load reads it back into a new
 * instance.
 */
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace LorreNo
{
    public class Options
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild an instance in Load.
        /// </summary>
        public Options()
        {
        }

        #region Editor

        /// <summary>
        /// Defaults to false, which is also what Load yields if the element is absent from the
        /// file.
        /// </summary>
        private bool _EditorTextHighlighting = false;
        [
        Browsable(true),
        Category("Options"),
        Description("disable/enable editor window text highlighting. Also, keywords will be editable but they should not be edited")
        ]
        public bool EditorTextHighlighting
        {
            get { return _EditorTextHighlighting; }
            set { _EditorTextHighlighting = value; }
        }
        #endregion

        public static void Save(Options opt)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Options));
            TextWriter writer = new StreamWriter(Application.StartupPath + @"\" + "Options.opt");
            xmlSerializer.Serialize(writer, opt);
            writer.Close();
        }

        /// <summary>
        /// Throws if the file is missing or unreadable.
        /// </summary>
        public static Options Load()
        {
            Options opt;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Options));
            using (TextReader reader = new StreamReader(Application.StartupPath + @"\" + "Options.opt"))
                opt = (Options)xmlSerializer.Deserialize(reader);
            return opt;
        }
    }
}
