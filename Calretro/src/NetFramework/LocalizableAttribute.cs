/*
 * Marks a target as localizable or not. It provides shared Yes, No and Default instances, and
 * Default equals No. Equality and the hash code depend only on the flag, so any two instances with
 * the same value are equal.
 */
using System;
using System.ComponentModel;
namespace Calretro.NetFramework
{
    [AttributeUsageAttribute(System.AttributeTargets.All)]
    public sealed class LocalizableAttribute : Attribute
    {
        public static readonly LocalizableAttribute Default = new LocalizableAttribute(false);
        public static readonly LocalizableAttribute No = new LocalizableAttribute(false);
        public static readonly LocalizableAttribute Yes = new LocalizableAttribute(true);
        private bool localizable;
        public LocalizableAttribute(bool localizable)
        {
            this.localizable = localizable; 
        }
        public bool IsLocalizable
        { 
            get { return localizable; }
        }
        public override bool Equals(object obj)
        { 
            LocalizableAttribute other = obj as LocalizableAttribute;
            if (other != null)
            {
                return (localizable == other.localizable);
            }
            return false;
        }
        public override int GetHashCode()
        {
            // Matches Equals: equal instances share the same flag and therefore the same hash.
            return localizable ? 1 : 0;
        }
        /// <summary>
        /// True exactly when the flag is false, which is the state of Default.
        /// </summary>
        public override bool IsDefaultAttribute()
        { 
            return !localizable;
        }
    }
}
