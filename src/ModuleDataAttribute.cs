/*
 * Marks the properties whose current values GetValuesOfTaggedFields gathers into a Hashtable keyed
 * by property name, by reflecting over the object's public properties. The value passed in must
 * not be null.
 */
using System;
using System.Collections;

namespace LorreNo
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ModuleDataAttribute : Attribute
    {
		  delegate void FromStringDelegate();
		  delegate void ToStringDelegate();

		  public static Hashtable GetValuesOfTaggedFields(object value)
        {
            Hashtable hash = new Hashtable();
				foreach (System.Reflection.PropertyInfo pi in value.GetType().GetProperties())
				{
					 if (Attribute.IsDefined(pi, typeof(ModuleDataAttribute)))
                        hash.Add(pi.Name, pi.GetValue(value, null));
				}

            return hash;
        }
    }
}
