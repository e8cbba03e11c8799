/*
 * Holds three independent access flags (read, write and re-write), each true until set otherwise
 * and stored without checks, so any mix is allowed. The attributes group them under one
 * property-grid category, and the class-level TypeConverter attribute hands display of the whole
 * object to AccessRightsConverter.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace LorreNo
{   
    [Description("Expand to see Access Rights"), TypeConverter(typeof(LorreNo.AccessRightsConverter))]
    public class AccessRights
    {
        private bool _Readable = true;
        [Browsable(true)]
        [Category("Access Rights")]
        [Description("read access")]
        public bool Readable
        {
            get { return _Readable; }
            set { _Readable = value; }
        }

        private bool _Writable = true;
        [Browsable(true)]
        [Description("write access")]
        [Category("Access Rights")]
        public bool Writable
        {
            get { return _Writable; }
            set { _Writable = value; }
        }

        private bool _Rewritable = true;
        [Browsable(true)]
        [Category("Access Rights")]
        [Description("re-write access")]
        public bool Rewritable
        {
            get { return _Rewritable; }
            set { _Rewritable = value; }
        }

        public AccessRights()
        {
        }
    }   
}
