/*
 * Converts a module control to and from an XML-serializable record. Serialize collects each
 * ModuleData-tagged value of a module and sorts it by runtime type into a typed slot, the clock
 * list, the size list, or a list of name/text pairs. DeSerialize reads the saved item type to
 * build the matching module class and copies class-specific data back inside a switch. It then
 * assigns the shared tables and sets each remaining tagged property by name from its text. The two
 * methods must agree: any value Serialize turns into text needs a parse branch in DeSerialize, or
 * loading throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace LorreNo
{
    [XmlType("component.type", IncludeInSchema = true)]
    [XmlRoot("Component", DataType = "", IsNullable = false)]
    public class ModuleType
    {
        /// <summary>
        /// Name/text pairs for simple tagged values; DeSerialize reads these back by reflection,
        /// matching on the name.
        /// </summary>
        ModuleDataCollection _Items = new ModuleDataCollection();
        /// <summary>
        /// Frequency values, appended in the order the tagged-value table is enumerated;
        /// DeSerialize only ever reads entry 0.
        /// </summary>
        ModuleDataCollection _ClockInfoList = new ModuleDataCollection();
        /// <summary>
        /// Size values; the memory-location branch of DeSerialize looks these up by the names
        /// MemorySize, DataSizeMin, DataSizeMax and PageSize.
        /// </summary>
        ModuleDataCollection _SizeInfoList = new ModuleDataCollection();
        private string _Description;
        private Rectangle _BoundsInfo;
        private Resources _ResourcesInfo;
        private string _ID;
        private ItemType _Type;
        private AccessRights _AccessRightsInfo;
        private List<FunctionType> _FunctionList;
        private List<string> _StringList;
        private ArrayType _ArrayTypeInfo;
        private GeneralType _GeneralTypeInfo;
        private FunctionType _FunctionTypeInfo;
        private Operands _OperandsInfo;
        private List<TypeName> _TypeNameTableInfo;
        private List<TypeItemType> _TypeItemTypeTableInfo;
        private List<SingleExpression> _MultipleExpressionsInfo;
        private RefList _RefListInfo;
        private List<InterruptSource> _InterruptSourcesInfo;
        private List<Interrupt> _InterruptListInfo;

        /// <summary>
        /// Flattens a module into a record. Complex values are stored whole, frequencies and sizes
        /// go to their lists, and everything else becomes text keyed by the tagged member's name.
        /// </summary>
        public static ModuleType Serialize(BaseModule bm)
        {

            ModuleType ct = new ModuleType();

            // Keys are the tagged member names and values their current values. A Hashtable has no
            // defined enumeration order, so entries appended to the clock and size lists follow
            // whatever order it yields.
            Hashtable h = ModuleDataAttribute.GetValuesOfTaggedFields(bm);

            foreach (DictionaryEntry c in h)
            {

                // The first matching test wins, and IsInstanceOfType also matches derived types,
                // so a type must be tested before any base type it derives from. SizeUnit and
                // FrequencyUnit are appended rather than assigned, so a module may save several.
                // Colours are saved as their signed ARGB integer, for example OrangeRed (255, 255,
                // 69, 0) becomes -47872, so DeSerialize can rebuild them with Color.FromArgb. All
                // other values, including enums, are saved through ToString.
                if (typeof(Operands).IsInstanceOfType(c.Value)) ct.OperandsInfo = (Operands)c.Value;
                else if (typeof(List<InterruptSource>).IsInstanceOfType(c.Value)) ct.InterruptSourcesInfo = (List<InterruptSource>)c.Value;
                else if (typeof(List<Interrupt>).IsInstanceOfType(c.Value)) ct.InterruptListInfo = (List<Interrupt>)c.Value;
                else if (typeof(List<SingleExpression>).IsInstanceOfType(c.Value)) ct.MultipleExpressionsInfo = (List<SingleExpression>)c.Value;
                else if (typeof(RefList).IsInstanceOfType(c.Value)) ct.RefListInfo = (RefList)c.Value;
                else if (typeof(ArrayType).IsInstanceOfType(c.Value)) ct.ArrayTypeInfo = (ArrayType)c.Value;
                else if (typeof(GeneralType).IsInstanceOfType(c.Value)) ct.GeneralTypeInfo = (GeneralType)c.Value;
                else if (typeof(FunctionType).IsInstanceOfType(c.Value)) ct.FunctionTypeInfo = (FunctionType)c.Value;
                else if (typeof(List<TypeName>).IsInstanceOfType(c.Value)) ct.TypeNameTableInfo = (List<TypeName>)c.Value;
                else if (typeof(List<TypeItemType>).IsInstanceOfType(c.Value)) ct.TypeItemTypeTableInfo = (List<TypeItemType>)c.Value;
                else if (typeof(Rectangle).IsInstanceOfType(c.Value)) ct.BoundsInfo = (Rectangle)c.Value;
                else if (typeof(List<FunctionType>).IsInstanceOfType(c.Value)) ct.FunctionList = (List<FunctionType>)c.Value;
                else if (typeof(List<string>).IsInstanceOfType(c.Value)) ct.StringList = (List<string>)c.Value;
                else if (typeof(Resources).IsInstanceOfType(c.Value)) ct.ResourcesInfo = (Resources)c.Value;
                else if (typeof(SizeUnit).IsInstanceOfType(c.Value)) ct.SizeInfoList.Add((SizeUnit)c.Value);
                else if (typeof(AccessRights).IsInstanceOfType(c.Value)) ct.AccessRightsInfo = (AccessRights)c.Value;
                else if (typeof(FrequencyUnit).IsInstanceOfType(c.Value)) ct.ClockInfoList.Add((FrequencyUnit)c.Value);
                else if (typeof(Color).IsInstanceOfType(c.Value)) ct.Items.Add(new NamedText(((Color)c.Value).ToArgb().ToString(), c.Key.ToString()));
                else ct.Items.Add(new NamedText(c.Value.ToString(), c.Key.ToString()));

            }

            // The cast requires the module's Tag to be an SComponentTag; the type stored here
            // decides which class DeSerialize builds.
            ct.Type = ((SComponentTag)bm.Tag).type;
            // Fixed text; DeSerialize reads neither Description nor ID back.
            ct.Description = "This is description";
            ct.ID = "This is its ID";

            return ct;

        }

        /// <summary>
        /// Builds a module from a saved record in three steps: construct the class named by ct.Type
        /// and set its class-specific data, assign the shared tables, then set tagged properties
        /// from the name/text pairs. Later steps overwrite values that the constructor set.
        /// </summary>
        public static BaseModule DeSerialize(ModuleType ct)
        {

            // Stays a plain BaseModule for any item type with no case in the switch.
            BaseModule bm = new BaseModule();

            switch (ct.Type)
            {
               
               
                case ItemType.Interface:
                    bm = new InterfaceCore();
                    break;

                case ItemType.PortCore:
                    bm = new LorreNo.Modules.Port.PortCore();
                    break;
                case ItemType.PortAnalog:
                    bm = new LorreNo.Modules.Port.PortAnalog();
                    break;
                case ItemType.PortDigital:
                    bm = new LorreNo.Modules.Port.PortDigital();
                    break;


                case ItemType.ADCCore:
                    bm = new LorreNo.Modules.ADC.ADCCore();
                    break;
                case ItemType.TimerCore:
                    bm = new LorreNo.Modules.Timer.TimerCore();
                    break;
                // Clock-bearing types take entry 0 of the clock list, so their saved record needs
                // at least one clock entry.
                case ItemType.TimerCounter:
                    bm = new LorreNo.Modules.Timer.TimerCounter();
                    ((LorreNo.Modules.Timer.TimerCounter)bm).StepFrequency = (FrequencyUnit)ct.ClockInfoList[0];
                    break;
                case ItemType.TimerInputCapture:
                    bm = new LorreNo.Modules.Timer.TimerInputCapture();
                    ((LorreNo.Modules.Timer.TimerInputCapture)bm).CaptureFrequency = (FrequencyUnit)ct.ClockInfoList[0];
                    break;
                case ItemType.TimerPWM:
                    bm = new LorreNo.Modules.Timer.TimerPWM();
                    ((LorreNo.Modules.Timer.TimerPWM)bm).OutputFrequency = (FrequencyUnit)ct.ClockInfoList[0];
                    break;

              
                
               
                    

                case ItemType.UARTCore:
                    bm = new LorreNo.Modules.UART.UARTCore();
                    break;
                case ItemType.UARTRx:
                    bm = new LorreNo.Modules.UART.UARTRx();
                    break;
                case ItemType.UARTTx:
                    bm = new LorreNo.Modules.UART.UARTTx();
                    break;
                case ItemType.I2CCore:
                    bm = new LorreNo.Modules.I2C.I2CCore();
                    ((LorreNo.Modules.I2C.I2CCore)bm).TransferFrequency = (FrequencyUnit)ct.ClockInfoList[0];
                    break;

                case ItemType.DMACore:
                    bm = new LorreNo.Modules.DMA.DMACore();
                    break;
                case ItemType.CANCore:
                    bm = new LorreNo.Modules.CAN.CANCore();
                    break;
                case ItemType.CANTransmitter:
                    bm = new LorreNo.Modules.CAN.CANTransmitter();
                    break;


                case ItemType.Processor:
                    bm = new LorreNo.Modules.Processor.ProcessorCore();
                    ((LorreNo.Modules.Processor.ProcessorCore)bm).InternalFrequency = (FrequencyUnit)ct.ClockInfoList[0];
                    break;
                case ItemType.Clock:
                    bm = new LorreNo.Modules.Clock.ClockCore();
                    ((LorreNo.Modules.Clock.ClockCore)bm).ClockValue = (FrequencyUnit)ct.ClockInfoList[0];
                    break;
                // Memory locations read four sizes from the size list by name, along with the
                // saved access rights.
                case ItemType.Location:
                    bm = new LorreNo.Modules.Location.MemoryLocation();
                    ((LorreNo.Modules.Location.MemoryLocation)bm).mSize = (SizeUnit)ct.SizeInfoList["MemorySize"];
                    ((LorreNo.Modules.Location.MemoryLocation)bm).MinimumPacketSize = (SizeUnit)ct.SizeInfoList["DataSizeMin"];
                    ((LorreNo.Modules.Location.MemoryLocation)bm).MaximumPacketSize = (SizeUnit)ct.SizeInfoList["DataSizeMax"];
                    ((LorreNo.Modules.Location.MemoryLocation)bm).PageSize = (SizeUnit)ct.SizeInfoList["PageSize"];
                    ((LorreNo.Modules.Location.MemoryLocation)bm).AccessRights = ct.AccessRightsInfo;
                    break;
                case ItemType.DataBus:
                    bm = new LorreNo.Modules.DataBus.DataBusCore();
                    ((LorreNo.Modules.DataBus.DataBusCore)bm).Clock = (FrequencyUnit)ct.ClockInfoList[0];
                    break;


                // These take their whole data object from the typed slot that Serialize filled by
                // runtime type.
                case ItemType.OperatorDefinition:
                    bm = new LorreNo.OperatorDefinition();
                    ((LorreNo.OperatorDefinition)bm).Operands = ct.OperandsInfo;
                    break;
                case ItemType.General:
                    bm = new LorreNo.GeneralModule();
                    ((LorreNo.GeneralModule)bm).General = ct.GeneralTypeInfo;
                    break;
                case ItemType.Array:
                    bm = new LorreNo.ArrayModule();
                    ((LorreNo.ArrayModule)bm).Array = ct.ArrayTypeInfo;
                    break;
                // Only the interrupt sources are set here; the function list is assigned to every
                // type below through Functions.
                case ItemType.Function:
                    bm = new LorreNo.FunctionModule();
                    ((LorreNo.FunctionModule)bm).InterruptSources = ct.InterruptSourcesInfo;
                    break;

                case ItemType.If:
                    bm = new DesignLanguage.Conditional.IfModule();
                    break;
                case ItemType.ElseIf:
                    bm = new DesignLanguage.Conditional.ElseIfModule();
                    break;
                case ItemType.Else:
                    bm = new DesignLanguage.Conditional.ElseModule();
                    break;
                case ItemType.Loop:
                    bm = new DesignLanguage.Conditional.LoopModule();
                    break;
                case ItemType.Expressions:
                    bm = new ExpressionsModule();
                    break;


            }

            // A fresh tag is built from the saved type, replacing the one the constructor set, so
            // the loaded module reports the type that was saved.
            bm.Tag = new SComponentTag(ct.Type);
            // These are assigned for every type after construction, so they replace constructor
            // defaults. Slots that Serialize never filled arrive as null.
            bm.InterruptList = ct.InterruptListInfo;
            bm.MultipleExpressions = ct.MultipleExpressionsInfo;
            bm.RefList = ct.RefListInfo;
            bm.TypeNameTable = ct.TypeNameTableInfo;
            bm.Resources = ct.ResourcesInfo;
            bm.Functions = ct.FunctionList;
            // Sets position and size from the record, replacing constructor sizes such as
            // TimerPWM's 160 by 50.
            bm.Bounds = ct.BoundsInfo;

            // Each pair is matched by name against every public property of the built class that
            // carries ModuleData. Type.GetProperties includes static properties, so a saved static
            // such as InterfaceCounterGlobal or TimerPWM.Number is written to the shared counter.
            // A pair with no matching property is skipped.
            for (int i = 0; i < ct.Items.Count; i++)
            {
                NamedText nv = (NamedText)ct.Items[i];

                foreach (System.Reflection.PropertyInfo pi in bm.GetType().GetProperties())
                {

                    if (System.Attribute.IsDefined(pi, typeof(ModuleDataAttribute)) && pi.Name == nv.Name)
                    {

                        // Text is converted by the property's declared type. Enums are parsed by
                        // the names ToString wrote, and the Color branch reverses Serialize's ARGB
                        // form, turning -47872 back into ARGB 255, 255, 69, 0.
                        if (pi.PropertyType.Equals(typeof(int)))
                        {
                            pi.SetValue(bm, Convert.ToInt32(nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(float)))
                        {
                            pi.SetValue(bm, Convert.ToSingle(nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(ProgrammerModels)))
                        {
                            pi.SetValue(bm, (ProgrammerModels)Enum.Parse(typeof(ProgrammerModels), nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(AutoSizeMode)))
                        {
                            pi.SetValue(bm, (AutoSizeMode)Enum.Parse(typeof(AutoSizeMode), nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(EdgeTypes)))
                        {
                            pi.SetValue(bm, (EdgeTypes)Enum.Parse(typeof(EdgeTypes), nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(Directions)))
                        {
                            pi.SetValue(bm, (Directions)Enum.Parse(typeof(Directions), nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(DataDirections)))
                        {
                            pi.SetValue(bm, (DataDirections)Enum.Parse(typeof(DataDirections), nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(PortTypes)))
                        {
                            pi.SetValue(bm, (PortTypes)Enum.Parse(typeof(PortTypes), nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(FontStyle)))
                        {
                            pi.SetValue(bm, (FontStyle)Enum.Parse(typeof(FontStyle), nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(ParityTypes)))
                        {
                            pi.SetValue(bm, (ParityTypes)Enum.Parse(typeof(ParityTypes), nv.Text), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(Color)))
                        {
                            pi.SetValue(bm, Color.FromArgb(int.Parse(nv.Text)), null);
                        }
                        else if (pi.PropertyType.Equals(typeof(string)))
                        {
                            pi.SetValue(bm, nv.Text, null);
                        }
                        else if (pi.PropertyType.Equals(typeof(bool)))
                        {
                            pi.SetValue(bm, Convert.ToBoolean(nv.Text), null);
                        }
                        else
                        {
                            // A tagged property type with no branch here stops the whole load. A
                            // new ModuleData property type needs a branch here, and a branch in
                            // Serialize too unless ToString text suffices.
                            throw new Exception("Property type is not considered in ModuleType.cs");
                        }
                    }


                }



            }

            return bm;


        }

        [XmlElement(ElementName = "Description")]
        public virtual string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }

        [XmlElement("Bounds")]
        public virtual Rectangle BoundsInfo
        {
            get { return this._BoundsInfo; }
            set { this._BoundsInfo = value; }
        }

        [XmlElement("Resources")]
        public virtual Resources ResourcesInfo
        {
            get { return this._ResourcesInfo; }
            set { this._ResourcesInfo = value; }
        }

        /// <summary>
        /// Written as a PropertyValuePairs element holding one PropertyValue element per NamedText
        /// pair.
        /// </summary>
        [XmlArray("PropertyValuePairs")]
        [XmlArrayItem("PropertyValue", typeof(NamedText))]
        public virtual ModuleDataCollection Items
        {
            get { return this._Items; }
            set { this._Items = value; }
        }

        [XmlElement("id")]
        public virtual string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }

        [XmlElement("Type")]
        public virtual ItemType Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        /// <summary>
        /// Written as a ClockList element with one Clock element per FrequencyUnit.
        /// </summary>
        [XmlArray("ClockList")]
        [XmlArrayItem("Clock", typeof(FrequencyUnit))]
        public virtual ModuleDataCollection ClockInfoList
        {
            get { return this._ClockInfoList; }
            set { this._ClockInfoList = value; }
        }

        [XmlArray("SizeList")]
        [XmlArrayItem("Size", typeof(SizeUnit))]
        public virtual ModuleDataCollection SizeInfoList
        {
            get { return this._SizeInfoList; }
            set { this._SizeInfoList = value; }
        }

        [XmlElement("AccessRights")]
        public virtual AccessRights AccessRightsInfo
        {
            get { return this._AccessRightsInfo; }
            set { this._AccessRightsInfo = value; }
        }

        [XmlArray("Methods")]
        [XmlArrayItem("Method", typeof(FunctionType))]
        public virtual List<FunctionType> FunctionList
        {
            get { return this._FunctionList; }
            set { this._FunctionList = value; }
        }

        [XmlArray("NameList")]
        [XmlArrayItem("Name", typeof(string))]
        public virtual List<string> StringList
        {
            get { return this._StringList; }
            set { this._StringList = value; }
        }

        [XmlElement("ArrayTypeData")]
        public virtual ArrayType ArrayTypeInfo
        {
            get { return this._ArrayTypeInfo; }
            set { this._ArrayTypeInfo = value; }
        }

        [XmlElement("GeneralTypeData")]
        public virtual GeneralType GeneralTypeInfo
        {
            get { return this._GeneralTypeInfo; }
            set { this._GeneralTypeInfo = value; }
        }

        [XmlElement("FunctionTypeData")]
        public virtual FunctionType FunctionTypeInfo
        {
            get { return this._FunctionTypeInfo; }
            set { this._FunctionTypeInfo = value; }
        }

        [XmlElement("Operands")]
        public virtual Operands OperandsInfo
        {
            get { return this._OperandsInfo; }
            set { this._OperandsInfo = value; }
        }

        [XmlArray("TypeNameTable")]
        [XmlArrayItem("TypeName", typeof(TypeName))]
        public virtual List<TypeName> TypeNameTableInfo
        {
            get { return this._TypeNameTableInfo; }
            set { this._TypeNameTableInfo = value; }
        }

        [XmlArray("TypeItemTypeTable")]
        [XmlArrayItem("TypeItemType", typeof(TypeItemType))]
        public virtual List<TypeItemType> TypeItemTypeTableInfo
        {
            get { return this._TypeItemTypeTableInfo; }
            set { this._TypeItemTypeTableInfo = value; }
        }

        [XmlArray("MultipleExpressions")]
        [XmlArrayItem("SingleExpression", typeof(SingleExpression))]
        public virtual List<SingleExpression> MultipleExpressionsInfo
        {
            get { return this._MultipleExpressionsInfo; }
            set { this._MultipleExpressionsInfo = value; }
        }

        [XmlArray("RefList")]
        [XmlArrayItem("Ref", typeof(Ref))]
        public virtual RefList RefListInfo
        {
            get { return this._RefListInfo; }
            set { this._RefListInfo = value; }
        }

        [XmlArray("InterruptSources")]
        [XmlArrayItem("InterruptSource", typeof(InterruptSource))]
        public virtual List<InterruptSource> InterruptSourcesInfo
        {
            get { return this._InterruptSourcesInfo; }
            set { this._InterruptSourcesInfo = value; }
        }

        [XmlArray("InterruptList")]
        [XmlArrayItem("Interrupt", typeof(Interrupt))]
        public virtual List<Interrupt> InterruptListInfo
        {
            get { return this._InterruptListInfo; }
            set { this._InterruptListInfo = value; }
        }









    }



    /// <summary>
    /// Holds a frequency as a whole-number value plus a unit, defaulting to 32 KHz. The type
    /// converter lets a property grid expand it into its two fields, and Serialize routes it to the
    /// clock list rather than to text.
    /// </summary>
    [TypeConverter(typeof(FrequencyUnitConverter))]
    [Description("Expand to see frequency and units")]
    public class FrequencyUnit
    {
        private int _Value = 32;
        private FrequencyValueUnits _Unit = FrequencyValueUnits.KHz;

        [Category("Frequency and Unit")]
        [Browsable(true), Description("value of the FrequencyUnit")]
        public int Value
        {
            get { return _Value; }
            set { _Value = value; }

        }

        [Browsable(true), Description("unit of the value"), Category("Frequency and Unit")]
        public FrequencyValueUnits Unit
        {
            get { return _Unit; }
            set { _Unit = value; }

        }



    }

}
