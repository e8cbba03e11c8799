/*
 * Defines the port block, a flat-styled module with the same hidden integer properties as the
 * other module types. Unlike them, it also shows PortType and PortDirection in the property grid
 * under Configuration. The constructor sets the colours and a 100 by 50 size and names the block
 * Port1, Port2 and so on from a counter shared by all PortCore instances. It then tags the block
 * as a PortCore item and lets analog and digital port items be dragged onto it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace LorreNo.Modules.Port
{
    [DefaultPropertyAttribute("PortType")]
    public class PortCore : BaseModule
    {
        /// <summary>
        /// Backs InterfaceCount and starts at 0; this class only reads or writes it through that
        /// property.
        /// </summary>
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

        /// <summary>
        /// New ports start as push-pull outputs; both settings are visible and editable in the
        /// property grid.
        /// </summary>
        private PortTypes _PortType = PortTypes.PushPull;
        [Browsable(true), ModuleData,
        Category("Configuration"),
        Description("type of the port")]
        public PortTypes PortType
        {
            get { return _PortType; }
            set { _PortType = value; }
        }

        private DataDirections _PortDirection = DataDirections.Output;
        [Browsable(true), ModuleData,
        Category("Configuration"),
        Description("direction of the port")]
        public DataDirections PortDirection
        {
            get { return _PortDirection; }
            set { _PortDirection = value; }
        }
        
        #endregion

        /// <summary>
        /// One static counter for all ports; assigning Number on any instance changes the suffix
        /// the next constructed port receives.
        /// </summary>
        private static int _Number = 1;
        [Browsable(false), ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public PortCore()
        {
            #region appearance
            //APPEARANCE
            this.BackColor = System.Drawing.Color.PaleGreen;//not applicable
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(230, 88, 1);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.YellowGreen;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Size = new System.Drawing.Size(100, 50);

            //NAMING

            this.Text = "Port" + _Number.ToString();
            this.Name = "Port" + _Number.ToString();
            // Incremented only after Text and Name are set, so the first port is Port1 and the
            // counter then holds 2.
            _Number++;

            //COMPONENT TAG INFO
            this.Tag = new SComponentTag(ItemType.PortCore);
            // Analog and digital port items may be right-dragged onto a port.
            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.PortAnalog, ItemType.PortDigital);
            #endregion
        }

    }
}
