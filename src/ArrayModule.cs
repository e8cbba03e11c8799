/*
 * Represents an array operand as an auto-sized flat button whose text and name come from a
 * per-class counter, A1, A2 and so on. The Array property holds the ArrayType: setting it copies
 * its location into OperandType, and reading it refreshes the reference text and puts the array's
 * refName in front of the button text. EditorText then lists that location, followed by one line
 * per element with its index and value. The counter is static, so every ArrayModule created in the
 * process draws from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace LorreNo
{
    public class ArrayModule : BaseModule
    {

        /// <summary>
        /// Shared by all instances and read by the constructor for the next label. The instance
        /// Number property reads and writes this same static value, so setting it on any module
        /// changes the label of the next one created.
        /// </summary>
        static int _Number = 1;

        private List<Interrupt> _InterruptList = new List<Interrupt>();
        private int _ComponentInterfaceCount;
        private List<FunctionType> _Functions = new List<FunctionType>();
        private int _IterationCount = 1;
        private int _Probability = 99;

        private int _OrderNumber = 1;

        private ArrayType _Array = new ArrayType();
        [Browsable(false)]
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
        [Browsable(false)]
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
        [Browsable(false)]
        public int IterationCount
        {
            get
            {
                return _IterationCount;
            }
            set
            {
                _IterationCount = value;
            }
        }
        [Browsable(false)]
        public int Probability
        {
            get
            {
                return _Probability;
            }
            set
            {
                _Probability = value;
            }
        }
        [Browsable(false)]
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
        [Browsable(false)]
        [LorreNo.ModuleData]
        public int Number
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
            }
        }
        [Browsable(false)]
        [LorreNo.ModuleData]
        public int OrderNumber
        {
            get
            {
                return _OrderNumber;
            }
            set
            {
                _OrderNumber = value;
            }
        }

        /// <summary>
        /// Replaces any prefix up to the first colon with the array's refName. With refName arr,
        /// the text A1 becomes arr:A1, and arr:A1 stays arr:A1 after a later call, so repeated
        /// calls do not stack prefixes.
        /// </summary>
        private void UpdateText()
        {

            string tmp = this.Text;

            if (tmp.Contains(":"))
            {
                tmp = tmp.Substring(tmp.IndexOf(":") + 1);
            }
            this.Text = tmp.Insert(0, _Array.refName + ":");
        }

        [LorreNo.ModuleData]
        [Category("Configuration"), Description("this is a array type of data"), Browsable(true)]
        public ArrayType Array
        {
            // Each read has side effects: it calls ReferenceTextUpdate and rewrites Text. Merely
            // reading this property, as EditorText does, can change what the button shows.
            get
            {
                this.ReferenceTextUpdate();
                UpdateText();
                return _Array;
            }
            set
            {
                _Array = value;
                // Keeps OperandType.Location in step with the array, so the first line of
                // EditorText shows the new location.
                this.OperandType.Location = _Array.Location;
                UpdateText();
            }
        }

        public override string EditorText
        {
            get
            {
                string ret = string.Empty;

                ret += this.OperandType.Location + "\n";

                foreach (GeneralType item in this.Array.Elements)
                {
                    ret += "[" + this.Array.IndexOf(item).ToString() + "] = " + item.Value + "\n";
                }

                return ret;

            }
            set
            {
            }
        }



        public ArrayModule()
        {
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Bisque;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 60, 1);
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FloralWhite;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.BlueViolet;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Size = new System.Drawing.Size(50, 30);
            this.Text = "A" + _Number.ToString();
            this.Name = "A" + _Number.ToString();
            // Takes the current counter value before incrementing. The first module gets
            // OrderNumber 1 and label A1, and the counter is left at 2.
            this._OrderNumber = _Number++;
            this.Tag = new SComponentTag(ItemType.Array);
            this.OperandType.Type = DataTypes.Array;

        }

    }
}
