/*
 * Provides a small form for editing a hardware library in a property grid and storing it as XML.
 * One HwLibrary instance is shared by all handlers: opening a file replaces it, the grid edits it
 * in place, and the save paths write it out. The buttons only configure and show dialogs. The work
 * happens in the dialogs' FileOk handlers, which run only when the user confirms a file, so
 * cancelling changes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorreNo
{
    public partial class HwLibraryCreator : Form
    {
        /// <summary>
        /// The library currently shown and edited; it starts as an empty library with no items.
        /// </summary>
        HwLibrary CurrentLibrary = new HwLibrary();
        /// <summary>
        /// Empty until a file is opened successfully or chosen in the save dialog; while it is
        /// empty, the Save button does nothing.
        /// </summary>
        private string currentFilePath = string.Empty;
        public HwLibraryCreator()
        {
            InitializeComponent();
        }

        private void btnNewHWL_Click(object sender, EventArgs e)
        {
            sfdSaveHWL.Title = "Save Your Hardware Library...";
            sfdSaveHWL.FileName = "NewHWL.hwl";
            sfdSaveHWL.Filter = "Hardware Library Files (*.hwl)|*.hwl";
            sfdSaveHWL.FilterIndex = 1;
            // The chosen path is handled in sfdSaveHWL_FileOk, not through the return value here.
            sfdSaveHWL.ShowDialog();

        }

        private void btnOpenHWL_Click(object sender, EventArgs e)
        {
            ofdOpenHWL.Title = "Open an Hardware Library File...";
            ofdOpenHWL.Filter = "Hardware Library Files (*.hwl)|*.hwl";
            ofdOpenHWL.FilterIndex = 1;
            ofdOpenHWL.ShowDialog();

        }

        private void btnSaveHWL_Click(object sender, EventArgs e)
        {
            // Writes the in-memory library, including any edits made in the grid, over the file
            // last opened or saved.
            if (currentFilePath != string.Empty)
                HwLibrary.Save(CurrentLibrary, currentFilePath);
        }

        /// <summary>
        /// The path is recorded after Load, so a file that is no library is refused with a
        /// message, and Save keeps writing the old library to its own file.
        /// </summary>
        private void ofdOpenHWL_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                CurrentLibrary = HwLibrary.Load(ofdOpenHWL.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                return;
            }
            currentFilePath = ofdOpenHWL.FileName;
            // Showing the loaded object in the grid makes later grid edits change CurrentLibrary
            // directly.
            pgHWL.SelectedObject = CurrentLibrary;
        }

        private void sfdSaveHWL_FileOk(object sender, CancelEventArgs e)
        {
            // Writes whichever library is in memory to the chosen file, either the initial empty
            // one or one loaded earlier. From then on, the Save button targets this path.
            currentFilePath = sfdSaveHWL.FileName;
            HwLibrary.Save(CurrentLibrary, sfdSaveHWL.FileName);
            pgHWL.SelectedObject = CurrentLibrary;
        }

        private void pgHWL_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {

        }
    }

    public class HwLibraryItem
    {
        private string _Name = string.Empty;
        [Category("Configuration")]
        [Description("the name of the component, which is owner of the following values"), Browsable(true)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private Resources _ModuleResources = new Resources();
        [Category("Configuration")]
        [Browsable(true)]
        public Resources Resources
        {
            get { return _ModuleResources; }
            set { _ModuleResources = value; }
        }
        private int _Cycle = 4;
        [Category("Configuration")]
        [Browsable(true), Description("execution delay of hardware")]
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }
        private string _LibraryFile = string.Empty;
        [Category("Configuration")]
        [Description("if this value is not empty, Resources and Cycle information will be extracted from this file in low-level design"), Browsable(true)]
        public string LibraryFile
        {
            get { return _LibraryFile; }
            set { _LibraryFile = value; }
        }

        private List<FunctionType> _Functions = new List<FunctionType>();
        [Browsable(true), Category("Abstraction"), Description("access via these methods to components' functionality")]
        public List<FunctionType> Functions
        {
            get { return _Functions; }
            set { _Functions = value; }
        }
        public override string ToString()
        {
            // With a library file, the text is only the name and the file. Otherwise it is the
            // name, the Resources text and Cycle, joined by commas. Example: an item named X with
            // no library file and the default Cycle gives X, then the Resources text, then 4.
            if (_LibraryFile != string.Empty)
                return _Name + "," + _LibraryFile;
            return _Name + "," + _ModuleResources.ToString() + "," + _Cycle;
        }
    }

    /// <summary>
    /// This class represents a hardware library.
    /// Using attributes like (Description,Category) helps user by providing contextual help. 
    /// Using XML serialization, it is much easier to save the HW library content.
    /// </summary>
    public class HwLibrary
    {
        private string _Name = string.Empty;
        [Description("the name of the library"), Browsable(true)]
        [Category("Configuration")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private List<HwLibraryItem> _HwLibraryItems = new List<HwLibraryItem>();
        [Browsable(true), Category("Configuration"), Description("the items in the library")]
        public List<HwLibraryItem> HwLibraryItems
        {
            get { return _HwLibraryItems; }
            set { _HwLibraryItems = value; }
        }
        /// <summary>
        /// XmlSerializer writes the public read/write properties of HwLibrary and of the objects
        /// they hold, so Name and every item reach the file. StreamWriter replaces any existing
        /// content at the path.
        /// </summary>
        public static void Save(HwLibrary hwl, string filepath)
        {
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(HwLibrary));
            System.IO.TextWriter w = new System.IO.StreamWriter(filepath);
            xs.Serialize(w, hwl);
            w.Close();
        }
        /// <summary>
        /// The reader is closed even if Deserialize throws.
        /// </summary>
        public static HwLibrary Load(string filepath)
        {
            HwLibrary temp;
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(HwLibrary));
            using (System.IO.TextReader r = new System.IO.StreamReader(filepath))
                temp = (HwLibrary)xs.Deserialize(r);
            return temp;
        }
    }
}
