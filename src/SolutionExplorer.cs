/*
 * ProjectFilesList saves the text of a TreeView's nodes, together with project properties and a
 * directory, to an XML .prj file and loads it back. Save first mirrors the tree into TreeNodeText
 * records, each linking its first child and next sibling, then serializes the whole object. Load
 * returns the deserialized object and does not touch any TreeView.
 */
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace LorreNo
{
    public struct SolutionExplorerNodeTagInfo
    {
        public SolutionExplorerNodeType type;
      
        public SolutionExplorerNodeTagInfo(SolutionExplorerNodeType t)
        {
            type = t;
        }
    }

    /// <summary>
    /// Stores a tree as first-child and next-sibling links: a root P with children a and b becomes
    /// P, whose FirstChildText is a, whose NextText is b.
    /// </summary>
    public class TreeNodeText
    {
        string _NodeText = string.Empty;
        TreeNodeText _FirstChildText;
        TreeNodeText _NextText;

        public string NodeText
        {
            get { return _NodeText; }
            set { _NodeText = value; }
        }

        public TreeNodeText FirstChildText
        {
            get { return _FirstChildText; }
            set { _FirstChildText = value; }
        }

        public TreeNodeText NextText
        {
            get { return _NextText; }
            set { _NextText = value; }
        }
    }

    public class ProjectFilesList
    {
        ProjectProperties _ProjectProperties = new ProjectProperties();
        public ProjectProperties ProjectProperties
        {
            get { return _ProjectProperties; }
            set { _ProjectProperties = value; }
        }

        TreeNodeText _TextStorage = new TreeNodeText();
        string _Directory = string.Empty;

        public TreeNodeText TextStorage
        {
            get { return _TextStorage; }
            set { _TextStorage = value; }
        }

        public string Directory
        {
            get { return _Directory; }
            set { _Directory = value; }
        }

        private bool Construct(TreeView tw)
        {
            // A fresh root replaces any earlier tree, so text from a previous save never survives.
            // With no nodes the method returns false and Save writes nothing.
            _TextStorage = new TreeNodeText();
            if (tw.Nodes.Count > 0)
            {
                // Starting at the first root also captures the other roots, because AddText
                // follows NextNode.
                AddText(_TextStorage, tw.Nodes[0]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Recurses into the first child and then into the next sibling, so each node is visited
        /// once in depth-first order.
        /// </summary>
        private void AddText(TreeNodeText current, TreeNode tn)
        {
            current.NodeText = tn.Text;
            if (tn.Nodes.Count > 0)
            {
                current.FirstChildText = new TreeNodeText();
                AddText(current.FirstChildText, tn.Nodes[0]);
            }
            if (tn.NextNode != null)
            {
                current.NextText = new TreeNodeText();
                AddText(current.NextText, tn.NextNode);
            }
        }

        public static void Save(ProjectFilesList pfl, TreeView solExp)
        {
            if (pfl.Construct(solExp))
            {
                XmlSerializer writer = new XmlSerializer(typeof(ProjectFilesList));
                // The file name is Directory joined directly to the root text, so Directory must
                // end with a separator. The file is closed even if writing throws.
                using (TextWriter textWriter = new StreamWriter(pfl.Directory + solExp.Nodes[0].Text + ".prj"))
                    writer.Serialize(textWriter, pfl);
            }
        }

        public static ProjectFilesList Load(string filepath)
        {
            ProjectFilesList pfl;
            XmlSerializer reader = new XmlSerializer(typeof(ProjectFilesList));
            // Malformed XML throws InvalidOperationException, and the reader is closed as well.
            using (TextReader textReader = new StreamReader(filepath))
                pfl = (ProjectFilesList)reader.Deserialize(textReader);
            return pfl;
        }
    }

}
