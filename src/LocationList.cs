/*
 * Collects LocationInfo entries built from a memory location's text and order number.
 */
using System.Collections.Generic;

namespace LorreNo
{
    public class LocationList : List<LorreNo.LocationInfo>
    {
        public void AddLocation(LorreNo.Modules.Location.MemoryLocation ml)
        {
            this.Add(new LocationInfo( ml.Text, ml.OrderNumber));
        }
    }
}
