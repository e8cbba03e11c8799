/*
 * Each block is a Windows Forms button on a design page that links to other blocks by storing
 * their control names in a table of (Structure, name) pairs and finding them again through its
 * parent's Controls. Because of that lookup, links resolve only while the blocks share one parent.
 * NameAssign writes a link and, for some kinds, a back link on the other block, then Moved lays
 * out the Stepper chain, the Following block and the connection points. UpdateRefList turns the
 * expressions into a RefList, which CycleExpression, GetRefGroups and ReferenceTextUpdate read, so
 * it has to run again after the expressions change. EditorTextGet and GetRefGroups walk a block's
 * body through ChainGet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorreNo
{
    /// <summary>
    /// The base of every block drawn on a page. It keeps the links to other blocks by name, the
    /// item types it accepts, the expressions and references of the block, and the state that is
    /// saved with a page through ModuleType.
    /// </summary>
    public class BaseModule : Button
    {
        #region Types and Variables
        /// <summary>
        /// Static, so a change through KeywordSeperator affects the header lines EditorTextGet
        /// writes for every block.
        /// </summary>
        private static string _KeywordSeperator = "::";
        /// <summary>
        /// Link table. NameAssign keeps one entry for single-valued kinds and lets ExpandedList,
        /// BusClient and Interface hold several, in the order they were added.
        /// </summary>
        private List<TypeName> _TypeNameTable = new List<TypeName>();
        /// <summary>
        /// Only ItemTypeAssign adds entries, repeats included, and nothing removes them; this table
        /// has no ModuleData property, so it is not among the saved fields.
        /// </summary>
        private List<TypeItemType> _TypeItemTypeTable = new List<TypeItemType>();
        private List<SingleExpression> _MultipleExpressions = new List<SingleExpression>();
        /// <summary>
        /// Derived from _MultipleExpressions; UpdateRefList replaces the whole object rather than
        /// editing it.
        /// </summary>
        private RefList _RefList = new RefList();
        private Resources _Resources = new Resources();
        private List<FunctionType> _Functions = new List<FunctionType>();
        private List<Interrupt> _InterruptList = new List<Interrupt>();
        private OperandType _OperandType = new OperandType();
        private string _EditorText = string.Empty;
        /// <summary>
        /// No ModuleData attribute, unlike _EditorText, so this text is not saved with the page.
        /// </summary>
        private string _EditorTextCanditate = string.Empty;
        private int _IterationCount = 1;
        private int _Probability = 99;
        private int _Cycle = 1;
        /// <summary>
        /// Set to the owner's depth plus one when a BlockOwner link is assigned; it is copied once
        /// at that time.
        /// </summary>
        private int _Depth = 0;
        /// <summary>
        /// Cleared on a block when it becomes the Stepper, Following or first body block of another
        /// block.
        /// </summary>
        private bool _CanMove = true;
        /// <summary>
        /// Counts the connection points this block created through AddInterfaceBinary; the other
        /// block of each pair does not count them.
        /// </summary>
        private int _InterfaceCount = 0;
        /// <summary>
        /// Re-entry guard for ReferenceTextUpdate; while true, further calls return at once.
        /// </summary>
        private bool _ReferenceTextUpdating = false;
        #endregion

        public BaseModule()
        {
        }

        #region Saved Properties
        /// <summary>
        /// Hides Control.Name only to add the save and grid attributes; the value still lives in
        /// the base control, and links elsewhere store it.
        /// </summary>
        [ModuleData, Browsable(false)]
        public new string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        [ModuleData]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Saves position and size together; setting it moves the control but does not call Moved,
        /// so linked blocks are not laid out again.
        /// </summary>
        [ModuleData, Browsable(false)]
        public Rectangle ModuleBounds
        {
            get { return Bounds; }
            set { Bounds = value; }
        }

        [ModuleData]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [ModuleData, Browsable(false)]
        public new AutoSizeMode AutoSizeMode
        {
            get { return base.AutoSizeMode; }
            set { base.AutoSizeMode = value; }
        }

        [ModuleData, Browsable(false)]
        public FontStyle FontStyle
        {
            get { return Font.Style; }
            // A Font cannot be changed in place, so a new one is built that keeps the family,
            // size, unit and character set and swaps only the style.
            set { Font = new Font(Font.FontFamily, Font.Size, value, Font.Unit, Font.GdiCharSet); }
        }

        [ModuleData, Browsable(false)]
        public float FontSize
        {
            get { return Font.Size; }
            // As with FontStyle, a new Font is built and only the size changes.
            set { Font = new Font(Font.FontFamily, value, Font.Style, Font.Unit, Font.GdiCharSet); }
        }

        [ModuleData, ReadOnly(true), Category("Links")]
        public int Depth
        {
            get { return _Depth; }
            set { _Depth = value; }
        }

        [ModuleData, Browsable(false)]
        public bool CanMove
        {
            get { return _CanMove; }
            set { _CanMove = value; }
        }

        [ModuleData, Browsable(false)]
        public virtual string EditorText
        {
            get { return _EditorText; }
            set { _EditorText = value; }
        }

        [ModuleData, Category("Execution")]
        public virtual int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

        [ModuleData, Category("Execution")]
        public virtual int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        [ModuleData, Category("Execution")]
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }

        [ModuleData, ReadOnly(true), Category("Links")]
        public List<TypeName> TypeNameTable
        {
            get { return _TypeNameTable; }
            set { _TypeNameTable = value; }
        }

        [ModuleData, Browsable(false)]
        public List<SingleExpression> MultipleExpressions
        {
            get { return _MultipleExpressions; }
            // The setter keeps the given list object itself, so a caller that hands in another
            // block's list shares it.
            set { _MultipleExpressions = value; }
        }

        [ModuleData, Browsable(false)]
        public RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }

        [ModuleData, Category("Configuration")]
        public Resources Resources
        {
            get { return _Resources; }
            set { _Resources = value; }
        }

        [ModuleData, Browsable(false)]
        public List<FunctionType> Functions
        {
            get { return _Functions; }
            set { _Functions = value; }
        }

        [ModuleData, Browsable(false)]
        public List<Interrupt> InterruptList
        {
            get { return _InterruptList; }
            set { _InterruptList = value; }
        }
        #endregion

        #region Other Properties
        public static string KeywordSeperator
        {
            get { return _KeywordSeperator; }
            set { _KeywordSeperator = value; }
        }

        [Browsable(false)]
        public string EditorTextCanditate
        {
            get { return _EditorTextCanditate; }
            set { _EditorTextCanditate = value; }
        }

        [Browsable(false)]
        public OperandType OperandType
        {
            get { return _OperandType; }
            set { _OperandType = value; }
        }

        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _InterfaceCount; }
            set { _InterfaceCount = value; }
        }

        /// <summary>
        /// The length in cycles of this block's expressions, as the resource scheduler places them.
        /// </summary>
        [Category("Execution")]
        public int CycleExpression
        {
            get
            {
                // With no expressions or no RefList the scheduler is not called and the length is
                // 0; otherwise the schedule is computed fresh on every read.
                if (_MultipleExpressions == null || _MultipleExpressions.Count == 0 || _RefList == null)
                    return 0;
                // Example: a 2-cycle ADD followed by a line whose ADD must wait for the same
                // operator starts the second ADD at 2 and ends at 4, so this returns 4.
                return ResourceScheduleResults.ResourceSchedule(_MultipleExpressions, _RefList).MaximumEnd;
            }
        }

        /// <summary>
        /// Stepper or Following when this block is that link of its Previous block, else None.
        /// </summary>
        [Browsable(false)]
        public Structure Type
        {
            get
            {
                // Reads the back link first, then checks whether that block still names this one.
                // Stepper is tested before Following, and a back link the other block no longer
                // confirms gives None.
                BaseModule previous = LinkedGet(Structure.Previous);
                if (previous != null && previous.NameGet(Structure.Stepper) == Name)
                    return Structure.Stepper;
                if (previous != null && previous.NameGet(Structure.Following) == Name)
                    return Structure.Following;
                return Structure.None;
            }
        }
        #endregion

        #region Links
        /// <summary>
        /// Returns the first matching entry; the empty string means no link, and callers test for
        /// it rather than null.
        /// </summary>
        public string NameGet(Structure s)
        {
            foreach (TypeName t in _TypeNameTable)
                if (t.Type == s)
                    return t.Name;
            return string.Empty;
        }

        public string[] NameListGet(Structure s)
        {
            List<string> names = new List<string>();
            foreach (TypeName t in _TypeNameTable)
                if (t.Type == s)
                    names.Add(t.Name);
            return names.ToArray();
        }

        /// <summary>
        /// ExpandedList, BusClient and Interface hold many names; every other link holds one, so a
        /// new assign replaces the old. The other block gets the back link that the form reads.
        /// </summary>
        public void NameAssign(Structure s, BaseModule bm)
        {
            // For the multi-valued kinds a name already present is skipped, and no back link is
            // written and no layout is done.
            if (s == Structure.ExpandedList || s == Structure.BusClient || s == Structure.Interface)
            {
                if (Array.IndexOf(NameListGet(s), bm.Name) < 0)
                    _TypeNameTable.Add(new TypeName(s, bm.Name));
                return;
            }
            // For single-valued kinds the old entry is removed before the new one is added; a
            // block with an empty Name leaves the link cleared.
            NameSwitch(s, bm.Name);
            switch (s)
            {
                // The first body block gets a back link to its owner and is pinned in place.
                case Structure.ExpandedListFirst:
                    bm.NameSwitch(Structure.ExpandedListFirstItem, Name);
                    bm.CanMove = false;
                    break;
                case Structure.Stepper:
                case Structure.Following:
                    // The Stepper or Following block gets a Previous back link and is pinned, and
                    // this block re-lays out its chain at once.
                    bm.NameSwitch(Structure.Previous, Name);
                    bm.CanMove = false;
                    Moved();
                    break;
                case Structure.BlockOwner:
                    Depth = bm.Depth + 1;
                    break;
            }
        }

        public void NameRemove(Structure s)
        {
            // Removes every entry of the kind, so for multi-valued kinds all names go at once.
            _TypeNameTable.RemoveAll(delegate(TypeName t) { return t.Type == s; });
        }

        public void NameSwitch(Structure s, string name)
        {
            NameRemove(s);
            // An empty name only clears the link, which is how a link is removed by name.
            if (name != string.Empty)
                _TypeNameTable.Add(new TypeName(s, name));
        }

        /// <summary>
        /// Clips the block to the path. Setting Region repaints the block, so a paint sets it only
        /// when the path gives another region.
        /// </summary>
        protected void RegionUpdate(System.Drawing.Drawing2D.GraphicsPath gp, Graphics g)
        {
            Region region = new Region(gp);
            // Equality is tested in the context of the given Graphics. An equal region is disposed
            // because it is never used; a different one is handed to the control.
            if (Region == null || !Region.Equals(region, g))
                Region = region;
            else
                region.Dispose();
        }

        /// <summary>
        /// The block on the same page that the link names, or null.
        /// </summary>
        private BaseModule LinkedGet(Structure s)
        {
            string name = NameGet(s);
            // Returns null with no parent or no link, with no control under that name, or when
            // that control is not a BaseModule.
            if (name == string.Empty || Parent == null)
                return null;
            return Parent.Controls[name] as BaseModule;
        }

        public void ItemTypeAssign(ItemTypeOwner owner, params ItemType[] items)
        {
            foreach (ItemType item in items)
                _TypeItemTypeTable.Add(new TypeItemType(owner, item));
        }

        public bool ItemTypeIsValid(ItemTypeOwner owner, ItemType item)
        {
            foreach (TypeItemType t in _TypeItemTypeTable)
                if (t.Type == owner && t.Item == item)
                    return true;
            return false;
        }

        /// <summary>
        /// Joins this block and the other through a new connection point placed between them.
        /// </summary>
        public void AddInterfaceBinary(BaseModule other)
        {
            // Parent must be set, since the new point is added to the parent's controls. It is
            // added before Moved runs so the name lookups in Moved can find it.
            InterfaceCore interfaceCore = new InterfaceCore(this, other);
            InterfaceCount++;
            InterfaceCore.InterfaceCounterGlobal++;
            Parent.Controls.Add(interfaceCore);
            // Both blocks store the point's name under Interface, so either block's Moved
            // re-centres it.
            NameAssign(Structure.Interface, interfaceCore);
            other.NameAssign(Structure.Interface, interfaceCore);
            Moved();
        }

        /// <summary>
        /// Puts the Following block below this block and its Stepper chain, moves it in turn, and
        /// centres each connection point between its two blocks.
        /// </summary>
        public virtual void Moved()
        {
            // Without a parent no linked block can be found, so nothing is laid out.
            if (Parent == null)
                return;
            // bottom steps down the Stepper chain, each block 20 px right of and 5 px below the
            // one before, using its own size. Only the Following block and the connection points
            // are given new bounds here.
            Rectangle bottom = Bounds;
            for (BaseModule b = LinkedGet(Structure.Stepper); b != null; b = b.LinkedGet(Structure.Stepper))
                bottom = new Rectangle(bottom.X + 20, bottom.Bottom + 5, b.Width, b.Height);
            BaseModule following = LinkedGet(Structure.Following);
            if (following != null)
            {
                // The Following block keeps this block's X and goes 5 px below the last Stepper.
                // Example: this block at (100,100,80,40) and one 30 px Stepper give bottom.Bottom
                // 175, so the Following block is placed at y 180. Its own Moved then lays out its
                // chain in turn.
                following.SetBounds(Bounds.X, bottom.Bottom + 5, following.Width, following.Height);
                following.Moved();
            }
            foreach (string name in NameListGet(Structure.Interface))
            {
                // Each point is centred on the midpoint of the centres of its From and To blocks.
                // Example: blocks at (0,0,100,100) and (300,0,100,50) give Left (50+350-width)/2
                // and Top (50+25-height)/2, with integer division.
                BaseModule point = Parent.Controls[name] as BaseModule;
                BaseModule from = point == null ? null : point.LinkedGet(Structure.From);
                BaseModule to = point == null ? null : point.LinkedGet(Structure.To);
                if (from != null && to != null)
                    point.SetBounds((from.Left + from.Width / 2 + to.Left + to.Width / 2 - point.Width) / 2,
                        (from.Top + from.Height / 2 + to.Top + to.Height / 2 - point.Height) / 2, point.Width, point.Height);
            }
        }
        #endregion

        #region References
        /// <summary>
        /// Rebuilds RefList from the expressions: each operator with its resources, and each operand
        /// that is not a sub-expression of the same expression.
        /// </summary>
        public void UpdateRefList()
        {
            RefList refList = new RefList();
            // The name and depth are copied from the block when this runs, not when the list is
            // read.
            refList.Name = Name;
            refList.Depth = Depth;
            foreach (SingleExpression singleExpression in _MultipleExpressions)
            {
                foreach (SubExpression subExpression in singleExpression)
                {
                    // An assignment adds no operator reference. A trailing '?' is dropped, so
                    // "ADD?" and "ADD" count as one operator.
                    if (subExpression.OpName != "=")
                        refList.AddRefPlusResources(subExpression.OpName.TrimEnd('?'), subExpression.Resources);
                    // Index 0 holds the operator's own name, so operands start at 1. An operand
                    // that names another sub-expression of the same line is an intermediate result
                    // and is not referenced, so in c.MUL feeding ADD with "a" only "a" counts.
                    for (int i = 1; i < subExpression.OperandNames.Count; i++)
                        if (singleExpression[subExpression.OperandNames[i]] == null)
                            refList.AddRef(subExpression.OperandNames[i]);
                }
            }
            // Assigned through the property, so the old list is dropped as a whole.
            RefList = refList;
        }

        /// <summary>
        /// Adds one RefList a level: level 0 holds this block's references, level k those of the
        /// blocks k levels down in its body.
        /// </summary>
        public void GetRefGroups(RefGroup refGroup)
        {
            List<BaseModule> level = new List<BaseModule>();
            level.Add(this);
            // Breadth-first: the loop ends when a level finds no body blocks. Example: a function
            // whose body is an If followed by an Expressions block, with the If holding one more
            // block, gives levels 0, 1 and 2.
            for (int depth = 0; level.Count > 0; depth++)
            {
                RefList merged = new RefList();
                merged.Name = Name + "L" + depth.ToString();
                merged.Depth = depth;
                List<BaseModule> next = new List<BaseModule>();
                foreach (BaseModule bm in level)
                {
                    if (bm.RefList != null)
                    {
                        // The merge works on fresh Ref copies with the same counts, so each
                        // block's own Ref objects keep their counts.
                        RefList copy = new RefList();
                        foreach (Ref r in bm.RefList)
                        {
                            Ref c = new Ref(r.Name, r.Resources);
                            c.RefCount = r.RefCount;
                            c.InstanceCount = r.InstanceCount;
                            copy.Add(c);
                        }
                        merged.AddRefRange(copy);
                    }
                    // The next level is the whole body chain from its first block, including every
                    // Stepper and Following block reached from it.
                    BaseModule first = bm.LinkedGet(Structure.ExpandedListFirst);
                    if (first != null)
                        first.ChainGet(next);
                }
                refGroup.Add(merged);
                level = next;
            }
        }

        /// <summary>
        /// This block and, at the same level, the blocks that its Stepper and Following name.
        /// </summary>
        private void ChainGet(List<BaseModule> chain)
        {
            // Already-listed blocks are skipped, which stops at cycles and repeats. Order is
            // depth-first: a block, its Stepper chain, then its Following block.
            if (chain.Contains(this))
                return;
            chain.Add(this);
            BaseModule b = LinkedGet(Structure.Stepper);
            if (b != null)
                b.ChainGet(chain);
            b = LinkedGet(Structure.Following);
            if (b != null)
                b.ChainGet(chain);
        }

        /// <summary>
        /// Keeps the refCount of a general's or an array's data equal to the references to its
        /// refName in the RefLists of the blocks on the same page.
        /// </summary>
        public void ReferenceTextUpdate()
        {
            if (_ReferenceTextUpdating || Parent == null)
                return;
            _ReferenceTextUpdating = true;
            // Only a GeneralModule or an ArrayModule has a refName; for other blocks refName stays
            // null, nothing is counted and nothing is set.
            GeneralType general = this is GeneralModule ? ((GeneralModule)this).General : null;
            ArrayType array = this is ArrayModule ? ((ArrayModule)this).Array : null;
            string refName = general != null ? general.refName : array != null ? array.refName : null;
            int count = 0;
            // Sums the count under refName over every BaseModule on the page, this one included.
            // Example: one block whose RefList holds "a" twice gives 2.
            foreach (Control c in Parent.Controls)
            {
                BaseModule bm = c as BaseModule;
                if (refName != null && bm != null && bm.RefList != null && bm.RefList[refName] != null)
                    count += bm.RefList[refName].RefCount;
            }
            if (general != null)
                general.refCount = count;
            if (array != null)
                array.refCount = count;
            _ReferenceTextUpdating = false;
        }
        #endregion

        #region Editor Text
        /// <summary>
        /// Appends a header line, the block's text and then its body, a level down between the
        /// INDENT and DEINDENT markers.
        /// </summary>
        public void EditorTextGet(ref string text)
        {
            // Tag must hold an SComponentTag; the header is its ItemType name, the separator and
            // the control Name.
            text += Enum.GetName(typeof(ItemType), ((SComponentTag)Tag).type) + KeywordSeperator + Name + "\n";
            string editorText = EditorText;
            if (!string.IsNullOrEmpty(editorText))
                text += editorText.EndsWith("\n") ? editorText : editorText + "\n";
            BaseModule first = LinkedGet(Structure.ExpandedListFirst);
            if (first != null)
            {
                List<BaseModule> body = new List<BaseModule>();
                first.ChainGet(body);
                // The markers get no newline of their own, so the first body header follows
                // "INDENT" directly. Body blocks recurse, so nested bodies nest the markers.
                text += "INDENT";
                foreach (BaseModule bm in body)
                    bm.EditorTextGet(ref text);
                text += "DEINDENT";
            }
        }
        #endregion

        public ModuleType Serialize()
        {
            return ModuleType.Serialize(this);
        }
    }
}
