/*
 * A named list of RefList objects, marked Serializable; Name starts empty and can be set later.
 */
using System;
using System.Collections.Generic;

namespace LorreNo
{
    [Serializable]
    public class RefGroup : List<RefList>
    {
        private string _Name = string.Empty;
        public RefGroup()
        {
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
