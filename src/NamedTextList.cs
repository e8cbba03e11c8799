/*
 * Small holder types for property grids and list controls: a library path string, a name/text
 * pair, a Structure/name pair, a NamedText list that remembers the widest text drawn with a given
 * Graphics and Font, and an untyped collection whose string indexer finds SizeUnit items by name.
 * Width tracking happens only through the list's own add, insert and change methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.IO;

namespace LorreNo
{
    /// <summary>
    /// Wraps one path string edited through StringListConverter; ToString returns the path so the
    /// grid shows it directly.
    /// </summary>
    public class HwLibraryPath
    {
        string _Path = string.Empty;

        [TypeConverter(typeof(StringListConverter))]
        public string Path
        {
            get { return _Path; }
            set 
            { 
                _Path = value; 
            }
        }

        public override string ToString()
        {
            return _Path;
        }
    }

    [TypeConverterAttribute(typeof(ResourceConverter))]
    public class NamedText
    {
        private string text;
        private string name;

        public NamedText()
        {
            this.text = "NoValue";
            this.name = "Unnamed";
        }

        public NamedText(string itemText, string itemName)
        {
            this.text = itemText;
            this.name = itemName;
        }
        /// <summary>
        /// Serialized as the XML elements Property and Value rather than under the property names.
        /// </summary>
        [XmlElement("Property")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        [XmlElement("Value")]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// Produces "name: text", for example "Unnamed: NoValue" for a default item.
        /// </summary>
        public override string ToString()
        {
            return ( this.name + ": " + this.text);
        }
    }


    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class TypeName
    {
        private Structure type;
        private string name;

        public TypeName()
        {
            this.type = Structure.None;
            this.name = "noName";
        }

        public TypeName(Structure itemType, string itemName)
        {
            this.type = itemType;
            this.name = itemName;
        }

        public Structure Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public override string ToString()
        {
            // Enum.GetName gives the member name, or null for a value outside Structure, which
            // concatenates as an empty string; a default item prints "None: noName".
            return (System.Enum.GetName(typeof(Structure), this.type) + ": " + name);
        }
    }

    /// <summary>
    /// Class to support NamedText measurement, since combobox item measurement 
    /// does not exist in C#.
    /// </summary>
    public class NamedTextList : List<NamedText>
    {
        /// <summary>
        /// Largest width, in whole pixels, of any text measured so far. Measuring only raises it,
        /// and removing items never lowers it; only the setter can.
        /// </summary>
        private int maxTextLengthInPixels;
        private Graphics g;
        private Font f;

        public NamedTextList(Graphics controlGraphicsObject, Font controlFont)
        {
            this.g = controlGraphicsObject;
            this.f = controlFont;
            this.maxTextLengthInPixels = 0;
        }
        /// <summary>
        /// The copy has a list of its own, but shares the NamedText items, Graphics and Font with
        /// the original.
        /// </summary>
        public object Clone()
        {
            NamedTextList copy = new NamedTextList(this.g, this.f);
            copy.AddRange(this);
            copy.maxTextLengthInPixels = this.maxTextLengthInPixels;
            return copy;
        }
        public int MaxTextLengthInPixels
        {
            get 
            { 
                return this.maxTextLengthInPixels; 
            }
            set 
            { 
                this.maxTextLengthInPixels = value; 
            }
        }
        private void MeasureText(string text)
        {
            // MeasureString returns a float width that the cast truncates, so 57.8 becomes 57; the
            // stored maximum is replaced only by a strictly wider text.
            int textWidth = (int)(g.MeasureString(text, f)).Width;
            if(textWidth > this.maxTextLengthInPixels)
                this.maxTextLengthInPixels = textWidth;
        }

        /// <summary>
        /// The plain Add and Insert inherited from List skip measurement; only these helpers and
        /// ChangeItemText update the maximum.
        /// </summary>
        public void AddAndMeasureText(string text, string name)
        {
            this.Add(new NamedText(text, name));
            this.MeasureText(text);
        }
        public void InsertAndMeasureText(int index, string text, string name)
        {
            this.Insert(index, new NamedText(text, name));
            this.MeasureText(text);
        }

        /// <summary>
        /// Returns the position of the first item whose Name matches exactly, or -1 when none does.
        /// </summary>
        public int IndexOfName(string itemName)
        {
            foreach (NamedText item in this)
            {
                if (itemName == item.Name)
                    return this.IndexOf(item);
            }
            return -1;
        }

        /// <summary>
        /// Only the first item with that name is changed; the new text is measured even when no
        /// item matches, so the maximum can still grow.
        /// </summary>
        public void ChangeItemText(string itemName, string newText)
        {
            for (int i = 0; i < this.Count; i++ )
            {
                if (this[i].Name == itemName)
                {
                    this[i].Text = newText;
                    break; // found the item
                }
            }
            this.MeasureText(newText);
        }
    }

    public class ModuleDataCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// The parameterless constructor leaves this at the enum's zero value; the string indexer
        /// matches items only when this is CollectionType.SizeUnit.
        /// </summary>
        CollectionType type;

        public ModuleDataCollection()
        {
        }

        public ModuleDataCollection(CollectionType newType)
        {
            this.type = newType;
        }

        /// <summary>
        /// The getter returns the first element whose SizeUnit name equals name, or null. The
        /// setter replaces every matching element, not just the first. Each element is cast to
        /// SizeUnit, so in SizeUnit mode every item must be one.
        /// </summary>
        public virtual object this[string name]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                    switch (type)
                    {
                        case CollectionType.SizeUnit:
                            if (((SizeUnit)this[i]).name == name)
                                return this[i];
                            break;
                        default:
                            break;
                    }

                return null;
            }
            set
            {
                for (int i = 0; i < List.Count; i++)
                    switch (type)
                    {
                        case CollectionType.SizeUnit:
                            if (((SizeUnit)this[i]).name == name)
                                List[i] = value;
                            break;
                    }
            }
        }

        public virtual object this[int index]
        {
            get
            {
                return List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public virtual void Add(object o)
        {
            List.Add(o);
        }

        public virtual bool Contains(object o)
        {
            return List.Contains(o);
        }

        public virtual void Remove(object o)
        {
            List.Remove(o);
        }

        /// <summary>
        /// Casts each element to string and joins them with no separator, so it expects the
        /// collection to hold only strings.
        /// </summary>
        public override string ToString()
        {
            StringWriter sw = new StringWriter();
            IEnumerator e = List.GetEnumerator();
            while (e.MoveNext())
            {
                string s = (string)e.Current;
                sw.Write(s);
            }
            return sw.ToString();
        }
    }
}
