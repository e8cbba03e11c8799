/*
 * Defines the connector block placed between two modules. The two-module constructor records the
 * source and target names in the type-name table, takes its index from the source's interface
 * count, and names itself from the shared static counter. The parameterless constructor only sets
 * the flat look. ModuleType.DeSerialize builds interfaces with it and then restores the saved
 * bounds, tables and tagged values onto the control.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorreNo
{
    public class InterfaceCore : BaseModule
    {
        int _ComponentInterfaceCount = 0;
        /// <summary>
        /// Static, so one value is shared by every interface; both the constructor's name and the
        /// caption read it.
        /// </summary>
        static int _InterfaceCounterGlobal;
        int _InterfaceIndex;
        RefList _RefList = new RefList();
        int _CycleExpression = 1;
        int _Cycle = 1;
        int _IterationCount = 1;
        int _Probability = 99;

        [Browsable(false)]
        public RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }

        [Browsable(false)]
        public int CycleExpression
        {
            get { return _CycleExpression; }
            set { _CycleExpression = value; }
        }

        [Browsable(false)]
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }

        [Browsable(false)]
        public int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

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
        /// This value is static and marked ModuleData, so loading any saved interface overwrites
        /// it. Nothing increments it.
        /// </summary>
        [Browsable(true), ReadOnly(true), ModuleData]
        public static int InterfaceCounterGlobal
        {
            get { return _InterfaceCounterGlobal; }
            set
            {
                _InterfaceCounterGlobal = value;
            }



        }

        [ReadOnly(true), Browsable(true), ModuleData]
        public int InterfaceIndex
        {
            get { return _InterfaceIndex; }
            set
            {
                _InterfaceIndex = value;
            }
        }

        /// <summary>
        /// Used when loading a saved interface. Only the border and hover colours are set here,
        /// because the loader assigns the tag, bounds, tables and tagged properties afterwards.
        /// </summary>
        public InterfaceCore()
        {



            FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            FlatAppearance.BorderSize = 1;
            FlatAppearance.MouseDownBackColor = Color.BurlyWood;
            FlatAppearance.MouseOverBackColor = Color.RosyBrown;
            FlatStyle = FlatStyle.Flat;


        }

        public InterfaceCore(BaseModule from, BaseModule to)
        {



            BackColor = Color.Gainsboro;
            FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            FlatAppearance.BorderSize = 1;
            FlatAppearance.MouseDownBackColor = Color.BurlyWood;
            FlatAppearance.MouseOverBackColor = Color.RosyBrown;
            FlatStyle = FlatStyle.Flat;
            Font = new Font("Microsoft Sans Serif", 12.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            Size = new Size(60, 50);
            Tag = new SComponentTag(ItemType.Interface);
            // From is added first and To second. Only the two modules' names are passed in, so the
            // link is held by name.
            TypeNameTable.Add(new TypeName(Structure.From, from.Name));
            TypeNameTable.Add(new TypeName(Structure.To, to.Name));
            // Reads the source's InterfaceCount without changing it, so the index equals whatever
            // count the source held when this interface was made.
            _InterfaceIndex = from.InterfaceCount; //Set index to be that of source's counter
            Text = _InterfaceCounterGlobal.ToString();
            // Example: a source named PWM1 with the counter at 3 gives the name PWM1I3 and the
            // caption 3.
            Name = from.Name + "I" + _InterfaceCounterGlobal.ToString();
            FontStyle = System.Drawing.FontStyle.Regular;
            FontSize = 7f;
        }

        
    }
}
