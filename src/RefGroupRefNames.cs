/*
 * Pairs a group name with a list of names; both start empty rather than null.
 */
using System.Collections.Generic;

namespace LorreNo
{
    public class RefGroupRefNames
    {
        private string _GroupName = string.Empty;
        private List<string> _RefListNames = new List<string>();

        public string GroupName
        {
            get
            {
                return _GroupName;
            }
            set
            {
                _GroupName = value;
            }
        }
        /// <summary>
        /// The getter returns the live list, so callers can add names without using the setter.
        /// </summary>
        public List<string> RefListNames
        {
            get
            {
                return _RefListNames;
            }
            set
            {
                _RefListNames = value;
            }
        }
    }
}
