/*
 * Wraps a list of integers with a membership test. NewList and the public newList field share the
 * same storage, and Contains throws NullReferenceException until a list is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.siemens.hearing.arc.androidapp.Managers
{
    public class TinnitusMasker
    {
        public List<int> newList;

        public List<int> NewList
        {
            get { return newList; }
            set { newList = value; }
        }

        public bool Contains(int val)
        {
            bool isContain = false;

            if (newList.Contains(val))
            {
                isContain = true;
            }

            return isContain;
        }
    }
}
