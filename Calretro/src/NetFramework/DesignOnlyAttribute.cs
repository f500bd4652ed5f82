/*
 * Defines an attribute that holds one flag and offers shared Yes and No instances; equality,
 * hashing and the default check all depend only on that flag.
 */
namespace Calretro.NetFramework
{
    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class DesignOnlyAttribute : System.Attribute
    {
        public static readonly DesignOnlyAttribute No = new DesignOnlyAttribute(false);
        public static readonly DesignOnlyAttribute Yes = new DesignOnlyAttribute(true);
        /// <summary>
        /// Default is the same instance as No, so the default is false.
        /// </summary>
        public static readonly DesignOnlyAttribute Default = No;
        
        private bool designOnly;

        public DesignOnlyAttribute(bool designOnly)
        {
            this.designOnly = designOnly;
        }

        public bool IsDesignOnly => designOnly;
        
        /// <summary>
        /// Any two instances with the same flag are equal, so Yes equals a new
        /// DesignOnlyAttribute(true).
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as DesignOnlyAttribute;
            if (other != null)
            {
                return other.designOnly == designOnly;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return designOnly.GetHashCode();
        }

        /// <summary>
        /// True only for a false flag, which matches Default.
        /// </summary>
        public bool IsDefaultAttribute()
        {
            return !designOnly;
        }
    }
}
