/*
 * Defines the UART receive block, a flat-styled module with bold 8.25-point text and a 60 by 40
 * size. It is named RX1, RX2 and so on from a counter shared by all UARTRx instances and is tagged
 * as a UARTRx item. Its other properties are hidden from the property grid and just store integers
 * and a RefList for other code. It declares no item types that may be dragged onto it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorreNo.Modules.UART
{
    [DefaultPropertyAttribute("CLBCount")]
    public class UARTRx : BaseModule
    {
        private int _ComponentInterfaceCount = 0;

        #region external
        private RefList _RefList = new RefList();
        [Browsable(false)]
        public RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }

        private int _CycleExpression = 1;
        [Browsable(false)]
        public int CycleExpression
        {
            get { return _CycleExpression; }
            set { _CycleExpression = value; }
        }

        private int _Cycle = 1;
        [Browsable(false)]
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }

        private int _IterationCount = 1;
        [Browsable(false)]
        public int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

        private int _Probability = 99;
        [Browsable(false)]
        public int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set { _ComponentInterfaceCount = value; }
        }
        
        #endregion

        /// <summary>
        /// Static, so all receivers share it; setting Number on any instance decides the suffix of
        /// the next one built.
        /// </summary>
        private static int _Number = 1;
        [Browsable(false),ModuleData]
        public int Number
        {
            get
            {
                return _Number;
            }
            set { _Number = value; }
        }

        public UARTRx()
        {
            #region appearance
            //APPEARANCE
            this.BackColor = System.Drawing.Color.Purple;//not applicable
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(225, 68, 0);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PowderBlue;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Plum;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // Font style and size are set through the base module's own properties rather than
            // with a new Font object.
            this.FontStyle = FontStyle.Bold;
            this.FontSize = 8.25f;
            this.Size = new System.Drawing.Size(60, 40);

            //NAMING

            this.Text = "RX" + _Number.ToString();
            this.Name = "RX" + _Number.ToString();
            // Incremented after naming so the first block is RX1 and the next RX2.
            _Number++;

            //COMPONENT TAG INFO
            this.Tag = new SComponentTag(ItemType.UARTRx);

            #endregion
        }

    }
}
