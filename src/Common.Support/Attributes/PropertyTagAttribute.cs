/*
 * Lets a property carry one tag string, which is kept in the read-only Tag field after
 * construction.
 */
using System;

namespace Common.Support.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyTagAttribute: Attribute
    {
        public readonly string Tag;

        public PropertyTagAttribute(string tag)
        {
            Tag = tag;
        }
    }
}
