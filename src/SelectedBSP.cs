/*
 * Static registry of the defined components, from which functions and locations are derived on
 * each read. DefinedFunctions and DefinedLocations build fresh lists every time and ignore
 * assignments.
 */
using System.Collections.Generic;
namespace LorreNo {
    public class SelectedBSP
    {
        public static List<BaseModule> DefinedComponents = new List<BaseModule>();

        public static List<FunctionType> DefinedFunctions
        {
            get
            {
                List<FunctionType> listft = new List<FunctionType>();
                foreach (BaseModule bm in DefinedComponents)
                {
                    // Functions follow component order, then each component's own order.
                    foreach (FunctionType ft in bm.Functions)
                    {
                        listft.Add(ft);
                    }
                }
                return listft;
            }
            set { }
        }

        public static LocationList DefinedLocations
        {
            get
            {
                LocationList listlocation = new LocationList();
                foreach (BaseModule bm in DefinedComponents)
                {
                    // Every component's Tag must be an SComponentTag, and every Location-tagged
                    // component must be a MemoryLocation, or the casts throw InvalidCastException.
                    if (((SComponentTag)bm.Tag).type == ItemType.Location)
                    {
                        listlocation.AddLocation((LorreNo.Modules.Location.MemoryLocation)bm);
                    }
                }
                return listlocation;
            }
            set { }
        }

        public static string Filekey = string.Empty;
    }
}
