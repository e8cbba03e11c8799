/*
 * Defines the design-language block for a loop as a flat, auto-sizing control with a fixed look. A
 * static counter shared by every LoopModule gives each new instance its label, its control name
 * and its order number. Its constructor passes three ItemType arrays to ItemTypeAssign, one each
 * for the Draggable, Toolbox and Following owners. It then sets Probability to zero. It also
 * exposes lists of interrupts and functions, and an interface count, that other code can read or
 * replace.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LorreNo.DesignLanguage;

#endregion

namespace LorreNo.DesignLanguage.Conditional
{
    /// <summary>
    /// Loop
    /// </summary>
    public class LoopModule : BaseModule
    {
        #region Fields

        #region Module Data
        /// <summary>
        /// Shared by all LoopModule instances and starting at 1; each constructor reads it and then
        /// advances it, so it always holds the number the next instance will receive.
        /// </summary>
        private static int _Number = 1;
        #endregion

        /// <summary>
        /// Both lists start empty rather than null, but the setters below replace them without a
        /// check, so after assigning null the getters return null.
        /// </summary>
        private List<Interrupt> _InterruptList = new List<Interrupt>();
        private List<FunctionType> _Functions = new List<FunctionType>();

        private int _ComponentInterfaceCount;
        private int _OrderNumber = 1;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the interrupt list.
        /// </summary>
        /// <value>The interrupt list.</value>
        [System.ComponentModel.Browsable(false)]
        public List<Interrupt> InterruptList
        {
            get
            {
                return _InterruptList;
            }
            set
            {
                _InterruptList = value;
            }
        }
        /// <summary>
        /// Gets or sets the List of the functions.
        /// </summary>
        /// <value>The functions.</value>
        [System.ComponentModel.Browsable(false)]
        public List<FunctionType> Functions
        {
            get
            {
                return _Functions;
            }
            set
            {
                _Functions = value;
            }
        }
        /// <summary>
        /// Gets or sets the interface count.
        /// </summary>
        /// <value>The interface count.</value>
        [System.ComponentModel.Browsable(false)]
        public int InterfaceCount
        {
            get
            {
                return _ComponentInterfaceCount;
            }
            set
            {
                _ComponentInterfaceCount = value;
            }
        }
        /// <summary>
        /// Gets the module number.
        /// </summary>
        /// <value>The number.</value>
        [ModuleData]
        [System.ComponentModel.Browsable(false)]
        public static int Number
        {
            get { return _Number; }
            // Assigning here changes only the number given to the next LoopModule created; setting
            // it back to a value already used yields repeated names, such as two modules called
            // "L1".
            set { _Number = value; }
        }
        /// <summary>
        /// Gets or sets the order number.
        /// </summary>
        /// <value>The order number.</value>
        [System.ComponentModel.Category("Debugging"),
        System.ComponentModel.ReadOnly(true),
        ModuleData]
        [System.ComponentModel.Browsable(false)]
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="LoopModule"/> class.
        /// </summary>
        public LoopModule()
            : base()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.DarkTurquoise;
            FlatAppearance.BorderColor = Color.FromArgb(100, 60, 1);
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseDownBackColor = Color.FloralWhite;
            FlatAppearance.MouseOverBackColor = Color.BlueViolet;
            FlatStyle = FlatStyle.Flat;

            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            Size = new System.Drawing.Size(80, 40);

            // Text and Name read the counter before the increment below, so both carry the same
            // number that OrderNumber receives.
            Text = "L" + _Number.ToString();
            Name = "L" + _Number.ToString();

            // Post-increment: with _Number at 3, this instance gets order number 3 (and the name
            // "L3" above), and the counter moves to 4 for the next instance.
            _OrderNumber = _Number++;
    
            Tag = new SComponentTag(ItemType.Loop);

            // Draggable and Following receive the same three types, Loop, If and Expressions,
            // while Toolbox receives a wider set of seven that adds General, Array, ElseIf and
            // Else.
            ItemTypeAssign(ItemTypeOwner.Draggable, new ItemType[] {
            ItemType.Loop,
            ItemType.If,
            ItemType.Expressions}
            );
            ItemTypeAssign(ItemTypeOwner.Toolbox, new ItemType[] {
            ItemType.General,
            ItemType.Array,
            ItemType.If,
            ItemType.ElseIf,
            ItemType.Else,
            ItemType.Loop,
            ItemType.Expressions});
            ItemTypeAssign(ItemTypeOwner.Following, new ItemType[] {
            ItemType.Loop,
            ItemType.If,
            ItemType.Expressions});

            Probability = 0;
        }
        #endregion
    }
}
