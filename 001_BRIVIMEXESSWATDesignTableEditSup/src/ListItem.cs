/*
 * Pairs a display name with an integer index, and both can be read and reassigned through
 * properties.
 */
using System;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ListItem
    {
        private string name;
        private int index;

        public ListItem(string _name, int _index)
        {
            name = _name;
            index = _index;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
    }
}
