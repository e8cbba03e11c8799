/*
 * Declares the shared enumerations of the LorreNo namespace: compass directions,
 * ordering-structure roles, item types and their owners, solution explorer node types, serial and
 * port settings, key states, colors, units and data-transfer types. Most members take implicit
 * values counted from zero in declaration order, so inserting or reordering a member renumbers
 * every member after it. A few enums set their numbers explicitly. LoopModule uses ItemType and
 * ItemTypeOwner when it builds its type lists.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


#endregion

namespace LorreNo
{
    /// <summary>
    /// LorreNo directions.
    /// </summary>
    public enum Directions
    {
        /// <summary>
        /// West is fixed at 0 and the rest follow in order, East 1, North 2, South 3, then the
        /// diagonals 4 through 7.
        /// </summary>
        West = 0,
        East,
        North,
        South,
        SouthWest,
        SouthEast,
        NorthEast,
        NorthWest,
    };
    /// <summary>
    /// LorreNo ordering structure
    /// </summary>
    public enum Structure
    {
        ExpandedList,
        ExpandedListFirst,
        ExpandedListFirstItem,
    
        Stepper,
        Previous,
        Following,
        BlockOwner,
    
        /// <summary>
        /// None sits mid-list with value 7, not 0 or last, so default(Structure) is ExpandedList
        /// rather than None.
        /// </summary>
        None,

        /*Platform Organization Diagram*/
        Interface,

        Bridge,
        Transmitter,
        Receiver,
        
        From,
        To,

        BusClient,

        Bus,

        Input,
        Output,
        FunctionInput,
        FunctionOutput,

        Owner,
        Referenced

    };
    /// <summary>
    /// IP Module types.
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// No member has an explicit value: BSPElement is 0, General 26, Loop 33 and None 36, and
        /// default(ItemType) is BSPElement.
        /// </summary>
        BSPElement,

        PortCore,
        PortDigital,
        PortAnalog,

        ADCCore,
        TimerCore,
        TimerCounter,
        TimerInputCapture,
        TimerPWM,

        UARTCore,
        UARTRx,
        UARTTx,

        I2CCore,

        DMACore,

        CANCore,
        CANTransmitter,

        Processor,
        Clock,
        Location,
        DataBus,

        HashValueGenerator,
        RandomModule,

        Interface,
        OperatorDefinition,
        OpRef,
        SharedData,
    
        General,
        Array,
        Function,
        
        Task,

        //Conditional
        If,
        ElseIf,
        Else,
        Loop,
        Expressions,

        Root,

        None

    }
    /// <summary>
    /// LorreNo owner of the item.
    /// </summary>
    public enum ItemTypeOwner
    {
        /// <summary>
        /// Toolbox is 0 and None is 4; LoopModule passes only Toolbox, Draggable and Following.
        /// </summary>
        Toolbox,
        Draggable,
        Following,
        Stepper,
        None
    }
    /// <summary>
    /// Solution explorer node types.
    /// </summary>
    public enum SolutionExplorerNodeType
    {

        sln,
        prj,

        Properties,
        References,

        Directory,

        /*USER*/
        bsp,
        od,
        lorreno,
        cdfg,
        bmp

    }
    /// <summary>
    /// RH+/UARTDM fLow Control
    /// </summary>
    public enum FlowControl
    {
        None,

        Xon_Xoff,
        Hardware
    }
    /// <summary>
    /// Programmer models.
    /// </summary>
    public enum ProgrammerModels
    {
        SISD,
        SIMD,
        MISD,
        MIMD
    }
    #region Enumerations
    /// <summary>
    /// RH+/UARTDM supported parity tyes.
    /// </summary>
    public enum ParityTypes
    {
        /// <summary>
        /// Explicit values 0 through 4 keep these numbers fixed even if members are reordered.
        /// </summary>
        None = 0,
        Even = 1,
        Odd = 2,
        Mark = 3,
        Space = 4
    }
    /// <summary>
    /// RH+/Port types
    /// </summary>
    public enum PortTypes
    {
        OpenCollector,
        PushPull
    };
    /// <summary>
    /// RH+/Port data directions
    /// </summary>
    public enum DataDirections
    {
        Input,
        Output,
        InputOutput
    };
    /// <summary>
    /// RH+/Digital signal levels.
    /// </summary>
    public enum DigitalSignalLevel
    {
        /// <summary>
        /// High is 0 and Low is 1, so default(DigitalSignalLevel) is High; Hz takes the next value,
        /// 2.
        /// </summary>
        High = 0,
        Low = 1,
        Hz
    }
    /// <summary>
    /// RH+/LorreNo input key.
    /// </summary>
    public enum KeyStateValueList
    {
        /// <summary>
        /// Each key is a distinct power of two, so states can be combined with bitwise OR and
        /// tested with AND, although the type has no Flags attribute.
        /// </summary>
        Left = 1,
        Right = 2,
        Shift = 4,
        Ctrl = 8,
        Middle = 16,
        Alt = 32,
        /// <summary>
        /// 8 + 32 = 40, the same bits as Ctrl | Alt.
        /// </summary>
        CtrlAlt = Ctrl + Alt
    }
    /// <summary>
    /// RH+/BSP Colors for IPCores
    /// </summary>
    public enum ResourceColors
    {
        /// <summary>
        /// Red is 0 and the rest count up in order to Maroon at 31, giving 32 values; reordering
        /// changes the number stored for a color.
        /// </summary>
        Red = 0,
        Green,
        Blue,
        Purple,
        Yellow,
        Brown,
        Orange,
        Gainsboro,
        Pink,
        Gray,
        DarkTurquoise,
        DarkMagenta,
        Crimson,
        BurlyWood,
        Beige,
        LightSeaGreen,
        Moccasin,
        Olive,
        PowderBlue,
        SandyBrown,
        Teal,
        YellowGreen,
        Violet,
        SteelBlue,
        Honeydew,
        DodgerBlue,
        DarkViolet,
        CornflowerBlue,
        Ivory,
        Lavender,
        Linen,
        Maroon
    }
    public enum SizeLengthUnits
    {
        /// <summary>
        /// The numbers follow declaration order, not size: Kilobyte 2 sits below Kilobit 3 and
        /// Megabyte 4 below Megabit 5, so comparing values does not compare magnitudes.
        /// </summary>
        Bit = 0,
        Byte = 1,
        Kilobyte,
        Kilobit,
        Megabyte,
        Megabit
    }
    public enum FrequencyValueUnits
    {
        Hz = 0,
        KHz = 1,
        MHz = 2
    }
    public enum TimeUnits
    {
        /// <summary>
        /// Unlike the size units, these ascend by magnitude from Nanosecond 0 to Hour 5.
        /// </summary>
        Nanosecond = 0,
        Microsecond,
        Milisecond,
        Second,
        Minute,
        Hour
    }
    public enum PacketFrameLengthUnits
    {
        Bit = 0,
        Byte = 1,
        Kilobyte = 2
    }
    public enum CollectionType
    {
        /// <summary>
        /// SizeUnit is the only member, so it is also the default value 0.
        /// </summary>
        SizeUnit
    }
    /// <summary>
    /// Edge type
    /// </summary>
    public enum EdgeTypes
    {
        Rising = 0,
        Falling = 1,
        Both = 2
    }
    #region DataTransfer
    /// <summary>
    /// Data structure type
    /// </summary>
    public enum DataTypes
    {
        /// <summary>
        /// General 0 and Array 1 differ from ItemType.General 26 and ItemType.Array 27, so
        /// converting between the two enums by number does not keep the names.
        /// </summary>
        General = 0,
        Array = 1

    }
    #endregion
    #endregion

}
