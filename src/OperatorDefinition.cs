/*
 * An operator block on the design surface: a flat, auto-sized button whose label is rebuilt from
 * its operand locations and operator name. It also carries hidden reference, interrupt, function,
 * iteration, probability and interface data. Reading OrderNumber or Priority triggers TextUpdate,
 * so the label refreshes whenever the property grid or other code reads those values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorreNo
{
    [System.ComponentModel.DefaultPropertyAttribute("CLBCount")]
    public class OperatorDefinition : BaseModule
    {
        /// <summary>
        /// Shared by every OperatorDefinition; it holds the number the next constructed or
        /// renumbered operator will receive.
        /// </summary>
        static int _Number = 1;

        RefList _RefList = new RefList();

        [Browsable(false)]
        public virtual RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }

        List<Interrupt> _InterruptList = new List<Interrupt>();

        [Browsable(false)]
        public List<Interrupt> InterruptList
        {
            get { return _InterruptList; }
            set { _InterruptList = value; }
        }

        List<FunctionType> _Functions = new List<FunctionType>();

        [Browsable(false)]
        public List<FunctionType> Functions
        {
            get { return _Functions; }
            set { _Functions = value; }
        }

        int _IterationCount = 1;

        [Browsable(false)]
        public override int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

        int _Probability = 99;

        [Browsable(false)]
        public override int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        int _ComponentInterfaceCount;

        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set { _ComponentInterfaceCount = value; }
        }

        [ModuleData]
        [Browsable(false)]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        int _OrderNumber = 1;

        [ModuleData]
        [ReadOnly(true)]
        [Browsable(true), Category("Debugging")]
        public int OrderNumber
        {
            // Reading the order number rewrites Text as a side effect, which keeps the label in
            // step with the current operands.
            get
            {
                TextUpdate();
                return _OrderNumber;
            }
            set { _OrderNumber = value; }
        }

        /// <summary>
        /// Renames bm and sets its order from the shared counter, then advances the counter. With
        /// the counter at 4, bm becomes OP4 with order 4 and the counter moves to 5. The instance
        /// this is called on is not changed.
        /// </summary>
        public void UpdateUniqueData(OperatorDefinition bm)
        {
            bm.Name = "OP" + _Number.ToString();
            bm.OrderNumber = _Number++;
        }

        public string _OpName = "-";

        [ModuleData]
        [Browsable(true), Category("Configuration")]
        [Description("name of the operator, you will access this operator by using this name from your application. Also, this is used in text construction of the operator")]
        public string OpName
        {
            get { return _OpName; }
            set { _OpName = value; }
        }

        int _Priority = 1;

        [ModuleData]
        [Browsable(false), Category("Configuration")]
        [Description("priority of the operator, used to decide precedence in expressions. 2 is higher priority than 1.")]
        public int Priority
        {
            get
            {
                TextUpdate();
                return _Priority;
            }
            set { _Priority = value; }
        }

        /// <summary>
        /// Inputs are joined by the operator name and outputs by commas, around an arrow: inputs A
        /// and B, OpName "+" and output C give "A + B -&gt; C". A single input A with OpName "!"
        /// gives "A ! " followed by " -&gt; C", so two spaces appear. No inputs give " -&gt; C".
        /// </summary>
        void TextUpdate()
        {
            string text = string.Empty;

            foreach (OperandType input in this.Operands.Inputs)
            {
                text += input.Location;
                if (this.Operands.Inputs.IndexOf(input) != this.Operands.Inputs.Count - 1)
                    text = text + " " + OpName + " ";
            }

            if (this.Operands.Inputs.Count == 1)
                text = text + " " + OpName + " ";

            text += " -> ";

            foreach (OperandType output in this.Operands.Outputs)
            {
                text += output.Location;
                if (this.Operands.Outputs.IndexOf(output) != this.Operands.Outputs.Count - 1)
                    text += ",";
            }

            this.Text = text;
        }

        Operands _Operands = new Operands();

        [ModuleData]
        [Browsable(true), Category("Configuration")]
        [Description("operands and their locations")]
        public Operands Operands
        {
            get { return _Operands; }
            set { _Operands = value; }
        }

        public OperatorDefinition()
        {
            // AutoSize with GrowAndShrink lets the button fit its changing label text.
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FontSize = 8.25f;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 60, 1);
            this.FlatAppearance.BorderSize = 2;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FloralWhite;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.BlueViolet;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Size = new System.Drawing.Size(30, 60);
            this.Text = "OP" + _Number.ToString();
            this.Name = "OP" + _Number.ToString();
            // The label and the order both use the counter before the increment: the first
            // operator is OP1 with order 1, leaving the counter at 2.
            _OrderNumber = _Number++;
            this.Tag = new SComponentTag(ItemType.OperatorDefinition);
        }
    }
}
