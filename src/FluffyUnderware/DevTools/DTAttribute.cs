/*
 * Field attribute that can be applied several times to one field. Each instance carries a
 * below-property flag and two sort keys. Instances order by ShowBelowProperty, then TypeSort, then
 * Sort.
 */
using System;

namespace FluffyUnderware.DevTools
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class DTAttribute : Attribute, IComparable
    {
        public bool ShowBelowProperty;
        public int Space;
        public int TypeSort { get; protected set; }
        public int Sort = 100;

        public DTAttribute(int sortOrder, bool showBelow = false)
        {
            TypeSort = sortOrder;
            ShowBelowProperty = showBelow;

        }


        /// <summary>
        /// Casts obj directly, so passing anything that is not a DTAttribute throws. False sorts
        /// before true, and Sort, which defaults to 100, breaks any remaining tie.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            DTAttribute o = (DTAttribute)obj;
            int c = ShowBelowProperty.CompareTo(o.ShowBelowProperty);
            if (c == 0)
            {
                c = TypeSort.CompareTo(o.TypeSort);
                if (c == 0)
                    return Sort.CompareTo(o.Sort);
                else
                    return c;
            }
            else
                return c;

        }



    }
}
